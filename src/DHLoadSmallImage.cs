/*
 * Drives the stage-entry panel on the world map: it shows the normal or hard toggle, fills the
 * labels with localized text, and shows the best clear grade for the chosen chapter.
 * SetAllJoinText must run before showText or OnEventLevelChange, because both read the stored text
 * source. SetSmallImage must run before OnEventLevelChange, because the grade lookup reads the
 * stored chapter string. Enabling the panel re-enables the three buff buttons and shows the wifi
 * indicator; disabling it hides the indicator again.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using DungeonDLL;
/// <summary>
/// 전의 뷰 이미지의 스크립트
/// </summary>
public class DHLoadSmallImage : MonoBehaviour {

	/// <summary>
	/// Shown or greyed out by OnShowClearLevel, depending on whether the chapter has a positive
	/// stored score.
	/// </summary>
	public GameObject m_AutoSkillBtn;
	
	/// <summary>
	/// The three buff buttons below are toggled together by OnAddButtonReset, and the experience
	/// button is also hidden by Start at level 40 or higher.
	/// </summary>
	public GameObject m_ATTACK_10;
	public GameObject m_DEFENCE_10;
	public GameObject m_EXP_10;
	
	public GameObject m_ToggleNormalMode;
	public GameObject m_ToggleHARDMode;
	
	public UILabel m_uiStartStage;
	public UILabel m_ui_MapLevel;
	public UILabel m_uiNormal;
	public UILabel m_uiHard;
	public UILabel m_uiItem;
	public UILabel m_uiSara;
	public UILabel m_uiStart;
	public UILabel m_AutoSkill;
	public UILabel m_uiAttack10;
	public UILabel m_uiDefence10;
	public UILabel m_uiExpx2;
	public UILabel m_uiManaPotion;
	public UILabel m_uiHealPotion;
	public UILabel m_uiEpisod;
	public UILabel m_uiRewardText;
	
	public UILabel m_uiFreeAttack_10Up;
	public UILabel m_uiFreeDefence10;
	public UILabel m_uiFreeExp_10up;
	
	/// <summary>
	/// Set by SetAllJoinText; showText dereferences it without a null check.
	/// </summary>
	DHworldMapSaraLoadTxt m_worldMapSaraLoadTxt;
	/// <summary>
	/// The m spr small view image.
	/// </summary>
	public UISprite m_SmallViewImage;

	/// <summary>
	/// The chapter string passed to SetSmallImage; only its last three characters are used to build
	/// the score key.
	/// </summary>
	private string m_CurrentChpater;
	public GameObject m_WifiCheck = null;
	void OnEnable()
	{
		// The toggle that is shown follows the global hard-mode flag, so exactly one of the two
		// toggle objects is active after this block.
		if(SingltonBase<DHGlobal>.Instance.m_bHardMode)
		{
			m_ToggleHARDMode.SetActive(true);
			m_ToggleNormalMode.SetActive(false);
		}
		else if(!SingltonBase<DHGlobal>.Instance.m_bHardMode)
		{
			m_ToggleHARDMode.SetActive(false);
			m_ToggleNormalMode.SetActive(true);
		}
		
		// Each activation resets the buff buttons to the clickable, untinted state.
		OnAddButtonReset(true);
		m_WifiCheck.SetActive(true);
	}

	void OnDisable()
	{
		// Unlike OnEnable, this tolerates an unassigned indicator.
		if(m_WifiCheck != null)
			m_WifiCheck.SetActive(false);
	}
	
	/// <summary>
	/// Passing true enables the three buff colliders and draws them in white. Passing false
	/// disables the colliders and tints them black, which makes them unclickable and visibly
	/// unavailable.
	/// </summary>
	public void OnAddButtonReset(bool isTrue)
	{
		if(isTrue == true)
		{
			m_EXP_10.GetComponent<Collider>().enabled = true;
			m_DEFENCE_10.GetComponent<Collider>().enabled = true;
			m_ATTACK_10.GetComponent<Collider>().enabled = true;
			
			m_EXP_10.GetComponent<UISprite>().color = new Color(1.0f,1.0f,1.0f,1.0f);
			m_DEFENCE_10.GetComponent<UISprite>().color = new Color(1.0f,1.0f,1.0f,1.0f);
			m_ATTACK_10.GetComponent<UISprite>().color = new Color(1.0f,1.0f,1.0f,1.0f);
		}
		else
		{
			
			m_EXP_10.GetComponent<Collider>().enabled = false;
			m_DEFENCE_10.GetComponent<Collider>().enabled = false;
			m_ATTACK_10.GetComponent<Collider>().enabled = false;
			
			m_EXP_10.GetComponent<UISprite>().color = new Color(0.0f,0.0f,0.0f,1.0f);
			m_DEFENCE_10.GetComponent<UISprite>().color = new Color(0.0f,0.0f,0.0f,1.0f);
			m_ATTACK_10.GetComponent<UISprite>().color = new Color(0.0f,0.0f,0.0f,1.0f);
		}
	}
	/// <summary>
	/// 초기화.
	/// </summary>
	void Start () {
		// The level is read per player slot from ObscuredPrefs under the key "p_lv_" plus the
		// player index. At 40 or above, the experience buff button is hidden entirely.
		if(ObscuredPrefs.GetInt("p_lv_"+(int)DHGlobal.g_CurrentPlayerIndex) >= 40)
			m_EXP_10.SetActive(false);
	}
	
	void Update () {
	
	}
	
	/// <summary>
	/// Sets all join text.
	/// </summary>
	/// <param name='InworldMapSaraLoadTxt'>
	/// In world map sara load text.
	/// </param>
	public void SetAllJoinText(DHworldMapSaraLoadTxt InworldMapSaraLoadTxt)
	{
		// Stores the text source for later refreshes before filling the labels now.
		m_worldMapSaraLoadTxt = InworldMapSaraLoadTxt;
		showText();
	}
	
	/// <summary>
	/// 언어 적용 보여지기.
	/// </summary>
	void showText()
	{
		// Each label takes a fixed row of the loaded text list. The row numbers must match the
		// text data's layout.
		m_uiStartStage.text = m_worldMapSaraLoadTxt.GetList(54);
		m_ui_MapLevel.text = m_worldMapSaraLoadTxt.GetList(55);
		m_uiNormal.text = m_worldMapSaraLoadTxt.GetList(56);
		m_uiHard.text = m_worldMapSaraLoadTxt.GetList(57);
		m_uiItem.text = m_worldMapSaraLoadTxt.GetList(60);
		m_uiSara.text = m_worldMapSaraLoadTxt.GetList(59);
		m_uiStart.text = m_worldMapSaraLoadTxt.GetList(67);
		m_AutoSkill.text = m_worldMapSaraLoadTxt.GetList(61);
		// The text data stores line breaks as the two characters backslash and n, so Replace turns
		// them into real newlines for the multi-line buff labels.
		m_uiAttack10.text = m_worldMapSaraLoadTxt.GetList(62).Replace("\\n","\n");
		m_uiDefence10.text = m_worldMapSaraLoadTxt.GetList(63).Replace("\\n","\n");
		m_uiExpx2.text = m_worldMapSaraLoadTxt.GetList(64).Replace("\\n","\n");
		m_uiManaPotion.text = m_worldMapSaraLoadTxt.GetList(65);
		m_uiHealPotion.text = m_worldMapSaraLoadTxt.GetList(66);
		m_uiEpisod.text = m_worldMapSaraLoadTxt.GetList(68);
		m_uiRewardText.text = m_worldMapSaraLoadTxt.GetList(71);	
		
		// The free-buff labels reuse the same three rows as the paid buff labels.
		m_uiFreeAttack_10Up.text = m_worldMapSaraLoadTxt.GetList(62).Replace("\\n","\n");
		m_uiFreeDefence10.text = m_worldMapSaraLoadTxt.GetList(63).Replace("\\n","\n");
		m_uiFreeExp_10up.text = m_worldMapSaraLoadTxt.GetList(64).Replace("\\n","\n");
	}
	/// <summary>
	/// Ons the show clear level.
	/// </summary>
	void OnShowClearLevel()
	{
		int nCurrent_Get_Num = 0;
		
		// Takes the last three characters of the chapter, so the chapter string must have at least
		// three characters or Substring throws.
		string whichMap = m_CurrentChpater.Substring(m_CurrentChpater.Length-3,3);
		
		// A suffix that starts with "0" gets a leading "1". For example, "005" becomes "1005" and
		// the key is "max_normal_score1005", while "123" stays as it is.
		if(whichMap.Substring(whichMap.Length-3,1) == "0")
		{
			whichMap = "1"+whichMap;
		}
		
		// A chapter with no stored score reads as 0, which gives the "score_q" sprite and a
		// disabled auto-skill button.
		nCurrent_Get_Num = TPlayerPrefs.GetInt("max_normal_score" + whichMap,0);
		m_SmallViewImage.spriteName = GetFinishLevelSprite(nCurrent_Get_Num);
		
		// Auto-skill is only allowed once the chapter has a positive best score, meaning it has
		// been cleared at least once.
		if(nCurrent_Get_Num <=0 )
		{
			m_AutoSkillBtn.GetComponent<Collider>().enabled = false;
			m_AutoSkillBtn.GetComponent<UISprite>().color = new Color(0.0f,0.0f,0.0f,1.0f);
		}
		else 
		{
			m_AutoSkillBtn.GetComponent<Collider>().enabled = true;
			m_AutoSkillBtn.GetComponent<UISprite>().color = new Color(1.0f,1.0f,1.0f,1.0f);
		}
	}
	
	
	/// <summary>
	/// Ons the event level change.
	/// </summary>
	public void OnEventLevelChange()
	{
		

		Debug.Log ("this is hard Mode:" + SingltonBase<DHGlobal>.Instance.m_bHardMode);
		// Refreshes the grade first and then the text; this needs both SetSmallImage and
		// SetAllJoinText to have run already.
		OnShowClearLevel();
		showText();

	}
	
	/// <summary>
	/// Sets the small image.
	/// </summary>
	/// <param name='Chapter'>
	/// Chapter.
	/// </param>
	public void SetSmallImage(string Chapter)
	{
		
		m_CurrentChpater = Chapter;
		
		OnShowClearLevel();	
		
	}
	
	/// <summary>
	/// Gets the finish level sprite.
	/// </summary>
	/// <returns>
	/// The finish level sprite.
	/// </returns>
	/// <param name='iFinishLevel'>
	/// In finish level.
	/// </param>
	string GetFinishLevelSprite(int iFinishLevel)
	{
		// Grades 4 to 1 map to the S, A, B and C sprites. Every other value, including 0 and
		// negative numbers, falls through to "score_q".
		switch(iFinishLevel)
		{
		case 4: return "score_s";
		case 3: return "score_a";
		case 2: return "score_b";
		case 1: return "score_c";
		}
		return "score_q";
	}
	
	
}
