/*
 * Drives enemy spawning for one stage. Start links each enemy factory to the UI manager, preloads
 * one pooled instance for each enemy type that the factories' spawn points list, and starts a
 * polling coroutine. Every second the coroutine takes the first factory not yet cleared and, once
 * its trigger has fired, spawns its enemies and records its index as the global waypoint number.
 * Reaching the last factory index ends the stage flow: a win in pet explore mode, a boss camera
 * switch in most other modes. Notifications posted to "Noty_EnemeyPosManager" switch cameras, stop
 * or start AI, summon the explore boss, or report enemies left.
 */
using System.Collections;
using UnityEngine;
using DungeonDLL;

public class DHEnemyPosManager : MonoBehaviour
{	
	/// <summary>
	/// Replaced in Start by the dungeon manager's pool, so a value set in the inspector does not
	/// survive.
	/// </summary>
	public DHPoolBase		PoolManager;
	/// <summary>
	/// Each element is expected to carry an EPFactory. Array order is the order of progression, and
	/// the last index is the final area that the boss logic and OnWallOff address.
	/// </summary>
	public GameObject[]     m_EnemyFactory;
	/// <summary>
	/// Activated when the last factory is reached and deactivated on a MAIN_CAMERA notification;
	/// may be left null, since both places check it.
	/// </summary>
	public GameObject		m_objBossCamera;	//죽일 보스를 보여줄 카메라

	/// <summary>
	/// Overwritten with Camera.main in Start and disabled while the boss camera is shown.
	/// </summary>
	public Camera			m_MainCamera;		//메인 카메라

	/// <summary>
	/// If left empty, Start finds it under the object tagged "UIRoot_UIManager" and passes it on to
	/// every factory.
	/// </summary>
	public BWUIManagerBase	m_DHUIManager;

	/// <summary>
	/// Index of the last factory (Length - 1), set by both coroutines and read by OnWallOff; with 4
	/// factories it is 3.
	/// </summary>
	private  int nCompareCount = 0;
	/// <summary>
	/// Set only by NotyToFactoryGameOver.
	/// </summary>
	private bool m_bGameover = false;
	
	/// <summary>
	/// Set through SetThisisBossStage; enables the one-time jump to the last factory in
	/// OnCheckEnemyFactory.
	/// </summary>
	protected bool	m_bThisisBossStage = false;
	/// <summary>
	/// Makes that jump happen at most once per stage; reset in Start.
	/// </summary>
	protected bool	m_bJoinOnetime = false;

	private void Awake()
    {	
	}


	void Start()
	{
		// Looks the UI manager up only when none was assigned; it needs an object tagged
		// "UIRoot_UIManager" to exist in the scene.
		if(m_DHUIManager == null)
		{
			GameObject ReloadOb = GameObject.FindGameObjectWithTag("UIRoot_UIManager");			

			m_DHUIManager = ReloadOb.GetComponentInChildren< BWUIManagerBase >();
		}//if
		
		m_bJoinOnetime = false;
		m_bThisisBossStage = false;

		// Retags this object so that other scripts can find the manager by the "EnemyPosition"
		// tag.
		this.gameObject.tag = "EnemyPosition";

		// Registration is paired with the removal in OnDestroy, so notifications stop reaching a
		// destroyed manager.
		DHNotificationCenter.instance.AddObserver(this, Noty_EnemeyPosManager, "Noty_EnemeyPosManager");
		
		m_bGameover = false;

		m_MainCamera = Camera.main; //조준전에는 메인 카메라

		// Must run before OnResourcePool, which adds every preloaded prefab to this pool.
		PoolManager = DHUIScene.DungeonManager.m_PoolManager;

		int nEPF_M_Count = m_EnemyFactory.Length;

		for(int Index=0; Index< nEPF_M_Count ; Index++)
		{
			// Each factory gets the same UI manager reference before any of them spawns.
			m_EnemyFactory[Index].GetComponent<EPFactory>().m_DHUIManager = m_DHUIManager;
		}

		// Preloading runs before polling starts, so pooled prefabs are in place before the first
		// factory spawns.
		OnResourcePool();

		// Started by name so that IEExploreBossCreate can stop it with
		// StopCoroutine("OnCheckEnemyFactory").
		StartCoroutine("OnCheckEnemyFactory");	// 0619
	}

//-----------------------------------------------

	void OnDestroy()
	{
		DHNotificationCenter.instance.RemoveObserver(this, "Noty_EnemeyPosManager");
	}

//--- 박스 조준 모드 Code - 2012.02.07

	public void SetThisisBossStage( bool Inbool) //보스 방인지 중간보스 방인지 체크
	{
		m_bThisisBossStage = Inbool;
	}

//---

	public void OnResourcePool() //BB_001
	{
		// Walks every factory, every non-null spawn point and every enemy type that the spawn
		// point's EFElementBase lists. For each type it adds one instance of the matching prefab,
		// created at the origin, to the pool, and only when that pool id has no object yet. A type
		// used at many spawn points is therefore loaded once. Types with no case, and the two
		// final champ bosses, add nothing.
		int EnemyFactory_Count = m_EnemyFactory.Length;

		for(int Index=0; Index< EnemyFactory_Count ; Index++)
		{
			EPFactory EPF = m_EnemyFactory[Index].GetComponent<EPFactory>();	
			
			int Enemypos_Count =EPF.m_EnemyPos.Length;

			for(int EPindex=0; EPindex< Enemypos_Count ; EPindex++)
			{
				// Empty slots in a factory's spawn point array are skipped, so they may be left
				// unassigned.
				if(EPF.m_EnemyPos[EPindex]==null)
				{
					continue;
				}//if									

				int Enemytype_Count = EPF.m_EnemyPos[EPindex].GetComponent<EFElementBase>().m_EnemyType.Length;
				
				for(int type=0; type<Enemytype_Count; type++)
				{	
					switch(EPF.m_EnemyPos[EPindex].GetComponent<EFElementBase>().m_EnemyType[type])
					{
					case EnemyType.GOBLIN_WARRIOR02:
						if (PoolManager.GetObjectExist(eID.POOL_GOBLIN_WARRIOR02) == false)
						{
							PoolManager.AddObjectList( eID.POOL_GOBLIN_WARRIOR02, 
							(GameObject) GameObject.Instantiate(PNGResourceLoader.GetPrefab( "Enemy/Enemy_Goblin_Warrior02" ), 
							Vector3.zero, Quaternion.identity), this.gameObject);
						}//if
						break;
					case EnemyType.SKELETON_ARCHER:
						if (PoolManager.GetObjectExist(eID.POOL_SKELETON_ARCHER) == false)
						{
							PoolManager.AddObjectList( eID.POOL_SKELETON_ARCHER, 
							(GameObject) GameObject.Instantiate(PNGResourceLoader.GetPrefab( "Enemy/E_Skeleton_Archer" ), 
							Vector3.zero, Quaternion.identity), this.gameObject);
						}//if
						break;
					case EnemyType.SKELETON_WARRIOR:
						if (PoolManager.GetObjectExist(eID.POOL_SKELETON_WARRIOR) == false)
						{
							PoolManager.AddObjectList( eID.POOL_SKELETON_WARRIOR, 
							(GameObject) GameObject.Instantiate(PNGResourceLoader.GetPrefab( "Enemy/E_Skeleton_Warrior" ), 
							Vector3.zero, Quaternion.identity), this.gameObject);
						}//if
						break;
					case EnemyType.UNDEADMAN:
						if (PoolManager.GetObjectExist(eID.POOL_UNDEADMAN) == false)
						{
							PoolManager.AddObjectList( eID.POOL_UNDEADMAN, 
							(GameObject) GameObject.Instantiate(PNGResourceLoader.GetPrefab( "Enemy/E_UnDeadman" ), 
							Vector3.zero, Quaternion.identity), this.gameObject);
						}//if
						break;
					// Nothing is preloaded for these two boss types.
					case EnemyType.FINAL_CHAMP_BOSS02: break;
					case EnemyType.FINALCHAMP_BOSS01: break;

					case EnemyType.BAT_BLUE:
						if (PoolManager.GetObjectExist(eID.POOL_BAT_BLUE) == false)
						{
							PoolManager.AddObjectList( eID.POOL_BAT_BLUE, 
							(GameObject) GameObject.Instantiate(PNGResourceLoader.GetPrefab( "Enemy/E_Bat_Blue" ), 
							Vector3.zero, Quaternion.identity), this.gameObject);
						}//if
						break;
					case EnemyType.BAT_BROWN:
						if (PoolManager.GetObjectExist(eID.POOL_BAT_BROWN) == false)
						{
							PoolManager.AddObjectList( eID.POOL_BAT_BROWN, 
							(GameObject) GameObject.Instantiate(PNGResourceLoader.GetPrefab( "Enemy/E_Bat_Brown" ), 
							Vector3.zero, Quaternion.identity), this.gameObject);
						}//if
						break;
					case EnemyType.BAT_WHITE:
						if (PoolManager.GetObjectExist(eID.POOL_BAT_WHITE) == false)
						{
							PoolManager.AddObjectList( eID.POOL_BAT_WHITE, 
							(GameObject) GameObject.Instantiate(PNGResourceLoader.GetPrefab( "Enemy/E_Bat_White" ), 
							Vector3.zero, Quaternion.identity), this.gameObject);
						}//if
						break;
					case EnemyType.BAT:
						if (PoolManager.GetObjectExist(eID.POOL_BAT) == false)
						{
							PoolManager.AddObjectList( eID.POOL_BAT, 
							(GameObject) GameObject.Instantiate(PNGResourceLoader.GetPrefab( "Enemy/E_Bat" ), 
							Vector3.zero, Quaternion.identity), this.gameObject);
						}//if
						break;
						
					case EnemyType.SPIDER:
						if (PoolManager.GetObjectExist(eID.POOL_SPIDER) == false)
						{
							PoolManager.AddObjectList( eID.POOL_SPIDER, 
							(GameObject) GameObject.Instantiate(PNGResourceLoader.GetPrefab( "Enemy/E_Spider" ), 
							Vector3.zero, Quaternion.identity), this.gameObject);
						}//if
						break;
					case EnemyType.SPIDER_BLACK:
						if (PoolManager.GetObjectExist(eID.POOL_SPIDER_BLACK) == false)
						{
							PoolManager.AddObjectList( eID.POOL_SPIDER_BLACK, 
							(GameObject) GameObject.Instantiate(PNGResourceLoader.GetPrefab( "Enemy/E_Spider_Black" ), 
							Vector3.zero, Quaternion.identity), this.gameObject);
						}//if
						break;
					case EnemyType.SPIDER_PURPLE:
						if (PoolManager.GetObjectExist(eID.POOL_SPIDER_PURPLE) == false)
						{
							PoolManager.AddObjectList( eID.POOL_SPIDER_PURPLE, 
							(GameObject) GameObject.Instantiate(PNGResourceLoader.GetPrefab( "Enemy/E_Spider_Purple" ), 
							Vector3.zero, Quaternion.identity), this.gameObject);
						}//if
						break;
					case EnemyType.SPIDER_RED:
						if (PoolManager.GetObjectExist(eID.POOL_SPIDER_RED) == false)
						{
							PoolManager.AddObjectList( eID.POOL_SPIDER_RED, 
							(GameObject) GameObject.Instantiate(PNGResourceLoader.GetPrefab( "Enemy/E_Spider_Red" ), 
							Vector3.zero, Quaternion.identity), this.gameObject);
						}//if
						break;
					case EnemyType.SPIDER_WHITE:
						if (PoolManager.GetObjectExist(eID.POOL_SPIDER_WHITE) == false)
						{
							PoolManager.AddObjectList( eID.POOL_SPIDER_WHITE, 
							(GameObject) GameObject.Instantiate(PNGResourceLoader.GetPrefab( "Enemy/E_Spider_White" ), 
							Vector3.zero, Quaternion.identity), this.gameObject);
						}//if
						break;

					case EnemyType.INFERNAL_DOG_GRAY:
						if (PoolManager.GetObjectExist(eID.POOL_INFERNAL_DOG_GRAY) == false)
						{
							PoolManager.AddObjectList( eID.POOL_INFERNAL_DOG_GRAY, 
							(GameObject) GameObject.Instantiate(PNGResourceLoader.GetPrefab( "Enemy/E_Infernal_Dog_Gray" ), 
							Vector3.zero, Quaternion.identity), this.gameObject);
						}//if
						break;
					case EnemyType.INFERNAL_DOG_RED:
						if (PoolManager.GetObjectExist(eID.POOL_INFERNAL_DOG_RED) == false)
						{
							PoolManager.AddObjectList( eID.POOL_INFERNAL_DOG_RED, 
							(GameObject) GameObject.Instantiate(PNGResourceLoader.GetPrefab( "Enemy/E_Infernal_Dog_Red" ), 
							Vector3.zero, Quaternion.identity), this.gameObject);
						}//if
						break;
					case EnemyType.INFERNAL_DOG:
						if (PoolManager.GetObjectExist(eID.POOL_INFERNAL_DOG) == false)
						{
							PoolManager.AddObjectList( eID.POOL_INFERNAL_DOG, 
							(GameObject) GameObject.Instantiate(PNGResourceLoader.GetPrefab( "Enemy/E_Infernal_Dog" ), 
							Vector3.zero, Quaternion.identity), this.gameObject);
						}//if
						break;
					case EnemyType.DEADMAN:
						if (PoolManager.GetObjectExist(eID.POOL_DEADMAN) == false)
						{
							PoolManager.AddObjectList( eID.POOL_DEADMAN, 
							(GameObject) GameObject.Instantiate(PNGResourceLoader.GetPrefab( "Enemy/Enemy_Deadman" ), 
							Vector3.zero, Quaternion.identity), this.gameObject);
						}//if
						break;
					// Checks and fills the POOL_DEADMAN id, so whichever of DEADMAN or MASKER is
					// reached first decides which prefab sits under that id.
					case EnemyType.MASKER:
						if (PoolManager.GetObjectExist(eID.POOL_DEADMAN) == false)
						{
							PoolManager.AddObjectList( eID.POOL_DEADMAN, 
							(GameObject) GameObject.Instantiate(PNGResourceLoader.GetPrefab( "Enemy/E_MaskMonster" ), 
							Vector3.zero, Quaternion.identity), this.gameObject);
						}//if
						break;


					case EnemyType.SMALL_BOMB:
						if (PoolManager.GetObjectExist(eID.POOL_SMALL_BOMB) == false)
						{
							PoolManager.AddObjectList( eID.POOL_SMALL_BOMB, 
							(GameObject) GameObject.Instantiate(PNGResourceLoader.GetPrefab( "Enemy/E_SmallBomb" ), 
							Vector3.zero, Quaternion.identity), this.gameObject);
						}//if
						break;
					case EnemyType.GORDO:
						if (PoolManager.GetObjectExist(eID.POOL_GORDO) == false)
						{
							PoolManager.AddObjectList( eID.POOL_GORDO, 
							(GameObject) GameObject.Instantiate(PNGResourceLoader.GetPrefab( "Enemy/E_Gordo" ), 
							Vector3.zero, Quaternion.identity), this.gameObject);
						}//if
						break;

					case EnemyType.MIDDLE_BOSS_GORDO:
						if (PoolManager.GetObjectExist(eID.POOL_MIDDLE_BOSS_GORDO) == false)
						{
							PoolManager.AddObjectList( eID.POOL_MIDDLE_BOSS_GORDO, 
							(GameObject) GameObject.Instantiate(PNGResourceLoader.GetPrefab( "Enemy/E_Gordo_MiddleBoss" ), 
							Vector3.zero, Quaternion.identity), this.gameObject);
						}//if
						break;
					case EnemyType.CHAMP_BOSS_DEADMAN:
						if (PoolManager.GetObjectExist(eID.POOL_CHAMP_BOSS_DEADMAN) == false)
						{
							PoolManager.AddObjectList( eID.POOL_CHAMP_BOSS_DEADMAN, 
							(GameObject) GameObject.Instantiate(PNGResourceLoader.GetPrefab( "Enemy/E_ChampBoss_DeadMan" ), 
							Vector3.zero, Quaternion.identity), this.gameObject);
						}//if
						break;
					case EnemyType.CHAMP_BOSS_WIRINOM:
						if (PoolManager.GetObjectExist(eID.POOL_CHAMP_BOSS_WIRINOM) == false)
						{
							PoolManager.AddObjectList( eID.POOL_CHAMP_BOSS_WIRINOM, 
							(GameObject) GameObject.Instantiate(PNGResourceLoader.GetPrefab( "Enemy/E_ChampBoss_Whrinom" ), 
							Vector3.zero, Quaternion.identity), this.gameObject);
						}//if
						break;

						case EnemyType.GOAT:
							if (PoolManager.GetObjectExist(eID.POOL_GOAT) == false)
							{
								PoolManager.AddObjectList( eID.POOL_GOAT, 
								(GameObject) GameObject.Instantiate(PNGResourceLoader.GetPrefab( "Enemy/E_goat" ), 
								Vector3.zero, Quaternion.identity), this.gameObject);
							}//if
							break;
						case EnemyType.CHAMP_BOSS_BUTCHER:
							if (PoolManager.GetObjectExist(eID.POOL_CHAMP_BOSS_BUTCHER) == false)
							{
								PoolManager.AddObjectList( eID.POOL_CHAMP_BOSS_BUTCHER, 
								(GameObject) GameObject.Instantiate(PNGResourceLoader.GetPrefab( "Enemy/E_ChampBoss_Butcher" ), 
								Vector3.zero, Quaternion.identity), this.gameObject);
							}
							break;
						case EnemyType.CHAMP_BOSS_BIG_BAT:
							if (PoolManager.GetObjectExist(eID.POOL_CHAMP_BOSS_BIG_BAT) == false)
							{
								PoolManager.AddObjectList( eID.POOL_CHAMP_BOSS_BIG_BAT, 
								(GameObject) GameObject.Instantiate(PNGResourceLoader.GetPrefab( "Enemy/E_ChampBoss_BigBat" ), 
								Vector3.zero, Quaternion.identity), this.gameObject);
							}
							break;
						case EnemyType.MIDDLE_BOSS_GOAT:
							if (PoolManager.GetObjectExist(eID.POOL_MIDDLE_BOSS_GOAT) == false)
							{
								PoolManager.AddObjectList( eID.POOL_MIDDLE_BOSS_GOAT, 
								(GameObject) GameObject.Instantiate(PNGResourceLoader.GetPrefab( "Enemy/E_Goat_Boss" ), 
								Vector3.zero, Quaternion.identity), this.gameObject);
							}//if
							break;
						case EnemyType.CHAMP_BOSS_ARACHNID:
							if (PoolManager.GetObjectExist(eID.POOL_CHAMP_BOSS_ARACHNID) == false)
							{
								PoolManager.AddObjectList( eID.POOL_CHAMP_BOSS_ARACHNID, 
								(GameObject) GameObject.Instantiate(PNGResourceLoader.GetPrefab( "Enemy/E_ChampBoss_Arachnid" ), 
								Vector3.zero, Quaternion.identity), this.gameObject);
							}//if
							break;
						case EnemyType.MIDDLE_BOSS_DEADMAN:
							if (PoolManager.GetObjectExist(eID.POOL_MIDDLE_BOSS_DEADMAN) == false)
							{
								PoolManager.AddObjectList( eID.POOL_MIDDLE_BOSS_DEADMAN, 
								(GameObject) GameObject.Instantiate(PNGResourceLoader.GetPrefab( "Enemy/DeadMan_Boss" ), 
								Vector3.zero, Quaternion.identity), this.gameObject);
							}//if
							break;
						case EnemyType.MIDDLE_BOSS_SKELETON:
							if (PoolManager.GetObjectExist(eID.POOL_MIDDLE_BOSS_SKELETON) == false)
							{
								PoolManager.AddObjectList( eID.POOL_MIDDLE_BOSS_SKELETON, 
								(GameObject) GameObject.Instantiate(PNGResourceLoader.GetPrefab( "Enemy/E_MiddleBoss_Skel_Warrior" ), 
								Vector3.zero, Quaternion.identity), this.gameObject);
							}//if
							break;
						case EnemyType.MIDDLE_MASKER:
							if (PoolManager.GetObjectExist(eID.POOL_MIDDLE_MASKER) == false)
							{
								PoolManager.AddObjectList( eID.POOL_MIDDLE_MASKER, 
								(GameObject) GameObject.Instantiate(PNGResourceLoader.GetPrefab( "Enemy/E_MiddlBoss_MaskMonster" ), 
								Vector3.zero, Quaternion.identity), this.gameObject);
							}//if
							break;
					}//switch
				}//for
			}//for
		}//for
	}//void OnResourcePool()


	/// <summary>
	/// Runs on a FINAL_EXPLORE_BOSS_APPEAR notification. It stops the factory polling, then asks
	/// the first factory that is active in the hierarchy to make the explore boss. If no factory is
	/// active, it spawns a random champion boss beside the player instead.
	/// </summary>
	IEnumerator IEExploreBossCreate()		// 0619
	{
		// Stopping by name works only because Start launched the polling coroutine by name.
		StopCoroutine("OnCheckEnemyFactory");
		yield return new WaitForEndOfFrame();

		int nCount = m_EnemyFactory.Length;
		nCompareCount = nCount-1;
		bool m_bCheck_CreatBoss = false;

		for(int i=0; i<nCount ;i++)
		{	
			if(m_EnemyFactory[i].activeInHierarchy)
			{
				Debug.Log("=============보스가 나오기 시도 한다.===================");				
				m_EnemyFactory[i].GetComponent<EPFactory>().OnMakeExploreBoss();	
				m_bCheck_CreatBoss = true;			
				// Only the first active factory is asked, so at most one boss comes from the
				// factories.
				break;
			}//if
		}//for

		if(m_bCheck_CreatBoss == false)
		{
			// Needs an object tagged "Player" in the scene.
			Transform targetPlayer = (GameObject.FindGameObjectWithTag("Player")).transform;

			GameObject m_Enemy = null;

			string strBoss = GetExploreChampBoss();

			// The prefab path is "Enemy/" plus the picked name, for example
			// "Enemy/E_ChampBoss_Butcher_EX", placed one unit along each axis from the player.
			m_Enemy = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Enemy/" + strBoss), 
			                                             targetPlayer.transform.position + new Vector3(1,1,1), 
			                                             Quaternion.identity);

			// Flags the spawned boss for the enemy AI as the final explore-mode boss.
			m_Enemy.GetComponent<EnemyAIBase>().m_bIamFinalExplodeMode_Boss = true;
			m_Enemy.SetActive(true);
			
			
			Debug.LogError("=============보스가 안나와서 뽑았다.===================");
		}

		yield return new WaitForEndOfFrame();
	}
	

	
	/// <summary>
	/// Polls the factories once a second until the stage flow ends. Factory order is the
	/// progression order, and nNext holds the index of the factory that spawned most recently.
	/// </summary>
	IEnumerator OnCheckEnemyFactory()
	{	
		int nNext = 0;
		int nCount = m_EnemyFactory.Length;
		nCompareCount = nCount-1;
		bool bWorking = true;
		
		while(bWorking)
		{			
			// Cleared factories are skipped, and both branches inside break, so only the first
			// uncleared factory is looked at. If factories 0 and 1 are cleared and factory 2 has
			// its collider flag set with m_OpenOneTime false, factory 2 is told, spawns its
			// enemies and becomes nNext = 2. Otherwise the loop waits for the next poll.
			for(int i=0; i<nCount ;i++)
			{	
				if( m_EnemyFactory[i].GetComponent<EPFactory>().m_bAllEnemyDie == false)
				{
					if( m_EnemyFactory[i].GetComponent<EPFactory>().m_bCreateEnemy_Collider == true &&
					    m_EnemyFactory[i].GetComponent<EPFactory>().m_OpenOneTime == false )
					{
						m_EnemyFactory[i].GetComponent<EPFactory>().OnSendMessage();
						m_EnemyFactory[i].GetComponent<EPFactory>().OnMakeEnemy();
						// The global waypoint number follows the factory that spawned last.
						SingltonBase<DHGlobal>.Instance.g_iWayPointNum = nNext = i;
						break;
					}//if
					break;
				}//if
				else continue;			
			}//for

			// A one-second interval, so a fired trigger may wait up to a second before its enemies
			// appear.
			yield return new WaitForSeconds(1.0f);			

//-------- 미들 보스에서 사용하는 문제
			if((m_bThisisBossStage == true) && (m_bJoinOnetime == false))
			{
				if(nCompareCount > nNext)
				{
					m_bJoinOnetime = true;

					for(int i=0; i<nCompareCount - 1 ;i++)
					{
						m_EnemyFactory[i].GetComponent<EPFactory>().m_bAllEnemyDie = true;
					}//for
				
					SingltonBase<DHGlobal>.Instance.g_iWayPointNum = nNext = nCompareCount;				
					m_EnemyFactory[nCompareCount].GetComponent<EPFactory>().OnMakeEnemy();
				
					yield return new WaitForEndOfFrame();
				}//if
			}//if
//----------			
			
			if( nCompareCount == nNext )
			{	
				// In pet explore mode the win is posted only once every factory's own active flag
				// is off. Until then the loop keeps polling each second.
				if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
				{
					int nCountActive_false =0;

					for(int i=0; i<nCount ;i++)
					{	
						if( !m_EnemyFactory[i].activeSelf)
						{
							nCountActive_false+=1;
						}
					}//for

					if(nCountActive_false==nCount)
					{
						DHNotificationCenter.instance.PostNotification("OnSwitchWinLose", (object)eGameResult.WIN);	
						bWorking = false;
					}//if
				}//if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
				else if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
				{
				}
				else
				{
					// In any other mode the UI is told the boss battle has begun and the boss
					// camera replaces the main camera. Polling then ends.
					DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.BOSSBATTLE_TO_UI);
					m_MainCamera.enabled = false;
					if(m_objBossCamera != null)	
					{
						m_objBossCamera.SetActive(true);
					}//if
					bWorking = false;
				}
			}//if						
		}//while
	}

	/// <summary>
	/// Dispatches on the notification id. The payload is unboxed to int before the cast to eID, so
	/// it must be a boxed integer value; a null payload throws on unboxing.
	/// </summary>
	private void Noty_EnemeyPosManager(object obj)
	{
		eID Noty_ID = (eID)(int)obj;

		if(Noty_ID == eID.MAIN_CAMERA)
		{						
			// Undoes the boss camera switch made at the end of OnCheckEnemyFactory.
			m_MainCamera.enabled = true;
			if( m_objBossCamera != null) m_objBossCamera.SetActive(false);			
			// After half a second the last factory's wall is turned off.
			Invoke("OnWallOff", 0.5f);
		}//if
		else if(Noty_ID == eID.HARD_AI_EQUIPMET_STOP)
		{
			int nEnemyFactory_Count = m_EnemyFactory.Length;

			for(int i=0; i<nEnemyFactory_Count; i++)
			{
				// Every factory's AI is stopped, whether the factory is active or not.
				m_EnemyFactory[i].GetComponent<EPFactory>().AIEnd();
			}//for
		}//if//good
		else if(Noty_ID == eID.HARD_AI_EQUIPMET_START)
		{
			int nEnemyFactory_Count = m_EnemyFactory.Length;

			for(int i=0; i<nEnemyFactory_Count; i++)
			{
				// Every factory's AI is restarted.
				m_EnemyFactory[i].GetComponent<EPFactory>().AIStart();
			}//for
		}//if//good
		else if(Noty_ID == eID.FINAL_EXPLORE_BOSS_APPEAR) //수집 보스를 등장 시킨다.
		{
			// Started by name, like the polling coroutine it stops.
			StartCoroutine("IEExploreBossCreate");
		}//if//good
		else if(Noty_ID == eID.COUNT_ENEMY) //몬스터 숫자를 표시하여 준다.
		{
			int nEnemyFactory_Count = m_EnemyFactory.Length;
		
			// Only the first factory active in the hierarchy is asked. The player is told enemies
			// remain if its remaining count is above zero and that all areas are clear otherwise.
			// Nothing is posted if no factory is active.
			for(int i=0; i< nEnemyFactory_Count; i++)
			{
				if( m_EnemyFactory[i].activeInHierarchy)
				{
					if( m_EnemyFactory[i].GetComponent<EPFactory>().GetCountRestEnemy() > 0)
					{
						DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.SOME_ENEMY_LEFT);
					}//if
					else
					{
						DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.CLEAR_ALL_AREA);
					}//else
					break;
				}//if
			}//for
		}//if//good
	}

	private void OnWallOff()
	{
		// Targets the last factory, since nCompareCount holds Length - 1.
		m_EnemyFactory[nCompareCount].GetComponent<EPFactory>().OnWallOnOff(false);
	}
	
	void Update()
	{	

	}

//--- Send to EPFactory Code - 2012.04.10
	
	public void NotyToFactoryGameOver(bool InGameOver)
	{
		// Whatever InGameOver holds, the flag and every factory are set to game over with true.
		m_bGameover = true;

		int nEnemyFactory_Count = m_EnemyFactory.Length;

		for(int i=0; i<nEnemyFactory_Count; i++)
		{
			m_EnemyFactory[i].GetComponent<EPFactory>().SetGameOver(true);
		}//for
	}


	/// <summary>
	/// Picks a regular enemy prefab name. It draws ten times, and only the last draw counts.
	/// Random.Range with int bounds excludes 100, so draws run from 0 to 99. Summed over the bands:
	/// E_Skeleton_Archer 35%, E_SmallBomb 35%, E_Gordo 15%, E_goat 10%, Enemy_Deadman 5%. For
	/// example, a draw of 50 falls in the 45 to 59 band and gives E_SmallBomb.
	/// </summary>
	public string GetEnemyRandom()
	{	
		
		int nRandom = 1;

		for(int i=0; i<10; i++)
		{
			nRandom = Random.Range(0,100);		
		}//for
        
		if (nRandom >= 0 && nRandom < 15)
		{
			return "E_Skeleton_Archer";
		}
		else if (nRandom >= 15 && nRandom < 20)
		{
			return "Enemy_Deadman";
		}
		else if (nRandom >= 20 && nRandom < 30)
		{
			return "E_SmallBomb";
		}//else if
		else if (nRandom >= 30 && nRandom < 40)
		{
			return "E_Gordo";
		}//else if
		else if (nRandom >= 40 && nRandom < 45)
		{
			return "E_Skeleton_Archer";
		}//else if
		else if (nRandom >= 45 && nRandom < 60)
		{
			return "E_SmallBomb";
		}//else if
		else if (nRandom >= 60 && nRandom < 65)
		{
			return "E_Gordo";
		}//else if
		else if (nRandom >= 65 && nRandom < 70)
		{
			return "E_SmallBomb";
		}//else if
		else if (nRandom >= 70 && nRandom < 85)
		{
			return "E_Skeleton_Archer";
		}//else if
		else if (nRandom >= 85 && nRandom < 90)
		{
			return "E_SmallBomb";
		}//else if
		else if (nRandom >= 90 && nRandom < 95)
		{
			return "E_goat";
		}//else if
		else if (nRandom >= 95 && nRandom <= 100)
		{
			return "E_goat";
		}//else if

		return null;
	}

	/// <summary>
	/// Picks the champion boss prefab name used by IEExploreBossCreate, by the same last-of-ten
	/// draw over 0 to 99. Summed over the bands: Arachnid_EX 30%, DeadMan_EX 30%, Butcher_EX 15%,
	/// Whrinom_EX 15%, BigBat_EX 10%. For example, a draw of 87 gives E_ChampBoss_DeadMan_EX.
	/// </summary>
	public string GetExploreChampBoss()
{	
		
		int nRandom = 1;

		for(int i=0; i<10; i++)
		{
			nRandom = Random.Range(0,100);		
		}//for
        
		if (nRandom >= 0 && nRandom < 15)
		{
			return "E_ChampBoss_Arachnid_EX";
		}
		else if (nRandom >= 15 && nRandom < 20)
		{
			return "E_ChampBoss_BigBat_EX";
		}//else if
		else if (nRandom >= 20 && nRandom < 30)
		{
			return "E_ChampBoss_Butcher_EX";
		}
		else if (nRandom >= 30 && nRandom < 40)
		{
			return "E_ChampBoss_DeadMan_EX";
		}//else if
		else if (nRandom >= 40 && nRandom < 45)
		{
			return "E_ChampBoss_Whrinom_EX";
		}//else if
		else if (nRandom >= 45 && nRandom < 60)
		{
			return "E_ChampBoss_Arachnid_EX";
		}//else if
		else if (nRandom >= 60 && nRandom < 65)
		{
			return "E_ChampBoss_BigBat_EX";
		}//else if
		else if (nRandom >= 65 && nRandom < 70)
		{
			return "E_ChampBoss_Butcher_EX";
		}//else if
		else if (nRandom >= 70 && nRandom < 85)
		{
			return "E_ChampBoss_DeadMan_EX";
		}//else if
		else if (nRandom >= 85 && nRandom < 90)
		{
			return "E_ChampBoss_DeadMan_EX";
		}//else if
		else if (nRandom >= 90 && nRandom <= 100)
		{
			return "E_ChampBoss_Whrinom_EX";			
		}//else if

		Debug.LogError("iRandom:" + nRandom);
		return "E_ChampBoss_Whrinom_EX";
	}


	/// <summary>
	/// Picks a middle boss prefab name by the same last-of-ten draw over 0 to 99. Summed over the
	/// bands: E_Gordo_MiddleBoss 35%, DeadMan_Boss 30%, E_Goat_Boss 25%, E_ChampBoss_DeadMan 5%,
	/// E_ChampBoss_Butcher 5%. For example, a draw of 92 gives E_Gordo_MiddleBoss.
	/// </summary>
	public string GetMiddleBossRandom()
	{	
		
		int nRandom = 1;

		for(int i=0; i<10; i++)
		{
			nRandom = Random.Range(0,100);		
		}//for
        
		if (nRandom >= 0 && nRandom < 15)
		{
			return "DeadMan_Boss";
		}
		else if (nRandom >= 15 && nRandom < 20)
		{
			return "DeadMan_Boss";
		}//else if
		else if (nRandom >= 20 && nRandom < 30)
		{
			return "DeadMan_Boss";
		}
		else if (nRandom >= 30 && nRandom < 40)
		{
			return "E_Gordo_MiddleBoss";
		}//else if
		else if (nRandom >= 40 && nRandom < 45)
		{
			return "E_Gordo_MiddleBoss";
		}//else if
		else if (nRandom >= 45 && nRandom < 60)
		{
			return "E_Gordo_MiddleBoss";
		}//else if
		else if (nRandom >= 60 && nRandom < 65)
		{
			return "E_Goat_Boss";
		}//else if
		else if (nRandom >= 65 && nRandom < 70)
		{
			return "E_Goat_Boss";
		}//else if
		else if (nRandom >= 70 && nRandom < 85)
		{
			return "E_Goat_Boss";
		}//else if
		else if (nRandom >= 85 && nRandom < 90)
		{
			return "E_ChampBoss_DeadMan";
		}//else if
		else if (nRandom >= 90 && nRandom < 95)
		{
			return "E_Gordo_MiddleBoss";
		}//else if
		else if (nRandom >= 95 && nRandom <= 100)
		{
			return "E_ChampBoss_Butcher";
		}//else if

		return null;
	}

//---
}//class
