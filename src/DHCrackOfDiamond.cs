/*
 * Handles a crack-of-diamond pickup. On start its collider stays off for 2.3 seconds, and if the
 * parent spawned high it is dropped to ground height. After that, a collider tagged "Player"
 * entering the trigger runs the collect coroutine, which spawns the effect, posts the pickup
 * message and hides the parent. Exiting does nothing.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHCrackOfDiamond : MonoBehaviour {

	void Start () {
		StartCoroutine("OnStartCollider");
	}
	
	 IEnumerator OnStartCollider()
    {
		 transform.GetComponent<BoxCollider>().enabled = false;
		 yield return new WaitForSeconds(0.8f);
		 // For example, a parent at y 1.6 moves to (x, 0.2, z) with x and z kept, while a parent
		 // at y 0.9 stays put.
		 if(transform.parent.transform.position.y >= 1.0f)
		 {
			Vector3 vec = transform.parent.transform.position;
			transform.parent.transform.position = new Vector3(vec.x, 0.2f, vec.z);
		 }
		 
		 yield return new WaitForSeconds(1.5f);
		 transform.GetComponent<BoxCollider>().enabled = true;
		
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
			MoveScene(true);
        }
    }
    void OnTriggerStay(Collider other)
    {
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
			MoveScene(false);
        }
    }

   void MoveScene(bool InbEnter)
    {
        if (InbEnter)
        {		
			// Started by name, so this string must match the coroutine's method name.
			StartCoroutine("OnCrackOfDiamondUp");
		}
        else
        {
        }
    }
    
		/// <summary>
		/// The effect is placed beside this object's parent, which is hidden one frame later; disabling
		/// the collider first stops a second trigger.
		/// </summary>
		IEnumerator OnCrackOfDiamondUp ()
		{
			GameObject m_GoldPoint = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_CrackOfDiamond"), transform.position, Quaternion.identity);
			m_GoldPoint.transform.parent = gameObject.transform.parent.parent;
			m_GoldPoint.SetActive(true);
			gameObject.GetComponent<BoxCollider>().enabled = false;
			DHNotificationCenter.instance.PostNotification("OnMessageToPlayer",eID.GET_CRACK_OF_DIAMOND);
			yield return new WaitForEndOfFrame();
		    gameObject.transform.parent.gameObject.SetActive(false);			
		}
	
}
