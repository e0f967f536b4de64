using UnityEngine;

public class Timed : MonoBehaviour
{
	public Material m_Mat;
	public float m_fTime;
	public float m_fDestruktionSpeed = 0.1f;
	// Use this for initialization
	void Start () 
	{
		m_Mat = renderer.material;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// _Amount rises m_fDestruktionSpeed per second and wraps at 1.5. At 0.1, the dissolve
		// loops every 15 s.
		m_fTime = m_fTime + Time.deltaTime * m_fDestruktionSpeed;
		
		if(m_fTime >= 1.5f)
		{
			m_fTime = 0;
		}
		
		m_Mat.SetFloat( "_Amount", m_fTime );
	}
}
