/*
 * Orbits a camera around a target transform, tints overlay planes, and drives screen shake and
 * zoom effects from game events. Every LateUpdate, the camera is placed from the shared fields
 * defDistance, height, g_x (yaw) and g_y (pitch). Event handlers start coroutines that animate
 * those fields, and some also change Time.timeScale. Several coroutines can run at once, and each
 * one writes defDistance every frame. Start registers OnEventZoomInOut with DHNotificationCenter,
 * and OnDestroy removes it. OnEnable may start a fog and title fade whose tint depends on the
 * current chapter.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;

public class DHFPSCamera : MonoBehaviour
{
	/// <summary>
	/// Default orbit distance. DefaultSettup copies it into defDistance, and OnZoomOutGameStart
	/// eases back to it.
	/// </summary>
	private float fDefaultCamera = 23;
	public float height = 10.0f;
	public float xSpeed = 230.0f;	
	/// <summary>
	/// Start overwrites this through DefaultSettup. LateUpdate passes it as the Y Euler angle, so
	/// it acts as the yaw around the target.
	/// </summary>
	public float g_x = 1.7500f;  // 주시각 업다운,  
	/// <summary>
	/// LateUpdate passes this as the X Euler angle, so it acts as the pitch. OnZoomMotionSkill
	/// animates it between 28 and 35.
	/// </summary>
	public float g_y = 70.9200f;  // 주시각 레프트라이트 
	
	/// <summary>
	/// Orbit radius, read every LateUpdate and rewritten by the zoom coroutines. LateUpdate raises
	/// it to at least 0.5.
	/// </summary>
	public float defDistance = 3.900f; // default distance.	
	public float scrollSpeed = 1;  // 스크롤 카메라 거리 변하는 스피드
	
	public float yMinLimit = -20f;
	public float yMaxLimit = 80f;
	public GameObject m_objFxCamera;
	private Transform _myTransform;
	public GameObject m_RedWarningPlan;
	public GameObject m_FogPlan;
	public GameObject m_FadeInOutPlan;
	private float shake_intensity = 1; // magnitude of the shake effect		    
	private float shake_decay = 0.1f; // magnitude of the shake effect
	private bool	m_bWorkingSwing = false;
	public Transform target;
	public GameObject m_AnimationObj;
	public GameObject m_MainCamera;
	private bool m_bLeftSwing = true;
	bool	m_bMonsterHit = false;
	private Vector3 m_vecRandom;
	private float m_fShake = 0.0f;
	private Quaternion originRotation;
	private Vector3 originPosition;
	private float fShakeHieght = 0.010f;
	private float fTimeAdd;
	public GameObject m_FadeTitleName;
	public float decreaseFactor = 0.01f;
	public float fshake = 0.003f;
	public float defTempDistance;
	bool    m_bRndWorking = false;
	eID		m_eID;
	
	/// <summary>
	/// This parameterless overload only unregisters the notification observer. The Destroy(obj)
	/// calls elsewhere are Unity's object destruction.
	/// </summary>
	void Destroy()
	{
		DHNotificationCenter.instance.RemoveObserver(this, "OnEventZoomInOut");
	}
	
	void OnDestroy()
	{
		Destroy();
	}
	
	//---------------------------------  카메라 초기화 -------------------------------------------//
	void Start() 
	{
		// Registers for zoom and effect events; the matching removal is in OnDestroy.
		DHNotificationCenter.instance.AddObserver(this, OnEventZoomInOut, "OnEventZoomInOut");	
		// ----- 초기화 ---------//
		if(target == null)
		{			
			// If target is unassigned, the scene needs an object tagged Player here; otherwise the
			// .transform access throws.
			target = GameObject.FindGameObjectWithTag("Player").transform;
		}
		// _myTransform must be cached before CameraSetUp, because that method calls LookAt on it.
		_myTransform = transform;
		DefaultSettup();
		CameraSetUp();
		m_RedWarningPlan.SetActive(false);
		m_FadeInOutPlan.SetActive(true);
		m_bRndWorking = false;
		m_bMonsterHit = false;
		m_bLeftSwing = false;
		// Space distortion stays off until a HEAT_WAVE event turns it on for three seconds.
		m_MainCamera.GetComponent<SpaceDistortion>().enabled = false;
	}
	
	private string CurrentsceneName;
	void OnEnable()
	{
		// Coming back from one of these menu scenes removes the title object instead of replaying
		// the fade.
		if(DHGlobal.m_PrevLoadingSceneName == "DHInventoryScene" || DHGlobal.m_PrevLoadingSceneName == "DHItemShop"
			|| DHGlobal.m_PrevLoadingSceneName == "GacharShop" || DHGlobal.m_PrevLoadingSceneName == "BWPetStoreScene")
		{			
			if(m_FadeTitleName != null)
			{
				Destroy(m_FadeTitleName);
				m_FadeTitleName = null;
			}
		}
		else
		{
			if(m_FadeTitleName != null)
			{
				// The fade runs only while m_FadeTitleName is alive. The coroutine destroys that
				// object at the end, so it plays once.
				StartCoroutine("OnFadeInOutStart");
			}
		}
	}
	
	private Vector3 Camposition;
	private float ft;
	IEnumerator OnFadeInOutStart()
	{		
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.SOUND_REUME);
		// Waits one frame before showing the title with a fully transparent tint.
		yield return new WaitForEndOfFrame();
		
		m_FadeTitleName.SetActive(true);
		m_FadeTitleName.renderer.material.SetColor("_TintColor", new Color(0.0f, 0.0f, 0.0f, 0.0f));
		
		float fSceneName = 0.0f;
		
		float fR = 1.0f;
		float fG = 1.0f;
		float fB = 1.0f;
		float fAlpha = 1.0f;
		float fogfAlpha = 0.0f;
		
		float fTime = Time.time + 0.5f;
		float ft = 0.0f;
		float ft2 = 0.0f;
		float ft3 = 0.0f;
		
		// The chapter defaults to 0, and the town scene forces 100. Any chapter not in the switch
		// keeps the white fog tint (1, 1, 1).
		int iCurrentChapter = TPlayerPrefs.GetInt("cur_chap_normal", 0);
		if(Application.loadedLevelName == "DHTown_")
		{
			iCurrentChapter = 100;
		}
		
		switch(iCurrentChapter)
		{
		case 1:
			fR = 1.0f; // 255, 255, 255
			fG = 1.0f;
			fB = 1.0f;			
			break;
		case 2:
			fR = 0.82f; // 210, 105, 30
			fG = 0.41f;
			fB = 0.15f;			
			break;
		case 3:
			fR = 0.63f;  // 160, 160, 230
			fG = 0.63f;
			fB = 0.9f;			
			break;
		case 4:
			fR = 1.0f;  // 255, 235, 200
			fG = 0.92f;
			fB = 0.78f;						
			m_MainCamera.GetComponent<Camera>().backgroundColor = new Color(0.2f, 0.2f, 0.0f, 0.5f);
			break;
		case 5:
			fR = 0.83f;  // 212, 191, 255
			fG = 0.75f;
			fB = 1.0f;			
			break;
		case 100:  // town
			fR = 0.46f;  // 118, 172, 251
			fG = 0.67f;
			fB = 1.0f;						
			break;
		}
		
		// Phase one lasts 0.5 s. Fog alpha rises from 0 toward 0.5 at a rate of 2 per second, so
		// it gets there on time. The title value rises from 0 toward 0.25 at 1 per second, which
		// leaves it at 0.125 when the phase ends. Each colour is set before its lerp, so the shown
		// value lags one frame.
		while((fTime - Time.time) >  0)
		{ 		
			m_FogPlan.renderer.material.SetColor("_TintColor", new Color(fR, fG, fB, fogfAlpha));
			m_FadeTitleName.renderer.material.SetColor("_TintColor", new Color(fSceneName, fSceneName, fSceneName, fSceneName));
			fAlpha = Mathf.Lerp(0.8f, 0.0f, ft += Time.deltaTime * 2);
			fogfAlpha = Mathf.Lerp(0.0f, 0.5f, ft2 += Time.deltaTime * 2);
			fSceneName = Mathf.Lerp(0.0f, 0.25f, ft3 += Time.deltaTime);
			yield return new WaitForEndOfFrame();							
		}
		
		ft3 = 0.0f;
		ft2 = 0.0f;
		fTime = Time.time + 2.0f;
		
		// Phase two lasts 2 s. The title goes from 0.1 to 1.0 at 0.5 per second and arrives at the
		// end. Fog goes from 0.5 to 1.0 at 1 per second and holds at 1 for the last second,
		// because Mathf.Lerp clamps t.
		while((fTime - Time.time) >  0)
		{ 		
			m_FogPlan.renderer.material.SetColor("_TintColor", new Color(fR, fG, fB, fogfAlpha));
			m_FadeTitleName.renderer.material.SetColor("_TintColor", new Color(fSceneName, fSceneName, fSceneName, fSceneName));			
			fSceneName = Mathf.Lerp(0.1f, 1.0f, ft3 += Time.deltaTime * 0.5f);			
			fogfAlpha = Mathf.Lerp(0.5f, 1.0f, ft2 += Time.deltaTime);	
			yield return new WaitForEndOfFrame();	
		}
		
		ft = 0.0f;
		fTime = Time.time + 5;
		fAlpha = 1.0f;
		fogfAlpha = 0.5f;
		ft2 = 0.0f;
		ft3 = 0.0f;
		// Phase three fades only the title, from 1 to 0 at 0.2 per second over 5 s. The fog keeps
		// its last tint.
		while((fTime - Time.time) >  0)
		{ 
			m_FadeTitleName.renderer.material.SetColor("_TintColor", new Color(fAlpha, fAlpha, fAlpha, fAlpha));
			fAlpha = Mathf.Lerp(1.0f, 0.0f, ft += Time.deltaTime * 0.2f);			
			yield return new WaitForEndOfFrame();			
		}		
		
		Destroy(m_FadeTitleName);
		m_FadeTitleName = null;
	}
	
	/// <summary>
	/// A one-time aim at the target. LateUpdate then replaces the rotation every frame with the
	/// target's localRotation.
	/// </summary>
	public void CameraSetUp()
	{
		// -- picth and roll of # --//		
		_myTransform.LookAt(target);	
	}
	
	private void DefaultSettup()
	{
		// Resets the inspector values first, so the scene-name switch only overrides the values it
		// lists. An unlisted scene keeps yaw 59.3, pitch 34.9 and distance 23.
		defDistance = fDefaultCamera;
		height = 0.7f;
		xSpeed = 230.0f;	
		g_y = 34.9f;
		g_x = 59.3f;
		CurrentsceneName = Application.loadedLevelName;
		
		switch(CurrentsceneName)
		{
		case "DungeonA01":
			g_x = -55f;
			break;
		case "DHChapter1_1":
			g_x = 86.9f;
			break;
		case "DHChapter1_4":
			g_x = 90.0f;
			break;
		case "DHChapter4_1":
			g_x = 59.3f;
			break;
		case "DHChapter2_1":
			g_x = 70.80003f;
			break;
			//--------------------------- PvP ---------------//
		case "DHPvPBattle_":
			g_y = 32.8f;
			g_x = 89.60994f;
			defDistance = 18;
			height = 0.64f;
			break;
		case "DHChapter4_2":
			g_x = -272.3f;
			break;
			
			//------------------------------ Fog color in Space ------------//
		case "DHTown2_":
			// The town scenes change nothing about the orbit; they only switch on the fog plane
			// with a fixed tint.
			SetFogColor(new Color(1.0f, 0.396f, 0.29f, 1.0f));
			break;
			//------------------------------ Fog color in Space ------------//
		case "DHTown_":
			SetFogColor(new Color(0.6f, 0.72f, 0.898f, 1.0f));
			break;			
		}
	}
	
	private void SetFogColor(Color InColor)
	{
		m_FogPlan.SetActive(true);
		m_FogPlan.renderer.material.SetColor("_TintColor", InColor);
	}
	
	private void OnZoomInOut(object n)
	{
		// Unboxes the payload as a float, so the notification must carry a boxed float.
		float n2 = (float)n;
		StopCoroutine("OnZoomInOut");
		StartCoroutine(OnZoomInOut(n2));
	}
	
	/// <summary>
	/// Moves toward fDepth for 0.3 s, then toward 9.25 for 0.2 s, and always finishes at exactly
	/// 9.25.
	/// </summary>
	IEnumerator OnZoomInOut(float fDepth)
	{
		float fTime = Time.time;
		
		while((Time.time - fTime) < 0.3f)
		{
			defDistance = Mathf.Lerp(defDistance, fDepth, fTime);			
			yield return new WaitForEndOfFrame();			
		}
		fTime = Time.time;		
		while((Time.time - fTime) < 0.2f)
		{
			defDistance = Mathf.Lerp(fDepth, 9.25f, fTime);
			yield return new WaitForEndOfFrame();
		}
		
		defDistance = 9.25f;		
	}
	
	IEnumerator OnZoomOutPVP()
	{
		float fTime = Time.time + 1.0f;	   
		float t = 0.0f;
		// t grows by deltaTime for one second, so distance goes from 18 to 13 and then snaps to
		// 13.
		while((Time.time - fTime) < 0.0f)
		{
			t += Time.deltaTime;
			defDistance = Mathf.Lerp(18, 13, t);			
			yield return new WaitForEndOfFrame();
		}		
		defDistance = 13.0f;		
	}
	
	IEnumerator OnZoomOutGameStart(float fDepth)
	{
		float fTime = Time.time + 1.0f;	   
		float t = 0.0f;
		// Same one-second ease as the PvP zoom, from fDepth to fDefaultCamera, ending at 23.
		while((Time.time - fTime) < 0.0f)
		{
			t += Time.deltaTime;
			defDistance = Mathf.Lerp(fDepth, fDefaultCamera, t);			
			yield return new WaitForEndOfFrame();
		}		
		defDistance = fDefaultCamera;
	}
	
	// ----------------------------------- 화면 흔들거림 ---------------// 
	public void onEventCamera(GameObject obj, eID InEid)
	{
		// GOING_TO_DIE and RECOVER_FROM_DIE swap the red warning plane and the fade plane. All
		// other cases here pick a shake clip or reset shake values.
		switch(InEid)
		{
		case eID.GOING_TO_DIE:  // 빨간경고          
			m_RedWarningPlan.SetActive(true);
			m_FadeInOutPlan.SetActive(false);
			break;
		case eID.RECOVER_FROM_DIE: // 빨간경고 없애기
			m_RedWarningPlan.SetActive(false);
			m_FadeInOutPlan.SetActive(true);
			break; 
		case eID.ATTACK_RIGHT_LEFT_COMBO:
		case eID.ATTACK_BACK_TO_FRONT_COMBO:
			// Combo attacks and MONSTER_HIT start the small shake only when neither shake clip is
			// playing, so they never cut into a running shake.
			if(m_AnimationObj.animation.IsPlaying("shaking_small") || m_AnimationObj.animation.IsPlaying("shaking_big"))
				return;
			if(!m_AnimationObj.animation.IsPlaying("shaking_small"))
			{
				m_AnimationObj.animation.Play("shaking_small");
			}
			break;
		case eID.SKILL_SHAKE_EVENT_WOKRING:
			// big animation clipping
			if(!m_AnimationObj.animation.IsPlaying("shaking_big"))
			{
				m_AnimationObj.animation.Play("shaking_big");
			}
			break;
		case eID.ATTACK_SECOND_SKILL:
			if(!m_AnimationObj.animation.IsPlaying("shaking_big"))
			{
				m_AnimationObj.animation.Play("shaking_big");
			}
			break;
		case eID.PLAYER_HITED_BY_ENEMY:			
			break;
		case eID.PLAYER_HITED_BY_MIDDLE_BOSS:
		case eID.PLAYER_HITED_BY_CHAMP_BOSS :
		case eID.PLAYER_HITED_BY_FIANLCHAMP_BOSS:
			// Boss hits check only the small clip, so they can start it while the big clip is
			// playing.
			if(!m_AnimationObj.animation.IsPlaying("shaking_small"))
			{
				m_AnimationObj.animation.Play("shaking_small");
			}
			break;
		case eID.MONSTER_HIT:
			if(m_AnimationObj.animation.IsPlaying("shaking_small") || m_AnimationObj.animation.IsPlaying("shaking_big"))
			{
				return;
			}
			if(!m_AnimationObj.animation.IsPlaying("shaking_small"))
			{
				m_AnimationObj.animation.Play("shaking_small");
			}
			break;
		// Clears the ft field, not the local ft variables of the coroutines.
		case eID.CAMERA_SHAKE_RESET:
			m_fShake = 0;
			m_bMonsterHit = false;
			ft = 0.0f;
			break;
		default:			
			// Any eID not listed above sets a 0.25 shake with a 0.4 decay, unless a clip named
			// Shake is playing.
			if(m_AnimationObj.animation.IsPlaying("Shake"))
			{
				Debug.Log("shake 일반 들어 왔다. default");
				return;
			}
			m_fShake = 0.25f;
			decreaseFactor = 0.4f;
			m_vecRandom = Vector3.zero;
			break;
		}
	}

	private void OnEventZoomInOut(object obj)
	{
		// The payload must be a boxed int. Unboxing it as another type throws. Ids not listed in
		// the switch are ignored.
		eID eid = (eID)(int)obj;
		switch(eid)
		{
		case eID.SND_THUNDER:			
			m_MainCamera.GetComponent<PNGMobileBloomControler>().PlayThunderSnd();
			break;
		case eID.GAME_BATTLE_START:
			// Coroutines are started by name so StopCoroutine can stop them by that name, as the
			// revival case does for OnRotate.
			StartCoroutine("OnZoomMotionSkill", true);
			break;
		case eID.MAINCAMERA_TARGET_CHANGE:
			// If no target is found, LateUpdate stops moving the camera until a target is set
			// again.
			target = DHUtility.FindNearestTarget(transform, 8, "Player");
			break;
		case eID.GAME_ZOOM_IN:
			StartCoroutine("OnZoomMotion", true);	
			break;
		case eID.GAME_ZOOM_OUT:
			StartCoroutine("OnZoomMotion", false);	
			break;
		case eID.READY_ZOOM_IN:  // 게임시작할때 몬스터를 단계적으로 줌인하면서 카메라 세팅한다.	
			StartCoroutine("OnGameReadyZoomInOut", true);	
			break;
		case eID.READY_ZOOM_OUT:  // 게임시작할때 줌을 풀어준다. 	
			StartCoroutine("OnGameReadyZoomInOut", false);	
			break;
		case eID.BOSS_DIE_ZOOM_IN:
			StartCoroutine("OnGameBossDie", false);
			break;
		case eID.PLAYER_DIE_ZOOM_IN:
			StartCoroutine("OnGamePlayerDie", false);
			break;
		case eID.REVIVAL_PLAYER_INGAME:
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
		case eID.WARRIOR_RUN:
			// In town mode, running does not change the camera distance.
			if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TOWN)
				return;
			StartCoroutine(OnZoomOutAsRun(true));
			break;
		case eID.WARRIOR_BATTLE:
			// Unity cannot start a coroutine on an inactive GameObject, so the event is dropped.
			if(!gameObject.activeSelf)
				return;
			StartCoroutine(OnZoomOutAsRun(false));
			break;
		case eID.HEAT_WAVE:
			// The effect camera object is switched on here, and this class never switches it off.
			m_objFxCamera.SetActive(true);
			StartCoroutine("OnMainCameraSpaceDistortion");
			break;
		}
	}
	
	IEnumerator OnMainCameraSpaceDistortion()
	{
		m_MainCamera.GetComponent<SpaceDistortion>().enabled = true;
		
		// WaitForSeconds uses scaled time, so a lower timeScale makes the distortion last longer.
		yield return new WaitForSeconds(3.0f);
		
		m_MainCamera.GetComponent<SpaceDistortion>().enabled = false;
	}
	
	/// <summary>
	/// Each branch eases from the current distance with t rising at 2 per second, so it reaches its
	/// target in the 0.5 s window: 25.5 when running, 20 when in battle.
	/// </summary>
	IEnumerator OnZoomOutAsRun(bool isTrue)
	{
		float fTime = Time.time + 0.5f;	   
		float tf = 0.0f;
		if(isTrue)
		{		
			while((fTime - Time.time) >  0)
			{			
				defDistance = Mathf.Lerp(defDistance, 25.5f, tf += Time.deltaTime * 2);		
				yield return new WaitForEndOfFrame();			
			}
			
			defDistance = 25.5f;
		}
		else
		{
			while((fTime - Time.time) >  0)
			{			
				defDistance = Mathf.Lerp(defDistance, 20.0f, tf += Time.deltaTime * 2);		
				yield return new WaitForEndOfFrame();			
			}
			
			defDistance = 20f;
		}
	}

	/// <summary>
	/// Zooms in to 13.5 over 0.5 s, then eases back to the default 23 over 2 s at t rate 0.5.
	/// </summary>
	IEnumerator OnZoomInSkillUsed()
	{
		float fTime = Time.time + 0.5f;	   
		float ft = 0.0f;
		
		while((fTime - Time.time) >  0)
		{			
			defDistance = Mathf.Lerp(defDistance, 13.5f, ft += Time.deltaTime * 2);		
			yield return new WaitForEndOfFrame();			
		}
		
		defDistance = 13.5f;
		
		//------------------------- 원레 카메라 거리로  ---//
		   
		fTime = Time.time + 2f;
   		ft = 0.0f;
		while((fTime - Time.time) >  0)
		{			
			defDistance = Mathf.Lerp(defDistance, 23f, ft += Time.deltaTime * 0.5f);		
			yield return new WaitForEndOfFrame();			
		}
		
		defDistance = 23f;
	}
	
	/// <summary>
	/// Turns the yaw 10 degrees per second with no end condition. Only the REVIVAL_PLAYER_INGAME
	/// event stops it, through StopCoroutine("OnRotate").
	/// </summary>
	IEnumerator OnRotate()
	{
		bool bworking = true;
		while(bworking)
		{
			g_x +=	Time.deltaTime * 10;
			yield return new WaitForEndOfFrame();		
		}		
	}

	IEnumerator OnGamePlayerRevive(bool Inbool)
	{
		float fTime = Time.time + 1.0f;	   
		float ft = 0.0f;			
		
		fTime = Time.time + 2.0f;   
		// Starts from a fixed 15.5, the distance the death zoom ends at, and reaches 23 after 2 s
		// because t rises at 0.5 per second.
		while((fTime - Time.time) >  0)
		{			
			defDistance = Mathf.Lerp(15.5f, 23f, ft +=  Time.deltaTime * 0.5f);		
			yield return new WaitForEndOfFrame();			
		}
		
		defDistance = 23f;
	}
	
	IEnumerator OnGamePlayerDie(bool Inbool)
	{
		// Waits 1 s, zooms to 15.5 over 2 s, then posts the result screen.
		yield return new WaitForSeconds(1.0f);
		float fTime = Time.time + 1.0f;	   
		float ft = 0.0f;			
		
		fTime = Time.time + 2.0f;   
		while((fTime - Time.time) >  0)
		{			
			defDistance = Mathf.Lerp(defDistance, 15.5f, ft += Time.deltaTime * 0.5f);		
			yield return new WaitForEndOfFrame();			
		}
		
		defDistance = 15.5f;
		//*************************** 게임오버 이므로 Lose를 띄운다 1초 **//
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			DHNotificationCenter.instance.PostNotification("OnSwitchWinLose", eGameResult.CRACK_OF_TIME);
		}
		else
			DHNotificationCenter.instance.PostNotification("OnSwitchWinLose", eGameResult.LOSE);
	}
	
	IEnumerator OnGameBossDie(bool Inbool)
	{
		// Waits 1 s, then eases toward 20 over 2 s. There is no final snap, so the last frame
		// leaves the distance at or next to 20.
		yield return new WaitForSeconds(1.0f);
		float fTime = Time.time + 1.0f;	   
		float ft = 0.0f;			
		
		fTime = Time.time + 2.0f;   
		while((fTime - Time.time) >  0)
		{			
			defDistance = Mathf.Lerp(defDistance, 20f, ft += Time.deltaTime * 0.5f);		
			yield return new WaitForEndOfFrame();			
		}		
	}
	
	IEnumerator OnGameReadyZoomInOut(bool InbZoom)
	{
		yield return new WaitForEndOfFrame();
		float fTime = Time.time + 1.0f;	   
		float ft = 0.0f;			
		if(InbZoom)
		{
			// Time.time is scaled, so at 0.75 speed the 2-second window takes about 2.67 real
			// seconds. The zoom-in branch also leaves the distance near 15.5 with no snap.
			Time.timeScale = 0.75f;
			fTime = Time.time + 2.0f;   
			while((fTime - Time.time) >  0)
			{			
				defDistance = Mathf.Lerp(defDistance, 15.5f, ft += Time.deltaTime * 0.5f);		
				yield return new WaitForEndOfFrame();			
			}
			
			Time.timeScale = 1.0f;
		}
		else
		{
			// Zoom-out uses the 1-second window set above and finishes at exactly 23.
			while((fTime - Time.time) >  0)
			{			
				defDistance = Mathf.Lerp(defDistance, 23f, ft += Time.deltaTime);		
				yield return new WaitForEndOfFrame();			
			}
			defDistance = 23.0f;
		}
	}
	
	IEnumerator OnZoomInPlayer()
	{
		yield return new WaitForEndOfFrame();
		float fTime = Time.time + 2.0f;	   
		float ft = 0.0f;		
		
		// At half speed, the 2 game seconds take 4 real seconds. t rises with scaled deltaTime, so
		// the distance reaches 14 after 1 game second.
		Time.timeScale = 0.5f;
		while((fTime - Time.time) >  0)
		{			
			defDistance = Mathf.Lerp(defDistance, 14.0f, ft += Time.deltaTime);		
			yield return new WaitForEndOfFrame();			
		}			
		defDistance = 14.0f;
		Time.timeScale = 1f;
	}
	
	IEnumerator OnZoomMotion(bool bZoomIn)
	{
		yield return new WaitForEndOfFrame();
		float fTime = Time.time + 2.0f;	   
		float ft = 0.0f;		
	
		if(bZoomIn)
		{
			// Slows time to half while zooming in to 9, then restores normal speed.
			Time.timeScale = 0.5f;
			while((fTime - Time.time) >  0)
			{			
				defDistance = Mathf.Lerp(defDistance, 9.0f, ft += Time.deltaTime);		
				yield return new WaitForEndOfFrame();			
			}
			
			defDistance = 9.0f;
			Time.timeScale = 1f;
		}
		else
		{
			while((fTime - Time.realtimeSinceStartup) >  0)
			{			
				defDistance = Mathf.Lerp(defDistance, 8.2f, ft += Time.deltaTime * 2);		
				yield return new WaitForEndOfFrame();			
			}
			defDistance = 8.2f;
			Time.timeScale = 1f;
		}
		// Both branches leave timeScale at 1, even after a zoom-out that never changed it.
		Time.timeScale = 1f;
	}

	IEnumerator OnZoomMotionSkill(bool bZoomIn)
	{
		yield return new WaitForEndOfFrame();
		float fTime = Time.time + 1.0f;	   
		float ft = 0.0f;			
		
		// For 1 s, eases distance to 18 and pitch to 28, with the same t for both. Then for 0.5 s
		// it eases to 23 and 35, and snaps both at each stage.
		while((fTime - Time.time) >  0)
		{			
			defDistance = Mathf.Lerp(defDistance, 18.0f, ft += Time.deltaTime);			
			g_y = Mathf.Lerp(g_y, 28f, ft);
			yield return new WaitForEndOfFrame();			
		}

		defDistance = 18.0f;		
		g_y = 28f;
		
		fTime = Time.time + 0.5f;  
   		ft = 0.0f;		
	
		while((fTime - Time.time) >  0)
		{			
			defDistance = Mathf.Lerp(defDistance, 23f, ft += Time.deltaTime * 2);		
			g_y = Mathf.Lerp(g_y, 35f, ft);
			yield return new WaitForEndOfFrame();
		}
		
		defDistance = 23f;
		g_y = 35f;
	}
	
	void LateUpdate() 
	{
		// The minimum distance is enforced before the null-target check, so it applies even while
		// no target is set.
		if(defDistance < 0.5f)
		{
			defDistance = 0.5f;
		}		
		if(target == null)
		{			
			return;
		}
		// Publishes the current yaw to the shared DHGlobal instance every frame.
		SingltonBase<DHGlobal>.Instance.g_x = g_x;
		
		Quaternion rotation = Quaternion.Euler(g_y, g_x, 0);
		
		// Camposition orbits the target's position, defDistance back and height up along the
		// rotation above.
		Camposition = rotation * new Vector3(0.0f, height, -defDistance) + target.position;
		_myTransform.position = Camposition;
		// The camera copies the target's local rotation; it does not look at the target.
		_myTransform.rotation = target.transform.localRotation;
	}
	
	/// <summary>
	/// Wraps the angle by 360 at most once, then clamps it to [min, max]. For example, 370 becomes
	/// 10, and 800 becomes 440 before clamping.
	/// </summary>
	private static float ClampAngle(float angle, float min, float max) 
	{
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
}
