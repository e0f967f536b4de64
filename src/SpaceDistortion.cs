using UnityEngine;

/// <summary>
/// Screen-distortion image effect on the main camera; the cameras switch it on for a moment. It
/// only draws, and the engine stand-in draws nothing, so it holds no state.
/// </summary>
public class SpaceDistortion : MonoBehaviour
{
}
