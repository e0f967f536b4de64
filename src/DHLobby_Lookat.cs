using UnityEngine;

public class DHLobby_Lookat : MonoBehaviour 
{
	private Transform m_Transform= null;
	private Vector3 vPos = Vector3.zero;
	// Use this for initialization
	void Start ()
    {
		m_Transform = transform;
	}
	
	// Update is called once per frame
	void Update ()
    {
		vPos = Camera.main.transform.position;
		// Aims at the camera's position dropped to y = 0. An object at y = 0 therefore only turns
		// around its vertical axis.
		m_Transform.LookAt(new Vector3(vPos.x, 0.0f ,vPos.z ));
	}
}
