/*
 * Each LateUpdate hides this renderer and its children while the object lies within fov degrees of
 * the main camera's forward direction and is not sufficiently farther from the camera than the
 * current player. In every other case it shows them again. The player's position comes from the
 * dungeon controller.
 */
using UnityEngine;

[AddComponentMenu("FenlaniaTool/RenderOnOff")]

public class DHRendererOff : MonoBehaviour {
	
	public float DistanceAdantage = 0f;
    private DHDungeonController m_DungeonController;
	private RaycastHit hit;
	Transform m_Transform;
	Transform m_Target;
	public float fov = 5.0f;
	// Use this for initialization
	void Start () {
	
		m_Transform = transform;
		m_Target = Camera.main.transform;
		
		if (DHUIScene.DungeonManager != null) {
			// Without a dungeon manager this field stays null.
			m_DungeonController = (DHDungeonController)DHUIScene.DungeonManager.m_PlayerController;
		}
	}
	
	void LateUpdate () {
		CheckSightOfLine(m_Target);
	
	}
	
    private void CheckSightOfLine(Transform InTarget)
    {
        if (m_Target == null)
        {
            return;
        }
		
		// Measures the angle between the camera's forward direction and the camera-to-object
		// direction; with fov 5, only objects within 5 degrees of the view centre are tested.
		if (Vector3.Angle(m_Transform.position- InTarget.position, InTarget.forward ) <= fov ) {
		
			
			var pril = Vector3.Distance(m_DungeonController.Target_CurrentPlayer.position, InTarget.position);
			var frond = Vector3.Distance(m_Transform.position, InTarget.position);
			// Example: the player is 10 units from the camera, the object 8, and the advantage 1.
			// Since 10 < 9 is false, the object and its children are hidden.
			if (pril < frond + DistanceAdantage) {
				
				if (GetComponent<Renderer>().enabled == false) {
					GetComponent<Renderer>().enabled = true;
					
					// Each direct child is expected to carry a Renderer.
					foreach (Transform child in m_Transform) {
						child.GetComponent<Renderer>().enabled = true;
					}					
				}
				
			} else {
				if (GetComponent<Renderer>().enabled == true) {
					GetComponent<Renderer>().enabled = false;
					foreach (Transform child in m_Transform) {
						child.GetComponent<Renderer>().enabled = false;
					}					
				}
			}
		} else {
			if (GetComponent<Renderer>() == null) {
				Debug.Log ("gameObjectname:" + gameObject.name);	
			}
			// Outside the cone, everything hidden earlier is shown again.
			if (GetComponent<Renderer>().enabled == false) {
					GetComponent<Renderer>().enabled = true;
					foreach (Transform child in m_Transform) {
						child.GetComponent<Renderer>().enabled = true;
					}					
				}
		}
			
	}
}
