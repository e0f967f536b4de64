/*
 * Plays chapter-5 sound effects and background music in response to eID events, built on an
 * inherited sound base. Initialize sets the chapter-5 BGM path and fills SOUND_FX from one column
 * of the sound CSV table. OnEventSound maps each event ID to a named clip and volume through
 * PlaySoundFxCheck. It uses one random roll per call to vary hit and shout sounds, skips some
 * clips while they are still playing, and handles the stop, resume and on/off toggles against the
 * saved sound preferences. Player death runs as a coroutine that stops all sound one second later.
 */
using UnityEngine;
using System.Collections;

public class DHChapter5SoundManager : DHSoundBase
{
	public override void Initialize()
	{
		m_BGMPathStart = "Sound/BGM/chapter_5";
		int row = DHGlobal.s_ScriptCSVPool.SoundTableInfo.Info_Row;
		// Row 0 of the sound table is skipped, so SOUND_FX holds Info_Row - 1 entries taken from
		// the Snd_3 column. With Info_Row 5, rows 1 to 4 fill indices 0 to 3. Info_Row must be at
		// least 1, because 0 gives a size of -1 and the allocation throws.
		SOUND_FX = new string[row - 1];
		for (int i = 1; i < row; i++)
		{
			SOUND_FX[i - 1] = DHGlobal.s_ScriptCSVPool.SoundTableInfo[i].Snd_3;
		}
	}

	protected override void OnSetVolum()
	{
		Volum = 1f;
	}

	public override void OnEventSound(GameObject go, eID IneID)
	{
		// One roll from 0 to 99 is drawn for each event and shared by every random branch below.
		// Events without a random branch ignore it.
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
		case eID.FX_BUTCHER_BOSS_ATK02:
			PlaySoundFxCheck("butcher_boss_atk02", 0.5f);
			break;
		case eID.SND_DEADMAN_BOSS_SKILL:
			PlaySoundFxCheck("fireball", 1f);
			break;
		case eID.MALE_VOICE_ATTACK:
			PlaySoundFxCheck("MaleVoiceAttak", 0.5f);
			break;
		// Victory plays no sound here, and AFTER_BGM only logs. Event IDs not listed in this
		// switch are ignored.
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
			// The whirlwind coroutine is started by its string name. ATTACK_WHIRL_WIND_END only
			// clears the inherited isWorkingWhirlWind flag.
			StartCoroutine("IEWhilwind");
			break;
		case eID.ATTACK_WHIRL_WIND_END:
			isWorkingWhirlWind = false;
			break;
		case eID.MONSTER_HIT:
			// A roll of 0 to 30 gives attack01 (31 of 100 values), 31 to 70 gives attack02 (40
			// values), and 71 to 99 gives attack03 (29 values).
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
		case eID.PLAYER_DIE:
			// The coroutine is started by its string name, so renaming OnPlayerDIE breaks this
			// call without a compile error.
			StartCoroutine("OnPlayerDIE");
			break;
		case eID.PLAYER_HITED_BY_ENEMY:
		case eID.PLAYER_HITED_BY_MIDDLE_BOSS:
		case eID.PLAYER_HITED_BY_FIANLCHAMP_BOSS:
			// Rolls of 50 or more pick attack01 and lower rolls pick attack02. Either clip is
			// skipped while it is already playing, so rapid hits don't stack copies of the same
			// clip.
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
			// Background music follows the saved ON_SND_BGM preference each time this event fires.
			OnSoundBGM(TPlayerPrefs.GetBool("ON_SND_BGM"));
			break;
		case eID.FX_EF_ON_OFF:
			// Effect sounds are resumed or stopped according to the saved ON_SND_EF preference.
			if (TPlayerPrefs.GetBool("ON_SND_EF"))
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
			// The running sound starts only when it is not already playing, so repeated walk
			// events don't restart it. PLAYER_WALK_STOP ends it by clip name.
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
			// Stop silences effects and BGM together. Resume restores each one only if its own
			// preference is on, so a muted channel stays muted.
			StopAllSound();
			BGMSoundStop();
			break;
		case eID.SOUND_REUME:
			if (TPlayerPrefs.GetBool("ON_SND_EF"))
			{
				ResumeAllSound();
			}
			if (TPlayerPrefs.GetBool("ON_SND_BGM"))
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

	private IEnumerator OnPlayerDIE()
	{
		// Plays the scream, waits one second, then calls StopAllSound, which cuts off the scream
		// and anything else still playing.
		PlaySoundFxCheck("die_scream", 0.5f);
		yield return new WaitForSeconds(1f);
		StopAllSound();
	}

	private int GetRnd()
	{
		// Unity's integer Random.Range excludes its maximum, so results run from 0 to 99.
		return Random.Range(0, 100);
	}

	private IEnumerator IESwing(float fdelay)
	{
		yield return new WaitForSeconds(fdelay);
	}

	private IEnumerator Shout(float fDelay)
	{
		yield return new WaitForSeconds(fDelay);
		PlaySoundFxCheck("sfx_warrior_die02", 0.5f);
	}
}
