/*
 * Maps gameplay event IDs to sound requests on DHSoundBase. Initialize must run before events
 * arrive, because it sets the background music path and fills the base SOUND_FX table with 24
 * effect names. OnEventSound switches on the incoming eID. It either passes a clip name and a
 * volume-like float (0.45 to 1) to PlaySoundFxCheck, or calls the base stop, resume and BGM
 * methods. A few events start coroutines by method name instead.
 */
using System.Collections;
using UnityEngine;

public class DHPvPBattleSoundManager : DHSoundBase
{
	public DHPvPBattleSoundManager()
	{
	}

	public override void Initialize()
	{
		base.m_BGMPathStart = "Sound/BGM/background02";
		// The array holds exactly 24 names at indices 0 to 23, so adding an entry means changing
		// this size as well.
		base.SOUND_FX = new string[24];
		base.SOUND_FX[0] = "sword_atk01";
		base.SOUND_FX[1] = "sfx_warrior_die02";
		base.SOUND_FX[2] = "sfx_warrior_die03";
		base.SOUND_FX[3] = "attack01";
		base.SOUND_FX[4] = "attack02";
		base.SOUND_FX[5] = "attack03";
		base.SOUND_FX[6] = "sfx_warrior_die_smallmonster01";
		base.SOUND_FX[7] = "sfx_warrior_die_smallmonster03";
		base.SOUND_FX[8] = "ShoutAttack";
		base.SOUND_FX[9] = "ground_effect";
		base.SOUND_FX[10] = "jump_attack";
		base.SOUND_FX[11] = "ogre_attack";
		base.SOUND_FX[12] = "distant_thunder_rumble_effect";
		base.SOUND_FX[13] = "die_scream";
		base.SOUND_FX[14] = "hited";
		base.SOUND_FX[15] = "coin";
		base.SOUND_FX[16] = "raven_shout";
		base.SOUND_FX[17] = "raven_Flying";
		base.SOUND_FX[18] = "Monsterskeleton";
		base.SOUND_FX[19] = "skeleton_eat";
		base.SOUND_FX[20] = "item_put_paper_bag";
		base.SOUND_FX[21] = "footstep01";
		base.SOUND_FX[22] = "footstep02";
		base.SOUND_FX[23] = "warrior_run";
	}

	public override void OnEventSound(GameObject go, eID IneID)
	{
		// Both draws happen before the switch, so every event consumes two random numbers even
		// when its case reads neither.
		int rnd = this.GetRnd();
		int roll = UnityEngine.Random.Range(0, 100);
		switch (IneID)
		{
		case eID.VICTORY_STAGE:
			break;
		case eID.REVIVAL_PLAYER_INGAME:
			this.ResumeAllSound();
			break;
		case eID.AFTER_BGM:
			UnityEngine.Debug.Log("m_BGM change Sound");
			break;
		case eID.PLAYER_SHOUT:
			this.PlaySoundFxCheck("ShoutAttack", 0.5f);
			break;
		case eID.SHIELD_COUNT_ATTACK:
			this.PlaySoundFxCheck("shield_atk01", 0.5f);
			break;
		case eID.ATTACK_SECOND_SKILL:
			this.PlaySoundFxCheck("ground_effect", 0.5f);
			break;
		case eID.ATTACK_HOR_RIGHT:
		case eID.ATTACK_HOR_LEFT_HAND:
			this.OnSwing();
			break;
		case eID.ATTACK_WHIRL_WIND:
			base.StartCoroutine("IEWhilwind");
			break;
		case eID.ATTACK_SD_DASH_SKILL:
			base.StartCoroutine("shield_atk01", 0.6f);
			break;
		case eID.MONSTER_HIT:
			// Range(0, 100) yields 0 to 99. So 0..30 (31 values) picks attack01, 31..70 (40
			// values) picks attack02, and 71..99 (29 values) picks attack03. For example, rnd 70
			// gives attack02.
			if (rnd <= 30)
			{
				this.PlaySoundFxCheck("attack01", 0.5f);
			}
			else if (rnd > 30 && rnd <= 70)
			{
				this.PlaySoundFxCheck("attack02", 0.5f);
			}
			else
			{
				this.PlaySoundFxCheck("attack03", 0.5f);
			}
			break;
		case eID.MONSTER_DIE:
			this.PlaySoundFxCheck("sfx_warrior_die_smallmonster03", 0.5f);
			break;
		case eID.BOSS_ATTACK:
			this.PlaySoundFxCheck("ogre_attack", 0.5f);
			break;
		case eID.FX_THUNDER_SND:
			this.PlaySoundFxCheck("distant_thunder_rumble_effect", 0.5f);
			break;
		case eID.PLAYER_DIE:
			// StartCoroutine with a string looks up an IEnumerator method of that exact name on
			// this component, so the string must match OnPlayerDIE letter for letter.
			base.StartCoroutine("OnPlayerDIE");
			break;
		case eID.PLAYER_HITED_BY_ENEMY:
		case eID.PLAYER_HITED_BY_MIDDLE_BOSS:
		case eID.PLAYER_HITED_BY_FIANLCHAMP_BOSS:
			// The three hit events share one guard: while isPlayingSound reports "hited", further
			// hits make no request.
			if (!this.isPlayingSound("hited"))
			{
				this.PlaySoundFxCheck("hited", 0.5f);
			}
			break;
		case eID.FX_COIN:
			if (!this.isPlayingSound("coin"))
			{
				this.PlaySoundFxCheck("coin", 0.5f);
			}
			break;
		case eID.FX_BG_ON_OFF:
			// GetBool is given false as its default, so a setting that was never saved is read as
			// off.
			this.OnSoundBGM(TPlayerPrefs.GetBool("ON_SND_BGM", false));
			break;
		case eID.FX_EF_ON_OFF:
			if (TPlayerPrefs.GetBool("ON_SND_EF", false))
			{
				this.ResumeAllSound();
			}
			else
			{
				this.StopAllSound();
			}
			break;
		case eID.RAVEN_SHOUT:
			this.PlaySoundFxCheck("raven_shout", 0.75f);
			break;
		case eID.RAVEN_FLYING:
			this.PlaySoundFxCheck("raven_Flying", 0.75f);
			break;
		case eID.MONSTER_ZOMBIE_SHOUT:
			// roll 50..99 picks Monsterskeleton and 0..49 picks skeleton_eat, an even split.
			if (roll >= 50)
			{
				this.PlaySoundFxCheck("Monsterskeleton", 0.45f);
			}
			else
			{
				this.PlaySoundFxCheck("skeleton_eat", 0.45f);
			}
			break;
		case eID.GET_ITEM_INGAME:
			this.PlaySoundFxCheck("item_put_paper_bag", 0.75f);
			break;
		case eID.PLAYER_WALK:
			if (!this.isPlayingSound("warrior_run"))
			{
				this.PlaySoundFxCheck("warrior_run", 0.45f);
			}
			break;
		case eID.ATTACK_BACK_TO_FRONT_COMBO:
			this.PlaySoundFxCheck("sword_impact", 1f);
			break;
		// This stops effects and music unconditionally. The resume case below restores each only
		// if its own setting is on, so a player who turned music off stays silent after a resume.
		case eID.SOUND_STOP:
			this.StopAllSound();
			this.BGMSoundStop();
			break;
		case eID.SOUND_REUME:
			if (TPlayerPrefs.GetBool("ON_SND_EF", false))
			{
				this.ResumeAllSound();
			}
			if (TPlayerPrefs.GetBool("ON_SND_BGM", false))
			{
				this.BGMSoundPlay();
			}
			break;
		}
	}

	/// <summary>
	/// Gives the scream one second before StopAllSound runs. WaitForSeconds counts scaled game
	/// time, so a time scale of zero keeps this waiting.
	/// </summary>
	private IEnumerator OnPlayerDIE()
	{
		this.PlaySoundFxCheck("die_scream", 0.5f);
		yield return new WaitForSeconds(1f);
		this.StopAllSound();
		yield break;
	}

	/// <summary>
	/// The int overload of Range excludes its upper bound, so the result is 0 to 99.
	/// </summary>
	private int GetRnd()
	{
		return UnityEngine.Random.Range(0, 100);
	}

	private void OnSwing()
	{
		this.PlaySoundFxCheck("sword_atk01", 0.5f);
	}

	private IEnumerator IESwing(float fdelay)
	{
		yield return new WaitForSeconds(fdelay);
		yield break;
	}

	/// <summary>
	/// The delay comes before the request, so fDelay 0.3 makes the call 0.3 scaled seconds after
	/// the coroutine starts.
	/// </summary>
	private IEnumerator Shout(float fDelay)
	{
		yield return new WaitForSeconds(fDelay);
		this.PlaySoundFxCheck("sfx_warrior_die02", 0.5f);
		yield break;
	}
}
