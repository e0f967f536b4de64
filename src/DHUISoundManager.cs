/*
 * Owns the menu background music and the UI effect sounds as AudioSource components on its own
 * GameObject. OnEnable does the setup only while DHGlobal's g_bMenuScene is false, and it sets
 * that flag at the end so later enables skip it. Setup keeps the object across scene loads, picks
 * the title or start track by scene name, and builds one AudioSource per UI_SOUND_FX value before
 * END. ProcessPlayerEvent maps player events to effect plays at fixed volumes, and it switches
 * music or effects on and off from the stored TPlayerPrefs settings.
 */
using System.Collections.Generic;
using UnityEngine;

// 메뉴들 출력 관련은 항상 켜져있어야 된다.

public class DHUISoundManager : DHEvent
{
    [System.Serializable] // unity inspector 에 보이게 하기위해
    public class SoundFx
    {
        public UI_SOUND_FX m_Type;
        public AudioClip m_Clip;
        public bool m_Loop ;
        public bool m_PlayOnAwake;
        public bool m_3DSound;
        /// <summary>
        /// The defaults here are overwritten by CreateFxSound, which sets the volume to 1.
        /// </summary>
        public float m_Volume = 0.75f;
        public float m_DistanceMax = 500f;
        public float m_DistanceMin = 100f;
        public float m_DopperLevel;
        public AudioSource m_Source;
    }

    DHIntroLoadText m_DHIntroLoadText;

    /// <summary>
    /// Only effects played through PlaySoundFxCheck check this flag. Music ignores it.
    /// </summary>
    private bool m_pauseAllSound = false;
    private Dictionary<UI_SOUND_FX, SoundFx> m_DicSoundFx;

    protected AudioSource m_BGM;
    protected AudioClip m_BGM_Clip;

    public string m_BGMPathStart = "Sound/BGM/gods-of-olympus";
    private string m_BGMtitle = "Sound/BGM/the-apocalypse-trailer";
    
    /// <summary>
    /// CreateFxSound indexes this array by (int)UI_SOUND_FX, so each enum value before END needs
    /// its path at that same index. The extension is cut off before the path goes to
    /// Resources.Load.
    /// </summary>
    public readonly string[] m_AssetPath = 
    {
        "Sound/FX/buttonSnd.mp3",
        "Sound/Menu/FX/CashRegister.mp3",
        "Sound/Menu/FX/Reinforce_equip.mp3",
        "Sound/Menu/FX/Reinforce_subchr.mp3",
        "Sound/FX/LevelUpDone.mp3",
        "Sound/FX/ShoutAttack.mp3",
        "Sound/Menu/FX/DOOR_Sci-Fi_MetalSlam_Lock_Reverb.mp3",
        "Sound/Menu/FX/BLASTER.mp3"
    };

    public DHUISoundManager()
    {
        
    }

    private void OnEnable()
    {        
        // menu 일때 시작
        if (!SingltonBase<DHGlobal>.Instance.g_bMenuScene)
        {            
            DontDestroyOnLoad(this.transform.gameObject);
            // Only the scene named "DHTitleScene" gets the title track. Every other scene gets
            // m_BGMPathStart.
            if(Application.loadedLevelName == "DHTitleScene")
            {
                m_BGM_Clip = Resources.Load(m_BGMtitle, typeof(AudioClip)) as AudioClip;
            }
            else
            {
                m_BGM_Clip = Resources.Load(m_BGMPathStart, typeof(AudioClip)) as AudioClip;
            }
            
            BGMSound(m_BGM_Clip);
            CreateFxSound();
            // The flag is set last, after music and effects exist, and DHUIManagerBase.OnAwake
            // reads the same flag to decide whether to spawn this object.
            SingltonBase<DHGlobal>.Instance.g_bMenuScene = true;
        }
    }

    public void CreateEF()
    {        
        // This rebuilds the effect dictionary through the same path as OnEnable, without checking
        // g_bMenuScene.
        CreateFxSound();
    }

    public override void OnDestroyExit()
    {
        // The dictionary exists only where CreateFxSound ran.
        if (m_DicSoundFx != null)
        {
            m_DicSoundFx.Clear();
        }
    }

    private void Update()
    {

    }

    private void CreateFxSound()
    {
        m_DicSoundFx = new Dictionary<UI_SOUND_FX, SoundFx>();

        // Enum.GetValues returns values in ascending order, and the break at END skips every value
        // after it.
        foreach (UI_SOUND_FX Val in System.Enum.GetValues(typeof(UI_SOUND_FX)))
        {
            if (Val == UI_SOUND_FX.END)
            {
                break;
            }

            SoundFx newFx = new SoundFx();
            newFx.m_Type = Val;
            // For example, "Sound/FX/buttonSnd.mp3" gets cut at its last '.' to
            // "Sound/FX/buttonSnd".
            newFx.m_Clip = (AudioClip)Resources.Load(m_AssetPath[(int)Val].Substring(0, m_AssetPath[(int)Val].LastIndexOf('.')), typeof(AudioClip));

            if (newFx.m_Clip == null)
            {
                // A missing clip leaves only this effect out of the dictionary.
                continue;
            }
            newFx.m_Loop = false;
            newFx.m_PlayOnAwake = false;
            newFx.m_3DSound = false;
            newFx.m_Volume = 1f;
            newFx.m_DistanceMax = 500f;
            newFx.m_DistanceMin = 100f;
            newFx.m_DopperLevel = 0;

            // Each effect gets its own AudioSource, so effects can play at the same time with
            // separate volumes.
            newFx.m_Source = gameObject.AddComponent<AudioSource>();
            newFx.m_Source.clip = newFx.m_Clip;
            newFx.m_Source.loop = newFx.m_Loop;
            newFx.m_Source.playOnAwake = newFx.m_PlayOnAwake;
            newFx.m_Source.volume = newFx.m_Volume;
            newFx.m_Source.maxDistance = newFx.m_DistanceMax;
            newFx.m_Source.minDistance = newFx.m_DistanceMin;
            newFx.m_Source.dopplerLevel = newFx.m_DopperLevel;

            m_DicSoundFx.Add(Val, newFx);
        }
    }

    private void BGMSound(AudioClip bgmSound)
    {
        // The old track is stopped before a new source is added, so two tracks never play
        // together.
        if (m_BGM != null)
        {
            m_BGM.Stop();
            m_BGM = null;
        }

        m_BGM = gameObject.AddComponent<AudioSource>();
        m_BGM.loop = true;
        m_BGM.playOnAwake = false;
        m_BGM.clip = bgmSound;
        // The volume is read from the global setting only when the source is created.
        m_BGM.volume = SingltonBase<DHGlobal>.Instance.m_SoundVolmn_BGM;
        m_BGM.panLevel = 0.5f;

        // ON_SND_BGM defaults to false, so music stays silent until that setting is saved as true.
        if (TPlayerPrefs.GetBool("ON_SND_BGM", false))
        {
            BGMSoundPlay();
        }
        else
        {
            BGMSoundStop();
        }
    }

    public void BGMSoundPlay()
    {
        // m_BGM is created only in BGMSound, so this needs OnEnable's setup or ChangeBGM to have
        // run first.
        m_BGM.Play();
    }

    public void BGMSoundStop()
    {
        m_BGM.Stop();
    }

    protected override void NortyBGM(object InObj)
    {
        // The event payload must be a boxed bool. Any other type throws at this cast.
        bool bBgmSwitch = (bool)InObj;

        if (bBgmSwitch)
        {
            BGMSoundPlay();
        }
        else
        {
            m_BGM.Stop();
        }
    }

    public void ChangeBGM(string strBGM)
    {
        // The path is relative to Resources and has no extension. If nothing loads, the clip
        // becomes null.
        m_BGM_Clip = Resources.Load(strBGM, typeof(AudioClip)) as AudioClip;

        BGMSound( m_BGM_Clip );
    }

    public SoundFx GetSoundFx(UI_SOUND_FX InType)
    {
        SoundFx retFx = null;
        // This returns null before CreateFxSound has run, and for any effect whose clip failed to
        // load.
        if (m_DicSoundFx != null && m_DicSoundFx.TryGetValue(InType, out retFx))
        {
            return retFx;
        }

        return null;
    }

    public void StopAllSound()
    {
        // This only blocks later PlaySoundFxCheck calls. Sounds already playing keep going.
        m_pauseAllSound = true;
    }

    public void ResumeAllSound()
    {
        m_pauseAllSound = false;
    }

    /// <summary>
    /// Effect사운드 오디오 풀이 없기 때문에 자주 실행되지 않는 사운드 이펙트 사용
    /// </summary>
    public void PlaySoundFxCheck(UI_SOUND_FX InType = UI_SOUND_FX.UI_BUTTON_PRESS, float fVol = 0.5f)
    {
        if (m_pauseAllSound) return;

        SoundFx retFx = null;
        retFx = GetSoundFx( InType );

        if (retFx == null)
        {
            return;
        }

        // The source volume is overwritten on each play, while the stored m_Volume stays
        // unchanged.
        retFx.m_Source.volume = fVol;
        retFx.m_Source.Play();
    }

    //*******************************************************/
    //Event Process
    //*******************************************************/

    public override void ProcessPlayerEvent(DHPlayerEvent InEvent)
    {
        // A disabled component ignores every event.
        if ( !enabled ) return;


        switch (InEvent.m_Type)
        {
            case DHPlayerEvent.Type.BUTTON_PRESS:                    // Button Click
                PlaySoundFxCheck(UI_SOUND_FX.UI_BUTTON_PRESS, 0.5f);
                break;

            case DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS:          // Equipment에서 체인지 버튼 누를때
                PlaySoundFxCheck(UI_SOUND_FX.UI_EQUIPMENT_PRESS, 0.5f);
                break;

            case DHPlayerEvent.Type.EQUIPMENT_REINFORCE_PRESS:       // Equipment에서 강화 버튼 누를때
                PlaySoundFxCheck(UI_SOUND_FX.UI_REINFORCE_PRESS, 0.5f);
                break;

            case DHPlayerEvent.Type.LEVELUP_Pet:                     // Pet(Summon) 레벨업시 
                PlaySoundFxCheck(UI_SOUND_FX.LEVELUP_Pet, 0.65f);
                break;

            case DHPlayerEvent.Type.LEVELUP_PET_DONE:
                PlaySoundFxCheck(UI_SOUND_FX.LEVELUP_PET_DONE, 0.75f);
                break;

            case DHPlayerEvent.Type.BG_SOUND_ON_OFF:                 // BGM 온오프
                // The switch reads the saved setting, not the event, so the setting must be stored
                // before this event arrives.
                if (TPlayerPrefs.GetBool("ON_SND_BGM", false))
                {
                    BGMSoundPlay();
                }
                else
                {
                    BGMSoundStop();
                }
                break;

            case DHPlayerEvent.Type.FX_SOUND_ON_OFF:                 // Effect 사운드 온-오프
                // An unset ON_SND_EF counts as off. Until this event arrives, though,
                // m_pauseAllSound keeps its initial false.
                if (TPlayerPrefs.GetBool("ON_SND_EF", false))
                {
                    ResumeAllSound();
                }
                else
                {
                    StopAllSound();
                }
                break;

            case DHPlayerEvent.Type.FX_SHOUT_ATTACK:
                PlaySoundFxCheck(UI_SOUND_FX.UI_SHOUT_ATTACK, 0.5f);
                break;

            case DHPlayerEvent.Type.WORLDMAP_ARROW:
                PlaySoundFxCheck(UI_SOUND_FX.WORLDMAP_ARROW, 1.0f);
                break;

            case DHPlayerEvent.Type.DRAG_GRIRD:
                PlaySoundFxCheck(UI_SOUND_FX.DRAG_UIGRID, 1.0f);
                // Event types not listed here do nothing.
                break;
        }
    }
}
