/*
 * Turns the object toward the main camera's position flattened to y = 0, re-aiming every half
 * second from a coroutine that loops until OnDestroy clears m_bPortalWorking.
 */
using UnityEngine;
using System.Collections;

public class DHLookAtCamera : MonoBehaviour 
{
    public float speed = 8.0f; 
    Transform mTrans = null;
    Transform target = null;
    
    bool m_bPortalWorking = true;

    void Start()
    {    
        mTrans = transform;
        // The camera is taken once at Start, so a later change of main camera is not followed.
        target = Camera.main.transform;
        StartCoroutine("OnRotateToCamera");	
    }
    
    IEnumerator OnRotateToCamera()
    {
        m_bPortalWorking = true;
        while( m_bPortalWorking == true)
        {
            Vector3 lookAtPosition = target.position;
            lookAtPosition.y = 0.0f;
            mTrans.LookAt(lookAtPosition);
            yield return new WaitForSeconds(0.5f);
        }
    }

    void OnDestroy()
    {
        m_bPortalWorking = false;
    }

    void LateUpdate()
    {
       
    }
}
