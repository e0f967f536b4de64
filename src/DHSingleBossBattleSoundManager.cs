/*
 * Maps gameplay events in the single boss battle to sound effects. Initialize sets the start BGM
 * path and copies the single-boss column of the CSV sound table into SOUND_FX, skipping row 0.
 * OnEventSound switches on the event id. Most cases play a named clip at a fixed volume. Some pick
 * among variants with a 0 to 99 roll, some skip a clip that is already playing, and a few stop,
 * resume or toggle sound based on stored preferences.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DungeonDLL;

public class DHSingleBossBattleSoundManager : DHSoundBase
{
    public override void Initialize()
    {
        base.m_BGMPathStart     = "Sound/BGM/background02";

        // Row 0 is skipped, so the array is one shorter than the row count: with 10 rows, rows 1
        // to 9 fill indexes 0 to 8. A row count of zero gives a negative array length, which
        // throws.
        int recordCnt = DHGlobal.s_ScriptCSVPool.SoundTableInfo.Info_Row;
        this.SOUND_FX = new string[recordCnt - 1];
        for (int i = 1; i < recordCnt; ++i) this.SOUND_FX[i - 1] = DHGlobal.s_ScriptCSVPool.SoundTableInfo[i].Snd_SingleBoss_Battle;
    }

    //Action에 따른 음향재생
    override public void OnEventSound(GameObject go, eID IneID)
    {
        // nRnd lies in 0 to 99, because Random.Range with int arguments excludes the upper bound.
        int nRnd = GetRnd();
        int rn = Random.Range(0, 100);

        switch (IneID)
        {
            // 콤보or스킬 보이스
            case eID.MALE_VOICE_ATTACK:
                {
                    PlaySoundFxCheck("MaleVoiceAttak", 0.5f);
                }
                break;
            case eID.VICTORY_STAGE:
                {
                }
                break;
            case eID.REVIVAL_PLAYER_INGAME:
                {
                    ResumeAllSound();
                }
                break;
            case eID.AFTER_BGM:
                {
                    Debug.Log("m_BGM change Sound");
                }
                break;
            case eID.PLAYER_SHOUT:
                {
                    PlaySoundFxCheck("ShoutAttack", 0.5f);
                }
                break;
            case eID.SHIELD_COUNT_ATTACK:
                {
                    PlaySoundFxCheck("shield_atk01", 0.5f);
                }
                break;
            case eID.ATTACK_SECOND_SKILL:
                {
                    PlaySoundFxCheck("ground_effect", 0.5f);
                }
                break;
            case eID.FX_BUTCHER_BOSS_ATK02:
                {
                    PlaySoundFxCheck("butcher_boss_atk02", 0.5f);
                }
                break;
            case eID.ATTACK_HOR_RIGHT:
            case eID.ATTACK_HOR_LEFT_HAND:
                {
                    // Split over 0 to 99: 0 to 50 plays sword_atk01 (51 values), 51 to 79 plays
                    // sword_atk02 (29) and 80 to 99 plays sword_atk03 (20).
                    if (nRnd <= 50)
                    {
                        PlaySoundFxCheck("sword_atk01", 0.5f);
                    }
                    else if (nRnd > 50 && nRnd < 80)
                    {
                        PlaySoundFxCheck("sword_atk02", 0.5f);
                    }
                    else
                    {
                        PlaySoundFxCheck("sword_atk03", 0.5f);
                    }
                }
                break;
            case eID.ATTACK_WHIRL_WIND:
                {
                    StartCoroutine("IEWhilwind");
                }
                break;
            case eID.ATTACK_SD_DASH_SKILL:
                {
                    PlaySoundFxCheck("shield_atk01", 0.6f);
                }
                break;
            case eID.MONSTER_HIT:
                {
                    // Split over 0 to 99: 0 to 30 plays attack01 (31 values), 31 to 70 plays
                    // attack02 (40) and 71 to 99 plays attack03 (29).
                    if (nRnd <= 30)
                    {
                        PlaySoundFxCheck("attack01", 0.5f);
                    }
                    else if (nRnd > 30 && nRnd <= 70)
                    {
                        PlaySoundFxCheck("attack02", 0.5f);
                    }
                    else
                    {
                        PlaySoundFxCheck("attack03", 0.5f);
                    }
                }
                break;
            case eID.MONSTER_DIE:
                {
                    PlaySoundFxCheck("sfx_warrior_die_smallmonster03", 0.5f);
                }
                break;
            case eID.BOSS_ATTACK:
                {
                    PlaySoundFxCheck("ogre_attack", 0.5f);
                }
                break;
            case eID.FX_THUNDER_SND:
                {
                    PlaySoundFxCheck("distant_thunder_rumble_effect", 0.5f);
                }
                break;
            case eID.PLAYER_DIE:
                {
                    // Runs as a coroutine so that stopping all sound can follow the scream after a
                    // delay instead of cutting it off.
                    StartCoroutine("OnPlayerDIE");      //코루틴 영향
                }
                break;
            case eID.PLAYER_HITED_BY_ENEMY:
            case eID.PLAYER_HITED_BY_MIDDLE_BOSS:
            case eID.PLAYER_HITED_BY_FIANLCHAMP_BOSS:
                {
                    // Values 50 to 99 choose attack01 and 0 to 49 choose attack02, an even split.
                    // The chosen clip is skipped if it is already sounding, so rapid hits do not
                    // stack the same clip.
                    if (nRnd >= 50)
                    {
                        if (!isPlayingSound("attack01"))
                            PlaySoundFxCheck("attack01", 0.5f);
                    }
                    else
                    {
                        if (!isPlayingSound("attack02"))
                            PlaySoundFxCheck("attack02", 0.5f);
                    }
                }
                break;
            case eID.FX_COIN:
                {
                    // Coins picked up in quick succession play the clip only when it is not
                    // already sounding.
                    if (!isPlayingSound("coin"))
                    {
                        PlaySoundFxCheck("coin", 0.5f);
                    }
                }
                break;
            case eID.FX_BG_ON_OFF:
                {
                    // The preference read falls back to false, so with no saved value, false is
                    // passed to OnSoundBGM.
                    OnSoundBGM(TPlayerPrefs.GetBool("ON_SND_BGM", false));
                }
                break;
            case eID.FX_EF_ON_OFF:
                {
                    // Effects are resumed when the effect preference is on and stopped otherwise,
                    // and a missing preference counts as off.
                    if (TPlayerPrefs.GetBool("ON_SND_EF", false))
                    {
                        ResumeAllSound();
                    }
                    else
                    {
                        StopAllSound();
                    }
                }
                break;
            case eID.RAVEN_SHOUT:
                {
                    PlaySoundFxCheck("raven_shout", 0.75f);
                }
                break;

            case eID.RAVEN_FLYING:
                {
                    PlaySoundFxCheck("raven_Flying", 0.75f);
                }
                break;
            case eID.MONSTER_ZOMBIE_SHOUT:
                {
                    PlaySoundFxCheck("Monsterskeleton", 0.45f);
                }
                break;

            case eID.FX_BUTCHER_BOSS_ATK01:
                {
                    PlaySoundFxCheck("butcher_boss_atk01", 0.45f);

                }
                break;
            case eID.FX_BUTCHER_BOSS_IDLE:
                {
                    PlaySoundFxCheck("butcher_boss_idle", 0.45f);

                }
                break;
            case eID.FX_BUTCHER_BOSS_WALK:
                {
                    // The walk clip starts only when it is not already sounding, so repeated walk
                    // events keep one instance instead of restarting it.
                    if (!isPlayingSound("butcher_boss_walk"))
                    {
                        PlaySoundFxCheck("butcher_boss_walk", 0.25f);
                    }

                }
                break;
            case eID.PLAYER_WALK:
                {
                    if (!isPlayingSound("warrior_run"))
                    {
                        PlaySoundFxCheck("warrior_run", 0.65f);
                    }
                }
                break;

            case eID.PLAYER_WALK_STOP:
                {
                    // Ends the run clip started by PLAYER_WALK by its name.
                    PlayStopSound("warrior_run");
                }
                break;
            case eID.ATTACK_BACK_TO_FRONT_COMBO:
                {
                    PlaySoundFxCheck("sword_impact", 1.0f);
                }
                break;

            case eID.SOUND_STOP:
                {
                    // Stops both effects and background music; SOUND_REUME below restores each one
                    // only if its preference is on.
                    StopAllSound();
                    BGMSoundStop();
                }
                break;

            case eID.SOUND_REUME:
                {
                    if (TPlayerPrefs.GetBool("ON_SND_EF", false))
                    {
                        ResumeAllSound();
                    }

                    if (TPlayerPrefs.GetBool("ON_SND_BGM", false))
                    {
                        BGMSoundPlay();
                    }
                }
                break;

            case eID.SND_ARACHNID_SHOUT:
                {
                    PlaySoundFxCheck("arachnid_shout", 0.65f);
                }
                break;

            case eID.SND_ARACHNID_ATTACK:
                {
                    PlaySoundFxCheck("arachnid_atk", 0.65f);
                }
                break;

            case eID.SND_BAT_ATATCK:
                {
                    PlaySoundFxCheck("bat_atk", 0.65f);
                }
                break;
            case eID.SND_INFERNAL_D0G_ATTACK:
                {
                    PlaySoundFxCheck("infernal_dog_atk", 0.65f);
                }
                break;
            case eID.SND_MASKER_ATTACK:
                {
                    PlaySoundFxCheck("masker_atk", 0.65f);
                }
                break;
            case eID.SND_WIRINOM_ATTACK:
                {
                    PlaySoundFxCheck("wirinom_atk01", 0.65f);
                }
                break;
            case eID.SND_WIRINOM_ATTACK2:
                {
                    PlaySoundFxCheck("wirinom_atk02", 0.65f);
                }
                break;
            case eID.SND_BOSS_BAT_ATTACK:
                {
                    PlaySoundFxCheck("bat_boss_atk", 0.65f);
                }
                break;
            default:
                {

                }
                break;


        }
    }

    /// <summary>
    /// Waits one second of scaled time after the scream, then stops every effect.
    /// </summary>
    private IEnumerator OnPlayerDIE()
    {
        PlaySoundFxCheck("die_scream", 0.5f);
        yield return new WaitForSeconds(1.0f);
        StopAllSound();
    }

    int GetRnd()
    {
        return Random.Range(0, 100);
    }

    private IEnumerator IESwing(float fdelay)
    {
        yield return new WaitForSeconds(fdelay);
    }
    /// <summary>
    /// Plays the clip once the given delay in scaled seconds has passed.
    /// </summary>
    private IEnumerator Shout(float fDelay)
    {
        yield return new WaitForSeconds(fDelay);
        PlaySoundFxCheck("sfx_warrior_die02", 0.5f);
    }

}
