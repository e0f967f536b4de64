/*
 * Town audio: Initialize sets the BGM path and the list of effect names, and CreateFxSound turns
 * each name under Sound/FX/ into its own AudioSource keyed by that name. OnEventSound maps eID
 * events to effect playback and BGM on/off. It checks the "ON_SND_BGM" and "ON_SND_EF" preferences
 * for pause, resume and toggle events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DHTownSoundManager : DHSoundBase
{

    /// <summary>
    /// SOUND_FX is what CreateFxSound iterates, so it must be filled before sources are built. Each
    /// string here is both the resource name and the key that OnEventSound passes to
    /// PlaySoundFxCheck.
    /// </summary>
    public override void Initialize()
    {
        m_BGMPathStart = "Sound/BGM/douglas";


        // There is no "END" entry, so all six names are attempted.
        SOUND_FX = new string[]
        {
            "item_put_paper_bag",
			"warrior_run",
            "openbox",
            "LevelUpDone",
            "level up",
			"buttonSnd"
        };
    }

    /// <summary>
    /// Creates one non-3D AudioSource per effect at volume 0.5. An "END" entry stops the list
    /// early. A missing clip logs an error and leaves only that effect unregistered.
    /// </summary>
    protected override void CreateFxSound()
    {
        m_DicSoundFx = new Dictionary<string, SoundFx>();
        foreach (string tmp in SOUND_FX)
		{
            if (tmp == "END") break;
			SoundFx m_SoundFx = new SoundFx();

			m_SoundFx.m_Type = tmp;
			m_SoundFx.m_Clip = (AudioClip)Resources.Load("Sound/FX/" + tmp, typeof(AudioClip));
			if (m_SoundFx.m_Clip == null)
            {
                Debug.LogError(" nothing to soundFX: " + tmp);
                continue;
            }

			m_SoundFx.m_Loop = false;
			m_SoundFx.m_PlayOnAwake = false;
            m_SoundFx.m_3DSound = false;
			m_SoundFx.m_Volume = 0.5f;
			m_SoundFx.m_DistanceMax = 500;
			m_SoundFx.m_DistanceMin = 100;
			m_SoundFx.m_DopperLevel = 0;

			m_SoundFx.m_Source = this.gameObject.AddComponent<AudioSource>();
			m_SoundFx.m_Source.clip = m_SoundFx.m_Clip;
			m_SoundFx.m_Source.loop = m_SoundFx.m_Loop;
			m_SoundFx.m_Source.playOnAwake = m_SoundFx.m_PlayOnAwake;
			m_SoundFx.m_Source.volume = m_SoundFx.m_Volume;
			m_SoundFx.m_Source.maxDistance = m_SoundFx.m_DistanceMax;
			m_SoundFx.m_Source.minDistance = m_SoundFx.m_DistanceMin;
			m_SoundFx.m_Source.dopplerLevel = m_SoundFx.m_DopperLevel;

			// Dictionary.Add throws ArgumentException on a repeated key, so each name in SOUND_FX
			// must be unique.
			m_DicSoundFx.Add(tmp, m_SoundFx);
        }
    }

    #region Overried

	/// <summary>
	/// InObj must be a boxed bool, or the cast throws InvalidCastException.
	/// </summary>
	protected override void NortyBGM(object InObj)
	{
		bool bBGMon = (bool)InObj;
		Debug.Log("SoundOn:" + bBGMon);

		if (bBGMon)
		{
			BGMSoundPlay();
		}
		else
		{
			BGMSoundStop();
		}
	}


    public override void OnEventSound(GameObject go, eID IneID)
    {
        switch (IneID)
        {
			// Pausing and resuming touch the BGM only when the BGM preference is on, so a muted
			// player stays muted.
			case eID.PAUSE_TO_GAME:
				if (TPlayerPrefs.GetBool("ON_SND_BGM"))
					OnSoundBGM(true);
				break;

			case eID.GAME_TO_PAUSE:
				if (TPlayerPrefs.GetBool("ON_SND_BGM"))
					OnSoundBGM(false);
				break;

			case eID.FX_BG_ON_OFF:
				OnSoundBGM(TPlayerPrefs.GetBool("ON_SND_BGM"));
                break;
            case eID.FX_EF_ON_OFF:
				if (TPlayerPrefs.GetBool("ON_SND_EF"))
                    ResumeAllSound();
                else
                    StopAllSound();
                break;
			case eID.UPDATEA_MYASSET:
				PlaySoundFxCheck("item_put_paper_bag", 0.5f);
				break;
			// The run loop is started only when it is not already playing, so repeated walk events
			// do not restart it. PLAYER_WALK_STOP ends it.
			case eID.PLAYER_WALK:
				if(!isPlayingSound("warrior_run"))
					PlaySoundFxCheck("warrior_run", 0.65f);
				break;
			case eID.PLAYER_WALK_STOP:
				PlayStopSound("warrior_run");
				break;
			case eID.BUTTON_PRESS:
				PlaySoundFxCheck("buttonSnd",0.65f);
				break;
			// Stop silences effects and BGM unconditionally, whereas resume brings back each one
			// only if its own preference is on.
			case eID.SOUND_STOP:
				StopAllSound ();
				BGMSoundStop ();
				break;
			case eID.SOUND_REUME:
				if (TPlayerPrefs.GetBool("ON_SND_EF"))
					ResumeAllSound ();
				if(TPlayerPrefs.GetBool("ON_SND_BGM"))
					BGMSoundPlay();
				break;
            case eID.SND_OPEN_BOX:
                PlaySoundFxCheck("openbox", 0.65f);
                break;
            case eID.SND_LEVEL_UP:
                PlaySoundFxCheck("LevelUpDone", 1.0f);
                break;
            case eID.WORLDMAP_POPUP_OPEN:
                PlaySoundFxCheck("level up", 0.65f);
                break;
        }
    }
    
    /// <summary>
    /// The integer overload excludes the upper bound, giving 0 to 99.
    /// </summary>
    int GetRnd()
	{
		return UnityEngine.Random.Range(0, 100);
	}

	void OnSwing()
	{
		int iRnd = GetRnd();

        // Out of 100 values, 0–50 (51 values) pick atk01, 51–79 (29) pick atk02, and 80–99 (20)
        // pick atk03. A roll of 65, for example, plays atk02.
        if (iRnd <= 50)
        {
            PlaySoundFxCheck("sword_atk01",  0.5f);
        }
        else if (iRnd > 50 && iRnd < 80)
        {
            PlaySoundFxCheck("sword_atk02",  0.5f);
        }
        else
        {
            PlaySoundFxCheck("sword_atk03" , 0.5f);
        }
	}

	IEnumerator IESwing(float fdelay)
	{
		yield return new WaitForSeconds(fdelay);
	}

	/// <summary>
	/// Plays the effect only after the delay has elapsed, so it must be started as a coroutine.
	/// </summary>
	IEnumerator Shout(float fDelay)
	{
		yield return new WaitForSeconds(fDelay);
        PlaySoundFxCheck("sfx_warrior_die02",  0.5f);
    }
    #endregion
}
