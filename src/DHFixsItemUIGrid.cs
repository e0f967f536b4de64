using UnityEngine;

/// <summary>
/// Empty grid behaviour; OnFixAagin has no body.
/// </summary>
public class DHFixsItemUIGrid : MonoBehaviour {
	// Use this for initialization
	private void Start () {
	
	}

    private void OnFixAagin()
    {
    }
	
	// Update is called once per frame
	private void Update () {

	}
}
