/*
 * Runs one combat area. When the player enters its trigger it flags that enemies may be created
 * and, on a boss stage, tells the parent DHEnemyPosManager. OnMakeEnemy fills each position
 * through its EFElement, adds hard-mode obstacles and starts OnCheckEnemyCount. That coroutine
 * feeds up to ten off-screen enemy indicators to the UI manager every half second and counts dead
 * slots. Once enough slots are dead it either spawns the next wave, for nRepeat waves in total (at
 * least one), or posts THIS_AREA_CLEAN and runs OnDestoryThisFactory to close the barricade and
 * deactivate the area.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;

public class EPFactory : MonoBehaviour
{
	public bool m_bThisisBossStage = false;			//마지막 보스전 스테이지?
	public bool m_bThisisTwinsBossState = false;	//마지막 보스전 스테이지?
	public int nRepeat = 0;			// 반복횟수
	/// <summary>
	/// Number of waves already finished; compared with nRepeat to decide whether another wave
	/// follows.
	/// </summary>
	int nFiniRepeatCount = 0;		

	public GameObject WallCenter = null;
	public bool m_bAllEnemyDie = false;

	public bool m_bCreateEnemy_Collider = false;

	bool m_bGameOver = false;


	public bool m_OpenOneTime = false;

	public Transform[] m_EnemyPos;
	/// <summary>
	/// One slot per m_EnemyPos entry. A null slot counts as dead, whether it was never filled or
	/// its enemy was destroyed, since Unity's == null is true for destroyed objects.
	/// </summary>
	GameObject[] m_EnemyCreatedArr;

	//사이드.이펙트
	public Transform[] m_EnemyObtaclePos;
	GameObject[] m_EnemyObtacleCreatArr;

	public Transform m_PlayerTran = null;
	public BWUIManagerBase m_DHUIManager = null;

	/// <summary>
	/// True while OnCheckEnemyCount runs; it keeps OnMakeEnemy from starting a second copy.
	/// </summary>
	bool bWorking = false;
	DHEnemyPosManager m_DHEnemyPosManager;

	int nEnemyCount;

	void OnEnable()
	{
	}

	void Start()
	{
		m_bOnceTime = false;
		m_bGameOver = false;
		bWorking = false;
		nFiniRepeatCount = 0;
		OnWallOnOff(true);

		m_bAllEnemyDie = false;
		m_EnemyCreatedArr = new GameObject[m_EnemyPos.Length];


		// Hard mode outside SINGLE_BOSS_RAID keeps the obstacle positions and allocates their
		// slots, while normal mode destroys the position objects. In hard SINGLE_BOSS_RAID the
		// array stays null, and OnMakeEnemy, AIStart, AIEnd and DestoryHardEquip test the same
		// conditions before touching it.
		if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
		{
			//EPF_MainIsland 에는 없음.
			if (SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.SINGLE_BOSS_RAID)
			{
				m_EnemyObtacleCreatArr = new GameObject[m_EnemyObtaclePos.Length];
			}
		}
		else
		{
			for (int i = 0; i < m_EnemyObtaclePos.Length; i++)
			{
				if (m_EnemyObtaclePos[i] != null)
				{
					Destroy(m_EnemyObtaclePos[i].gameObject);
				}
			}
		}


		m_PlayerTran = GameObject.FindGameObjectWithTag("Player").transform;

		// The factory must be a child of an object carrying DHEnemyPosManager, whose UI manager is
		// reused here.
		m_DHEnemyPosManager = transform.parent.GetComponent<DHEnemyPosManager>();
		m_DHUIManager = m_DHEnemyPosManager.m_DHUIManager;
		// Caps the number of waves at three.
		if (nRepeat > 3)
		{
			nRepeat = 3;
		}

        eID eMid = eID.THIS_AREA_START;
        DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eMid);
	}



	void Update()
	{

	}


	/// <summary>
	/// Lets OnEnter run only once, whichever of OnTriggerStay or OnTriggerEnter reports the player
	/// first.
	/// </summary>
	bool m_bOnceTime = false;
	void OnTriggerStay(Collider other)
	{
		if (m_bOnceTime == false && other.GetComponent<Collider>().tag == "Player")
		{
			Debug.Log("========OnTriggerStay===========");
			m_bOnceTime = true;
			OnEnter();
		}

	}

	void OnTriggerEnter(Collider other)
	{
		if (m_bOnceTime == false && other.GetComponent<Collider>().tag == "Player")
		{
			m_bOnceTime = true;
			OnEnter();
		}

	}

	void OnEnter()
	{
		// Only sets flags; enemies appear when OnMakeEnemy is called.
		m_bCreateEnemy_Collider = true;
		if (m_bCreateEnemy_Collider == true && m_bThisisBossStage == true)
		{
			m_DHEnemyPosManager.SetThisisBossStage(true);
		}
	}

	public void OnWallOnOff(bool InbWall)
	{
		if (WallCenter != null)
			WallCenter.SetActive(InbWall);
	}

	public void OnSendMessage()
	{
		m_OpenOneTime = true;
	}



	//단퇴 본섬
	public void OnMakeExploreBoss()
	{
        eID eMid = eID.THIS_AREA_START;
        DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eMid);

		int nCount = m_EnemyPos.Length;
		string strBoss = m_DHEnemyPosManager.GetExploreChampBoss();
		// Integer Random.Range excludes the maximum, so with 4 positions the boss lands at index 0
		// to 3. That slot is overwritten even if it is already filled.
		int rnd_position = UnityEngine.Random.Range(0,  nCount);

		Debug.Log("strBoss>>>" + strBoss + "rnd_position:"+ rnd_position );
		m_EnemyCreatedArr[rnd_position] = m_EnemyPos[rnd_position].GetComponent<EFElement>().OnMakeEnemy(strBoss);
		m_EnemyCreatedArr[rnd_position].GetComponent<EnemyAIBase>().m_bIamFinalExplodeMode_Boss = true;


		m_EnemyCreatedArr[rnd_position].SetActive(true);
	}

	public void OnMakeEnemy()
	{
        eID eMid = eID.THIS_AREA_START;
        DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eMid);
		
		int nCount = m_EnemyPos.Length;
		for(int i = 0; i < nCount; i++)
		{
			if(m_EnemyPos[i] != null)
			{
				// Game over stops spawning mid-loop and also skips the obstacle and coroutine
				// steps below.
				if (m_bGameOver) return;


				if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
				{
					//505이면 미드보스1,2 또는 보스 멤지로
					if (m_EnemyPos[i].GetComponent<EFElement>().m_bIamBoss == true)
					{
						string strMiddleBoss = m_DHEnemyPosManager.GetMiddleBossRandom();

						m_EnemyCreatedArr[i] = m_EnemyPos[i].GetComponent<EFElement>().OnMakeEnemy(strMiddleBoss);
						// The extra Butcher's return value is not stored, so it does not count
						// toward the death totals in OnCheckEnemyCount.
						if(strMiddleBoss == "E_ChampBoss_Butcher")
						{
							//촙스에서 종단섬 나온 캐릭이면 종단섬 캐릭터 하나 더 나옴.
							m_EnemyPos[i].GetComponent<EFElement>().OnMakeEnemy(strMiddleBoss);
						}
					}
					else
					{
						//그외 심볼이면 505 범위 인터랙션 에네미로
						m_EnemyCreatedArr[i] = m_EnemyPos[i].GetComponent<EFElement>().OnMakeEnemy(m_DHEnemyPosManager.GetEnemyRandom());
					}
				}
				else
				{
					// Other modes let EFElement choose by wave index, which is 0 for the first
					// wave.
					m_EnemyCreatedArr[i] = m_EnemyPos[i].GetComponent<EFElement>().OnMakeEnemy(nFiniRepeatCount);
				}


			}
		}


		//사이드.이펙트
		if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
		{
			if (SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.SINGLE_BOSS_RAID)
			{
				for (int i = 0; i < m_EnemyObtaclePos.Length; i++)
				{
					// Only empty slots are refilled, so later waves add obstacles only where
					// earlier ones were removed.
					if (m_EnemyObtacleCreatArr[i] == null)
					{
						m_EnemyObtacleCreatArr[i] = m_EnemyObtaclePos[i].GetComponent<EFElement_Hard>().OnObtableCreate();
						m_EnemyObtacleCreatArr[i].SetActive(true);
					}
				}
			}
		}


		// Later waves call OnMakeEnemy from inside OnCheckEnemyCount while bWorking is still true,
		// so only one checker runs.
		if (bWorking == false)
		{
			StartCoroutine("OnCheckEnemyCount");
		}
		else
		{
			Debug.Log("돌고 있다.");
		}

	}

	public void AIStart()
	{
		if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
		{
			if (SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.SINGLE_BOSS_RAID)
			{
				int nCount = m_EnemyObtacleCreatArr.Length;
				for (int i = 0; i < nCount; i++)
				{
					// Only active obstacles are touched; AIEnd mirrors this with AIStop.
					if (m_EnemyObtacleCreatArr[i] != null && m_EnemyObtacleCreatArr[i].activeInHierarchy == true)
					{
						m_EnemyObtacleCreatArr[i].GetComponent<DHAIEquipBase>().AIReStart();
					}
				}
			}
		}
	}

	public void AIEnd()
	{
		if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
		{
			if (SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.SINGLE_BOSS_RAID)
			{
				int nCount = m_EnemyObtacleCreatArr.Length;
				for (int i = 0; i < nCount; i++)
				{
					if (m_EnemyObtacleCreatArr[i] != null && m_EnemyObtacleCreatArr[i].activeInHierarchy == true)
					{
						m_EnemyObtacleCreatArr[i].GetComponent<DHAIEquipBase>().AIStop();
					}
				}
			}
		}
	}

	IEnumerator OnCheckEnemyCount()
	{
		int nCount = m_EnemyPos.Length;
		int nCountDie = 0;

		bWorking = true;
		if (m_DHUIManager == null)
		{
			// Falls back to the object tagged UIRoot_UIManager when the parent manager supplied
			// none.
			GameObject uimagner = GameObject.FindGameObjectWithTag("UIRoot_UIManager");
			m_DHUIManager = uimagner.GetComponentInChildren<BWUIManagerBase>();
		}

		//적화면 안에 잡힘.
		for (int i = 0; i < 10; i++)
		{
			// Hides all ten indicator slots before the first pass.
			m_DHUIManager.OnPositionEnemy(Vector3.zero, i, false);
		}

		while (bWorking)
		{
			nEnemyCount = 0;
			nCountDie = 0;
			// Live enemies take indicator slots 0, 1, 2 and so on in order, skipping dead ones.
			// Only enemies whose skinned mesh renderer is not visible are shown, with their offset
			// from the player.
			for (int i = 0; i < nCount; i++)
			{
				if (m_EnemyCreatedArr[i] == null)
				{
					nCountDie++;
					// Passing the current live count hides the slot the next live enemy would use;
					// that enemy overwrites it if one follows.
					OnSendToUIManager(null, nEnemyCount, false);
				}
				else
				{
					if (m_EnemyCreatedArr[i].GetComponent<EnemyAIBase>().objSkinMeshRender.GetComponent<Renderer>().isVisible == false)
					{
						OnSendToUIManager(m_EnemyCreatedArr[i], nEnemyCount, true);
 					}
					else
					{
						OnSendToUIManager(m_EnemyCreatedArr[i], nEnemyCount, false);
					}

					nEnemyCount++;
					// Waits one frame per live enemy, so a pass over 5 live enemies spans 5 frames
					// before the half-second wait.
					yield return new WaitForEndOfFrame();
				}
			}

			for (int i = nEnemyCount; i < 10; i++)
			{
				OnSendToUIManager(null, i, false);
			}

			// Boss stages finish with one slot still alive, twin-boss stages with two; with 6
			// positions that means 5 or 4 deaths.
			if (m_bThisisBossStage == true)
			{//쌍뿔일 경우 하나가 되면 끝남. nCount 에서 2개를 까야됨.
				int iCount = nCount - 1;
				if (m_bThisisTwinsBossState == true)
				{
					iCount = nCount - 2;
				}
				if (nCountDie >= iCount)
				{
					if (m_bGameOver == false)
					{

						// With nRepeat 3, waves run at nFiniRepeatCount 0, 1 and 2, so this is
						// true after the third wave. With nRepeat 0 or 1 the area ends after the
						// first.
						if (nRepeat <= nFiniRepeatCount + 1)
						{
							bWorking = false;
							m_bAllEnemyDie = true;
                            eID eMID = eID.THIS_AREA_CLEAN;
                            DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eMID);
						}
						else
						{
							nFiniRepeatCount += 1;
							OnMakeEnemy();
						}
					}
					else
					{
						// After game over the loop ends here without marking the area cleared, so
						// OnDestoryThisFactory is not started.
						bWorking = false;
					}
				}
			}
			else
			{
				// Normal stages require every slot to be dead.
				if (nCountDie >= nCount)
				{
					if (m_bGameOver == false)
					{
						if (nRepeat <= nFiniRepeatCount + 1)
						{
							bWorking = false;
							m_bAllEnemyDie = true;
							eID eMID = eID.THIS_AREA_CLEAN;
							DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eMID);
						}
						else
						{
							nFiniRepeatCount += 1;
							OnMakeEnemy();
						}
					}
					else
					{
						bWorking = false;
					}
				}

			}

			


			yield return new WaitForSeconds(0.5f);
		}


		if (m_bAllEnemyDie)
		{
			StartCoroutine("OnDestoryThisFactory");
		}

	}

	public int GetCountRestEnemy()
	{
		// Counts filled slots; destroyed enemies compare equal to null in Unity and are not
		// counted.
		int nRestCount = 0;
		int nCountTotal = m_EnemyPos.Length;
		for(int i = 0; i< nCountTotal; i++)
		{
			if (m_EnemyCreatedArr[i] != null)
			{
				++nRestCount;
			}
		}

		if(nRestCount > 0)
		{
			Debug.Log("=========GetCount=====??" + nRestCount);
			return nRestCount;
		}
		else
		{
			Debug.Log("=========GetCount=====0");
			return 0;
		}
	}

	public void SetGameOver(bool InGameOver)
	{
		// Game over blocks new waves and ends the checker at its next pass that meets the death
		// threshold. Hard-mode obstacles are removed immediately.
		m_bGameOver = InGameOver;
		if (m_bGameOver)
		{
			DestoryHardEquip();
		}
	}

	IEnumerator OnDestoryThisFactory()
	{
		//바리게이트를 닫는
		if (WallCenter != null)
		{
			// Plays the barricade animation and posts SHUTDOWN_BARICATE, then waits one second
			// before hiding the wall and deactivating the factory.
			WallCenter.GetComponent<DHBaricateAnim>().SetPlayAnim();

            eID eMid = eID.SHUTDOWN_BARICATE;
            DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eMid);
			yield return new WaitForSeconds(0.5f + 0.5f);
			OnWallOnOff(false);
			gameObject.SetActive(false);
		}
		else
		{
			gameObject.SetActive(false);
		}


		//장애물 = > 하드일 경우에
		if (m_bThisisBossStage == false)
		{
			// Boss stages keep their obstacles here; SetGameOver(true) still removes them.
			DestoryHardEquip();
		}


	}


	void DestoryHardEquip()
	{
		//장애물 = > 하드일 경우에
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.SINGLE_BOSS_RAID)
		{
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode == true)
			{
				if (m_EnemyObtacleCreatArr == null) return;
				for (int i = 0; i < m_EnemyObtacleCreatArr.Length; i++)
				{
					if (m_EnemyObtacleCreatArr[i] != null)
					{
						Destroy(m_EnemyObtacleCreatArr[i]);
						m_EnemyObtacleCreatArr[i] = null;
					}
				}
			}
		}
	}


	void OnSendToUIManager(GameObject InEnemy, int InCount, bool InShow)
	{
		// Indices from 10 up are ignored, so the UI receives at most ten indicators.
		if (InCount >= 10)
		{
			return;
		}


		Vector3 mVec = Vector3.one;
		if (InShow == true)
		{
			// The offset points from the player to the enemy. Hidden slots are sent Vector3.one
			// with show set to false.
			mVec = InEnemy.transform.position - m_PlayerTran.position;
			m_DHUIManager.OnPositionEnemy(mVec, InCount, InShow);
		}
		else
		{
			m_DHUIManager.OnPositionEnemy(mVec, InCount, false);
		}
	}
}
