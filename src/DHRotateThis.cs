using UnityEngine;

public class DHRotateThis : MonoBehaviour {
	public float rotationSpeedX = 90;
	public float rotationSpeedY;
	public float rotationSpeedZ;
	private Transform m_transform;
	// Use this for initialization
	void Start () {
		m_transform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Speeds are in degrees per second.
		m_transform.Rotate(new Vector3(rotationSpeedX, rotationSpeedY, rotationSpeedZ) * Time.deltaTime);
	}
}//public class DHRotateThis : MonoBehaviour {
