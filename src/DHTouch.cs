using UnityEngine;

/// <summary>
/// A touch the code fills itself (the joystick's mouse input): just its phase.
/// </summary>
public class DHTouch
{
	public TouchPhase phase;
}
