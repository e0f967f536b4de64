// Stand-in for NGUI: UIButtonColor (a button's tint target: the object whose widget the button changes,
// its own object unless set).
using System;
using UnityEngine;

public class UIButtonColor : UIWidgetContainer
{
	[NonSerialized] GameObject mTweenTarget;

	public GameObject tweenTarget
	{
		get
		{
			if (mTweenTarget == null)
				mTweenTarget = gameObject;
			return mTweenTarget;
		}
		set { mTweenTarget = value; }
	}
}
