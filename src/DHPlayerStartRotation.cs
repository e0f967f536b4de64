/// <summary>
/// Start yaw of the player in a chapter scene. The pool managers set their own angle after this
/// for the scenes that need one.
/// </summary>
public static class DHPlayerStartRotation
{
	// Nothing states a start angle for the other scenes; they face 0 degrees.
	public static float GetY(string InSceneName)
	{
		return 0f;
	}
}
