// Stand-in for NGUI: UIRect (abstract base of widgets and panels; finds the UIRect it sits under).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	// The nearest UIRect on an ancestor of this object (null when there is none), as NGUI finds it.
	public UIRect parent
	{
		get
		{
			Transform t = transform.parent;
			while (t != null)
			{
				UIRect rect = t.GetComponent<UIRect>();
				if (rect != null)
					return rect;
				t = t.parent;
			}
			return null;
		}
	}
}
