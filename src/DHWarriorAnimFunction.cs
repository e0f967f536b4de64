/*
 * Receives animation events for the player's warrior and turns each one into notifications posted
 * through DHNotificationCenter. These include OnMessageToPlayer, OnSKillWorking, OnStartHeat,
 * OnEventZoomInOut, OnSequencFX and OnSwingFinish. It also calls the DHSword component directly
 * for sword state and sounds. Attack events first roll a critical hit into the global bCritial
 * flag, and the swing-end event clears it.
 */
using UnityEngine;
using DungeonDLL;

public class DHWarriorAnimFunction : MonoBehaviour
{
	public GameObject m_PlayerSword;
	Transform m_Transform;
	
	void Start()
	{
		m_Transform = this.transform;
	}

	void OnAnimationStartEnd(int iOn)
	{
	}

	/// <summary>
	/// Any positive value starts the forward move, and zero or below stops it.
	/// </summary>
	void OnMoveFront(int iOn)
	{
		if (iOn > 0)
		{
			DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MOVE_FRONT);
		}
		else
		{
			DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MOVE_FRONT_STOP);
		}
	}

	/// <summary>
	/// The speed-up notification is not sent in TOWN game mode.
	/// </summary>
	void OnFrontMoveAccelator()
	{
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.TOWN)
		{
			DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.FRONT_MOVE_SPEEDUP);
		}
	}
	
	/// <summary>
	/// The critical roll comes first, so the sword and the skill notifications see this hit's
	/// value. OnShieldAttack then plays the shield sound and posts the shake event.
	/// </summary>
	private void onPlayerShieldAttak()
	{
		SingltonBase<DHGlobal>.Instance.bCritial = SingltonBase<DHGlobal>.Instance.GetCritical();
		m_PlayerSword.GetComponent<DHSword>().OnKnife(true);
		DHNotificationCenter.instance.PostNotification("OnSKillWorking", eID.ATTACK_SD_DASH_SKILL);
		
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.ATTACK_SD_DASH_SKILL);
		OnShieldAttack();
		DHNotificationCenter.instance.PostNotification("OnStartHeat", eID.HEAT_WAVE);
		DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.HEAT_WAVE);
	}
	
	private void OnPlayerSkill02_Swing()
	{
		DHNotificationCenter.instance.PostNotification("OnSequencFX", eID.ATTACK_SECOND_SKILL);
	}

	/// <summary>
	/// Same sequence as the shield dash, but for the second skill and with a tremor heat wave
	/// instead of a plain one.
	/// </summary>
	private void OnPlayerSkill02()
	{
		SingltonBase<DHGlobal>.Instance.bCritial = SingltonBase<DHGlobal>.Instance.GetCritical();
		m_PlayerSword.GetComponent<DHSword>().OnKnife(true);
		DHNotificationCenter.instance.PostNotification("OnSKillWorking", eID.ATTACK_SECOND_SKILL);
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.ATTACK_SECOND_SKILL);
		DHNotificationCenter.instance.PostNotification("OnStartHeat", eID.HEAT_WAVE_TREMOR);
		DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.HEAT_WAVE);
	}

	void OnCountAttack(int n)
	{
	}
	
	void OnRightHandCircleCollider()
	{
		DHNotificationCenter.instance.PostNotification("OnSKillWorking", eID.ATTACK_HOR_RIGHT);
	}

	/// <summary>
	/// The event value selects the attack. 3 or more is the back-to-front combo with a half heat
	/// wave and zoom, 2 is the right-left combo and 1 a right swing. Zero or below closes the
	/// right-hand sword and posts OnSwingFinish, with true only for -3; for example, -2 posts
	/// false.
	/// </summary>
	void OnPlayAttackOff(int iOn)
	{
		if (iOn > 0)
		{
			SingltonBase<DHGlobal>.Instance.bCritial = SingltonBase<DHGlobal>.Instance.GetCritical();
			
			if (iOn >= 3)
			{
				m_PlayerSword.GetComponent<DHSword>().SetSwordState(true, eHAND.BACK_TO_FRONT_COMBO);
				DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.ATTACK_BACK_TO_FRONT_COMBO);
				
				DHNotificationCenter.instance.PostNotification("OnStartHeat", eID.HALF_HEAT_WAVE);
				DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.HEAT_WAVE);
			}
			else if (iOn >= 2)
			{
				//콤보발동 
				m_PlayerSword.GetComponent<DHSword>().SetSwordState(true, eHAND.COMBO);
				DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.ATTACK_RIGHT_LEFT_COMBO);
			}
			else
			{
				m_PlayerSword.GetComponent<DHSword>().SetSwordState(true, eHAND.RIGHT);
				DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.ATTACK_HOR_RIGHT);
			}
		}
		else
		{
			SingltonBase<DHGlobal>.Instance.bCritial = false;
			m_PlayerSword.GetComponent<DHSword>().SetSwordState(false, eHAND.RIGHT);
			if (iOn == -3)
			{
				DHNotificationCenter.instance.PostNotification("OnSwingFinish", true);
			}
			else
			{
				DHNotificationCenter.instance.PostNotification("OnSwingFinish", false);
			}
		}
	}
	
	/// <summary>
	/// The zoom and tremor sound happen only when the fresh critical roll succeeds, and the roll
	/// also overwrites the global flag.
	/// </summary>
	void CameraZoomInFX()
	{
		SingltonBase<DHGlobal>.Instance.bCritial = SingltonBase<DHGlobal>.Instance.GetCritical();
		if (SingltonBase<DHGlobal>.Instance.bCritial == true)
		{
			DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.GAME_USED_SKILL);
			OnShoutTremor();
		}
	}
	
	private void AttackSwingFX()
	{
		DHNotificationCenter.instance.PostNotification("OnSequencFX", eID.ATTACK_HOR_LEFT_HAND);
	}
	
	//Common Code
	void OnTrailOnOff(int iOn)
	{
		if (iOn > 0)
		{
			GetComponent<DHPlayerEquipBase>().OnProTrailshort(true);
		}
		else
		{
			GetComponent<DHPlayerEquipBase>().OnProTrailshort(false);
		}
	}

	private void PlayerAttackOnOff_Left(int iOn)
	{
	}

	void OnPlayerZoominout(int iOn)
	{
		if (iOn > 0)
		{
			DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.GAME_ZOOM_IN);
		}
		else
		{
			DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.GAME_ZOOM_OUT);
		}
	}

	/// <summary>
	/// The roll attack effect is posted only once the stored "act_skill_4" count reaches 3; a
	/// missing key reads as 0.
	/// </summary>
	void RollSkillAttack()
	{
		int attack_will_done = TPlayerPrefs.GetInt("act_skill_4", 0);
		if(attack_will_done >= 3)
		{
			DHNotificationCenter.instance.PostNotification("OnSKillWorking", eID.FX_ROLL_ATTACK_SKILL);
		}
	}

	/// <summary>
	/// The zoom is posted in every game state, while the shout and tremor heat wave follow only in
	/// ONGAME_END.
	/// </summary>
	void OnGameReadyShout()
	{
		DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.HEAT_WAVE);
		if (SingltonBase<DHGlobal>.Instance.g_GameState == GameState.ONGAME_END)
		{
			DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.PLAYER_SHOUT);
			DHNotificationCenter.instance.PostNotification("OnStartHeat", eID.HEAT_WAVE_TREMOR);
		}
	}

	void OnShoutTremor()
	{
		m_PlayerSword.GetComponent<DHSword>().OnTremorSnd();
	}

	void OnShieldAttack()
	{
		m_PlayerSword.GetComponent<DHSword>().OnShieldAttackSnd();
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.SKILL_SHAKE_EVENT_WOKRING);
	}
}
