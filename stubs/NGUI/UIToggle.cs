// Stand-in for NGUI: UIToggle (a checkbox; keeps its on/off value; a tap flips it). Toggles of one group
// (group != 0) are tabs: turning one on turns the others off, and one is turned off only that way; a change
// is told to the object's UIToggledObjects (NGUI's onChange).
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : UIWidgetContainer
{
	static readonly List<UIToggle> s_List = new List<UIToggle>();

	public int group = 0;
	[SerializeField] bool mIsActive = false;
	internal System.Action m_OnChange;

	public bool value
	{
		get { return mIsActive; }
		set
		{
			if (group == 0 || value)
				Set(value);
		}
	}

	void Set(bool state)
	{
		if (mIsActive == state)
			return;
		if (group != 0 && state)
		{
			foreach (UIToggle other in s_List.ToArray())
			{
				if (other != this && other.group == group)
					other.Set(false);
			}
		}
		mIsActive = state;
		if (m_OnChange != null)
			m_OnChange();
	}

	void OnEnable()
	{
		s_List.Add(this);
	}

	void OnDisable()
	{
		s_List.Remove(this);
	}

	// A tap on the checkbox flips it (NGUI sends OnClick to the toggle's object).
	void OnClick()
	{
		if (enabled)
			value = !value;
	}
}
