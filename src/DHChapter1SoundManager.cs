/*
 * Plays chapter-one sound effects and background music in response to game events, on top of the
 * DHSoundBase playback helpers. Initialize sets the music path and copies effect clip names from
 * the global sound table into SOUND_FX. InitializeEnd and OnSetVolum then fix the music and effect
 * volumes at full. OnEventSound is the single dispatcher: it maps each eID to a clip and volume,
 * sometimes picking a clip at random or skipping one still playing, and hands timed sequences to
 * coroutines.
 */
using System.Collections;
using UnityEngine;

public class DHChapter1SoundManager : DHSoundBase
{
	/// <summary>
	/// Row 0 of the sound table is skipped, so SOUND_FX holds rows 1 to Info_Row - 1. With Info_Row
	/// = 5 the array has 4 entries, and SOUND_FX[0] is row 1's Snd_1. The table needs at least one
	/// row for the array size to be valid.
	/// </summary>
	public override void Initialize()
	{
		m_BGMPathStart = "Sound/BGM/chapter_1";
		int sound_Row = DHGlobal.s_ScriptCSVPool.SoundTableInfo.Info_Row;
		SOUND_FX = new string[sound_Row - 1];
		for (int i = 1; i < sound_Row; i++)
		{
			SOUND_FX[i - 1] = DHGlobal.s_ScriptCSVPool.SoundTableInfo[i].Snd_1;
		}
	}

	protected override void InitializeEnd()
	{
		SetBGMVol(1f, "chapter1");
	}

	protected override void OnSetVolum()
	{
		Volum = 1f;
	}

	/// <summary>
	/// Draws one random value from 0 to 99 per call, used only by the hit and zombie cases; eIDs
	/// with no case, and VICTORY_STAGE, play nothing.
	/// </summary>
	public override void OnEventSound(GameObject go, eID IneID)
	{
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
		case eID.MALE_VOICE_ATTACK:
			PlaySoundFxCheck("MaleVoiceAttak", 0.6f);
			break;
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
		case eID.FX_BUTCHER_BOSS_ATK02:
			PlaySoundFxCheck("butcher_boss_atk02", 0.5f);
			break;
		case eID.ATTACK_SECOND_SKILL:
			PlaySoundFxCheck("ground_effect", 0.5f);
			break;
		case eID.ATTACK_HOR_RIGHT:
		case eID.ATTACK_HOR_LEFT_HAND:
			PlaySoundFxCheck("sword_atk01", 0.5f);
			break;
		case eID.ATTACK_WHIRL_WIND:
			// Starts the whirlwind coroutine by name; the matching END case just clears
			// isWorkingWhirlWind.
			StartCoroutine("IEWhilwind");
			break;
		case eID.ATTACK_WHIRL_WIND_END:
			isWorkingWhirlWind = false;
			break;
		case eID.MONSTER_HIT:
			// Weighted pick: rnd 0 to 30 gives attack01 (31 percent), 31 to 70 gives attack02 (40
			// percent), and 71 to 99 gives attack03 (29 percent).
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
			PlaySoundFxCheck("ogre_attack", 0.5f);
			break;
		case eID.FX_THUNDER_SND:
			PlaySoundFxCheck("distant_thunder_rumble_effect", 0.5f);
			break;
		case eID.PLAYER_HITED_BY_ENEMY:
		case eID.PLAYER_HITED_BY_MIDDLE_BOSS:
		case eID.PLAYER_HITED_BY_FIANLCHAMP_BOSS:
			// Even split between attack01 (rnd 50 to 99) and attack02 (0 to 49). The chosen clip
			// is skipped while it is still playing, so repeated hits do not stack it, but the
			// other clip can still start.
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
		case eID.PLAYER_DIE:
			StartCoroutine("OnPlayerDIE");
			break;
		case eID.FX_COIN:
			if (!isPlayingSound("coin"))
			{
				PlaySoundFxCheck("coin", 0.5f);
			}
			break;
		case eID.FX_BG_ON_OFF:
			// Both on/off toggles read the saved preference, which counts as off when the key is
			// absent.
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
		// The footstep loop starts only if it is not already playing and is stopped by
		// PLAYER_WALK_STOP; SND_BEAR_RUN and SND_BEAR_RUN_STOP pair the same way.
		case eID.PLAYER_WALK:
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
		// SOUND_STOP halts effects and music unconditionally, while SOUND_REUME restores each one
		// only if its preference is on.
		case eID.SOUND_STOP:
			StopAllSound();
			BGMSoundStop();
			break;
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
	/// Plays the death scream, then stops all sounds after one second of scaled game time; with a
	/// time scale of 0 the stop waits until time resumes.
	/// </summary>
	private IEnumerator OnPlayerDIE()
	{
		PlaySoundFxCheck("die_scream", 0.5f);
		yield return new WaitForSeconds(1f);
		StopAllSound();
	}

	/// <summary>
	/// Random.Range with int bounds excludes the maximum, so results run from 0 to 99.
	/// </summary>
	private int GetRnd()
	{
		return UnityEngine.Random.Range(0, 100);
	}

	/// <summary>
	/// Only waits the delay and plays nothing.
	/// </summary>
	private IEnumerator IESwing(float fdelay)
	{
		yield return new WaitForSeconds(fdelay);
	}

	/// <summary>
	/// Plays the warrior shout at half volume after the given delay.
	/// </summary>
	private IEnumerator Shout(float fDelay)
	{
		yield return new WaitForSeconds(fDelay);
		PlaySoundFxCheck("sfx_warrior_shout02", 0.5f);
	}
}
