/*
 * Builds the player's own ranking card once, in Start. Column titles and stat captions come from
 * the DHRankLoadText component on m_objManager; the values come from locally stored preferences
 * and the helmet rows of the CSV pool. Nothing is refreshed later, since Update is empty.
 */
using UnityEngine;

public class DHMyWorld : MonoBehaviour
{
    public UILabel m_uiTitleRank;
    public UILabel m_uiTitleName;
    public UILabel m_uiTitleMaxChapter;
    public UILabel m_uiTitieMaxSecond;
    public UILabel m_uiTitleAbility;
    public UILabel m_uiTitleDetail;

    public UISprite m_sprCountFlag;

    // Player Check
    public UILabel m_uiMyPlayerName;
    public UISprite m_sprFace;
    public UISprite m_sprLevleColor;
    public UILabel m_uiLv;
    public UILabel m_uiChapter;
    public UILabel m_uiSpendTime;
    public UILabel m_uiAtk;
    public UILabel m_uiAtkValue;
    public UILabel m_uiDef;
    public UILabel m_uiDefValue;

    public GameObject m_objManager;

    DHRankLoadText m_DHRankLoadText;
    
    // Use this for initialization
    void Start ()
    {
        m_DHRankLoadText = m_objManager.GetComponent<DHRankLoadText>();

        m_uiTitleRank.text = m_DHRankLoadText.GetList(eRankList.Rank);
        m_uiTitleName.text = m_DHRankLoadText.GetList(eRankList.NAME);
        m_uiTitleMaxChapter.text = m_DHRankLoadText.GetList(eRankList.CHAPTER);
        m_uiTitieMaxSecond.text = m_DHRankLoadText.GetList(eRankList.SPEND_TIME);
        m_uiTitleAbility.text = m_DHRankLoadText.GetList(eRankList.ABILITY);
        m_uiTitleDetail.text = m_DHRankLoadText.GetList(eRankList.DETAIL);

        m_uiMyPlayerName.text = TPlayerPrefs.GetString("PlayerName", string.Empty);
        int iHelmetClass = TPlayerPrefs.GetInt("W_HM_Index", 0);
        // An index of 0 or below becomes 1 for the grade lookup only, so the color sprite uses the
        // first helmet row while the face sprite below still treats 0 as no helmet.
        if (iHelmetClass <= 0) iHelmetClass = 1;

        eItemClass eThisItemClass = eItemClass.C;
        eThisItemClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemHelmet[iHelmetClass].strGrade);

        m_sprLevleColor.spriteName = DHReInforce.GetSprClassName(eThisItemClass, false);

        // This reads the same key as the grade lookup, without the clamp to 1.
        int iFaceIndex = TPlayerPrefs.GetInt("W_HM_Index", 0);
        
        if (iFaceIndex == 0)
            m_sprFace.spriteName = "NONE";
        else
            m_sprFace.spriteName = DHGlobal.s_ScriptCSVPool.ItemHelmet[iFaceIndex].strUIName;

        // The stored value packs chapter and stage as chapter*10+stage: 23 gives chapter 2, stage
        // 3, while 7 gives chapter 0, which is shown as 1, with stage 7.
        int iHard = TPlayerPrefs.GetInt("Reachchpter", 0);
        int iChapter = iHard / 10;
        int iStage = iHard % 10;
        if (iChapter <= 0) iChapter = 1;

        // The level comes from the anti-cheat prefs under "p_lv_" followed by the current player
        // index cast to int.
        m_uiLv.text = m_DHRankLoadText.GetList(eRankList.LEVEL) + " " + CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex).ToString();
        m_uiChapter.text = m_DHRankLoadText.GetList(eRankList.CHAPTER) + "    " + iChapter.ToString() + "-" + iStage.ToString();
        // Best time is stored in seconds: 125 becomes 2 minutes and 5 seconds, shown as "02 : 05".
        int iSecond = TPlayerPrefs.GetInt("best_second", 0);
        int iMinute = iSecond / 60;
        iSecond = iSecond % 60;

        m_uiSpendTime.text = iMinute.ToString("00") + " : " + iSecond.ToString("00");
        m_uiAtk.text = m_DHRankLoadText.GetList(eRankList.ATK);
        m_uiDef.text = m_DHRankLoadText.GetList(eRankList.DEF);
        m_uiAtkValue.text = TPlayerPrefs.GetFloat("W_TotalAtk", 0.0f).ToString();
        m_uiDefValue.text = TPlayerPrefs.GetFloat("W_TotalDef", 0.0f).ToString();

        // Country Flag 
        m_sprCountFlag.spriteName = TPlayerPrefs.GetString("countrycode", string.Empty);
        

    }

    // Update is called once per frame
    void Update ()
    {
		
	}
}
