/*
 * Base for boss-stage dialogue scripts. Start calls the virtual Initialize, which in STAGE_BOSS
 * mode fetches the text component, subscribes to "OnInGameTalk" and finds the camera tagged
 * Boss_TalkCam, and then hides the portraits, background, talk label and prompt. Subclasses
 * override the empty hooks; Update forwards to OnUpdate every frame, and OnDestroy calls ExitGame.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHBossStageTalkBase : MonoBehaviour 
{
	protected DHBossStageLoadText m_BossStageLoadText;
	
	public UISprite m_sprWarrior;
	public UISprite m_sprSara;
	public GameObject m_objBG;
	public GameObject MonsterCamera;
	
	
	public UILabel m_uiPressAniKey;
	
	protected InGameTalk m_TalkSate;
	
	public UILabel m_PubTalk;
	
	protected bool m_bTalkFinish;
	
	protected int nIndexNext;
	
	protected bool m_bChapter_Begin;
	protected bool m_bChapter_End;
	protected int m_StartPage;
	protected int m_End_Page;
	
	
	private float fAlpha;
	private bool bOrder;
	float ft;
	
	// Use this for initialization
	void Start () 
	{
		Initialize();
	}
	
	protected virtual void Initialize()
	{
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.STAGE_BOSS)
		{
			m_BossStageLoadText = GetComponent<DHBossStageLoadText>();
			DHNotificationCenter.instance.AddObserver(this, OnInGameTalk , "OnInGameTalk");
			
			MonsterCamera = GameObject.FindGameObjectWithTag("Boss_TalkCam");
			
		}
		
		m_sprWarrior.enabled = false;
		m_sprSara.enabled = false;
		
		m_objBG.SetActive(false);
		
		m_PubTalk.enabled = false;
		
		m_bTalkFinish = false;
		
		m_uiPressAniKey.enabled = false;
	}
	
	protected virtual void ExitGame()
	{
		// Uses the same mode test as Initialize, so this removal matches the registration.
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.STAGE_BOSS)
		{
			DHNotificationCenter.instance.RemoveObserver(this, "OnInGameTalk");
		}
	}
	
	public virtual void OnBossTalkEnd()
	{
		
	}
	
	void OnDestroy()
	{
		ExitGame();
	}
	
	public void SetPressAnyTxt(string strPresskey)
	{
		m_uiPressAniKey.text = strPresskey;
	}
	
	protected virtual IEnumerator OnStartStageBoss_CH_Begin()
	{
		
		yield return new WaitForEndOfFrame();
	}
	
	protected virtual IEnumerator OnStartStageBoss_CH_GameEnd()
	{
		
		yield return new WaitForEndOfFrame();
	}
	
	
	
	protected virtual void OnInGameTalk(object Inobjec)
	{
		// The payload is cast through int, so it can be a boxed InGameTalk or int; this base does
		// nothing with it.
		InGameTalk _TalkSate = (InGameTalk)(int)Inobjec;
		
	}
	
	
	
	/// <summary>
	/// Pulses a label's alpha for subclasses, 0.5 seconds per fade half, applying the value from
	/// the previous call.
	/// </summary>
	protected void Fade(UILabel m_InSprite)
	{
		
		m_InSprite.alpha = fAlpha;
		if(bOrder)
		{
			fAlpha = Mathf.Lerp(1, 0, ft+=Time.deltaTime*2); 
			
			if(ft >=1 ) 
			{ 
				ft = 0;
				bOrder = false;
			}
			
		}
		else
		{
			fAlpha = Mathf.Lerp(0, 1, ft+=Time.deltaTime*2); 
			
			if(ft >=1 ) 
			{ 
				ft = 0;
				bOrder = true;
			}
		}
		
	}
	void Update()
	{
		OnUpdate();
	}
	
	protected virtual void OnUpdate()
	{
		
	}
	
}
