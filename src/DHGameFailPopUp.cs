/*
 * Fills the stage-fail popup's labels from the texts passed in, and resets the revive gem cost
 * label to "2" each time it is enabled.
 */
using UnityEngine;

public class DHGameFailPopUp : MonoBehaviour
{
	public UILabel m_uiContend;
	public UILabel m_uiGiveBtn;
	public UILabel m_uiRevivalBtn;
	public UILabel m_uirevivalneedGemCount;
	public UILabel m_uiRevival_ads;
	public UILabel m_uiTitle;
	
	public void OnShowStageClearFail( string InTitle, string InReward_Ads, string InContent, string InGiveup, string Revivalbtn )
	{
		m_uiTitle.text = InTitle;
		m_uiRevival_ads.text = InReward_Ads;
		m_uiRevivalBtn.text = Revivalbtn;
		m_uiGiveBtn.text = InGiveup;
		
		m_uiContend.text = InContent;
	}
	
	void OnEnable()
	{
		m_uirevivalneedGemCount.text = "2";
	}
}
