using UnityEngine;

public class DHCrackOfTimeManager : MonoBehaviour {

	/// <summary>
	/// The mode is set in Awake so scripts reading g_eGameMode in Start see it.
	/// </summary>
	void Awake()
	{
		SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.CRACK_OF_TIME;

	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
