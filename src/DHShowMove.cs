/*
 * Rocks the object around its Y axis between its starting angle and that angle plus constantValue
 * degrees, reversing direction every constantValue seconds. The lerp parameter is the raw elapsed
 * time, so with 1.5 the object turns for 1 second and then holds for 0.5 seconds before turning
 * back.
 */
using UnityEngine;

public class DHShowMove : MonoBehaviour {

	private Transform m_trans;
	public float constantValue = 1.5f;
	float m_CurrentRotX = 0.0f;
	float m_CurrentRotY = 0.0f;
	float m_CurrentRotZ = 0.0f;
	
	float m_Distance = 0.0f;
	
	float tTime = 0.0f;
	
	bool bSwitch = false;
	
	// Use this for initialization
	void Start () {
		m_trans = transform;
		m_CurrentRotX = m_trans.localEulerAngles.x;
		m_CurrentRotY = m_trans.localEulerAngles.y;
		m_CurrentRotZ = m_trans.localEulerAngles.z;
	}
	
	// Update is called once per frame
	void Update () {
		tTime += Time.deltaTime;
		
		if(bSwitch == false)
			m_Distance = Mathf.Lerp(m_CurrentRotY,m_CurrentRotY+constantValue,tTime);
		else 
			m_Distance = Mathf.Lerp(m_CurrentRotY+constantValue,m_CurrentRotY,tTime);
		
		if(tTime >= constantValue)
		{
			tTime = 0.0f;
			bSwitch = ! bSwitch;
		}
		
		// The angles captured from the local rotation are applied as a world rotation.
		m_trans.rotation = Quaternion.Euler(m_CurrentRotX,m_Distance,m_CurrentRotZ);		
		
	}
}
