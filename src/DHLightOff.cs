/*
 * Fades the attached light's range from 5 to 0 over two seconds, as ft grows by 0.5 per second;
 * the loop runs on to five seconds, holding the range at 0.
 */
using UnityEngine;
using System.Collections;

public class DHLightOff : MonoBehaviour
{
    Light m_Light    = null;
	// Use this for initialization
	void Start ()
    {
        m_Light = gameObject.GetComponent<Light>();

        StartCoroutine("OnLightOnff");	
	}

    IEnumerator OnLightOnff()
    {
        float ft    = 0.0f;
        float fTime = Time.time + 5.0f;
        while( Time.time - fTime < 0.0f )
        {
            ft += Time.deltaTime * 0.5f;
            m_Light.range = Mathf.Lerp( 5.0f, 0.0f, ft );
            yield return new WaitForEndOfFrame();
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
