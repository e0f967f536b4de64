// Stand-in for NGUI: UITweener (base of the tweens: runs a 0..1 factor over `duration` seconds of real time in
// Update, as NGUI does with ignoreTimeScale, and hands the eased value to the tween; a tween plays once and
// disables itself when it reaches the end).
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
		EaseOut,
		BounceOut,
	}

	public Method method = Method.Linear;
	public float duration = 1f;

	bool mStarted = false;
	float mFactor = 0f;

	protected virtual void Start()
	{
		Update();
	}

	protected virtual void Update()
	{
		// The first Update after a (re)start counts no time.
		float delta = mStarted ? RealTime.deltaTime : 0f;
		mStarted = true;

		mFactor += (duration == 0f) ? 1f : Mathf.Abs(1f / duration) * delta;

		if (duration == 0f || mFactor > 1f)
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;
		}
		else
		{
			Sample(mFactor, false);
		}
	}

	public void Sample(float factor, bool isFinished)
	{
		float val = Mathf.Clamp01(factor);
		switch (method)
		{
			case Method.EaseOut:
				val = Mathf.Sin(0.5f * Mathf.PI * val);
				break;
			case Method.BounceOut:
				val = 1f - BounceLogic(1f - val);
				break;
		}
		OnUpdate(val, isFinished);
	}

	static float BounceLogic(float val)
	{
		if (val < 0.363636f)
			return 7.5685f * val * val;
		if (val < 0.727272f)
		{
			val -= 0.545454f;
			return 7.5625f * val * val + 0.75f;
		}
		if (val < 0.909090f)
		{
			val -= 0.818181f;
			return 7.5625f * val * val + 0.9375f;
		}
		val -= 0.9545454f;
		return 7.5625f * val * val + 0.984375f;
	}

	// Back to the start; the next Update starts the tween again.
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = 0f;
		Sample(mFactor, false);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	// Adds the tween to the object if it has none, and starts it from the beginning.
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null)
			comp = go.AddComponent<T>();
		comp.mStarted = false;
		comp.duration = duration;
		comp.mFactor = 0f;
		comp.enabled = true;
		return comp;
	}
}
