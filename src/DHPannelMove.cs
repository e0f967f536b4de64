/*
 * On the first Start for a given m_Index, springs m_Pannel to x = imax and back to the origin a
 * second later, and records tap_ plus m_Index so later starts skip it.
 */
using UnityEngine;
using System.Collections;

public class DHPannelMove : MonoBehaviour
{
	public int m_Index = 0;
	public GameObject m_Pannel = null;
	
	public int imax = 400;

	void Start ()
	{
        if (TPlayerPrefs.GetBool("tap_" +m_Index, false) == false)
		{
			StartCoroutine("OnScrollList");
			TPlayerPrefs.SetBool("tap_" +m_Index, true);
		}
	}

	void OnEnable()
	{
	}

	IEnumerator OnScrollList()
	{
		yield return new WaitForEndOfFrame();

		Vector3 pos = new Vector3(imax, 0.0f, 0.0f);
		SpringPanel.Begin( m_Pannel, pos, 0.5f*10 );
		
		yield return new WaitForSeconds(1.0f);
		
		pos = new Vector3(0.0f, 0.0f, 0.0f);
		SpringPanel.Begin( m_Pannel, pos, 0.5f*10 );

	}
	
}
