/*
 * Drives a third-person orbit camera that follows a target and plays the scene's fade-in, warning
 * overlays and shake and zoom effects. Each LateUpdate places the camera from four shared fields
 * (yaw g_x, pitch g_y, distance defDistance and height), so every effect works by changing those
 * fields. Start subscribes to the "OnEventZoomInOut" notification, and OnEventZoomInOut turns each
 * event id into a coroutine that moves defDistance, g_y or g_x over time. onEventCamera handles
 * direct calls that choose warning materials and play shake clips on m_AnimationObj. DHControl is
 * a separate plain container for one input event's values.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;

public class PNGFollowCamera : MonoBehaviour
{
    /// <summary>
    /// SetMat indexes this array: element 0 is used for the GOING_TO_DIE warning and element 1 for
    /// EXPLORE_BOSS_APEAR, so it needs at least two entries.
    /// </summary>
    public Material[] m_WarningMat;
	public GameObject m_objFxCamera;
	public GameObject m_RedWarningPlan;
	public GameObject m_FogPlan;
	public GameObject m_FadeInOutPlan;

	public Transform target;
	public GameObject m_AnimationObj;
	public GameObject m_MainCamera;

	private Transform _myTransform;

	/// <summary>
	/// Set to 1.5 by the ATTACK_HOR_RIGHT event together with m_bWorkingSwing.
	/// </summary>
	public float defTempDistance;
	/// <summary>
	/// The distance that OnZoomOutGameStart eases back to, equal to the default distance
	/// DefaultSettup sets outside PvP.
	/// </summary>
	private float fDefaultCamera = 23f;
	private bool m_bWorkingSwing = false;
	private bool m_bMonsterHit = false;
	private Vector3 m_vecRandom;
	private float m_fShake = 0f;
	private Quaternion originRotation;
	private Vector3 originPosition;

	private float fTimeAdd = 0f;
	
	public GameObject m_FadeTitleName;
	private bool m_bRndWorking;

	private eID m_eID;


	private string CurrentsceneName;

	private Vector3 Camposition;

	private float ft;

	
	/// <summary>
	/// LateUpdate reads these orbit values every frame. DefaultSettup overwrites the Inspector
	/// values in Start, so changing them here has no effect at runtime.
	/// </summary>
	public float height = 10.0f;
	public float xSpeed = 230.0f;
	public float g_x = 1.75f;
	public float g_y = 70.92f;
	public float defDistance = 3.9f;
	public float scrollSpeed = 1.0f;
	public float yMinLimit = -20f;
	public float yMaxLimit = 80f;

	float shake_intensity = 1f;
	float shake_decay = 0.1f;
	
	bool m_bLeftSwing = true;
	float fShakeHieght = 0.01f;
	

		public float decreaseFactor = 0.01f;

	public float fshake = 0.003f;


	void OnDestroy()
	{
		// Pairs with the AddObserver call in Start so the notification center stops delivering
		// events to a destroyed camera.
		DHNotificationCenter.instance.RemoveObserver(this, "OnEventZoomInOut");
	}



	void Start ()
	{
		DHNotificationCenter.instance.AddObserver(this, OnEventZoomInOut, "OnEventZoomInOut");

		if (target == null)
		{
			// Used only when no target was assigned, so a "Player"-tagged object must exist at
			// Start or the .transform access fails.
			target = GameObject.FindGameObjectWithTag("Player").transform;
		}
		
		// _myTransform must be cached before CameraSetUp runs, because LookAt goes through it.
		_myTransform = transform;
		DefaultSettup();
		CameraSetUp();

		// Resetting to -1 makes sure the first warning event always applies its material through
		// SetMat.
		previewIndex = -1;
		m_RedWarningPlan.SetActive(false);
        m_FadeInOutPlan.SetActive(true);
        m_bRndWorking = false;
		m_bMonsterHit = false;
		
		m_bLeftSwing = false;
		m_MainCamera.GetComponent<SpaceDistortion>().enabled = false;


		// Town always gets the light outline texture; in other modes the "hardmode" preference
		// picks dark or light.
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TOWN)
		{
			m_FadeInOutPlan.renderer.material.mainTexture = PNGResourceLoader.GetLoadTexture("GroundArrow/out_line_light");
		}
		else
		{
			if (TPlayerPrefs.GetBool("hardmode", false))
			{
				m_FadeInOutPlan.renderer.material.mainTexture = PNGResourceLoader.GetLoadTexture("GroundArrow/out_line_dark");
			}
			else
			{
				m_FadeInOutPlan.renderer.material.mainTexture = PNGResourceLoader.GetLoadTexture("GroundArrow/out_line_light");
			}
		}
	}

	private static Dictionary<string, int> ehn; 

	void OnEnable ()
	{
        // When returning from one of these menu scenes, the title object is destroyed at once and
        // the fade sequence does not play.
        if (DHGlobal.m_PrevLoadingSceneName == "DHInventoryScene" || DHGlobal.m_PrevLoadingSceneName == "DHItemShop" || DHGlobal.m_PrevLoadingSceneName == "GacharShop" || DHGlobal.m_PrevLoadingSceneName == "BWPetStoreScene" )
        {
            if (m_FadeTitleName != null)
            {
                Destroy(m_FadeTitleName);
                m_FadeTitleName = null;
            }
        }
        else
        {
            if (m_FadeTitleName != null)
            {
                StartCoroutine("OnFadeInOutStart");
            }
        }
	}

	/// <summary>
	/// Fades the scene title in over three timed phases, then destroys it. Its tint is written as
	/// one value in all four channels: it rises from 0 to about 0.125 in the first 0.5 s (ft3 grows
	/// by deltaTime), then climbs from 0.1 to 1 over 2 s (ft3 grows by half of deltaTime), and
	/// finally falls from 1 to 0 over 5 s (ft grows by 0.2 × deltaTime).
	/// </summary>
	IEnumerator OnFadeInOutStart()
	{
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.SOUND_REUME);

		yield return new WaitForEndOfFrame();
        m_FadeTitleName.SetActive(true);

        m_FadeTitleName.renderer.material.SetColor("_TintColor", new Color(0, 0, 0, 0));


        float fSceneName = 0.0f;
		float fR = 1.0f, fG = 1.0f, fB = 1.0f;
		float fAlpha = 1;
		float fogfAlpha = 0;
		float fTime = Time.time + 0.5f;

        float ft = 0f;
        float ft2 = 0f;
        float ft3 = 0f;
		// Chapter numbers 1–5 and 6–10 map to the same fog textures. The town scene is forced to
		// 100, which falls to the default white fog.
		int iCurrentChapter = TPlayerPrefs.GetInt("cur_chap_normal", 0);
		if (Application.loadedLevelName == "DHTown_")
		{
			iCurrentChapter = 100;
		}
		switch (iCurrentChapter)
		{
		
		case 1:case 6:
		default:
			m_FogPlan.renderer.material.mainTexture = PNGResourceLoader.GetLoadTexture("fog_white");
			break;
		case 2: case 7:
			m_FogPlan.renderer.material.mainTexture = PNGResourceLoader.GetLoadTexture("fog_02");
			break;
		case 3:case 8:
			m_FogPlan.renderer.material.mainTexture = PNGResourceLoader.GetLoadTexture("fog_03");
			break;
		case 4:case 9:
			m_FogPlan.renderer.material.mainTexture = PNGResourceLoader.GetLoadTexture("fog_04");
			// Only chapters 4 and 9 also change the camera's clear color.
			m_MainCamera.GetComponent<Camera>().backgroundColor = new Color(0.29f, 0.21f, 0.08f);
			break;
		case 5:case 10:
			m_FogPlan.renderer.material.mainTexture = PNGResourceLoader.GetLoadTexture("fog_05");
			break;
		}
		while (fTime - Time.time > 0)
		{
            m_FadeTitleName.renderer.material.SetColor("_TintColor", new Color(fSceneName, fSceneName, fSceneName, fSceneName));

			ft = ft + Time.deltaTime * 2;
            fAlpha = Mathf.Lerp(0.8f, 0f, ft);

			ft2 = ft2 + Time.deltaTime * 2;
			fogfAlpha = Mathf.Lerp(0f, 0.5f, ft2);

			ft3 = ft3 + Time.deltaTime;
			fSceneName = Mathf.Lerp(0.0f, 0.25f, ft3);

			yield return new WaitForEndOfFrame();
		}

        ft3 = 0f;
        ft2 = 0f;
		fTime = Time.time + 2f;
		while (fTime - Time.time > 0f)
		{
            m_FadeTitleName.renderer.material.SetColor("_TintColor", new Color(fSceneName, fSceneName, fSceneName, fSceneName));

			ft3 = ft3 + Time.deltaTime * 0.5f;
			fSceneName = Mathf.Lerp(0.1f, 1f, ft3);

			ft2 = ft2 + Time.deltaTime;
			fogfAlpha = Mathf.Lerp(0.5f, 1, ft2);

			yield return new WaitForEndOfFrame();
		}

		ft = 0f;
		fTime = Time.time + 5f;
        fAlpha = 1;
        fogfAlpha = 0.5f;

		ft2 = 0f;
        ft3 = 0f;

		while (fTime - Time.time > 0)
		{
			m_FadeTitleName.renderer.material.SetColor("_TintColor", new Color(fAlpha, fAlpha, fAlpha, fAlpha));
			

			ft = ft + Time.deltaTime * 0.2f;
			fAlpha = Mathf.Lerp(1, 0f, ft);

			yield return new WaitForEndOfFrame();
		}


        // The object is destroyed after the final phase, and the field is nulled so OnEnable does
        // not start the fade again.
        Destroy(m_FadeTitleName);
        m_FadeTitleName = null;
	}



	public void CameraSetUp ()
	{		
		// Called after DefaultSettup in Start; later frames take their orientation from
		// LateUpdate's rotation, not from LookAt.
		_myTransform.LookAt (target);
	}

	/// <summary>
	/// Sets the baseline orbit (distance 23, height 0.7, pitch 34.9, yaw 59.3), then overrides it
	/// by scene name. Most scenes change only the yaw. PvP also sets a lower pitch, a closer
	/// distance of 18 and a height of 0.64. The two town scenes turn on the fog plane.
	/// </summary>
	void DefaultSettup()
	{
		defDistance = 23f;
		height = 0.7f;
		xSpeed = 230f;
		g_y = 34.9f;
		g_x = 59.3f;



		CurrentsceneName = Application.loadedLevelName;

		switch (CurrentsceneName)
		{
		case "DungeonA01": 
			g_x = -55f;
			break;
		case "DHChapter1_1":
			g_x = 86.9f;
			break;
		case "DHChapter1_4":
			g_x = 90f;
			break;
		case "DHChapter4_1":
			g_x = 59.3f;
			break;
		case "DHChapter2_1":
			g_x = 70.80003f;
			break;
		case "DHPvPBattle_":
			g_y = 32.8f;
			g_x = 89.60994f;
			defDistance = 18f;
			height = 0.64f;
			break;
		case "DHChapter4_2":
			g_x = -272.3f;
			break;

			// 마을 색상 일단 고정.
		case "DHTown2_":
			SetFogColor(new Color(1f, 3.96f/10, 2.9f/10, 1f));
			break;
		case "DHTown_":
			SetFogColor(new Color(6f/10f, 0.72f, 8.98f/10, 1f));
			break;
		}


	}

	/// <summary>
	/// Activates the fog plane; the color argument is not applied.
	/// </summary>
	void SetFogColor(Color InColor)
	{
		m_FogPlan.SetActive(true);
	}

    void OnZoomInOut(object n)
    {
        float fDepth = (float)n;
        StopCoroutine("OnZoomInOut");
        StartCoroutine(OnZoomInOut(fDepth));
    }

    IEnumerator OnZoomInOut(float fDepth)
    {
        float fTime = Time.time;
        while (Time.time - fTime < 0.3f)
        {
            defDistance = Mathf.Lerp(defDistance, fDepth, fTime);
            yield return new WaitForEndOfFrame();
        }

        fTime = Time.time;
        while (Time.time - fTime < 0.2f)
        {
            defDistance = Mathf.Lerp(fDepth, 9.25f, fTime);
            yield return new WaitForEndOfFrame();
        }
        defDistance = 9.25f;
    }

    /// <summary>
    /// Eases defDistance from 18 to 13 over one second, matching the PvP starting distance set in
    /// DefaultSettup.
    /// </summary>
    IEnumerator OnZoomOutPVP()
    {

        float fTime = Time.time + 1f;

        float t = 0;
        while (Time.time - fTime < 0)
        {
            t += Time.deltaTime;
            defDistance = Mathf.Lerp(18f, 13f, t);
            yield return new WaitForEndOfFrame();
        }

        defDistance = 13f;
    }
    IEnumerator OnZoomOutGameStart(float fDepth)
    {
        

        float fTime = Time.time + 1f;

        float t = 0;

        while (Time.time - fTime < 0)
        {
			t += Time.deltaTime;
            // t grows by deltaTime, so the Lerp reaches fDefaultCamera after about one second; the
            // line after the loop pins the exact value.
            defDistance = Mathf.Lerp(fDepth, fDefaultCamera, t);
            yield return new WaitForEndOfFrame();
        }

		defDistance = fDefaultCamera;
    }





    /// <summary>
    /// Reacts to gameplay events sent by direct calls. It swaps the red warning overlay in for the
    /// fade plane on boss appearance and near death, and swaps it back on recovery. Combo attacks
    /// and monster hits leave any running shake clip alone. Skills play the big shake unless it is
    /// already playing, and hits from bosses play the small one.
    /// </summary>
    public void onEventCamera(GameObject obj, eID InEid)
    {

        switch (InEid)
        {
            case eID.EXPLORE_BOSS_APEAR:
            // previewIndex caches the material already applied, so repeated events do not reassign
            // it.
            if (previewIndex != 1)
	        {
	            SetMat(1);
	        }
                m_RedWarningPlan.SetActive(true);
                m_FadeInOutPlan.SetActive(false);
	        break;
            case eID.GOING_TO_DIE:
            if (previewIndex != 0)
	        {
	            SetMat(0);
	        }
            m_RedWarningPlan.SetActive(true);
            
            m_FadeInOutPlan.SetActive(false);
	        break;
            case eID.RECOVER_FROM_DIE:
            m_RedWarningPlan.SetActive(false);
            m_FadeInOutPlan.SetActive(true);
	        break;
			case eID.ATTACK_RIGHT_LEFT_COMBO:
				case eID.ATTACK_BACK_TO_FRONT_COMBO:

				if (m_AnimationObj.animation.IsPlaying("shaking_small")
					|| m_AnimationObj.animation.IsPlaying("shaking_big"))
				{
					return;
				}
				
				if (!m_AnimationObj.animation.IsPlaying("shaking_small"))
				{
					m_AnimationObj.animation.Play("shaking_small");
				}
				break;

		case eID.SKILL_SHAKE_EVENT_WOKRING:
			if (!m_AnimationObj.animation.IsPlaying("shaking_big"))
			{
				m_AnimationObj.animation.Play("shaking_big");
			}
			break;
		case eID.ATTACK_SECOND_SKILL:
				if (!m_AnimationObj.animation.IsPlaying("shaking_big"))
				{
					m_AnimationObj.animation.Play("shaking_big");
				}
			break;
		case eID.PLAYER_HITED_BY_ENEMY:
				break;


				
		case eID.PLAYER_HITED_BY_MIDDLE_BOSS:
		case eID.PLAYER_HITED_BY_CHAMP_BOSS:
		case eID.PLAYER_HITED_BY_FIANLCHAMP_BOSS:
			if (!m_AnimationObj.animation.IsPlaying("shaking_small"))
			{
				m_AnimationObj.animation.Play("shaking_small");
			}
			break;
		case eID.MONSTER_HIT:
			if (m_AnimationObj.animation.IsPlaying("shaking_small") || m_AnimationObj.animation.IsPlaying("shaking_big"))
			{
				return;
			}
			
			if (!m_AnimationObj.animation.IsPlaying("shaking_small"))
			{
				m_AnimationObj.animation.Play("shaking_small");
			}
			break;
		case eID.CAMERA_SHAKE_RESET:
			// Clears the shake state that the default branch sets.
			m_fShake = 0;
			m_bMonsterHit = false;
				ft = 0;

			break;


		default :
				if (m_AnimationObj.animation.IsPlaying("Shake"))
				{
					Debug.Log("shake 일반 들어 왔다. default");
					return;
				}
				// The default branch is skipped while a "Shake" clip plays, so it does not restart
				// an ongoing shake.
				m_fShake = 0.25f;
				decreaseFactor = 0.4f;
				m_vecRandom = Vector3.zero;
				break;
			}
        

        
    }

	private void OnEventZoomInOut(object obj)
	{
		// The notification payload is a boxed int, which is unboxed and then cast to the event id.
		eID eid = (eID)(int)obj;
		switch (eid)
		{
		case eID.SND_THUNDER:
			m_MainCamera.GetComponent<PNGMobileBloomControler>().PlayThunderSnd();
			break;
		case eID.GAME_BATTLE_START:
			// Started by name so the string overload of StopCoroutine can stop it; OnRotate relies
			// on this in REVIVAL_PLAYER_INGAME.
			StartCoroutine("OnZoomMotionSkill", true);
			break;

		case eID.MAINCAMERA_TARGET_CHANGE:
			target = DHUtility.FindNearestTarget(transform, 8, "Player");
			break;

		case eID.GAME_ZOOM_IN:
			StartCoroutine("OnZoomMotion", true);
			break;
		
		case eID.GAME_ZOOM_OUT:
			StartCoroutine("OnZoomMotion", false);
			break;
		case eID.READY_ZOOM_IN:
			StartCoroutine("OnGameReadyZoomInOut", true);
			break;
		case eID.READY_ZOOM_OUT:
			StartCoroutine("OnGameReadyZoomInOut", false);
			break;
		case eID.BOSS_DIE_ZOOM_IN:
			StartCoroutine("OnGameBossDie", false);
			break;
		case eID.PLAYER_DIE_ZOOM_IN:
			StartCoroutine("OnGamePlayerDie", false);
			break;
		case eID.REVIVAL_PLAYER_INGAME:
			// OnRotate never ends by itself, so revival must stop it here before zooming back out.
			StopCoroutine("OnRotate");
			StartCoroutine("OnGamePlayerRevive", false);
			break;
		case eID.GAME_OVER_ROTATE:
			StartCoroutine("OnRotate");
			break;
		case eID.GAME_OVER_ZOOMIN:
			StartCoroutine("OnZoomInPlayer");
			break;
			
		case eID.ATTACK_HOR_RIGHT:

			defTempDistance = 1.5f;
			m_bWorkingSwing = true;
			break;

		case eID.GAME_USED_SKILL:
			StartCoroutine("OnZoomInSkillUsed");
			break;

			// 달릴때 잠시 뒤로 뺌.
		case eID.WARRIOR_RUN:
			// Running does not pull the camera back in town.
			if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TOWN)
			{
				return;
			}
			StartCoroutine(OnZoomOutAsRun(true));
			break;
		case eID.WARRIOR_BATTLE:
			// Unity cannot start a coroutine on an inactive GameObject, so the event is ignored
			// when the camera is disabled.
			if (gameObject.activeSelf == false)
			{
				return;
			}
			StartCoroutine(OnZoomOutAsRun(false));
			break;

		case eID.HEAT_WAVE:
			m_objFxCamera.SetActive(true);

			StartCoroutine("OnMainCameraSpaceDistortion");
			break;
		}
	}

	/// <summary>
	/// Enables the distortion effect on the main camera for three seconds, then disables it again.
	/// </summary>
	IEnumerator OnMainCameraSpaceDistortion()
	{
		m_MainCamera.GetComponent<SpaceDistortion>().enabled = true;
		yield return new WaitForSeconds(3f);
		m_MainCamera.GetComponent<SpaceDistortion>().enabled = false;
	}

	/// <summary>
	/// Both the start value and t move each frame, giving an ease-out toward the goal. t grows at 2
	/// × deltaTime and reaches 1 after 0.5 s, so running pulls back to 25.5 and battle returns to
	/// 20, and the value is then pinned exactly.
	/// </summary>
	IEnumerator OnZoomOutAsRun(bool isTrue)
	{
		float t = 0;
		float ft = 0;
		if (isTrue)
		{
			float fTime = Time.time + 0.5f;
			while (fTime - Time.time > 0)
			{
				defDistance = Mathf.Lerp(defDistance, 25.5f, ft = t += Time.deltaTime * 2);

				yield return new WaitForEndOfFrame();
			}

			defDistance = 25.5f;
		}
		else
		{
			float fTime = Time.time + 0.5f;
			while (fTime - Time.time > 0)
			{
				defDistance = Mathf.Lerp(defDistance, 20f, ft = t += Time.deltaTime * 2);

				yield return new WaitForEndOfFrame();
			}

			defDistance = 20f;
		}
	}

	/// <summary>
	/// Moves in to 13.5 in 0.5 s, then eases back out to 23 over 2 s, with ft reaching 1 at the end
	/// of each phase.
	/// </summary>
	IEnumerator OnZoomInSkillUsed()
	{
		float t = 0;
		float ft = 0;
		float fTime = Time.time + 0.5f;
		while (fTime - Time.time > 0)
		{
			defDistance = Mathf.Lerp(defDistance, 13.5f, ft = t += Time.deltaTime * 2);

			yield return new WaitForEndOfFrame();
		}

		defDistance = 13.5f;
		fTime = Time.time + 2f;
		ft = 0;

		while (fTime - Time.time > 0)
		{
			defDistance = Mathf.Lerp(defDistance, 23f, ft = ft + Time.deltaTime * 0.5f);

			yield return new WaitForEndOfFrame();
		}

		defDistance = 23f;
	}
	/// <summary>
	/// Spins the orbit yaw by 10 degrees per second until StopCoroutine("OnRotate") is called.
	/// </summary>
	IEnumerator OnRotate()
	{
		bool bworking = true;

		while (bworking)
		{
			g_x += Time.deltaTime * 10.0f;
			yield return new WaitForEndOfFrame();
		}
	}

	IEnumerator OnGamePlayerRevive(bool Inbool)
	{
		float fTime = Time.time + 1f;

		float ft = 0;

		fTime = Time.time + 2f;
		while (fTime - Time.time > 0)
		{
			// Lerps from fixed ends, so the camera first jumps to 15.5 (the die-zoom distance) and
			// then widens to 23 over 2 s.
			defDistance = Mathf.Lerp(15.5f, 23f, ft = ft + Time.deltaTime * 0.5f);

			yield return new WaitForEndOfFrame();
		}

		defDistance = 23f;
	}
	IEnumerator OnGamePlayerDie(bool Inbool)
	{
		// Waits one second before zooming in to 15.5 over 2 s. Only then does it post the result,
		// choosing CRACK_OF_TIME in that mode and LOSE otherwise.
		yield return new WaitForSeconds(1f);
		float fTime = Time.time + 1f;

		float ft = 0;

		fTime = Time.time + 2f;
		while (fTime - Time.time > 0)
		{
			defDistance = Mathf.Lerp(defDistance, 15.5f, ft = ft + Time.deltaTime * 0.5f);

			yield return new WaitForEndOfFrame();
		}

		defDistance = 15.5f;

		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			DHNotificationCenter.instance.PostNotification("OnSwitchWinLose", eGameResult.CRACK_OF_TIME);
		}
		else
		{
			DHNotificationCenter.instance.PostNotification("OnSwitchWinLose", eGameResult.LOSE);
		}
	}
	IEnumerator OnGameBossDie(bool Inbool)
	{
		yield return new WaitForSeconds(1f);
		float fTime = Time.time + 1f;

		float ft = 0;

		fTime = Time.time + 2f;
		// ft reaches 1 after 2 s, so defDistance ends near 20; it is not set exactly after the
		// loop.
		while (fTime - Time.time > 0)
		{
			defDistance = Mathf.Lerp(defDistance, 20f, ft = ft + Time.deltaTime * 0.5f);

			yield return new WaitForEndOfFrame();
		}

	}

	IEnumerator OnGameReadyZoomInOut(bool InbZoom)
	{

		yield return new WaitForEndOfFrame();

		float fTime = Time.time + 1f;
		float ft = 0;
		

		if (InbZoom == true)
		{
			// Time.time and deltaTime both scale with timeScale, so this 2-second game-time zoom
			// to 15.5 lasts about 2.67 real seconds at 0.75.
			Time.timeScale = 0.75f;
			
			fTime = Time.time + 2f;
			while (fTime - Time.time > 0)
			{
				defDistance = Mathf.Lerp(defDistance, 15.5f, ft = ft + Time.deltaTime * 0.5f);

				yield return new WaitForEndOfFrame();
			}

			Time.timeScale = 1.0f;
		}
		else
		{
			// Zoom-out uses the 1-second window set above and ft grows by full deltaTime, reaching
			// 23 at its end.
			while (fTime - Time.time > 0)
			{
				defDistance = Mathf.Lerp(defDistance, 23f, ft = ft + Time.deltaTime);

				yield return new WaitForEndOfFrame();
			}

			defDistance = 23f;
		}
	}
	IEnumerator OnZoomInPlayer()
	{
		yield return new WaitForEndOfFrame();

		float fTime = Time.time + 2f;
		float ft = 0;
		
			
			// At timeScale 0.5, the 2 game seconds of this zoom to 14 take about 4 real seconds;
			// normal speed is restored afterwards.
			Time.timeScale = 0.5f;
			while (fTime - Time.time > 0)
			{
				defDistance = Mathf.Lerp(defDistance, 14f, ft = ft + Time.deltaTime);

				yield return new WaitForEndOfFrame();
			}

			defDistance = 14f;
			Time.timeScale = 1.0f;


	}

	IEnumerator OnZoomMotion(bool bZoomIn)
	{
		
        yield return new WaitForEndOfFrame();

		float fTime = Time.time + 2f;
		float ft = 0;


		if (bZoomIn == true)
		{
			// Slow motion at 0.5 makes the 2-second window to distance 9 last about 4 real
			// seconds.
			Time.timeScale = 0.5f;
			
			
		
			while (fTime - Time.time > 0)
			{
				defDistance = Mathf.Lerp(defDistance, 9f, ft = ft + Time.deltaTime);
				yield return new WaitForEndOfFrame();
			}

			defDistance = 9f;
			Time.timeScale = 1.0f;
		}
		else
		{
			while (fTime - Time.realtimeSinceStartup > 0)
			{
				defDistance = Mathf.Lerp(defDistance, 8.2f, ft = ft + Time.deltaTime * 2);
				yield return new WaitForEndOfFrame();
			}
			defDistance = 8.2f;
			Time.timeScale = 1.0f;
		}
		// Restores normal speed again after either branch.
		Time.timeScale = 1.0f;

	}

	/// <summary>
	/// Runs on battle start whatever the flag. It first pulls in to distance 18 with pitch 28 over
	/// one second, then returns to distance 23 with pitch 35 over 0.5 s. Each phase pins the exact
	/// values at its end.
	/// </summary>
	IEnumerator OnZoomMotionSkill(bool bZoomIn)
	{
		yield return new WaitForEndOfFrame();

		float fTime = Time.time + 1f;
		float ft = 0;


			
			while (fTime - Time.time > 0)
			{
				defDistance = Mathf.Lerp(defDistance, 18f, ft = ft + Time.deltaTime);
				g_y = Mathf.Lerp(g_y, 28f, ft);
				yield return new WaitForEndOfFrame();
			}

            defDistance = 18f;
			g_y = 28f;

			fTime = Time.time + 0.5f;
			ft = 0;
			while (fTime - Time.time > 0)
			{
				defDistance = Mathf.Lerp(defDistance, 23f, ft = ft + Time.deltaTime * 2);
				g_y = Mathf.Lerp(g_y, 35f, ft);

				yield return new WaitForEndOfFrame();
			}

			defDistance = 23f;
			g_y = 35f;
	}
	

	private int previewIndex = -1;

	void SetMat(int nIdx)
	{
		previewIndex = nIdx;
		// Assigning .material gives the renderer its own material instance.
		m_RedWarningPlan.renderer.material = m_WarningMat[nIdx];
		
	}


	void LateUpdate ()
	{
		
		// Keeps the camera at least 0.5 units from the target whatever a zoom coroutine wrote.
		if (defDistance < 0.5f)
		{
			defDistance = 0.5f;
		}

		if (target == null)
		{
			return;
		}

		// Publishes the current yaw to the global each frame, so other code can read the camera
		// heading.
		SingltonBase<DHGlobal>.Instance.g_x = g_x;

		Quaternion rotation = Quaternion.Euler(g_y, g_x, 0);
		
		
		
		// Rotates the offset (0, height, -distance) by pitch and yaw and adds it to the target
		// position. With the defaults (pitch 34.9, distance 23, height 0.7), the camera sits about
		// 13.7 units above the target and about 18.5 units back along the yaw direction, looking
		// down along the same rotation.
		_myTransform.position = rotation * new Vector3(0f, height, -defDistance) + target.position;
		_myTransform.rotation = rotation;
	}

	static float ClampAngle(float angle, float min, float max)
	{
		if (angle < -360F)
			angle += 360F;
		if (angle > 360F)
			angle -= 360F;

		return Mathf.Clamp(angle, min, max);
	}
}

/// <summary>
/// Holds the values of one input or control event (press state, deltas, text, id, touch and event
/// type/state) as public fields, with no behavior of its own.
/// </summary>
public class DHControl
{
	public bool m_press;
	public float m_fdelta;
	public Vector2 m_vdelta;
	public string m_text;
	public eID m_eID;
	public DHTouch m_touch;

	public eEventType m_EventType;
	public eEventState m_EventState;
}
