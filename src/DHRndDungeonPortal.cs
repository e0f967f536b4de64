/*
 * Portal that exists only in SINGLE_BOSS_RAID and EXPLORE_FOR_PET modes; in any other mode it
 * destroys its parent. It stays hidden until an "OnOpenBossRaidPortal" notification arrives. Once
 * opened, a "Player"-tagged collider entering it loads DHLoaderScene, with the target scene name
 * stored in DHGlobal: the town in boss raid mode, otherwise the explore scene.
 */
using UnityEngine;
using DungeonDLL;
public class DHRndDungeonPortal : MonoBehaviour {

	private bool m_bOpenPortal;
	
	public GameObject m_Portal;

	// Use this for initialization
	void Awake () {
	}
	
	void Start() {
		DHNotificationCenter.instance.AddObserver(this, OnOpenBossRaidPortal, "OnOpenBossRaidPortal");
		m_bOpenPortal = false;
		m_Portal.SetActive(false);
		
		//하드코딩...
		DHGlobal _global = SingltonBase<DHGlobal>.Instance;
		if (_global.g_eGameMode != eGameMode.SINGLE_BOSS_RAID && _global.g_eGameMode != eGameMode.EXPLORE_FOR_PET) {
			Destroy(this.gameObject.transform.parent.gameObject);
		}
			
	}
	
	void OnDestroy() {
		DHNotificationCenter.instance.RemoveObserver(this, "OnOpenBossRaidPortal");
	
	}
	void OnTriggerEnter(Collider other)
	{	
		if( other.tag == "Player" )
		{			
			MoveScene(true);
		}
	}

	void OnTriggerStay(Collider other)
	{	
	}
	
	void OnTriggerExit(Collider other)
	{	
		if( other.tag == "Player" )
		{			
			MoveScene(false);
		}
	}
	
	void OnOpenBossRaidPortal(object obj) {	
		// The payload decides whether entering works, but the portal object is shown either way.
		m_bOpenPortal = (bool)obj;		
		m_Portal.SetActive(true);
	}

	
	
	void MoveScene(bool InbEnter) {
		// A closed portal ignores triggers, and leaving the trigger never changes scene.
		if (m_bOpenPortal == false)
			return;
		
		if (InbEnter) {
			var _SceneName = DHExploreDungeon.GetExplreScene();
			MoveScene(_SceneName);
		}
	}
	
	void MoveScene(string SceneName) {
		DHGlobal _global = SingltonBase<DHGlobal>.Instance;
		if (_global.g_eGameMode == eGameMode.SINGLE_BOSS_RAID) {
			SceneName = "DHTown_";
		}
		// DHLoaderScene is loaded instead of the target itself; the target name travels in these
		// static fields, with the previous value kept first.
		DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
		DHGlobal.m_LoadingSceneName = SceneName;
		Application.LoadLevel("DHLoaderScene");
	}
}//public class DHRndDungeonPortal : MonoBehaviour {
