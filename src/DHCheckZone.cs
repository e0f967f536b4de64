/*
 * Works as a trigger zone: when a "Player"-tagged collider enters or stays inside, every object in
 * m_objHideTown is turned off and every object in m_objSHowTown is turned on. The swap is never
 * undone on exit.
 */
using UnityEngine;
using DungeonDLL;

public class DHCheckZone : MonoBehaviour {

	public GameObject[] m_objHideTown;
	public GameObject[] m_objSHowTown;

	/// <summary>
	/// Makes the Stay path do the swap only once per visit. Exit clears it again.
	/// </summary>
	private bool m_bEnterAlleady = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerStay (Collider other)
	{
		if(!m_bEnterAlleady)
		{
			if (other.tag == "Player")
			{
				m_bEnterAlleady = true;
				HideShowObject();
			}
		}
	}

	void OnTriggerEnter (Collider other)
	{
		// Enter does the swap even when the flag is already set.
		if (other.tag == "Player")
		{
			m_bEnterAlleady = true;
			HideShowObject();
		}	
	}
	void OnTriggerExit (Collider other)
	{
		if (other.tag == "Player")
		{
			m_bEnterAlleady = false;
		}
	}

	void HideShowObject()
	{
		for( int i = 0 ; i < m_objHideTown.Length; ++i)
		{
			m_objHideTown[i].SetActive(false);
		}
		
		for( int j = 0 ; j < m_objSHowTown.Length; ++j)
		{
			m_objSHowTown[j].SetActive(true);
		}
	}
}
