using UnityEngine;

/// <summary>
/// Pop-up shown when nothing is attached; its handlers currently do nothing.
/// </summary>
public class DHPopUp_NoAttached : MonoBehaviour 
{
	void OnDestroy()
	{
	}
	void Start()
	{
	}

	void OnExitNoAttachedPopUp()
	{
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
