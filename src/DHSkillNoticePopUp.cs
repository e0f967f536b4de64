using UnityEngine;


public class DHSkillNoticePopUp : MonoBehaviour {
	public UILabel m_uiTitle;
	public UILabel m_uiMessage;
	public UILabel m_uiOK;
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Fills the title, the message and the button caption, and changes nothing else.
	/// </summary>
	public void OnNoticePopUp(string InuiTitle, string InuiMessage, string inuiOK)
	{
		m_uiTitle.text = InuiTitle;
		m_uiMessage.text = InuiMessage;
		m_uiOK.text = inuiOK;
	}
}
