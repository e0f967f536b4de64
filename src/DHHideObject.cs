using UnityEngine;

/// <summary>
/// Hides the target's renderer while the player is inside this trigger and shows it again on exit.
/// </summary>
public class DHHideObject : MonoBehaviour {

	public Transform	m_Target;
	
	// Use this for initialization
	void Start () {
	}
	
	void OnDrawGizmos()
	{
	    Gizmos.color = Color.green;
		Gizmos.DrawCube(transform.position, new Vector3(1,1,1)); 
   	}	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter(Collider col)
    {
        if(col.tag == "Player")
        {
            // m_Target must have a renderer, or entering throws.
            m_Target.renderer.enabled = false;  
        }//if
    }
	
	void OnTriggerExit(Collider col)
    {
        if(col.tag == "Player")
        {
            m_Target.renderer.enabled = true;  
        }//if
    }
}
