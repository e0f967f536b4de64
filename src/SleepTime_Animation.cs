using UnityEngine;

public class SleepTime_Animation : MonoBehaviour {

	public float sleepTime;
	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// Every enable schedules disabling the Animation after sleepTime seconds. The object stays
	/// active.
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
		gameObject.animation.enabled = false; 
	}
}
