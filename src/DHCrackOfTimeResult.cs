using UnityEngine;

public class DHCrackOfTimeResult : MonoBehaviour 
{
    public UILabel m_Title              = null;
    public UILabel m_Content_BestTime;
    public UILabel m_Content_GetGold;
    public UILabel m_Content_KillCount;
    public UILabel m_GotoTown;

   
    	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
    /// <summary>
    /// 결과창 팝업을 보여준다
    /// </summary>
    /// <param name="InTitle">타이틀</param>
    /// <param name="InBestTme">최고시간</param>
    /// <param name="InKillCount">최고 킬카운트</param>
    public void OnShowCrackPopUpMsg(string InTitle,  string InBestTme, string InKillCount,string InGotoTown)
    {
        // The gem and gold lines use the stored "tt_cr_gem" and "tt_cr_gold" values, which are 0
        // when unset. For example, 7 gems show as "X 7".
        m_Title.text                        = InTitle ;
        m_Content_BestTime.text             = "X " + TPlayerPrefs.GetInt("tt_cr_gem", 0);
        m_Content_GetGold.text              = "X " + TPlayerPrefs.GetInt("tt_cr_gold", 0);
        m_Content_KillCount.text            = InKillCount;
        m_GotoTown.text                     = InGotoTown;
       
    }
}
