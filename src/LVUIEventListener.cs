using UnityEngine;

/// <summary>
/// On an NGUI button: a click sends the button's GameObject name, as the handler name, with
/// m_OnClickParam through LVEventListener.
/// </summary>
public class LVUIEventListener : MonoBehaviour
{
	public string m_OnClickParam;

	public void OnClick()
	{
		LVEventListener.Send(gameObject.name, m_OnClickParam);
	}
}
