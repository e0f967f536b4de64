using UnityEngine;

public class DHWeaponType : MonoBehaviour {

	public Material 				m_material;

	// Use this for initialization
	void Start () 
	{	
		// Both branches of the game-mode check currently do nothing.
		if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE ){
				
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
