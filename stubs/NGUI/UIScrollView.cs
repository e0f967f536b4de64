// Stand-in for NGUI: UIScrollView (a draggable panel; ResetPosition moves the panel back to where it started
// and stops a SpringPanel on it, as NGUI's reset to the top-left of the content does).
using System;
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	[NonSerialized] bool mStartKnown = false;
	[NonSerialized] Vector3 mStartPosition;

	protected virtual void Awake()
	{
		Remember();
	}

	void Remember()
	{
		if (!mStartKnown)
		{
			mStartKnown = true;
			mStartPosition = transform.localPosition;
		}
	}

	public void ResetPosition()
	{
		if (!mStartKnown)
		{
			Remember();
			return;
		}
		SpringPanel sp = GetComponent<SpringPanel>();
		if (sp != null)
			sp.enabled = false;
		transform.localPosition = mStartPosition;
	}
}
