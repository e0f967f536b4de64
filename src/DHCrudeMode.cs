/*
 * Places this object at m_vecPos and spawns a portal only in the pet-exploration and single boss
 * raid modes; in any other mode Start does nothing.
 */
using UnityEngine;

public class DHCrudeMode : MonoBehaviour {
	public Vector3 m_vecPos;

	void OnEnable()
	{

	}

	// Use this for initialization
	void Start () {
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
		{
			transform.position = m_vecPos;
			GameObject obj = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Portal_Door_CruzeMode"),Vector3.zero, Quaternion.identity);
			obj.transform.parent = transform;
			// Parented first, so a zero local position puts the portal at this object's origin.
			obj.transform.localPosition = Vector3.zero;
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
