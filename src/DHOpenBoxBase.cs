/*
 * Base for openable boxes: Start takes the coin pool from DHUIScene.DungeonManager when none is
 * set and then calls the OnStart hook, and CreateCoin spawns the reward that subclasses' MoveScene
 * overrides call for.
 */
using UnityEngine;

public class DHOpenBoxBase : MonoBehaviour {
	
	protected DHPoolBase		m_DHDungeonPoolManager;

	void Start() {

		if(m_DHDungeonPoolManager == null ) {
			m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
		}

		OnStart();
	}
	
	// Update is called once per frame
	void Update () {
	}
	//***********************************************
	protected virtual void OnStart() {
		
	}
	//***********************************************
	public virtual void MoveScene(bool InbEnter) {
	}
	//***********************************************
	protected virtual void CreateCoin() {
		if ( SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING ) {
			// Random.Range with int arguments excludes the upper bound, so this spawns 1 to 4
			// coins, each worth 1 and placed 0.5 units above the box.
			int nRand = Random.Range(1,5);
			for( int a = 0; a < nRand; a++ ) {
				
				GameObject Clone = ( GameObject )GameObject.Instantiate ( m_DHDungeonPoolManager.GetObjectList(eID.OBJ_COIN), this.transform.position + new Vector3(0.0f, 0.5f, 0.0f), Quaternion.identity);
				Clone.transform.parent = this.transform.parent;
				Clone.SetActive(true);
				Clone.GetComponent<DHCoin>().SetCoinCount(1);
			}
		}
		else {
			// Outside auto-attack, one coin animation effect is spawned instead, at half scale and
			// facing the box's forward direction.
			GameObject Clone = ( GameObject )GameObject.Instantiate ( PNGResourceLoader.GetPrefab("FX/CoinAnim"), Vector3.zero, Quaternion.identity);
			Clone.SetActive(true);
			Clone.transform.parent = this.transform.parent;
			Clone.transform.position = this.transform.position;
			Clone.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
			Clone.transform.forward = this.transform.forward;
		}
	}

}
