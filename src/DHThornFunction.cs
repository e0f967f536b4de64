/*
 * Switches the thorn head's DHThornAI damage flag on for positive arguments and off otherwise.
 */
using UnityEngine;

public class DHThornFunction : MonoBehaviour {
	public GameObject m_objTHornHead;
	
	
	void OnCollider(int iStart)
	{
		if( iStart > 0 )
		{
			m_objTHornHead.GetComponent<DHThornAI>().m_bWorking = true ;
		}
		else
		{
			m_objTHornHead.GetComponent<DHThornAI>().m_bWorking = false ;
		}
	}
}
