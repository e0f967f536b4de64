// Stand-in for NGUI: UIButton (keeps the normal-state sprite name and shows it on the target's UISprite).
using System;
using UnityEngine;

public class UIButton : UIButtonColor
{
	[NonSerialized] string mNormalSprite;
	[NonSerialized] bool mInitDone;

	void Init()
	{
		mInitDone = true;
		if (mNormalSprite == null)
		{
			UISprite sprite = tweenTarget.GetComponent<UISprite>();
			mNormalSprite = sprite != null ? sprite.spriteName : "";
		}
	}

	public string normalSprite
	{
		get
		{
			if (!mInitDone)
				Init();
			return mNormalSprite;
		}
		set
		{
			mInitDone = true;
			mNormalSprite = value;
			UISprite sprite = tweenTarget.GetComponent<UISprite>();
			if (sprite != null)
				sprite.spriteName = value;
		}
	}
}
