using UnityEngine;
using System.Collections;
using DungeonDLL;

/// <summary>
/// Player controller of the dungeon scenes. DHUIScene.Build adds it by name to its own object, so
/// DHUIScene.DungeonManager.m_PlayerController is this component.
///
/// It drives the hero: joystick or touch to move, the attack, skill and defence buttons, auto
/// attack, and the messages posted to "OnMessageToPlayer". It is also the hub between the scene's
/// parts: the UI manager (OnEventBtnToUIManager, OnEventGauge), the camera (onEventCamera), the
/// sound manager (OnEventSound) and the enemies (OnEventEnemy, GetHitedMessage).
///
/// End of a stage: a boss posts VICTORY_STAGE; the UI is told, the remaining enemies die, the
/// boss-stage closing talk runs when there is one, then GAME_END_DELAY_TIME counts SendEndTime()
/// down to 0 (the hero can still pick up gold) and ALL_GAME_END makes the UI post the win to
/// UIGameResult. A dead hero is reported by the UI (PLAYER_DIE); the camera then posts the loss.
/// </summary>
public class DHDungeonController : DHControlBase
{
	// Seconds between the victory and the result screen.
	const int GAME_END_DELAY_TIME = 5;
	// Distance from which the hero attacks in auto mode.
	const float AUTO_ATTACK_RANGE = 2.0f;
	// Time between two COUNT_ENEMY questions in auto mode with no enemy in sight.
	const float AUTO_COUNT_ENEMY_TIME = 1.0f;
	// Seconds the whirlwind spins.
	const float WHIRLWIND_TIME = 3.0f;
	// Speed of the dash and roll skills and of the attack steps, and the hit knock-back distance.
	const float DASH_SPEED = 12.0f;
	const float ROLL_SPEED = 10.0f;
	const float MOVE_FRONT_SPEED = 2.0f;
	// How near a monster in front stops the attack step (the hero's and the monster's collider radii).
	const float STEP_STOP_DISTANCE = 1.0f;
	const float SLIP_DISTANCE = 1.0f;
	// Stun length, the same as DHPlayerManager's slow-down.
	const float STUN_TIME = 4.5f;

	protected DHPlayerAnimation m_PlayerAnimation;

	protected Vector2 m_vJoystic = Vector2.zero;

	// Seconds left in the end-of-stage count, read by the UI through SendEndTime.
	protected int m_iEndDelayTime = GAME_END_DELAY_TIME;

	protected bool m_bAutoStop = false;
	protected bool m_bAreaClear = false;
	protected float m_fAutoCountTime = 0f;

	protected bool m_bMoveFront = false;
	protected float m_fDashTime = 0f;
	protected float m_fDashSpeed = 0f;
	protected float m_fSpeedRate = 1.0f;

	protected bool m_bMonsterPause = false;

	#region Base overrides

	public override void InitialAwake()
	{
		m_DungueonManager = DHUIScene.DungeonManager;
	}

	/// <summary>
	/// Runs in Start, after the pool manager has made the hero and the scene's managers exist.
	/// </summary>
	public override void Initialize()
	{
		m_playerManager = (DHPlayerManager)FindObjectOfType(typeof(DHPlayerManager));
		Target_CurrentPlayer = m_playerManager.transform;
		// The hero prefab's collider: trigger zones (town places, pickups, gates) see him by it.
		controller = Target_CurrentPlayer.GetComponent<CharacterController>();
		m_playerManager.AddRender();

		m_PlayerAnimation = m_playerManager.AnimPlayer.GetComponent<DHPlayerAnimation>();

		m_UIManager = (BWUIManagerBase)FindObjectOfType(typeof(BWUIManagerBase));
		OnEventBtnToUIManager += m_UIManager.OnEventBtn;
		OnEventGauge += m_UIManager.OnEventGauge;
		m_UIManager.onEventController += OnEventController;

		OnEventSound += m_DungueonManager.m_SoundManager.OnEventSound;
		m_PlayerAnimation.OnEventPlayerAnimSound += m_DungueonManager.m_SoundManager.OnEventSound;

		// The chapters follow the hero with PNGFollowCamera, the time-attack scene with DHFPSCamera.
		m_FollowCamera = (PNGFollowCamera)FindObjectOfType(typeof(PNGFollowCamera));
		if (m_FollowCamera != null)
		{
			onEventCamera += m_FollowCamera.onEventCamera;
		}
		else
		{
			DHFPSCamera fpsCamera = (DHFPSCamera)FindObjectOfType(typeof(DHFPSCamera));
			if (fpsCamera != null)
			{
				onEventCamera += fpsCamera.onEventCamera;
			}
		}

		m_WayPointManger = (WayPointManager)FindObjectOfType(typeof(WayPointManager));

		SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING = false;

		// The stage's EXP and gold totals and its clock, read by the result screen.
		SingltonBase<DHGlobal>.Instance.InGameTempExp = 0;
		SingltonBase<DHGlobal>.Instance.InGameTempGoldCoin = 0;
		DHGameTimer.ResetTimer();
		DHGameTimer.StartTimer();

		SetNextState(PlayerState.START_WORKING, 0);
		NextState();
	}

	public override void OnExit()
	{
		DHGameTimer.StopTimer();
		SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING = false;
	}

	public override DHPlayerAnimation OnCurrentAnimPlay()
	{
		return m_PlayerAnimation;
	}

	/// <summary>
	/// The hero keeps still until its appear clip has handed over to IDLE.
	/// </summary>
	public IEnumerator START_WORKING_STATE()
	{
		isControllable = false;
		while (m_PlayerAnimation.m_StateAnim == StateAnim.APPEAR)
		{
			yield return new WaitForEndOfFrame();
		}
		isControllable = true;
	}

	/// <summary>
	/// Called every frame by DHControlBase while the hero is alive.
	/// </summary>
	public override void Processing()
	{
		if (m_PlayerAnimation == null)
		{
			return;
		}

		// Dash, roll and attack steps push the hero forward whatever the input, up to a monster right in front,
		// where the hero's collider meets its collider.
		if (m_fDashTime > 0f)
		{
			m_fDashTime -= Time.deltaTime;
			if (!EnemyInFront())
			{
				Target_CurrentPlayer.position += Target_CurrentPlayer.forward * m_fDashSpeed * Time.deltaTime;
			}
			return;
		}
		if (m_bMoveFront && !EnemyInFront())
		{
			Target_CurrentPlayer.position += Target_CurrentPlayer.forward * MOVE_FRONT_SPEED * Time.deltaTime;
		}

		if (!isControllable || bMovingStop)
		{
			return;
		}

		if (SingltonBase<DHGlobal>.Instance.g_SelectedControler == CONTROLTYPE.TOUCH)
		{
			OnTouchController();
		}
		else
		{
			OnJoysticController();
		}
	}

	/// <summary>
	/// Moves the hero along the stick, turned to the camera's view. Auto attack runs while the
	/// stick is left alone.
	/// </summary>
	public override void OnJoysticController()
	{
		if (m_bPressJoystic && m_vJoystic.sqrMagnitude > 0.01f)
		{
			MoveTo(GetCameraDirection(m_vJoystic));
			return;
		}

		if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING && !m_bAutoStop)
		{
			OnAutoAttack();
			return;
		}
		StopMoving();
	}

	/// <summary>
	/// While the screen is held the hero runs toward the touch, seen from the camera.
	/// </summary>
	public override void OnTouchController()
	{
		if (Input.GetMouseButton(0) && Camera.main != null)
		{
			Vector3 vHero = Camera.main.WorldToViewportPoint(Target_CurrentPlayer.position);
			Vector3 vTouch = Camera.main.ScreenToViewportPoint(Input.mousePosition);
			Vector2 vDelta = new Vector2(vTouch.x - vHero.x, vTouch.y - vHero.y);
			if (vDelta.sqrMagnitude > 0.0025f)
			{
				MoveTo(GetCameraDirection(vDelta));
				return;
			}
		}

		if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING && !m_bAutoStop)
		{
			OnAutoAttack();
			return;
		}
		StopMoving();
	}

	/// <summary>
	/// The stick: m_press while it is held, m_vdelta its offset (any scale, only the direction is
	/// used).
	/// </summary>
	public override void OnJoysticControl(DHControl e)
	{
		m_bPressJoystic = e.m_press;
		m_vJoystic = e.m_vdelta;
	}

	/// <summary>
	/// UI buttons. Attack and defence follow the press; the skills start on the press; the pause,
	/// controller and bag buttons only concern the UI manager.
	/// </summary>
	public override void OnButtonControl(DHControl e)
	{
		switch (e.m_eID)
		{
		case eID.ATTACK_HOR_RIGHT:
			m_bPressButton = e.m_press;
			m_PlayerAnimation.m_bAnimPressButton = e.m_press;
			if (e.m_press && isControllable)
			{
				StopMoving();
				// The swing turns the hero to the nearest enemy in reach, as the auto attack does
				// (DHUtility.TurnToEnemy, kept level).
				TurnToCloseEnemy();
				m_PlayerAnimation.SetDirectState(StateAnim.ATTACK_RND, AnimationID.ATK01, false);
			}
			break;
		case eID.SHIELD_DEFENCE:
			m_bPressButton = e.m_press;
			m_PlayerAnimation.m_bAnimPressButton = e.m_press;
			if (e.m_press && isControllable)
			{
				StopMoving();
				m_PlayerAnimation.SetDirectState(StateAnim.DEFENCE, AnimationID.DEFENCE, false);
			}
			break;
		case eID.ATTACK_SECOND_SKILL:
			if (e.m_press && isControllable && HaveMana(DHMP.fSpent_Tremor))
			{
				StopMoving();
				m_PlayerAnimation.SetDirectState(StateAnim.ATTACK_SKILL, AnimationID.ATTACK_LAND_TREMOR_SKILL, false);
				OnEventBtnToUIManager(gameObject, eID.ATTACK_SECOND_SKILL);
			}
			break;
		case eID.ATTACK_SD_DASH_SKILL:
			if (e.m_press && isControllable && HaveMana(DHMP.fSpent_ShieldDash))
			{
				StopMoving();
				m_PlayerAnimation.SetDirectState(StateAnim.ATTACK_SKILL, AnimationID.ATTACK_SD_DASH, false);
				OnEventBtnToUIManager(gameObject, eID.ATTACK_SD_DASH_SKILL);
				StartDash(DASH_SPEED, 0.3f);
			}
			break;
		case eID.ATTACK_WHIRL_WIND:
			if (e.m_press && isControllable && HaveMana(DHMP.fSpent_WhirlWind))
			{
				StopMoving();
				m_PlayerAnimation.SetDirectState(StateAnim.ATTACK_SPSKILL, AnimationID.ATTACK_WHIRLWIND_START, false);
				OnEventBtnToUIManager(gameObject, eID.ATTACK_WHIRL_WIND);
				StartCoroutine("IEWhirlWind");
			}
			break;
		case eID.SKILL_POWER_SPEED_MOVE:
			if (e.m_press && isControllable && HaveMana(DHMP.fSpent_PowerMoveUP))
			{
				m_PlayerAnimation.SetDirectState(StateAnim.ATTACK_ROLL, AnimationID.ROLL, false);
				OnEventBtnToUIManager(gameObject, eID.SKILL_POWER_SPEED_MOVE);
				DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.SKILL_POWER_SPEED_MOVE);
				m_playerManager.OnSpeedMotionUp(true);
				StartDash(ROLL_SPEED, 0.5f);
			}
			break;
		case eID.AUTO_ATTACK:
			if (e.m_press)
			{
				// Remembered, so the next stage starts it by itself (ON_AUTO_MODE_AUTOMATICALLY).
				SetAutoAttack(!SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING);
				TPlayerPrefs.SetBool("useAutoBefore", SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING);
			}
			break;
		case eID.PAUSE_TO_GAME:
			if (e.m_press)
			{
				OnResume();
			}
			break;
		case eID.FX_BG_ON_OFF:
		case eID.FX_EF_ON_OFF:
			// The pause menu's music and sound switches: the setting flips, then the sound manager
			// and the UI read it.
			if (e.m_press)
			{
				string key = e.m_eID == eID.FX_BG_ON_OFF ? "ON_SND_BGM" : "ON_SND_EF";
				TPlayerPrefs.SetBool(key, !TPlayerPrefs.GetBool(key, false));
				OnEventSound(gameObject, e.m_eID);
				OnEventBtnToUIManager(gameObject, e.m_eID);
			}
			break;
		case eID.SELECTED_JOYSTIC:
		case eID.SELECTED_TOUCH:
			// The pause menu's control type: the UI sets it, and it is kept for the next start, which
			// reads SelectedControler.
			if (e.m_press)
			{
				OnEventBtnToUIManager(gameObject, e.m_eID);
				TPlayerPrefs.SetInt("SelectedControler", (int)SingltonBase<DHGlobal>.Instance.g_SelectedControler);
			}
			break;
		case eID.GAME_TO_PAUSE:
		case eID.SELECTED_CONTROLER:
		case eID.CONTROL_TO_PUASE_MENU:
		case eID.SHOW_MYBAG:
		case eID.LESS_DIAMOND:
			if (e.m_press)
			{
				OnEventBtnToUIManager(gameObject, e.m_eID);
			}
			break;
		case eID.UNLIMITED_MODE_START:
			// The screen's background, which the UI opens to a touch when the rage gauge is full (the stage 1
			// tutorial waits for that touch): it starts unlimited mode.
			if (e.m_press)
			{
				DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.UNLIMITED_MODE_START);
			}
			break;
		case eID.GOTO_CRACK_OF_TIME_LOBBY:
			// The OK of the time attack's result popup: the UI shows the loading circle and the time
			// attack's enemy manager counts the run, keeps the record and leaves for town.
			if (e.m_press)
			{
				OnEventBtnToUIManager(gameObject, e.m_eID);
				DHNotificationCenter.instance.PostNotification("CractOfTimeState", eID.GOTO_CRACK_OF_TIME_LOBBY);
			}
			break;
		}
	}

	/// <summary>
	/// Nearest living enemy. The enemies listen to OnEventEnemy from spawn to destruction, so its
	/// listeners are the enemies of the scene.
	/// </summary>
	public override Transform OnCloseEnemy()
	{
		if (OnEventEnemy == null)
		{
			return null;
		}

		Transform closest = null;
		float fMin = float.MaxValue;
		foreach (System.Delegate d in OnEventEnemy.GetInvocationList())
		{
			EnemyAIBase enemy = d.Target as EnemyAIBase;
			if (enemy == null || enemy.isEnemyDie || !enemy.gameObject.activeInHierarchy)
			{
				continue;
			}
			float fDist = Vector3.Distance(enemy.transform.position, Target_CurrentPlayer.position);
			if (fDist < fMin)
			{
				fMin = fDist;
				closest = enemy.transform;
			}
		}
		return closest;
	}

	/// <summary>
	/// Enemy reports: a kill feeds the EXP gauge; hits on or by the hero shake the camera.
	/// </summary>
	public override void GetHitedMessage(GameObject go, eID IneID)
	{
		switch (IneID)
		{
		case eID.MONSTER_DIE:
			// The enemy's EXP goes to the hero before the UI tests it for a level-up, and to the stage's total.
			int iExp = go.GetComponent<EnemyAIBase>().iEnemyExpToPlayer;
			SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].iEXP += iExp;
			SingltonBase<DHGlobal>.Instance.InGameTempExp += iExp;
			OnEventGauge(go, eID.MONSTER_DIE);
			break;
		case eID.PLAYER_HITED_BY_ENEMY:
		case eID.PLAYER_HITED_BY_MIDDLE_BOSS:
		case eID.PLAYER_HITED_BY_CHAMP_BOSS:
		case eID.PLAYER_HITED_BY_FIANLCHAMP_BOSS:
			CameraEvent(go, IneID);
			if (TPlayerPrefs.GetBool("ON_VIB_ON", false))
			{
				Handheld.Vibrate();
			}
			break;
		case eID.MONSTER_HIT:
			CameraEvent(go, IneID);
			break;
		}
	}

	/// <summary>
	/// Called every frame of the hero's hit reaction: input is dropped.
	/// </summary>
	public override void ResetBool()
	{
		m_bPressbtn = false;
		m_bPressJoystic = false;
		m_PlayerAnimation.m_bAnimPressButton = false;
	}

	public override void ResetPos()
	{
		m_vJoystic = Vector2.zero;
		m_bMoveFront = false;
		m_fDashTime = 0f;
	}

	/// <summary>
	/// Bosses and heavy enemies push the hero away from them.
	/// </summary>
	public override void DamageShockSlip(Vector3 InDirection)
	{
		Vector3 vDir = new Vector3(InDirection.x, 0f, InDirection.z);
		Target_CurrentPlayer.position += vDir.normalized * SLIP_DISTANCE;
	}

	#endregion

	#region Members used by other scripts

	/// <summary>
	/// Seconds left before the result screen; shown by the UI on GAME_END_DELAY_TIME.
	/// </summary>
	public int SendEndTime()
	{
		return m_iEndDelayTime;
	}

	/// <summary>
	/// Holds auto attack while the hero is carried to the boss (BWTouchScreenCamera); it resumes
	/// on SET_RUN_AND_STATND.
	/// </summary>
	public void OnAutoAttackWorkdingStop()
	{
		m_bAutoStop = true;
		m_PlayerAnimation.m_bAnimPressButton = false;
		StopMoving();
	}

	/// <summary>
	/// Places the hero at once (the boss gate). A dash in progress is dropped.
	/// </summary>
	public void OnSetWrapPosition(Vector3 InPos)
	{
		Target_CurrentPlayer.position = InPos;
		m_fDashTime = 0f;
	}

	#endregion

	#region Messages

	/// <summary>
	/// "OnMessageToPlayer": the payload is an eID (or its int).
	/// </summary>
	protected override void OnMessageToPlayer(System.Object obj)
	{
		eID IneID = (eID)(int)obj;
		switch (IneID)
		{
		case eID.VICTORY_STAGE:
			OnVictory();
			break;
		case eID.BOSS_STAGE_TALK_LAST_END:
			if (m_bGameOver)
			{
				StartCoroutine("IEGameEndDelay");
			}
			break;
		case eID.PLAYER_DIE:
			OnPlayerDie();
			break;
		case eID.REVIVAL_PLAYER_INGAME:
			OnRevival();
			break;
		case eID.GOING_TO_DIE:
		case eID.RECOVER_FROM_DIE:
		case eID.EXPLORE_BOSS_APEAR:
		case eID.ATTACK_RIGHT_LEFT_COMBO:
		case eID.ATTACK_BACK_TO_FRONT_COMBO:
		case eID.SKILL_SHAKE_EVENT_WOKRING:
			CameraEvent(gameObject, IneID);
			break;
		case eID.ATTACK_SECOND_SKILL:
			CameraEvent(gameObject, IneID);
			OnEventSound(gameObject, IneID);
			break;
		case eID.ATTACK_HOR_RIGHT:
		case eID.ATTACK_SD_DASH_SKILL:
		case eID.PLAYER_SHOUT:
		case eID.SND_POTION:
		case eID.SND_BROKEN_BOX:
		case eID.SND_BROKEN_JUG:
		case eID.SND_OPEN_BOX:
		case eID.SND_SHOW_GOLD:
		case eID.FX_SOUND_MISSION_CLEAR:
		case eID.SOUND_REUME:
			OnEventSound(gameObject, IneID);
			break;
		case eID.MONSTER_PUASE:
			// The monsters wait; the hero keeps his controls (the stage 1 tutorial pauses them, then has him
			// press the tremor button).
			m_bMonsterPause = true;
			StopMoving();
			SendToEnemies(eID.MONSTER_PUASE);
			break;
		case eID.MONSTER_RESUME:
			isControllable = true;
			// A paused enemy stands in its PLAYER_DIE state; the revival message brings it back.
			if (m_bMonsterPause)
			{
				m_bMonsterPause = false;
				SendToEnemies(eID.REVIVAL_PLAYER_INGAME);
			}
			break;
		case eID.BOSSBATTLE_TO_UI:
			// The boss's entry takes the controls and hides the buttons, so a button held then gets no release:
			// what the player held is let go (a held attack button would keep the hero swinging on and away).
			isControllable = false;
			ResetBool();
			StopMoving();
			SendToEnemies(eID.BOSSBATTLE_TO_UI);
			break;
		case eID.BOSSBATTLE_TO_GAME:
			isControllable = true;
			SendToEnemies(eID.BOSSBATTLE_TO_GAME);
			break;
		case eID.ON_AUTO_MODE_AUTOMATICALLY:
			SetAutoAttack(true);
			break;
		case eID.SET_RUN_AND_STATND:
			m_bAutoStop = false;
			break;
		case eID.SET_STATND_FOR_TUTORIAL:
			// A talk stands the hero still and hides the stick and buttons: what the player held is let go.
			ResetBool();
			StopMoving();
			break;
		case eID.CLEAR_ALL_AREA:
			m_bAreaClear = true;
			break;
		case eID.SOME_ENEMY_LEFT:
			m_bAreaClear = false;
			break;
		case eID.MOVE_FRONT:
			m_bMoveFront = true;
			break;
		case eID.MOVE_FRONT_STOP:
			m_bMoveFront = false;
			break;
		case eID.FRONT_MOVE_SPEEDUP:
			StartDash(ROLL_SPEED, 0.2f);
			break;
		case eID.MOVE_TO_PORTAL:
			// After the result screen the hero walks to the portal.
			m_bGameOver = false;
			isControllable = true;
			break;
		case eID.PAUSE_TO_GAME:
			OnResume();
			break;
		case eID.PLAYER_STUN_START:
			OnEventBtnToUIManager(gameObject, eID.PLAYER_STUN_START);
			StartCoroutine("IEStun");
			break;
		case eID.UNLIMITED_MODE_START:
			SingltonBase<DHGlobal>.Instance.m_bInvincibleState = true;
			m_playerManager.OnStartUnlimodeShader(true);
			OnEventSound(gameObject, IneID);
			OnEventBtnToUIManager(gameObject, eID.UNLIMITED_MODE_START);
			break;
		case eID.UNLIMINTED_MODE_END:
			SingltonBase<DHGlobal>.Instance.m_bInvincibleState = false;
			m_playerManager.OnStartUnlimodeShader(false);
			OnEventSound(gameObject, IneID);
			break;
		// The asset labels, and the town places: their zones and the town's buttons tell the hero, the UI
		// opens or closes the place's popup.
		case eID.UPDATEA_MYASSET:
		case eID.WANT_TO_SHOP:
		case eID.WANT_TO_INVENTORY:
		case eID.WANT_TO_INVENTORY_OUTSIDE:
		case eID.MAIL_BOX_OPEN:
		case eID.MAIL_BOX_CLOSE:
		case eID.MISSSION_OPEN:
		case eID.MISSIONT_CLOSE:
		case eID.PORTAL_GAME_OPEN:
		case eID.PROTAL_GAME_CLOSE:
		case eID.WORLDMAP_POPUP_OPEN:
		case eID.CHAT_OPEN:
			OnEventBtnToUIManager(gameObject, IneID);
			break;
		}
	}

	/// <summary>
	/// "OnUseNavTown": the hero walks to the town place tapped on the navigation bar; its trigger zone
	/// opens the place on arrival.
	/// </summary>
	protected override void OnUseNavTown(System.Object obj)
	{
		NavMeshAgent agent = Target_CurrentPlayer.GetComponent<NavMeshAgent>();
		agent.enabled = true;
		agent.SetDestination(((Transform)obj).position);
	}

	/// <summary>
	/// Events of the UI manager for the player side (EFFECT_LEVELUP on a level-up).
	/// </summary>
	void OnEventController(GameObject go, eID IneID)
	{
		if (IneID == eID.EFFECT_LEVELUP)
		{
			GameObject fx = (GameObject)Instantiate(m_DungueonManager.m_PoolManager.GetObjectList(eID.EFFECT_LEVELUP), Target_CurrentPlayer.position, Quaternion.identity);
			fx.transform.parent = Target_CurrentPlayer;
			fx.SetActive(true);
			OnEventSound(gameObject, eID.SND_LEVEL_UP);
		}
	}

	#endregion

	#region End of stage

	/// <summary>
	/// First VICTORY_STAGE only. In time attack the UI posted the win itself and, with the camera,
	/// finishes the run, so it is not told again (its VICTORY_STAGE case would run the result twice).
	/// </summary>
	void OnVictory()
	{
		if (m_bGameOver || m_bPlayerDead)
		{
			return;
		}
		m_bGameOver = true;
		DHGameTimer.StopTimer();

		SetAutoAttack(false);
		ResetBool();
		StopMoving();

		SendToEnemies(eID.VICTORY_STAGE);
		OnEventSound(gameObject, eID.VICTORY_STAGE);

		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			isControllable = false;
			// The gold picked up in the run is saved as a stage's is.
			DHNotificationCenter.instance.PostNotification("OnPlayerGoldCoin", -100);
			return;
		}
		OnEventBtnToUIManager(gameObject, eID.VICTORY_STAGE);

		// A story boss stage first plays its closing talk, which ends with BOSS_STAGE_TALK_LAST_END.
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.STAGE_BOSS)
		{
			isControllable = false;
			OnEventBtnToUIManager(gameObject, eID.BOSS_STAGE_TALK_LAST_START);
			return;
		}
		StartCoroutine("IEGameEndDelay");
	}

	/// <summary>
	/// Counts down once a second with the controls free, then ends the game.
	/// </summary>
	IEnumerator IEGameEndDelay()
	{
		isControllable = true;
		for (m_iEndDelayTime = GAME_END_DELAY_TIME; m_iEndDelayTime > 0; m_iEndDelayTime--)
		{
			OnEventBtnToUIManager(gameObject, eID.GAME_END_DELAY_TIME);
			yield return new WaitForSeconds(1.0f);
		}
		// 0 hides the counter.
		OnEventBtnToUIManager(gameObject, eID.GAME_END_DELAY_TIME);

		isControllable = false;
		ResetBool();
		StopMoving();
		// The stage's gold is saved once the result screen has had time for the gold x2 ad.
		DHNotificationCenter.instance.PostNotification("OnPlayerGoldCoin", -100);
		OnEventBtnToUIManager(gameObject, eID.ALL_GAME_END);
	}

	/// <summary>
	/// The UI found the hero's HP at 0. The camera zoom that follows posts the loss.
	/// </summary>
	void OnPlayerDie()
	{
		if (m_bPlayerDead)
		{
			return;
		}
		StopCoroutine("IEGameEndDelay");
		SetAutoAttack(false);
		ResetBool();
		StopMoving();

		m_PlayerAnimation.SetDirectState(StateAnim.DIE, AnimationID.DIE, true);
		m_PlayerAnimation.SetGameOver(true);

		SendToEnemies(eID.PLAYER_DIE);
		DHNotificationCenter.instance.PostNotification("MessageToPet", eID.PLAYER_DIE);
		OnEventSound(gameObject, eID.PLAYER_DIE);
		OnEventBtnToUIManager(gameObject, eID.PLAYER_DIE);

		m_bPlayerDead = true;
	}

	/// <summary>
	/// Revival after the ad: full HP and MP, a short invincible blink, enemies and pet back to the
	/// fight.
	/// </summary>
	void OnRevival()
	{
		m_bPlayerDead = false;
		m_bGameOver = false;
		isControllable = true;

		m_PlayerAnimation.SetGameOver(false);
		m_PlayerAnimation.OnRevival();
		m_playerManager.ResetPlayer();
		m_playerManager.OnRevivalBlink();

		SendToEnemies(eID.REVIVAL_PLAYER_INGAME);
		DHNotificationCenter.instance.PostNotification("MessageToPet", eID.REVIVAL_PLAYER_INGAME);
		DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.REVIVAL_PLAYER_INGAME);
		OnEventSound(gameObject, eID.REVIVAL_PLAYER_INGAME);
		OnEventBtnToUIManager(gameObject, eID.REVIVAL_PLAYER_INGAME);
	}

	#endregion

	#region Helpers

	/// <summary>
	/// Stick direction (x right, y up) on the ground, seen from the main camera.
	/// </summary>
	Vector3 GetCameraDirection(Vector2 InStick)
	{
		Vector3 vForward = Vector3.forward;
		Vector3 vRight = Vector3.right;
		if (Camera.main != null)
		{
			vForward = Camera.main.transform.forward;
			vRight = Camera.main.transform.right;
		}
		vForward.y = 0f;
		vRight.y = 0f;
		Vector3 vDir = vForward.normalized * InStick.y + vRight.normalized * InStick.x;
		return vDir.normalized;
	}

	/// <summary>
	/// Turns the hero to InDir and runs that way. Attacks, skills and the defence keep him in
	/// place.
	/// </summary>
	void MoveTo(Vector3 InDir)
	{
		if (m_PlayerAnimation.m_bSkillsWorking || m_PlayerAnimation.m_bAnimPressButton)
		{
			return;
		}
		Target_CurrentPlayer.rotation = Quaternion.LookRotation(InDir);
		Target_CurrentPlayer.position += InDir * m_fSpeed * m_fSpeedRate * Time.deltaTime;

		if (m_PlayerAnimation.m_StateAnim != StateAnim.RUN)
		{
			m_PlayerAnimation.SetDirectState(StateAnim.RUN, AnimationID.RUN, false);
		}
	}

	void TurnToCloseEnemy()
	{
		Transform enemy = OnCloseEnemy();
		if (enemy == null)
		{
			return;
		}
		Vector3 vDir = enemy.position - Target_CurrentPlayer.position;
		vDir.y = 0f;
		if (vDir.magnitude <= AUTO_ATTACK_RANGE && vDir.sqrMagnitude > 0.0001f)
		{
			Target_CurrentPlayer.rotation = Quaternion.LookRotation(vDir.normalized);
		}
	}

	bool EnemyInFront()
	{
		Transform enemy = OnCloseEnemy();
		if (enemy == null)
		{
			return false;
		}
		Vector3 vDir = enemy.position - Target_CurrentPlayer.position;
		vDir.y = 0f;
		return vDir.magnitude < STEP_STOP_DISTANCE && Vector3.Dot(Target_CurrentPlayer.forward, vDir) > 0f;
	}

	void StopMoving()
	{
		if (m_PlayerAnimation.m_StateAnim == StateAnim.RUN)
		{
			m_PlayerAnimation.SetDirectState(StateAnim.IDLE, AnimationID.IDLE, false);
		}
	}

	void StartDash(float InSpeed, float InTime)
	{
		m_fDashSpeed = InSpeed;
		m_fDashTime = InTime;
	}

	/// <summary>
	/// Auto attack: fight the nearest enemy, walk to it when it is far; with none in sight ask the
	/// enemy positions whether the area is clear and, when it is, follow the way points.
	/// </summary>
	void OnAutoAttack()
	{
		Transform enemy = OnCloseEnemy();
		if (enemy != null)
		{
			m_bAreaClear = false;
			Vector3 vDir = enemy.position - Target_CurrentPlayer.position;
			vDir.y = 0f;
			if (vDir.magnitude <= AUTO_ATTACK_RANGE)
			{
				StopMoving();
				if (vDir.sqrMagnitude > 0.0001f)
				{
					Target_CurrentPlayer.rotation = Quaternion.LookRotation(vDir.normalized);
				}
				m_PlayerAnimation.m_bAnimPressButton = true;
				// Asked once: SetDirectState stops the clip that is playing.
				if (m_PlayerAnimation.m_StateAnim != StateAnim.ATTACK_RND)
				{
					m_PlayerAnimation.SetDirectState(StateAnim.ATTACK_RND, AnimationID.ATK01, false);
				}
			}
			else
			{
				m_PlayerAnimation.m_bAnimPressButton = false;
				MoveTo(vDir.normalized);
			}
			return;
		}

		m_PlayerAnimation.m_bAnimPressButton = false;
		m_fAutoCountTime -= Time.deltaTime;
		if (m_fAutoCountTime <= 0f)
		{
			m_fAutoCountTime = AUTO_COUNT_ENEMY_TIME;
			DHNotificationCenter.instance.PostNotification("Noty_EnemeyPosManager", eID.COUNT_ENEMY);
		}

		if (m_bAreaClear && m_WayPointManger != null)
		{
			Vector3 vDir = m_WayPointManger.GetCurrentPoint().position - Target_CurrentPlayer.position;
			vDir.y = 0f;
			if (vDir.magnitude > AUTO_ATTACK_RANGE)
			{
				MoveTo(vDir.normalized);
				return;
			}
		}
		StopMoving();
	}

	/// <summary>
	/// Turns auto attack on or off and tells the UI.
	/// </summary>
	void SetAutoAttack(bool bOn)
	{
		if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == bOn)
		{
			return;
		}
		SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING = bOn;
		m_bAutoStop = false;
		m_PlayerAnimation.m_bAnimPressButton = false;
		OnEventBtnToUIManager(gameObject, eID.AUTO_ATTACK);
	}

	bool HaveMana(float InSpent)
	{
		if (DHMP.fCurrentMP < InSpent)
		{
			DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.NOTI_YOU_NEED_MANA);
			return false;
		}
		return true;
	}

	/// <summary>
	/// Back from the pause menu (which stopped time and sound): both run again.
	/// </summary>
	void OnResume()
	{
		Time.timeScale = 1f;
		AudioListener.pause = false;
		OnEventBtnToUIManager(gameObject, eID.PAUSE_TO_GAME);
	}

	/// <summary>
	/// The spin of ATTACK_SPSKILL lasts while DHGlobal.m_bWhileWind is set; it is cleared after
	/// WHIRLWIND_TIME.
	/// </summary>
	IEnumerator IEWhirlWind()
	{
		float fTime = Time.time + 2.0f;
		while (!SingltonBase<DHGlobal>.Instance.m_bWhileWind && fTime - Time.time > 0f)
		{
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForSeconds(WHIRLWIND_TIME);
		SingltonBase<DHGlobal>.Instance.m_bWhileWind = false;
	}

	IEnumerator IEStun()
	{
		m_fSpeedRate = 0.5f;
		yield return new WaitForSeconds(STUN_TIME);
		m_fSpeedRate = 1.0f;
		OnEventBtnToUIManager(gameObject, eID.PLAYER_STUN_END);
	}

	void CameraEvent(GameObject go, eID IneID)
	{
		if (onEventCamera != null)
		{
			onEventCamera(go, IneID);
		}
	}

	/// <summary>
	/// Sends IneID to every enemy that is still alive.
	/// </summary>
	void SendToEnemies(eID IneID)
	{
		if (OnEventEnemy == null)
		{
			return;
		}
		foreach (System.Delegate d in OnEventEnemy.GetInvocationList())
		{
			EnemyAIBase enemy = d.Target as EnemyAIBase;
			if (enemy != null && enemy.isEnemyDie)
			{
				continue;
			}
			((eIDDelegate)d)(gameObject, IneID);
		}
	}

	#endregion
}
