/*
 * Draws each spawn point as a unit cube gizmo, red for bosses and blue otherwise, in edit mode
 * too.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class EFElement : EFElementBase{

    void  OnDrawGizmos()
   {
		if (m_bIamBoss)
		{
			Gizmos.color = Color.red;
		}//if
		else
		{
			Gizmos.color = Color.blue;
	    }//else
		
		Gizmos.DrawCube(transform.position, new Vector3(1,1,1));
   }
}
