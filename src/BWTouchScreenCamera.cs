/*
 * Runs the overlay screens that sit between the UI camera and the dungeon's main camera. These are
 * an opening overlay removed once the scene starts, a blinking touch-to-continue pause that ends
 * on a tap, and a blinking boss-loading transition that moves the player and pet to the boss exit
 * marker. Each flow swaps the active camera (UICamera directly, the main camera through the pool
 * manager's SetObjectList), toggles the UI root, and posts notifications that pause or resume
 * monsters and sound. OpenDirect and OnTouchScreen share isTouchScreen, and OnMoveToBossStage is
 * reached through the "OnMoveToBossStage" notification registered in Start.
 */
using UnityEngine;
using System.Collections;
using System;
using DungeonDLL;
using CodeStage.AntiCheat.ObscuredTypes;

public class BWTouchScreenCamera : MonoBehaviour
{
	public DHPoolBase	m_DHDungeonPoolManager;
	public GameObject	m_objUIRoot;
	public GameObject	m_objTexture;
	public GameObject	m_TouchScreenText;
	public Camera		UICamera;
	/// <summary>
	/// The lowest waypoint index that global progress is raised to after the front boss transition;
	/// a higher current value is kept.
	/// </summary>
	public int			IWayPoint = 4;

	public GameObject	m_objBossTexture;
	public GameObject	m_BossLoadingTxt;
	public Transform	m_TargetBossPosExit;
	public Transform	m_TargetBossPosEnter;

	protected DHDungeonController	m_DungeonController;

	/// <summary>
	/// Guards OnTouchScreen's blink loop; OpenDirect and a tap both set it true.
	/// </summary>
	private bool		isTouchScreen = false;

	// Use this for initialization
	void Awake()
	{
	}

	/// <summary>
	/// 종료될때 옵져버 제거 
	/// </summary>
	void OnDestroy()
	{
		DHNotificationCenter.instance.RemoveObserver(this, "OnMoveToBossStage");
	}

	void Start() 
	{ 
		DHNotificationCenter.instance.AddObserver(this, OnMoveToBossStage, "OnMoveToBossStage");

		if (m_objUIRoot == null)
		{
			m_objUIRoot = GameObject.FindGameObjectWithTag("UIRoot_UIManager");
		}

		if (m_objBossTexture != null)
		{
			m_objBossTexture.SetActive(false);
		}

		if (m_BossLoadingTxt != null)
		{
			m_BossLoadingTxt.SetActive(false);
		}

		if (DHUIScene.DungeonManager != null)
		{
			// The boss transition uses this controller for the player transform and auto-attack
			// calls; it stays null if no dungeon manager exists at Start.
			m_DungeonController = (DHDungeonController)DHUIScene.DungeonManager.m_PlayerController;
		}

		StartCoroutine("OpenDirect");
	}

	void Update()
	{
	}

	IEnumerator OpenDirect()
	{
		if (m_DHDungeonPoolManager == null)
		{
			m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
		}

		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MONSTER_RESUME);
		if (DHGlobal.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
		{
			DHNotificationCenter.instance.PostNotification("OnPlayerAIDie", ePlayerAI_UNIQUE.PLYAER_START);
		}
		isTouchScreen = true;
		UICamera.enabled = false;
		m_DHDungeonPoolManager.SetObjectList(eID.MAIN_CAMERA, true);
		// Waits to the end of the frame so the main camera has been on for a rendered frame before
		// the overlay is destroyed and the UI shown.
		yield return new WaitForEndOfFrame();

		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.SOUND_REUME);
		Destroy(m_objTexture);
		Destroy(m_TouchScreenText);
		m_objTexture = null;
		m_TouchScreenText = null;
		m_objUIRoot.SetActive(true);
		DHNotificationCenter.instance.PostNotification("OnArrowShow", true);
	}

	/// <summary>
	/// 포탈을 타기전에 터치해서 멈추는 애니메이션 처리
	/// </summary>
	/// <returns></returns>
	IEnumerator OnTouchScreen()
	{
		isTouchScreen = false;
		if (m_DHDungeonPoolManager == null)
		{
			m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
		}

		m_DHDungeonPoolManager.SetObjectList(eID.MAIN_CAMERA, false);
		m_objUIRoot.SetActive(false);

		// In the blink loop, ft runs from 0 to 1 at twice the frame time, so each fade lasts about
		// half a second. bOrder true means fading out, and finishing a fade-out flips it to fading
		// in.
		float fAlpha = 1f;
		bool bOrder = true;
		float ft = 0f;
		m_objTexture.SetActive(true);
		while (!isTouchScreen)
		{
			if (m_TouchScreenText != null)
			{
				m_TouchScreenText.GetComponent<UISprite>().alpha = fAlpha;
			}
			if (bOrder)
			{
				float ft2;
				fAlpha = Mathf.Lerp(1f, 0f, ft = ft2 = ft + Time.deltaTime * 2f);
				if (ft >= 1f)
				{
					// Monsters are paused each time a fade-out finishes, the first time about half
					// a second into the pause screen.
					DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MONSTER_PUASE);
					ft = 0f;
					bOrder = false;
				}
			}
			else
			{
				float ft2;
				fAlpha = Mathf.Lerp(0f, 1f, ft = ft2 = ft + Time.deltaTime * 2f);
				if (ft >= 1f)
				{
					ft = 0f;
					bOrder = true;
				}
			}

			// Either a press or a release of the primary button or touch ends the pause; the loop
			// exits on its next check after the yield.
			if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonUp(0))
			{
				m_DHDungeonPoolManager.SetObjectList(eID.MAIN_CAMERA, true);
				DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MONSTER_RESUME);
				if (DHGlobal.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
				{
					DHNotificationCenter.instance.PostNotification("OnPlayerAIDie", ePlayerAI_UNIQUE.PLYAER_START);
				}
				isTouchScreen = true;
				Destroy(m_objTexture);
				Destroy(m_TouchScreenText);
				m_objTexture = null;
				m_TouchScreenText = null;
				UICamera.enabled = false;
			}
			yield return new WaitForFixedUpdate();
		}
		yield return new WaitForSeconds(   0.5f);
		m_objUIRoot.SetActive(true);

		ObscuredInt ncurrent = ObscuredPrefs.GetInt("act_skill_1");
		yield return new WaitForSeconds(   1.0f);
		DHNotificationCenter.instance.PostNotification("OnArrowShow", true);
	}

	private void OnMoveToBossStage(object obj)
	{
		// obj must be a boxed int, since it is unboxed first and then converted to the enum.
		ePortal Index = (ePortal)(int)obj;
		m_objBossTexture.SetActive(true);
		UICamera.enabled = true;
		m_DHDungeonPoolManager.SetObjectList(eID.MAIN_CAMERA, false);
		m_objUIRoot.SetActive(false);

		// Only the FRONT portal starts the transition; for other values this method leaves the
		// boss overlay shown and the UI root hidden.
		if (Index == ePortal.FRONT)
		{
			StartCoroutine("OnFXMoveToFrontBoss");
		}
	}

	IEnumerator OnFXMoveToFrontBoss()
	{
		float fAlpha = 1f;
		bool bOrder  = false;
		float ft = 0f;
		// The loading text blinks for one second at four times the frame time, a quarter second
		// per fade, starting with a fade in.
		float fTime = Time.time + 1f;
		m_BossLoadingTxt.SetActive(true);
		m_DungeonController.OnAutoAttackWorkdingStop();
		while(fTime - Time.time > 0f)
		{
			if (m_BossLoadingTxt != null)
			{
				m_BossLoadingTxt.GetComponent<UISprite>().alpha = fAlpha;
			}
			if (bOrder)
			{
				float ft2;
				fAlpha = Mathf.Lerp(1f, 0f, ft = ft2 = ft + Time.deltaTime * 4f);
				if (ft >= 1f)
				{
					ft = 0f;
					bOrder = false;
				}
			}
			else
			{
				float ft2;
				fAlpha = Mathf.Lerp(0f, 1f, ft = ft2 = ft + Time.deltaTime * 4f);
				if (ft >= 1f)
				{
					ft = 0f;
					bOrder = true;
				}
			}

			yield return new WaitForEndOfFrame();
		}
		// The player lands at a fixed world offset from the exit marker: one unit on -x, a quarter
		// up and two units on -z.
		m_DungeonController.Target_CurrentPlayer.position = m_TargetBossPosExit.position + new Vector3(-1, 0.25f, -2);
        if (DHGlobal.Instance.g_bAUTO_ATTACK_WORKING)
        {
   	    	m_DungeonController.OnSetWrapPosition(m_DungeonController.Target_CurrentPlayer.position);
        }
        if (DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.PET) != null)
		{
	        // The pet's NavMeshAgent is switched off around the move so the position is set
	        // directly and the agent restarts from the new spot.
	        DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.PET).GetComponent<NavMeshAgent>().enabled = false;
	        DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.PET).transform.position = m_DungeonController.Target_CurrentPlayer.position + new Vector3(0, 0, 1.5f);
	        DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.PET).GetComponent<NavMeshAgent>().enabled = true;
	    }

        if (DHGlobal.Instance.g_CurrentWayPoint < IWayPoint)
        {
            DHGlobal.Instance.g_CurrentWayPoint = IWayPoint;
        }
        m_objBossTexture.SetActive(false);
		UICamera.enabled = false;
		m_DHDungeonPoolManager.SetObjectList(eID.MAIN_CAMERA, true);
		m_objUIRoot.SetActive(true);
        if (DHGlobal.Instance.g_bAUTO_ATTACK_WORKING)
        {
            DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.OFF_AUTO_MODE);
        }
		yield return new WaitForSeconds(   0.1f);
		fTime = Time.time + 1f;
		// For the next second, with auto-attack on, the player is pinned to the exit point every
		// frame until the stand state is posted.
		while(fTime - Time.time > 0f)
		{
			if (DHGlobal.Instance.g_bAUTO_ATTACK_WORKING)
			{
				m_DungeonController.Target_CurrentPlayer.position = m_TargetBossPosExit.position + new Vector3(-1, 0.25f, -2);
			}
			yield return new WaitForEndOfFrame();

		}
        if (DHGlobal.Instance.g_bAUTO_ATTACK_WORKING)
        {
            DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.SET_RUN_AND_STATND);
        }
        else
        {
            DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.SET_STATND_FOR_TUTORIAL);
        }
        DHNotificationCenter.instance.PostNotification("MessageToPet", eID.PLAYER_DIE);

        if (DHGlobal.Instance.g_bAUTO_ATTACK_WORKING)
        {
            fTime = Time.time + 0.5f;
            while (fTime - Time.time > 0f)
            {
                m_DungeonController.Target_CurrentPlayer.position = m_TargetBossPosExit.position + new Vector3(-1, 0.25f, -2);
                yield return new WaitForEndOfFrame();
            }
        }

		// Destroying the exit marker's object here means the transition's target is gone after one
		// run.
		if (m_TargetBossPosExit != null)
		{
			Destroy(m_TargetBossPosExit.gameObject);
		}
	}
	
}
