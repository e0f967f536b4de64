/*
 * Sets texture tiling and offset on the renderer's material once, then turns the object every
 * frame to face the camera.
 */
using UnityEngine;

public class FontTest : MonoBehaviour
{
	public string m_Text;
	Transform		m_transform;

	public Camera Cam;
	public bool FixedY;

	public Vector2 m_Tiling;
    public Vector2 m_offset;

	public Transform 	m_3dTexturetrans;

	void Start ()
	{
		m_transform = transform;
		Cam = Camera.main;

		Vector2 tiling = new Vector2(m_Tiling.x,m_Tiling.y);
        Vector2 offset = new Vector2(m_offset.x,m_offset.y);

		// The values are applied only at Start, so changing the tiling or offset fields later has
		// no effect on the material.
		renderer.material.SetTextureOffset("_MainTex" , offset);
		renderer.material.SetTextureScale("_MainTex",tiling);
	}

	void Update ()
	{
		// Points the object's forward along the camera's backward direction, so its front faces
		// the viewer whatever its position.
		m_transform.LookAt( m_transform.position + Cam.transform.rotation * Vector3.back, Cam.transform.rotation * Vector3.up );

		if( m_3dTexturetrans != null )
		{
			m_3dTexturetrans.LookAt( m_3dTexturetrans.position + Cam.transform.rotation * Vector3.forward, Cam.transform.rotation * Vector3.up );
		}
	}

	void SetOnEffect()
	{

	}
}
