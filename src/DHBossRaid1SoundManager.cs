/*
 * Plays the boss-raid sound effects in response to eID events. Initialize copies the BGM start
 * path from the parent DHDungueonManager and fills SOUND_FX from the CSV sound table. OnEventSound
 * maps each event to a named clip and volume through the inherited PlaySoundFxCheck, or to a stop,
 * resume or BGM action. A few events choose between clips using a fresh 0–99 roll, and several
 * skip playback while the same clip is already playing, so repeated events do not stack.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("DHG_Dungeon/DHBossRaid1SoundManager")]
public class DHBossRaid1SoundManager : DHSoundBase
{
	/// <summary>
	/// Requires the parent transform to carry a DHDungueonManager; a missing parent or component
	/// throws before the table is read.
	/// </summary>
	public override void Initialize()
	{
        this.m_BGMPathStart = base.transform.parent.GetComponent<DHDungueonManager>().m_SoundName;
		int info_Row = DHGlobal.s_ScriptCSVPool.SoundTableInfo.Info_Row;
		// Row 0 of the sound table is skipped, so row i lands at index i - 1. With Info_Row 5, the
		// array has length 4 and holds rows 1 to 4. Info_Row must be at least 1, because a
		// negative array size throws.
		SOUND_FX = new string[info_Row - 1];
		for (int i = 1; i < info_Row; i++)
		{
			SOUND_FX[i - 1] = DHGlobal.s_ScriptCSVPool.SoundTableInfo[i].Snd_1;
		}
	}

	/// <summary>
	/// The effect volume is fixed at 1 regardless of any stored setting.
	/// </summary>
	protected override void OnSetVolum()
	{
		Volum = 1f;
	}

	public override void OnEventSound(GameObject go, eID IneID)
	{
		// The roll is drawn on every event, including those that do not use it.
		int rnd = GetRnd();
		switch (IneID)
		{
		case eID.GOAT_ATK_A:
			PlaySoundFxCheck("goat_atk_A", 1f);
			break;
		case eID.GOAT_ATK_B:
			PlaySoundFxCheck("goat_atk_B", 1f);
			break;
		case eID.GOAT_IDLE_B:
			PlaySoundFxCheck("goat_idle02", 1f);
			break;
		case eID.SND_POTION:
			PlaySoundFxCheck("drinking", 1f);
			break;
		case eID.UNLIMINTED_MODE_END:
			PlaySoundFxCheck("super_mode_end", 1f);
			break;
		case eID.UNLIMITED_MODE_START:
			PlaySoundFxCheck("super_mode", 1f);
			break;
		case eID.MALE_VOICE_ATTACK:
			PlaySoundFxCheck("MaleVoiceAttak", 0.5f);
			break;
		case eID.VICTORY_STAGE:
			break;
		case eID.REVIVAL_PLAYER_INGAME:
			ResumeAllSound();
			break;
		case eID.AFTER_BGM:
			Debug.Log("m_BGM change Sound");
			break;
		case eID.FX_BUTCHER_BOSS_ATK02:
			PlaySoundFxCheck("butcher_boss_atk02", 0.5f);
			break;
		case eID.PLAYER_SHOUT:
			PlaySoundFxCheck("ShoutAttack", 0.5f);
			break;
		case eID.SHIELD_COUNT_ATTACK:
			PlaySoundFxCheck("shield_atk01", 1f);
			break;
		case eID.ATTACK_TREMOR_SKILL:
			PlaySoundFxCheck("jump_attack", 0.6f);
			break;
		case eID.ATTACK_SD_DASH_SKILL:
			PlaySoundFxCheck("shield_atk01", 1f);
			break;
		case eID.ATTACK_SECOND_SKILL:
			PlaySoundFxCheck("ground_effect", 0.5f);
			break;
		case eID.ATTACK_HOR_RIGHT:
		case eID.ATTACK_HOR_LEFT_HAND:
			PlaySoundFxCheck("sword_atk01", 0.5f);
			break;
		case eID.ATTACK_WHIRL_WIND:
			// StartCoroutine with a string finds the method by name on this component, so the name
			// must match exactly.
			StartCoroutine("IEWhilwind");
			break;
		case eID.ATTACK_WHIRL_WIND_END:
			// This only clears the isWorkingWhirlWind flag and does not stop the coroutine started
			// above.
			isWorkingWhirlWind = false;
			break;
		case eID.SND_DEADMAN_BOSS_SKILL:
			Debug.Log("=============SND_DEADMAN_BOSS_SKILL=============");
			PlaySoundFxCheck("fireball", 1f);
			break;
		case eID.MONSTER_HIT:
			// With rolls 0–99, values 0–30 give attack01 (31 percent), 31–70 give attack02 (40
			// percent) and 71–99 give attack03 (29 percent).
			if (rnd <= 30)
			{
				PlaySoundFxCheck("attack01", 0.5f);
			}
			else if (30 < rnd && rnd <= 70)
			{
				PlaySoundFxCheck("attack02", 0.5f);
			}
			else
			{
				PlaySoundFxCheck("attack03", 0.5f);
			}
			break;
		case eID.MONSTER_DIE:
			PlaySoundFxCheck("sfx_warrior_die_smallmonster03", 0.5f);
			break;
		case eID.BOSS_ATTACK:
			PlaySoundFxCheck("ogre_attack", 1f);
			break;
		case eID.FX_THUNDER_SND:
			PlaySoundFxCheck("distant_thunder_rumble_effect", 0.5f);
			break;
		case eID.PLAYER_DIE:
			StartCoroutine("OnPlayerDIE");
			break;
		case eID.PLAYER_HITED_BY_ENEMY:
		case eID.PLAYER_HITED_BY_MIDDLE_BOSS:
		case eID.PLAYER_HITED_BY_FIANLCHAMP_BOSS:
			// The roll splits evenly: 50–99 picks attack01 and 0–49 picks attack02. The chosen
			// clip is skipped while it is already playing, without falling back to the other.
			if (rnd >= 50)
			{
				if (!isPlayingSound("attack01"))
				{
					PlaySoundFxCheck("attack01", 0.5f);
				}
			}
			else if (!isPlayingSound("attack02"))
			{
				PlaySoundFxCheck("attack02", 0.5f);
			}
			break;
		case eID.FX_COIN:
			if (!isPlayingSound("coin"))
			{
				PlaySoundFxCheck("coin", 0.5f);
			}
			break;
		case eID.FX_BG_ON_OFF:
			// A missing preference reads as false, so the BGM is switched off until the key is
			// stored as true.
			OnSoundBGM(TPlayerPrefs.GetBool("ON_SND_BGM", false));
			break;
		case eID.FX_EF_ON_OFF:
			if (TPlayerPrefs.GetBool("ON_SND_EF", false))
			{
				ResumeAllSound();
			}
			else
			{
				StopAllSound();
			}
			break;
		case eID.RAVEN_SHOUT:
			PlaySoundFxCheck("raven_shout", 0.75f);
			break;
		case eID.RAVEN_FLYING:
			PlaySoundFxCheck("raven_Flying", 0.75f);
			break;
		case eID.MONSTER_ZOMBIE_SHOUT:
			if (rnd >= 50)
			{
				PlaySoundFxCheck("Monsterskeleton", 0.45f);
			}
			else
			{
				PlaySoundFxCheck("skeleton_eat", 0.45f);
			}
			break;
		case eID.GET_ITEM_INGAME:
			PlaySoundFxCheck("item_put_paper_bag", 0.75f);
			break;
		case eID.PLAYER_WALK:
			// The running clip is started only when not already playing, so repeated walk events
			// keep one instance until PLAYER_WALK_STOP stops it.
			if (!isPlayingSound("warrior_run"))
			{
				PlaySoundFxCheck("warrior_run", 0.65f);
			}
			break;
		case eID.PLAYER_WALK_STOP:
			PlayStopSound("warrior_run");
			break;
		case eID.SND_BOBMMON:
			if (!isPlayingSound("bombmon_walk"))
			{
				PlaySoundFxCheck("bombmon_walk", 0.65f);
			}
			break;
		case eID.SND_ARROW_BEHIT:
			PlaySoundFxCheck("arrow_behit", 0.65f);
			break;
		case eID.SND_BOW_RELEASE:
			if (!isPlayingSound("bow_release"))
			{
				PlaySoundFxCheck("bow_release", 0.65f);
			}
			break;
		case eID.SND_GORDO_ATK:
			PlaySoundFxCheck("fatmon_atk01", 0.65f);
			break;
		case eID.ATTACK_BACK_TO_FRONT_COMBO:
			PlaySoundFxCheck("sword_impact", 1f);
			break;
		case eID.SOUND_STOP:
			StopAllSound();
			BGMSoundStop();
			break;
		// Effects and BGM are resumed independently, each only when its preference is true. If
		// both keys are absent, nothing resumes after SOUND_STOP.
		case eID.SOUND_REUME:
			if (TPlayerPrefs.GetBool("ON_SND_EF", false))
			{
				ResumeAllSound();
			}
			if (TPlayerPrefs.GetBool("ON_SND_BGM", false))
			{
				BGMSoundPlay();
			}
			break;
		case eID.MONSTER_ZOMBIE_ATTACK:
			PlaySoundFxCheck("deadman_atk01", 0.45f);
			break;
		case eID.SND_STAGE_CLEAR:
			PlaySoundFxCheck("stage clear", 0.85f);
			break;
		case eID.SND_ITEM_CONFIRM:
			PlaySoundFxCheck("item_confirm", 0.65f);
			break;
		case eID.SND_LEVEL_UP:
			PlaySoundFxCheck("level up", 0.65f);
			break;
		case eID.SND_BROKEN_BOX:
			PlaySoundFxCheck("broken_box", 0.65f);
			break;
		case eID.SND_BROKEN_JUG:
			PlaySoundFxCheck("broken_jug1", 0.25f);
			break;
		case eID.SND_SHOW_GOLD:
			PlaySoundFxCheck("gold", 0.65f);
			break;
		case eID.SND_OPEN_BOX:
			PlaySoundFxCheck("openbox", 0.65f);
			break;
		case eID.SND_BEAR_ATK1:
			PlaySoundFxCheck("bear_atk01", 0.45f);
			break;
		case eID.SND_BEAR_ATK2:
			PlaySoundFxCheck("bear_atk02", 0.45f);
			break;
		case eID.SND_BEAR_RUN:
			// Unlike the walk sound, bear_run has no already-playing check, so each event calls
			// PlaySoundFxCheck again; SND_BEAR_RUN_STOP ends it.
			PlaySoundFxCheck("bear_run", 0.25f);
			break;
		case eID.SND_BEAR_RUN_STOP:
			PlayStopSound("bear_run");
			break;
		case eID.FX_SOUND_MISSION_CLEAR:
			PlaySoundFxCheck("LevelUpDone", 0.65f);
			break;
		case eID.SND_ARACHNID_SHOUT:
			PlaySoundFxCheck("arachnid_shout", 0.65f);
			break;
		case eID.SND_ARACHNID_ATTACK:
			PlaySoundFxCheck("arachnid_atk", 0.65f);
			break;
		case eID.SND_BAT_ATATCK:
			PlaySoundFxCheck("bat_atk", 0.65f);
			break;
		case eID.SND_INFERNAL_D0G_ATTACK:
			PlaySoundFxCheck("infernal_dog_atk", 0.65f);
			break;
		case eID.SND_MASKER_ATTACK:
			PlaySoundFxCheck("masker_atk", 0.65f);
			break;
		case eID.SND_WIRINOM_ATTACK:
			PlaySoundFxCheck("wirinom_atk01", 0.65f);
			break;
		case eID.SND_WIRINOM_ATTACK2:
			PlaySoundFxCheck("wirinom_atk02", 0.65f);
			break;
		case eID.SND_BOSS_BAT_ATTACK:
			PlaySoundFxCheck("bat_boss_atk", 0.65f);
			break;
		}
	}

	/// <summary>
	/// Started by PLAYER_DIE: the scream plays, and after a one-second wait every sound is stopped,
	/// including the scream if it is still running.
	/// </summary>
	private IEnumerator OnPlayerDIE()
	{
		PlaySoundFxCheck("die_scream", 0.5f);
		yield return new WaitForSeconds(1f);
		StopAllSound();
	}

	private int GetRnd()
	{
		return UnityEngine.Random.Range(0, 100);
	}

	private IEnumerator IESwing(float fdelay)
	{
		yield return new WaitForSeconds(fdelay);
	}

	private IEnumerator Shout(float fDelay)
	{
		yield return new WaitForSeconds(fDelay);
		PlaySoundFxCheck("sfx_warrior_shout02", 0.5f);
	}
}
