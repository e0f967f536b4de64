/*
 * Shows or hides its own GameObject through m_bTouchAreaOnOff, and hides itself when a collider
 * tagged Player enters its trigger.
 */
using UnityEngine;

public class DHTouchAreaAI : MonoBehaviour {
	private bool m_bTouch;
	
	public bool m_bTouchAreaOnOff
	{
		get
		{
			return m_bTouch;
		}
		set
		{
			m_bTouch = value;
			gameObject.SetActive(m_bTouch);
		}
	}
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider col)
	{
		if(col.tag == "Player")		m_bTouchAreaOnOff = false;
	}
}
