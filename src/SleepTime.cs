using UnityEngine;

public class SleepTime : MonoBehaviour {

	public float sleepTime;
	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// Every enable schedules deactivation after sleepTime seconds, so reused effects hide
	/// themselves again.
	/// </summary>
	void OnEnable()
	{
		Invoke("OnSleepTime", sleepTime);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnSleepTime()
	{
		gameObject.SetActive(false);
	}
}
