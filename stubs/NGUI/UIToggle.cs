// Stand-in for NGUI: UIToggle (a checkbox; keeps its on/off value).
using UnityEngine;

public class UIToggle : UIWidgetContainer
{
	[SerializeField] bool mIsActive = false;

	public bool value
	{
		get { return mIsActive; }
		set { mIsActive = value; }
	}
}
