using UnityEngine;

/// <summary>
/// On an NGUI button: a click sends the handler name with m_OnClickParam through LVEventListener.
/// The handler name is m_OnClickName, or the button's GameObject name when that is empty.
/// </summary>
public class LVUIEventListener : MonoBehaviour
{
	public string m_OnClickName;
	public string m_OnClickParam;

	public void OnClick()
	{
		string handler = string.IsNullOrEmpty(m_OnClickName) ? gameObject.name : m_OnClickName;
		LVEventListener.Send(handler, m_OnClickParam);
	}
}
