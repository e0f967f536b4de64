#region
using UnityEngine;
#endregion

/// <summary>
/// Keeps the model in its idle pose, restarting it whenever playback ends.
/// </summary>
public class DHInventoryAnimation : MonoBehaviour {
	// Use this for initialization
	private void Start () {
		animation.CrossFade("stand_idle01", 0.2f);
	}
	
	// Update is called once per frame
	private void Update () 
	{
		// Restarts idle after any clip finishes, so one-shot animations fall back to idle.
		if (!animation.isPlaying)
		{
			animation.CrossFade("stand_idle01", 0.2f);
		}
	}
}
