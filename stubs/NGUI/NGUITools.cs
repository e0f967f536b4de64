// Stand-in for NGUI: NGUITools (the helper functions the game calls).
using UnityEngine;

public static class NGUITools
{
	// As NGUI: Camera.main when its culling mask draws the layer, else the first enabled camera that draws it,
	// else null. (NGUI first looks at its UICamera list; there are no UICameras here.)
	public static Camera FindCameraForLayer(int layer)
	{
		int layerMask = 1 << layer;
		Camera cam = Camera.main;
		if (cam != null && (cam.cullingMask & layerMask) != 0)
			return cam;
		foreach (Object obj in Object.FindObjectsOfType(typeof(Camera)))
		{
			cam = obj as Camera;
			if (cam != null && cam.enabled && (cam.cullingMask & layerMask) != 0)
				return cam;
		}
		return null;
	}
}
