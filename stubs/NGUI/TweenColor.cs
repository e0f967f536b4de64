// Stand-in for NGUI: TweenColor (tweens the colour of the UIWidget on its object).
using UnityEngine;

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	bool mCached = false;
	UIWidget mWidget;
	Color mColor = Color.white;

	/// <summary>
	/// Only a UIWidget is tinted here; NGUI's TweenColor also tints renderer materials and lights.
	/// </summary>
	void Cache()
	{
		mCached = true;
		mWidget = GetComponent<UIWidget>();
		if (mWidget != null)
			mColor = mWidget.color;
	}

	public Color value
	{
		get
		{
			if (!mCached)
				Cache();
			return mWidget != null ? mWidget.color : mColor;
		}
		set
		{
			if (!mCached)
				Cache();
			mColor = value;
			if (mWidget != null)
				mWidget.color = value;
		}
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		value = Color.Lerp(from, to, factor);
	}

	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor comp = UITweener.Begin<TweenColor>(go, duration);
		comp.from = comp.value;
		comp.to = color;
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}
