// Stand-in for NGUI: UIPanel (the container that batches and clips widgets; nothing is drawn here).
using UnityEngine;

public class UIPanel : UIRect
{
	[SerializeField] float mAlpha = 1f;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = value; }
	}

	// Rebuilds the draw calls in NGUI; there is nothing to rebuild here.
	public void Refresh()
	{
	}
}
