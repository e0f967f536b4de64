// Stand-in for NGUI: RealTime (time that ignores Time.timeScale, for tweens and springs).
using UnityEngine;

public static class RealTime
{
	public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}
