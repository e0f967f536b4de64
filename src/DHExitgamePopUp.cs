using UnityEngine;

/// <summary>
/// Notice popup of the lobby and the town: quit prompt, load failure, graphic change and the first
/// login choice. The owner activates the object, fills it through OnSetText or OnLoginPopUp, then
/// waits while m_animation plays. The OnExitWorking* calls show the three steps of saving before
/// the application quits.
/// </summary>
public class DHExitgamePopUp : MonoBehaviour
{
	public UILabel m_uiTitle;
	public UILabel m_uiContent;
	public UILabel m_uiOK;
	// Second button, only used by the login popup (guest login).
	public UILabel m_uiCancel;

	public Animation m_animation;

	/// <summary>
	/// Literal "\n" pairs in the text files become line breaks.
	/// </summary>
	public void OnSetText(string strTitle, string strContent, string strOK)
	{
		m_uiTitle.text = strTitle;
		m_uiContent.text = strContent.Replace("\\n", "\n");
		m_uiOK.text = strOK;

		OnPlayAnimation();
	}

	/// <summary>
	/// Login popup: title, message, Google button and guest button.
	/// </summary>
	public void OnLoginPopUp(string strTitle, string strContent, string strGoogle, string strGuest)
	{
		m_uiTitle.text = strTitle;
		m_uiContent.text = strContent.Replace("\\n", "\n");
		m_uiOK.text = strGoogle;
		m_uiCancel.text = strGuest;

		OnPlayAnimation();
	}

	public void OnExitWorkingStart(string strMessage)
	{
		OnExitWorking(strMessage);
	}

	public void OnExitWorkingMid(string strMessage)
	{
		OnExitWorking(strMessage);
	}

	public void OnExitWorkingEnd(string strMessage)
	{
		OnExitWorking(strMessage);
	}

	/// <summary>
	/// Each exit step replaces the content line; the OK label is emptied so the step text is not
	/// taken for a question.
	/// </summary>
	void OnExitWorking(string strMessage)
	{
		m_uiContent.text = strMessage.Replace("\\n", "\n");
		m_uiOK.text = string.Empty;
	}

	void OnPlayAnimation()
	{
		if (m_animation != null)
		{
			m_animation.Play();
		}
	}
}
