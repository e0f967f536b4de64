// Stand-in for NGUI: UISprite (an atlas sprite; keeps the atlas and sprite name).
using System;
using UnityEngine;

public class UISprite : UIBasicSprite
{
	[NonSerialized] UIAtlas mAtlas;
	[SerializeField] string mSpriteName = "";

	public UIAtlas atlas
	{
		get { return mAtlas; }
		set { mAtlas = value; }
	}

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}
}
