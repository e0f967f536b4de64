// Stand-in for NGUI: UIGrid (lays its active children out in cells, in child order, at Start, on
// Reposition(), and in the Update after repositionNow is set; it disables itself after laying out).
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	bool mReposition = false;

	public bool repositionNow
	{
		set
		{
			if (value)
			{
				mReposition = true;
				enabled = true;
			}
		}
	}

	protected virtual void Start()
	{
		Reposition();
		enabled = false;
	}

	protected virtual void Update()
	{
		if (mReposition)
			Reposition();
		enabled = false;
	}

	// Cell (x, y) of the n-th laid-out child goes to (cellWidth*x, -cellHeight*y) (NGUI's Horizontal
	// arrangement, the one the game's grids use); a line holds maxPerLine children (0: no limit). z is kept.
	public virtual void Reposition()
	{
		mReposition = false;
		Transform myTrans = transform;
		int x = 0;
		int y = 0;
		for (int i = 0; i < myTrans.childCount; ++i)
		{
			Transform t = myTrans.GetChild(i);
			if (!t.gameObject.activeSelf)
				continue;
			float depth = t.localPosition.z;
			t.localPosition = new Vector3(cellWidth * x, -cellHeight * y, depth);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}
}
