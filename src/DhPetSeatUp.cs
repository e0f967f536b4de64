/*
 * Sets the pet's local height shortly after Start: -0.4 in the five listed modes and -0.6 in any
 * other mode, including EXPLORE_LOBBY.
 */
using UnityEngine;

public class DhPetSeatUp : MonoBehaviour {

	void Start () 
	{
		// The 0.01 s Invoke delay runs OnSeatUp after Start instead of inside it.
		Invoke ( "OnSeatUp", 0.01f );
	}
	
	void OnSeatUp () 
	{
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.INVENTORY 
			|| SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TIME_ATTACK_LOBBY 
			|| SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.MODE_NONE 
			|| SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PET_STORE
			|| SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.VIEW_RANK)
		{
			transform.localPosition = new Vector3 (transform.localPosition.x, -0.4f, transform.localPosition.z);
		}
		else
		{
			transform.localPosition = new Vector3 (transform.localPosition.x, -0.6f, transform.localPosition.z);
		}
	}
}
