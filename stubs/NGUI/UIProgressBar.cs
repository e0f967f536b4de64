// Stand-in for NGUI: UIProgressBar (keeps a 0..1 value).
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
	[SerializeField] protected float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}
