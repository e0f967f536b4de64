using UnityEngine;

/// <summary>
/// An in-game button (attack, skills). Pressing and releasing it (NGUI's OnPress) sends a DHControl
/// with its event type and id, and m_press true or false, through PNGUIEventManager.
/// m_objMessage holds the button's extra sprites (cool-down, lock) that the UI managers show and hide.
/// </summary>
public class DHUIButtonMessage : DHButtoneBase
{
	void OnPress(bool isPressed)
	{
		DHControl e = new DHControl();
		e.m_EventType = m_EVentType;
		e.m_eID = m_eID;
		e.m_press = isPressed;
		SingltonBase<PNGUIEventManager>.Instance.SendEvent(e);
	}
}
