/*
 * Pop-up that fills its title, body and OK-button labels with text passed in by the caller.
 */
using UnityEngine;

public class DHIngameNeedShop : MonoBehaviour {
    public UILabel m_uiTitle;
    public UILabel m_uiContent;
    public UILabel m_uiOk;

   

	void Start () {
	
	}
	

	void Update () {
	
	}

    /// <summary>
    /// Only replaces the label text; it does not show or hide the pop-up.
    /// </summary>
    public void OnShowMessage(string mTitle, string mContent, string mOk)
    {
        m_uiTitle.text = mTitle;
        m_uiContent.text = mContent;
        m_uiOk.text = mOk;
    }
}
