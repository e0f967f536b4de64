#region
using UnityEngine;
#endregion

/// <summary>
/// Empty behaviour kept as a component placeholder.
/// </summary>
public class DHInvDatabase : MonoBehaviour {
	// Use this for initialization
	private void Start () {
	
	}
	
	// Update is called once per frame
	private void Update () {
	}
}
