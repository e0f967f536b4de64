using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DHSoundBase : MonoBehaviour
{
	protected string PreInTYpe;
	protected bool isWorkingWhirlWind = false;
		
	public float Volum = 1.0f;
	
	protected AudioSource m_BGM = null;
	protected AudioClip m_BGM_Clip = null;
			
	protected Dictionary<string, SoundFx> m_DicSoundFx = null;	
	
	[System.Serializable]
	public class SoundFx
	{
		public string m_Type;
		public AudioClip m_Clip = null;		
		public bool m_Loop = false;	
		public bool m_PlayOnAwake = false;	
		public bool m_3DSound = false;
		public float m_DopperLevel = 0.0f;
		public AudioSource m_Source;		
		
		public float m_Volume = 0.75f;
		public float m_DistanceMax = 500;
		public float m_DistanceMin = 100;
	}	
	
	protected bool m_pauseAllSoune = false;
	
	protected string[] SOUND_FX;	
	public string m_BGMPathStart = "Sound/BGM/Dungeon";
	
	
    public virtual void OnEventSound(GameObject go, eID IneID)
    {}
	
	void Destroy()
	{		
		OnExit();
		Debug.LogWarning("Destory");
		if(m_DicSoundFx.Count > 0)
		{
			m_DicSoundFx.Clear();
		}
	}	
	
	void OnDestroy()
	{		
		if(m_DicSoundFx != null)
		{
			m_DicSoundFx.Clear();
		}
		SOUND_FX = null;
		System.GC.Collect();
		DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "NortyBGM");
	}
	
	void Awake()
	{	
		OnDestroyUISound();
		DungeonDLL.DHNotificationCenter.instance.AddObserver(this, NortyBGM, "NortyBGM");
	}
	
	protected virtual void NortyBGM(object InObj)
	{		
		bool bswitchs = (bool)InObj;
	}

	// Use this for initialization
	void Start () 
	{
		Initialize();
		CreateFxSound();
		OnSetVolum();
		CreateBGMSound();
		
		if(m_BGM_Clip != null)
		{
			PlayerBgmSound(m_BGM_Clip);
		}
		
		InitializeEnd();
	}
	
	protected virtual void OnSetVolum()
	{
#if UNITY_IPHONE
		Volum = 0.55f;
#else
		Volum = 0.55f;
#endif	
	}
	
	protected virtual void InitializeEnd()
	{}
		
	protected virtual void OnExit()
	{}	
		
	public virtual void Initialize()
	{}
	
	public virtual void CreateBGMSound()
	{		
		if(m_BGMPathStart != null)
		{
			m_BGM_Clip = (AudioClip)Resources.Load(m_BGMPathStart, typeof(AudioClip));	
		}
	}
	
	public void OnDestroyUISound()
	{
		GameObject Sound = GameObject.Find("UISoundManager");
	
		if(Sound != null)
		{
			Destroy(Sound);
		}	
	
		SingltonBase<DHGlobal>.Instance.g_bMenuScene	 = false;		
		SingltonBase<DHGlobal>.Instance.LoadCSVData();	
	}
	
	protected void PlayerBgmSound(AudioClip bgmSound)
	{		
		BGMSound(bgmSound);
	}
	
	void BGMSound(AudioClip bgmSound)	
	{
		if(m_BGM != null)
		{
			m_BGM.Stop();
			m_BGM = null;	
		}
		
		m_BGM = gameObject.AddComponent<AudioSource>();
		m_BGM.loop = true;
		m_BGM.playOnAwake = false;
		m_BGM.clip = bgmSound;
		m_BGM.volume = Volum;
		m_BGM.panLevel = 0.8f;	
		BGMSoundStop();
	}
	
	protected void OnBGMVolumn(float  inVol = 0.75f)
	{		
		if(m_BGM != null)
		{
			m_BGM.volume = SingltonBase<DHGlobal>.Instance.m_SoundVolmn_BGM;
		}
	}
	
	protected void OnSoundBGM(bool InbOn)
	{  
		if(InbOn)
		{
			BGMSoundPlay();
		}
		else
		{
			BGMSoundStop();
		}
	}
	
	public void SetBGMVol(float nVolmn, string frome)
	{
		m_BGM.volume = nVolmn;
	}
	
	
	
	public void BGMSoundPlay()
	{
		if(m_BGM != null)
		{
			m_BGM.Play();	
		}
	}
	
	public void BGMSoundStop()
	{		
		if(m_BGM != null)
		{
			m_BGM.Stop();	
		}
	}

	
	public virtual void AllEffectStop()
	{
		for(int i = 0 ; i < SOUND_FX.Length ; i ++)		
		{						
			SoundFx Fx = GetSoundFx(SOUND_FX[i]);			
			if(Fx != null)
			{
				if(Fx.m_Source.isPlaying == true)
				{
					Fx.m_Source.Stop();
				}		
			}
		}
	}
	
	public void StopAllSound()
	{
		Debug.Log("1111 m_pauseAllSoune>>>" + m_pauseAllSoune);
		m_pauseAllSoune = true;		
		Debug.Log("22222m_pauseAllSoune>>>" + m_pauseAllSoune);
	}
	
	public void ResumeAllSound()
	{		
		m_pauseAllSoune = false;		
	}
	
	public void PlaySoundFxCheck(string InType = "NONE" , float vol=0.5f)
	{	
		if(m_pauseAllSoune == true)
			return;
		
		SoundFx Fx = null;
		Fx = GetSoundFx(InType);		
		if(Fx == null)
		{
			return;
		}		
		PreInTYpe = InType;
		Fx.m_Source.volume = vol;
		Fx.m_Source.Play();
	}
	
	public void PlayStopSound(string InType)
	{
		if(m_pauseAllSoune == true)
			return;
		
		SoundFx Fx = null;
		Fx = GetSoundFx(InType);	
		if(Fx == null)
		{
			return;
		}		
		
		if(Fx.m_Source.isPlaying == true)
		{
			Fx.m_Source.Stop();
		}
	}
	
	protected virtual IEnumerator IEWhilwind()
	{		
		SoundFx ASoundFx = null;		
		
		ASoundFx = GetSoundFx("sword_atk01");
		
		isWorkingWhirlWind = true;		
		float fshotTime = Time.time + 0.4f;	
		
		PlaySoundFxCheck("sword_atk01" , 0.5f);
		while(isWorkingWhirlWind)
		{				
			if(ASoundFx.m_Source.isPlaying == false)
			{				
				if(Time.time - fshotTime > 0)
				{					
					PlaySoundFxCheck("sword_atk01" , 0.5f);
					fshotTime = Time.time + 0.4f;		
				}				
			}						
			yield return new WaitForEndOfFrame();
		}	
	}
	
	public bool isPlayingSound(string strSnd)
	{		
		SoundFx Fx = GetSoundFx(strSnd);
		if(Fx != null && Fx.m_Source.isPlaying == true)
		{
			return true;				
		}
		return false;
	}
	
	public SoundFx GetSoundFx(string InType)
	{
		SoundFx Fx = null;
		if(m_DicSoundFx.TryGetValue(InType, out Fx))
		{
			return Fx;
		}
		return null;
	}	
	
	protected virtual void CreateFxSound()
	{		
		m_DicSoundFx = new Dictionary<string, SoundFx>();		
			
		foreach(string br in SOUND_FX)
		{					
			if(br == "END")
				break;			
			
			SoundFx fx = new SoundFx();					
			fx.m_Type = br;
		 	fx.m_Clip = (AudioClip)Resources.Load("Sound/FX/"+br, typeof(AudioClip));						
			
			if(fx.m_Clip == null)						
			{								
				Debug.LogError(" nothing to soundFX: " + br);			
			}			
			if(fx.m_Clip == null)						
			{							
				continue;
			}
			
			fx.m_Loop = false;			
			fx.m_PlayOnAwake = false;
			fx.m_3DSound = false;
			fx.m_Volume = 0.5f;			
			fx.m_DistanceMax = 500;			
			fx.m_DistanceMin = 100;
			fx.m_DopperLevel = 0.0f;
			
			fx.m_Source = gameObject.AddComponent<AudioSource>();						
			fx.m_Source.clip = fx.m_Clip;			
			fx.m_Source.loop = fx.m_Loop;			
			fx.m_Source.playOnAwake = fx.m_PlayOnAwake;						
		
			fx.m_Source.volume = fx.m_Volume;			
			fx.m_Source.maxDistance = fx.m_DistanceMax;				
			fx.m_Source.minDistance = fx.m_DistanceMin;
			fx.m_Source.dopplerLevel = fx.m_DopperLevel;
					

			m_DicSoundFx.Add(br, fx);			
		}		
	}	
}
