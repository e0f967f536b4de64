/*
 * Plays chapter 3 sound effects in answer to game events, using the playback helpers inherited
 * from DHSoundBase. Initialize sets the chapter's BGM path and fills SOUND_FX with clip names from
 * the CSV sound table, so that table must be readable when it runs. OnEventSound maps each eID it
 * handles to a clip name and volume. It draws one random number per call to vary hit and shout
 * sounds and checks isPlayingSound so looping or repeated clips do not stack. The on/off events
 * read the ON_SND_BGM and ON_SND_EF preferences and treat a missing key as off.
 */
using System.Collections;
using UnityEngine;

public class DHChapter3SoundManager : DHSoundBase
{
	public override void Initialize()
	{
		m_BGMPathStart = "Sound/BGM/chapter_3";
		int info_Row = DHGlobal.s_ScriptCSVPool.SoundTableInfo.Info_Row;
		// Row 0 is skipped and row i goes to slot i-1, e.g. Info_Row 5 gives a length-4 array
		// holding rows 1 to 4; Info_Row 1 gives an empty array, and 0 gives size -1, which throws.
		SOUND_FX = new string[info_Row - 1];
		for (int i = 1; i < info_Row; i++)
		{
			SOUND_FX[i - 1] = DHGlobal.s_ScriptCSVPool.SoundTableInfo[i].Snd_2;
		}
	}

	protected override void OnSetVolum()
	{
		Volum = 1f;
	}

	public override void OnEventSound(GameObject go, eID IneID)
	{
		// A value from 0 to 99 is drawn on every call, even for events that never use it.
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
		case eID.UNLIMINTED_MODE_END:
			PlaySoundFxCheck("super_mode_end", 1f);
			break;
		case eID.SND_POTION:
			PlaySoundFxCheck("drinking", 1f);
			break;
		case eID.UNLIMITED_MODE_START:
			PlaySoundFxCheck("super_mode", 1f);
			break;
		case eID.SND_DEADMAN_BOSS_SKILL:
			PlaySoundFxCheck("fireball", 1f);
			break;
		case eID.FX_BUTCHER_BOSS_ATK02:
			PlaySoundFxCheck("butcher_boss_atk02", 0.5f);
			break;
		case eID.MALE_VOICE_ATTACK:
			PlaySoundFxCheck("MaleVoiceAttak", 0.5f);
			break;
		// VICTORY_STAGE makes no sound, and AFTER_BGM below only writes a log line.
		case eID.VICTORY_STAGE:
			break;
		case eID.REVIVAL_PLAYER_INGAME:
			ResumeAllSound();
			break;
		case eID.AFTER_BGM:
			Debug.Log("m_BGM change Sound");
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
			// The coroutine is started by its string name; WHIRL_WIND_END below only clears
			// isWorkingWhirlWind and stops no coroutine.
			StartCoroutine("IEWhilwind");
			break;
		case eID.ATTACK_WHIRL_WIND_END:
			isWorkingWhirlWind = false;
			break;
		case eID.MONSTER_HIT:
			// The split is 0–30 for attack01 (31%), 31–70 for attack02 (40%) and 71–99 for
			// attack03 (29%); e.g. rnd 42 plays attack02.
			if (rnd <= 30)
			{
				PlaySoundFxCheck("attack01", 0.5f);
			}
			else if (rnd > 30 && rnd <= 70)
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
			PlaySoundFxCheck("ogre_attack", 2f);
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
			// Only the chosen clip is checked, so with rnd 72 and attack01 already playing nothing
			// plays, even if attack02 is idle.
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
			// The coin sound is skipped while one is playing, so several coins picked up together
			// give one sound rather than overlapping copies.
			if (!isPlayingSound("coin"))
			{
				PlaySoundFxCheck("coin", 0.5f);
			}
			break;
		case eID.FX_BG_ON_OFF:
			// A missing preference reads as false, which turns the BGM off.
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
			if (!isPlayingSound("warrior_run"))
			{
				PlaySoundFxCheck("warrior_run", 0.65f);
			}
			break;
		case eID.PLAYER_WALK_STOP:
			// This stops the clip that PLAYER_WALK started; the isPlayingSound guard there keeps
			// at most one started per walk.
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
		// Each preference is checked on its own, so effects can resume while BGM stays stopped;
		// SOUND_STOP above stops both without checking.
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
			PlaySoundFxCheck("bear_atk01", 0.65f);
			break;
		case eID.SND_BEAR_ATK2:
			PlaySoundFxCheck("bear_atk02", 0.65f);
			break;
		case eID.SND_BEAR_RUN:
			PlaySoundFxCheck("bear_run", 0.45f);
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
	/// The scream plays, then after one second of scaled game time StopAllSound cuts every effect
	/// still playing, including the scream if it runs longer.
	/// </summary>
	private IEnumerator OnPlayerDIE()
	{
		PlaySoundFxCheck("die_scream", 0.5f);
		yield return new WaitForSeconds(1f);
		StopAllSound();
	}

	private int GetRnd()
	{
		// The int overload of Random.Range excludes its maximum, so results run from 0 to 99,
		// which the percentage splits above rely on.
		return Random.Range(0, 100);
	}

	private IEnumerator IESwing(float fdelay)
	{
		yield return new WaitForSeconds(fdelay);
	}

	/// <summary>
	/// Plays sfx_warrior_die02 only after the given delay; IESwing above only waits and plays
	/// nothing.
	/// </summary>
	private IEnumerator Shout(float fDelay)
	{
		yield return new WaitForSeconds(fDelay);
		PlaySoundFxCheck("sfx_warrior_die02", 0.5f);
	}
}
