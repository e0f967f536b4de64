/*
 * Serves as the base for UI markers that follow a world object. Start calls Initialize and then
 * SetAddPosition with m_target, and subclasses override both. UpdateCame turns the target's
 * position into a viewport point with worldCam, turns that into a GUI world point with guiCam,
 * zeroes z and lifts it 0.45 units. It needs both cameras and m_Transform to be set first.
 */
using UnityEngine;

public class DHIndicaterBase : MonoBehaviour 
{
	public Transform		m_target;
	
	protected Camera		worldCam;
	protected Camera		guiCam;
	protected Transform		m_Transform;
	
	// Use this for initialization
	void Start () 
	{
		Initialize();
		SetAddPosition( m_target);
	}
	
	protected virtual void Initialize()
	{
	}
	// Update is called once per frame
	void Update () 
	{
	}
	
	public virtual void SetAddPosition(Transform InTarget)
	{
	}
	
	protected virtual void UpdateCame()
	{
		if(m_target == null) return;
		Vector3 pos = guiCam.ViewportToWorldPoint( worldCam.WorldToViewportPoint(  m_target.transform.position));
		pos.z = 0;
		m_Transform.position = pos + new Vector3(0, 0.45f, 0);		
	}
}
