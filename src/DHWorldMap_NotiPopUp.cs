/*
 * Fills a popup's title and body, and also the OK label when there is one; literal "\n" sequences
 * in the body become real line breaks.
 */
using UnityEngine;



public class DHworldMap_NotiPopUp : MonoBehaviour
{
	public  UILabel m_uiTitle;
	public  UILabel m_uiContent;
	public	UILabel	m_uiOKBtn;

	public	Animation	m_Animation;
	void Start()
	{
		
	}

	void Update()
	{
	}

	public void SetText(string Content, string strOk, string strTitle) {
		m_uiTitle.text = strTitle;
		m_uiContent.text = Content.Replace("\\n", "\n");
		if( m_uiOKBtn != null )
		{
			m_uiOKBtn.text = strOk;
		}
	}	
}
