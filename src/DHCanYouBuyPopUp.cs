/*
 * Fills a popup's content, title and OK-button labels, turning literal backslash-n sequences in
 * the content into real line breaks.
 */
using UnityEngine;

public class DHCanYouBuyPopUp : MonoBehaviour 
{
	public GameObject AnimOffset;
	public UILabel m_uilabel_contents;
	public UILabel m_uilabel_Title;
	public UILabel m_uiLabel_OK;

	void Start ()
	{ 
	}
	void Update ()
	{ 
	}

	public void SetSendTextPopUp(string str, string Title, string InOk)
	{
		m_uilabel_contents.text = str.Replace("\\n", "\n");
		m_uilabel_Title.text = Title;
		m_uiLabel_OK.text = InOk;
	}
}
