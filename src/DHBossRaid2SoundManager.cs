/*
 * Plays sound effects for game events in the boss raid. Initialize takes the starting BGM name
 * from the parent's DHDungueonManager and copies the Snd_1 column of the CSV sound table into
 * SOUND_FX. OnEventSound maps each eID to a clip name and volume, and some cases toggle or resume
 * sound based on the ON_SND_EF and ON_SND_BGM preferences. A few events start coroutines, such as
 * the death sound that silences all effects one second later.
 */
using UnityEngine;
using System.Collections;

public class DHBossRaid2SoundManager : DHSoundBase {

	public override void Initialize()
	{ 	
		// This object needs a parent carrying DHDungueonManager; a missing parent or component
		// throws here before the table is read.
		m_BGMPathStart = this.transform.parent.GetComponent<DHDungueonManager> ().m_SoundName;
		
		int SoundCol = DHGlobal.s_ScriptCSVPool.SoundTableInfo.Info_Row;
		// Row 0 of the table is skipped, so the array has Info_Row - 1 slots: with 5 rows, rows 1
		// to 4 land in indexes 0 to 3. A row count below 1 gives a negative length and throws
		// OverflowException.
		SOUND_FX = new string[SoundCol-1];
		
		for (int i=1; i<SoundCol; i++)
		{	
			SOUND_FX[i-1] = DHGlobal.s_ScriptCSVPool.SoundTableInfo[i].Snd_1;
		}
	}
	
	protected override void OnSetVolum()
	{
		// Effect volume is fixed at 1.0 for this manager.
		Volum = 1.0f;
	}

	public override void OnEventSound (GameObject go, eID IneID)
	{
		// One draw per call, shared by every case that picks between clips; ids that match no case
		// play nothing.
		int iRnd = GetRnd();
		switch (IneID)
		{
		case eID.GOAT_ATK_A :
			PlaySoundFxCheck ("goat_atk_A", 1.0f);
			break;
		case eID.GOAT_ATK_B :
			PlaySoundFxCheck ("goat_atk_B", 1.0f);
			break;
		case eID.GOAT_IDLE_B :
			PlaySoundFxCheck("goat_idle02",1.0f);
			break;
		case eID.UNLIMINTED_MODE_END:
			PlaySoundFxCheck ("super_mode_end", 1.0f);
			break;
		case eID.FX_BUTCHER_BOSS_ATK02:
			PlaySoundFxCheck ("butcher_boss_atk02", 0.5f);
			break;
		case eID.SND_POTION:
			PlaySoundFxCheck("drinking", 1.0f);
			break;
		case eID.UNLIMITED_MODE_START:
			PlaySoundFxCheck ("super_mode", 1.0f);
			break;
		case eID.SND_DEADMAN_BOSS_SKILL:
			PlaySoundFxCheck("fireball", 1.0f);
			break;
		case eID.MALE_VOICE_ATTACK :
			PlaySoundFxCheck ("MaleVoiceAttak", 0.5f);
			break;
		case eID.VICTORY_STAGE:
			break;
		case eID.REVIVAL_PLAYER_INGAME:
			ResumeAllSound();
			break;
		
		case eID.AFTER_BGM:
			Debug.Log("m_BGM change Sound");
			break;
			
		case eID.PLAYER_SHOUT :
			PlaySoundFxCheck ("ShoutAttack", 0.5f);
			break;

		case eID.SHIELD_COUNT_ATTACK :
			PlaySoundFxCheck ("shield_atk01", 1.0f);
			break;
		case eID.ATTACK_TREMOR_SKILL :
			PlaySoundFxCheck ("jump_attack", 0.6f);
			break;
		case eID.ATTACK_SD_DASH_SKILL :
			PlaySoundFxCheck ("shield_atk01", 1.0f);
			break;
		case eID.ATTACK_SECOND_SKILL :
			PlaySoundFxCheck ("ground_effect", 0.5f);
			break;
		case eID.ATTACK_HOR_RIGHT :
			PlaySoundFxCheck ("sword_atk01", 0.5f);
			break;
		case eID.ATTACK_HOR_LEFT_HAND :
			PlaySoundFxCheck ("sword_atk01", 0.5f);
			break;
		case eID.ATTACK_WHIRL_WIND :
			// The coroutine is started by its name string, so renaming that method breaks this
			// case without a compile error; ATTACK_WHIRL_WIND_END below clears isWorkingWhirlWind.
			StartCoroutine("IEWhilwind");
			break;
		case eID.ATTACK_WHIRL_WIND_END :
			isWorkingWhirlWind = false;
			break;
		
		
		case eID.MONSTER_HIT :
			
			// Three-way pick: 0-30 gives attack01 (31 of 100 values), 31-70 attack02 (40), 71-99
			// attack03 (29); for example iRnd 45 plays attack02.
			if(iRnd <= 30)
				PlaySoundFxCheck ("attack01", 0.5f);
			else if(iRnd > 30 && iRnd <= 70)
				PlaySoundFxCheck ("attack02", 0.5f);
			else
				PlaySoundFxCheck ("attack03", 0.5f);
			break;
			
		case eID.MONSTER_DIE :
			PlaySoundFxCheck ("sfx_warrior_die_smallmonster03", 0.5f);
			break;
			
		case eID.BOSS_ATTACK :
			PlaySoundFxCheck ("ogre_attack", 1.0f);
			break;
			
		case eID.FX_THUNDER_SND:			
			PlaySoundFxCheck ("distant_thunder_rumble_effect", 0.5f);
			break;
			
		case eID.PLAYER_DIE:
			StartCoroutine("OnPlayerDIE");
			break;
			
		case eID.PLAYER_HITED_BY_ENEMY:
		case eID.PLAYER_HITED_BY_MIDDLE_BOSS:
		case eID.PLAYER_HITED_BY_FIANLCHAMP_BOSS:

			// An even split: 50-99 plays attack01 and 0-49 attack02, each skipped while that clip
			// is already playing so rapid hits do not stack.
			if(iRnd >= 50)
			{
				if(!isPlayingSound("attack01"))	PlaySoundFxCheck ("attack01", 0.5f);
			
			}else {
				if(!isPlayingSound("attack02")) PlaySoundFxCheck ("attack02", 0.5f);
			}
			break;
			
		case eID.FX_COIN: 
			if(!isPlayingSound("coin"))	PlaySoundFxCheck ("coin", 0.5f);
			break;
		
		case eID.FX_BG_ON_OFF:
			// Both toggles read their preference with a default of false, so an unset key leaves
			// that sound off.
			OnSoundBGM( TPlayerPrefs.GetBool("ON_SND_BGM", false) );
			break;
		
		case eID.FX_EF_ON_OFF:
			if(TPlayerPrefs.GetBool("ON_SND_EF", false) == true)	ResumeAllSound();
			else StopAllSound();
			break;
		
		case eID.RAVEN_SHOUT :
			PlaySoundFxCheck ("raven_shout", 0.75f);
			break;
		case eID.RAVEN_FLYING :
			PlaySoundFxCheck ("raven_Flying", 0.75f);
			break;
		case eID.MONSTER_ZOMBIE_SHOUT :
			if(iRnd >= 50)
				PlaySoundFxCheck ("Monsterskeleton", 0.45f);
			else  
				PlaySoundFxCheck ("skeleton_eat", 0.45f);
			break;
		case eID.GET_ITEM_INGAME :
			PlaySoundFxCheck ("item_put_paper_bag", 0.75f);
			break;
				
			
		// The run loop starts only if it is not already playing and is stopped by name on
		// PLAYER_WALK_STOP.
		case eID.PLAYER_WALK :
			if(!isPlayingSound("warrior_run"))	PlaySoundFxCheck ("warrior_run", 0.65f);
			break;
		case eID.PLAYER_WALK_STOP :
			PlayStopSound ("warrior_run");
			break;
		
		
		case eID.SND_BOBMMON :
			if(!isPlayingSound("bombmon_walk"))	PlaySoundFxCheck ("bombmon_walk", 0.65f);
			break;
		case eID.SND_ARROW_BEHIT :
			PlaySoundFxCheck ("arrow_behit", 0.65f);
			break;
		case eID.SND_BOW_RELEASE :
			if(!isPlayingSound("bow_release"))	PlaySoundFxCheck ("bow_release", 0.65f);
			break;
		case eID.SND_GORDO_ATK :
			PlaySoundFxCheck ("fatmon_atk01", 0.65f);
			break;	
			
			
		case eID.ATTACK_BACK_TO_FRONT_COMBO :
			PlaySoundFxCheck ("sword_impact", 1.0f);
			break;	
			
			
		case eID.SOUND_STOP :
			StopAllSound();
			BGMSoundStop();
			break;
			
		// Effects and BGM are restored separately, each only when its preference is true, so a
		// muted channel stays silent after SOUND_STOP.
		case eID.SOUND_REUME :			
			if(TPlayerPrefs.GetBool("ON_SND_EF", false) == true)	
				ResumeAllSound();
			
			if(TPlayerPrefs.GetBool("ON_SND_BGM", false) == true)	
				BGMSoundPlay();
			break;


		case eID.MONSTER_ZOMBIE_ATTACK :
			PlaySoundFxCheck ("deadman_atk01", 0.45f);
			break;
		
		
		case eID.SND_STAGE_CLEAR :
			PlaySoundFxCheck ("stage clear", 0.85f);
			break;
			
		case eID.SND_ITEM_CONFIRM :
			PlaySoundFxCheck ("item_confirm", 0.65f);
			break;
			
		case eID.SND_LEVEL_UP :
			PlaySoundFxCheck ("level up", 0.65f);
			break;

		case eID.SND_BROKEN_BOX :
			PlaySoundFxCheck ("broken_box", 0.65f);
			break;
			
		case eID.SND_BROKEN_JUG :
			PlaySoundFxCheck ("broken_jug1", 0.25f);
			break;
		case eID.SND_SHOW_GOLD:
			PlaySoundFxCheck ("gold", 0.65f);
			break;
		case eID.SND_OPEN_BOX :
			PlaySoundFxCheck ("openbox", 0.65f);
			break;
			
		case eID.SND_BEAR_ATK1 :
			PlaySoundFxCheck ("bear_atk01", 0.45f);
			break;
		case eID.SND_BEAR_ATK2 :
			PlaySoundFxCheck ("bear_atk02", 0.45f);
			break;
		case eID.SND_BEAR_RUN :
			PlaySoundFxCheck ("bear_run", 0.25f);
			break;
		case eID.SND_BEAR_RUN_STOP :
			PlayStopSound ("bear_run");
			break;	
			
		case eID.FX_SOUND_MISSION_CLEAR :
			PlaySoundFxCheck("LevelUpDone",0.65f);
			break;
		case eID.SND_ARACHNID_SHOUT :
			PlaySoundFxCheck ("arachnid_shout", 0.65f);
			break;
		case eID.SND_ARACHNID_ATTACK :
			PlaySoundFxCheck ("arachnid_atk", 0.65f);
			break;
			
		case eID.SND_BAT_ATATCK :
			PlaySoundFxCheck ("bat_atk", 0.65f);
			break;
			
		case eID.SND_INFERNAL_D0G_ATTACK :
			PlaySoundFxCheck ("infernal_dog_atk", 0.65f);
			break;
		case eID.SND_MASKER_ATTACK :
			PlaySoundFxCheck ("masker_atk", 0.65f);
			break;
		case eID.SND_WIRINOM_ATTACK :
			PlaySoundFxCheck ("wirinom_atk01", 0.65f);
			break;
		case eID.SND_WIRINOM_ATTACK2 :
			PlaySoundFxCheck ("wirinom_atk02", 0.65f);
			break;
		case eID.SND_BOSS_BAT_ATTACK :
			PlaySoundFxCheck ("bat_boss_atk", 0.65f);
			break;
		
		}
	}
	
	// Player DIE
	private IEnumerator OnPlayerDIE()
	{
		PlaySoundFxCheck ("die_scream", 0.5f);
		
		// WaitForSeconds counts scaled time, so the stop comes one second of game time after the
		// scream; with timeScale at 0 it waits until time runs again.
		yield return new WaitForSeconds(1.0f);
			
		StopAllSound();
	}
		
	private int GetRnd()
	{
		// Integer Random.Range excludes the upper bound, giving 0 to 99.
		return Random.Range(0, 100);
	}
	
	private IEnumerator IESwing (float fdelay)
	{
		yield return new WaitForSeconds (fdelay);
	}
	
	// 함성.
	private IEnumerator Shout(float fDelay)
	{
		yield return new WaitForSeconds (fDelay);
		PlaySoundFxCheck ("sfx_warrior_shout02", 0.5f);
	}
}
