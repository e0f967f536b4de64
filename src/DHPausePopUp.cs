using UnityEngine;

/// <summary>
/// Title/content/OK popup used for the in-game pause menu, the "back to ..." prompts of the shops,
/// the rank error and the Wi-Fi notice. The owner activates it, calls OnSetText and waits while
/// m_animation plays its opening clip.
/// </summary>
public class DHPausePopUp : MonoBehaviour
{
	public UILabel m_uiTitle;
	public UILabel m_uiContent;
	public UILabel m_uiOK;

	public Animation m_animation;

	/// <summary>
	/// Literal "\n" pairs in the text files become line breaks.
	/// </summary>
	public void OnSetText(string strTitle, string strContent, string strOK)
	{
		m_uiTitle.text = strTitle;
		m_uiContent.text = strContent.Replace("\\n", "\n");
		m_uiOK.text = strOK;

		if (m_animation != null)
		{
			m_animation.Play();
		}
	}
}
