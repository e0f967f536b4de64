/*
 * Sets the reward title and the exit and "once more" button labels from the texts passed in.
 */
using UnityEngine;

public class DHGameFinishReward : MonoBehaviour
{
	public UILabel m_uiTitleReward;
	
	public UILabel m_txtEixt;
	public UILabel m_txtOnceMore;
	
	void Start()
	{
	}

	void Update()
	{
	}
	
	public void OnShowPopupText( string Reward, string Inexit, string InOnceMore)
	{
		m_uiTitleReward.text = Reward;
		
		m_txtEixt.text = Inexit;
		m_txtOnceMore.text = InOnceMore;
	}
}
