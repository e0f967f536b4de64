using UnityEngine;

/// <summary>
/// Editor-only arrow gizmos. Nothing is drawn here: the engine stand-in has no debug drawing.
/// </summary>
public static class DrawArrow
{
	public static void ForDebug(Vector3 pos, Vector3 direction, Color color)
	{
	}

	public static void ForDebug(Vector3 pos, Vector3 direction, Color color, float arrowHeadLength, float arrowHeadAngle)
	{
	}
}
