/*
 * Maps game event IDs to sounds for this chapter: Initialize sets the chapter BGM path and copies
 * the sound-table names into SOUND_FX. OnEventSound then plays, stops or resumes sounds for each
 * incoming eID. Most cases call PlaySoundFxCheck with a clip name and volume. Some first check
 * isPlayingSound so a clip already running is not started again, and a few choose among clips with
 * a 0–99 random roll. Player death runs a coroutine that screams, waits one second and then stops
 * all effects.
 */
using UnityEngine;
using System.Collections;
using System;

public class CrackOfTimeSoundManager : DHSoundBase
{
	public CrackOfTimeSoundManager ()
	{
	}
	public override void Initialize ()
	{
		m_BGMPathStart = "Sound/BGM/chapter_2";//유니티 Resource 폴더에서부터 경로설정
		
		// FX Initialize
		int row = DHGlobal.s_ScriptCSVPool.SoundTableInfo.Info_Row;
		// Row 0 of the sound table is skipped, so SOUND_FX holds row - 1 names. A table with 5
		// rows fills indices 0..3 from rows 1..4, and Info_Row must be at least 1.
		SOUND_FX = new string[row - 1];
		
		for ( int i = 1; i < row; i++ )
		{
			SOUND_FX[i-1] = DHGlobal.s_ScriptCSVPool.SoundTableInfo[i].Snd_1;
		}
	}
	protected override void OnSetVolum ()
	{
		Volum = 1.0f;			
	}
	
	public override void OnEventSound(GameObject go , eID IneID)
	{
		// A single roll is made per event and shared by every random branch below; cases that do
		// not branch ignore it.
		int _rnd = GetRnd();
		
		switch(IneID)
		{
			case eID.UNLIMINTED_MODE_END: PlaySoundFxCheck ("super_mode_end", 1.0f); break;
			case eID.SND_POTION: PlaySoundFxCheck ("drinking", 0.5f); break;
			case eID.UNLIMITED_MODE_START		: PlaySoundFxCheck ("super_mode", 0.5f); break;	
			case eID.SND_DEADMAN_BOSS_SKILL		: PlaySoundFxCheck ("fireball", 0.5f); break;
			case eID.MALE_VOICE_ATTACK 		: PlaySoundFxCheck ("MaleVoiceAttak", 0.5f); break;			
			
			case eID.VICTORY_STAGE	: 
			break;
			case eID.REVIVAL_PLAYER_INGAME	:
				ResumeAllSound(); // BGM Restrt
			break;								
			
			case eID.AFTER_BGM	: Debug.Log("m_BGM change Sound"); break;
			case eID.PLAYER_SHOUT: PlaySoundFxCheck ( "ShoutAttack", 0.5f); break;			
			case eID.SHIELD_COUNT_ATTACK	: PlaySoundFxCheck ( "shield_atk01", 1.0f); break;
			case eID.ATTACK_TREMOR_SKILL	: PlaySoundFxCheck ( "jump_attack", 0.6f); break;
			case eID.ATTACK_SD_DASH_SKILL	: PlaySoundFxCheck ( "shield_atk01", 1.0f); break;
			case eID.ATTACK_SECOND_SKILL	: PlaySoundFxCheck ( "ground_effect", 0.5f); break;			
			
			case eID.ATTACK_HOR_RIGHT		:
			case eID.ATTACK_HOR_LEFT_HAND	: PlaySoundFxCheck ( "sword_atk01", 0.5f); break;
			// ATTACK_WHIRL_WIND_END only clears isWorkingWhirlWind; it does not stop the coroutine
			// started here by name.
			case eID.ATTACK_WHIRL_WIND		: StartCoroutine ( "IEWhilwind" );  break;
			case eID.ATTACK_WHIRL_WIND_END	: isWorkingWhirlWind = false; break;
			
			case eID.MONSTER_HIT	: 
				// With the 0..99 roll, values 0..30 pick attack01 (31%), 31..70 pick attack02
				// (40%) and 71..99 pick attack03 (29%).
				if ( _rnd <= 30 ) {
					PlaySoundFxCheck ( "attack01", 0.5f); 
				}
				else if ( _rnd > 30 && _rnd <= 70 ) {
					PlaySoundFxCheck ( "attack02", 0.5f); 
				}
				else {
					PlaySoundFxCheck ( "attack03", 0.5f); 
				}
				
			break;
			
			case eID.MONSTER_DIE	: PlaySoundFxCheck ( "sfx_warrior_die_smallmonster03", 0.5f); break;			
			
			case eID.BOSS_ATTACK	: PlaySoundFxCheck ( "ogre_attack", 0.5f); break;
			
			case eID.FX_THUNDER_SND	: PlaySoundFxCheck ( "distant_thunder_rumble_effect", 0.5f); break;
			// The coroutine stops all effects one second after the scream, cutting off anything
			// else that was playing.
			case eID.PLAYER_DIE		: StartCoroutine ( "OnPlayerDIE"); break;
			case eID.PLAYER_HITED_BY_ENEMY	:
			case eID.PLAYER_HITED_BY_MIDDLE_BOSS	:
			case eID.PLAYER_HITED_BY_FIANLCHAMP_BOSS	:
					// A roll of 50..99 picks attack01 and 0..49 picks attack02, each half the
					// time. A clip that is already playing is not restarted.
					if ( _rnd >= 50 ) { 
						if ( !isPlayingSound("attack01") ) PlaySoundFxCheck ( "attack01", 0.5f);
					} 
					else {
						if ( !isPlayingSound("attack02") ) PlaySoundFxCheck ( "attack02", 0.5f); 
					}
			break;
			
			case eID.FX_COIN		: if ( !isPlayingSound("coin") ) PlaySoundFxCheck ( "coin", 0.5f); break;
			// Both toggles read the saved flag and treat a missing key as off.
			case eID.FX_BG_ON_OFF : OnSoundBGM ( TPlayerPrefs.GetBool ("ON_SND_BGM", false) ); break;
			case eID.FX_EF_ON_OFF	: 			
				if ( TPlayerPrefs.GetBool ("ON_SND_EF", false) ) 
					ResumeAllSound();
				else 
					StopAllSound();
				break;
			
			case eID.RAVEN_SHOUT	: PlaySoundFxCheck ( "raven_shout", 0.75f); break;
			case eID.RAVEN_FLYING	: PlaySoundFxCheck ( "raven_Flying", 0.75f); break;
			case eID.MONSTER_ZOMBIE_SHOUT	: 
			if ( _rnd >= 50 ) {				
				PlaySoundFxCheck ( "Monsterskeleton", 0.45f); 
			}
			else {				
				PlaySoundFxCheck ( "skeleton_eat", 0.45f); 
			}
			break;
			case eID.GET_ITEM_INGAME	: PlaySoundFxCheck ( "item_put_paper_bag", 0.75f); break;
			case eID.PLAYER_WALK				: if ( !isPlayingSound ( "warrior_run" ) ) PlaySoundFxCheck ( "warrior_run", 0.65f); break;
			// PLAYER_WALK starts warrior_run only if it is not already playing, and only this case
			// stops it.
			case eID.PLAYER_WALK_STOP			: PlayStopSound ( "warrior_run" ); break;
			
			case eID.SND_BOBMMON				: if ( !isPlayingSound ( "bombmon_walk" ) ) PlaySoundFxCheck ( "bombmon_walk", 0.65f ); break;
			case eID.SND_ARROW_BEHIT			: PlaySoundFxCheck ( "arrow_behit", 0.65f ); break;
			case eID.SND_BOW_RELEASE			: if ( !isPlayingSound ( "bow_release" ) ) PlaySoundFxCheck ( "bow_release", 0.65f ); break;
						
			case eID.SND_GORDO_ATK				: PlaySoundFxCheck ( "fatmon_atk01", 0.65f ); break;
			
			case eID.ATTACK_BACK_TO_FRONT_COMBO	: PlaySoundFxCheck ( "sword_impact", 1.0f ); break;			
			
			// SOUND_STOP halts effects and BGM together, while SOUND_REUME restores each one only
			// if its saved setting is on.
			case eID.SOUND_STOP	: StopAllSound(); BGMSoundStop(); break;
			case eID.SOUND_REUME	: 
				if ( TPlayerPrefs.GetBool ("ON_SND_EF", false) ) ResumeAllSound();
				if ( TPlayerPrefs.GetBool ("ON_SND_BGM", false) ) BGMSoundPlay();
				
				break;			
			
			case eID.MONSTER_ZOMBIE_ATTACK	: PlaySoundFxCheck ( "deadman_atk01", 0.45f); break;			
			
			case eID.SND_STAGE_CLEAR:		PlaySoundFxCheck ( "stage clear", 0.85f); break;
			
			case eID.SND_ITEM_CONFIRM:		PlaySoundFxCheck ( "item_confirm", 0.65f); break;
			
			case eID.SND_LEVEL_UP:		PlaySoundFxCheck ( "level up", 0.65f); break;
			
			case eID.SND_BROKEN_BOX:		PlaySoundFxCheck ( "broken_box", 0.65f); break;
			
			case eID.SND_BROKEN_JUG:		PlaySoundFxCheck ( "broken_jug1", 0.25f); break;
			
			case eID.SND_SHOW_GOLD:		PlaySoundFxCheck ( "gold", 0.65f); break;
			
			case eID.SND_OPEN_BOX:		PlaySoundFxCheck ( "openbox", 0.65f); break;
			
			case eID.SND_BEAR_ATK1:		PlaySoundFxCheck ( "bear_atk01", 0.45f); break;
			case eID.SND_BEAR_ATK2:		PlaySoundFxCheck ( "bear_atk02", 0.45f); break;
			
			case eID.SND_BEAR_RUN:		PlaySoundFxCheck ( "bear_run", 0.25f); break;
			case eID.SND_BEAR_RUN_STOP:		PlayStopSound ( "bear_run"); break;
			
		}
	}
	
	IEnumerator OnPlayerDIE ()
	{
		PlaySoundFxCheck ( "die_scream"		, 0.5f);		
		yield return new WaitForSeconds (1.0f);
		StopAllSound ();		
	}
	
	int GetRnd ()
	{
		 // The integer overload excludes the upper bound, giving 0..99.
		 return UnityEngine.Random.Range (0, 100);
	}
	
	IEnumerator IESwing ( float fdelay )
	{		
		yield return new WaitForSeconds ( fdelay );
	}			
	
	IEnumerator Shout ( float fDelay)
	{
		yield return new WaitForSeconds ( fDelay );
		PlaySoundFxCheck ( "sfx_warrior_shout02", 0.5f);
	}	
}
