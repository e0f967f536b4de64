/*
 * Runs the boss-raid lobby. It registers button events and the "OnBossRaide" notification, fills
 * the labels with localized text, and switches between the boss-stage panel and the
 * character-selection panel. Arrow buttons page a scrolling grid whose page count comes from the
 * shared PlayerLists. Starting a raid needs two picked characters and goes through the loader
 * scene. One coroutine checks reachability and starts a ping every five seconds while Update times
 * each ping out, and another tries to show an interstitial for two seconds.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using DungeonDLL;

public class DHBossRaidLobbyManager : MonoBehaviour , ISoundMessage 
{
	
	public UILabel uiTitle;
	public UILabel uiLevel;		
	public UILabel uiName;		
	public UILabel uiPlayTime;	
	public UILabel uiPartyJoin;	
	public UILabel uiEntry;		
	public UILabel m_iuCounttext;	

	public GameObject m_UIGridPannel;
	public GameObject m_objExitGamePopUp;
	public DHBossRaidLoadText m_DHBossRaidLoadText;
	public Transform m_BossRaidLeft;
	public GameObject m_PopUp;
	
	public GameObject m_objPause;
	
	const bool allowCarrierDataNetwork = true;
	const string pingAddress = "8.8.8.8";
	/// <summary>
	/// Seconds Update lets a ping run before it treats the network as unavailable.
	/// </summary>
	const float waitingTime = 2.0f;
	public GameObject m_Select_BossStage;
	public GameObject m_Select_Friends;
	public UISprite m_sprNoWifi;
	public UILabel m_uiStartBtn;
	
	/// <summary>
	/// While true, LateUpdate pulses the no-wifi sprite.
	/// </summary>
	private bool m_bNetWorkingNotReachable;
	private BossState m_BossState;
	private int []ChapterPosition;
	float fLoadingCircle;
	float ft;
	private float fAlpha;
	private bool bOrder;
	/// <summary>
	/// One-based grid page; ChapterPosition[Chapter_Index-1] holds its scroll offset.
	/// </summary>
	private int Chapter_Index = 1;
	private float waitTime = 1.0f;
	float elapsedTime;
	bool isWorkingNetwork;
	
	/// <summary>
	/// Ping started by OnCheokNetworking; Update sets it to null once it completes or runs past
	/// waitingTime.
	/// </summary>
	Ping ping;
	float pingStartTime;
	
	
	void Awake()
	{
		// Empties the shared party list before Start counts pages from it.
		SingltonBase<DHGlobal>.Instance.PlayerLists.Clear();
		
	}     
	void Start()
	{
		// Each name registered here is removed again in OnDestroy.
		DHNotificationCenter.instance.AddObserver(this, OnBossRaide , "OnBossRaide");
		LVEventListener.AddListener("OnExitGame", this);
		LVEventListener.AddListener("OnCancelExit", this);      
		LVEventListener.AddListener("OnGotoTown" , this);      
		LVEventListener.AddListener("OnGotoBossRaid" , this);      
		LVEventListener.AddListener("OnExiPopup" , this);      
		LVEventListener.AddListener("OnSelectdBossStage" , this);      
		LVEventListener.AddListener("OnRightArrow" , this);	
		LVEventListener.AddListener("OnLeftArrow" , this);	
		
		m_PopUp.SetActive(false);
		m_DHBossRaidLoadText = GetComponent<DHBossRaidLoadText>();
		
		m_uiStartBtn.text = m_DHBossRaidLoadText.GetList(eBossRaidtxt.START);
		
		uiTitle.text = m_DHBossRaidLoadText.GetList(eBossRaidtxt.VOLUNTEER);		
		uiLevel.text = m_DHBossRaidLoadText.GetList(eBossRaidtxt.LEVEL);
		uiName.text = m_DHBossRaidLoadText.GetList(eBossRaidtxt.NAME);		
		uiPlayTime.text = m_DHBossRaidLoadText.GetList(eBossRaidtxt.PLAY_TIME);
		uiPartyJoin.text = m_DHBossRaidLoadText.GetList(eBossRaidtxt.ENTRY);		
		uiEntry.text = m_DHBossRaidLoadText.GetList(eBossRaidtxt.ENTRY);		
		
		
		
		m_Select_BossStage.SetActive(true);
		m_Select_Friends.SetActive(false);
		
		m_objExitGamePopUp.SetActive(false);
		
		fLoadingCircle = 0;
		elapsedTime = 0;
		
		// Keeps running until OnDestroy clears isWorkingNetwork.
		StartCoroutine("OnCheokNetworking");

		m_BossState = BossState.SELECT_BOSS_STAGE;
		
		// Page offsets run 390 apart: page 1 at -200, page 2 at 190, page 3 at 580, up to 30
		// pages.
		ChapterPosition = new int[30];
		for(int i=0;i<30;i++)
		{
			ChapterPosition[i] = (-200) + (390*i);
		}
		
		Vector3 pos =  m_UIGridPannel.transform.worldToLocalMatrix.MultiplyPoint3x4(m_UIGridPannel.transform.position);
		Vector3 temp = new Vector3(0, (float)ChapterPosition[Chapter_Index-1], 0);
		SpringPanel.Begin(m_UIGridPannel, temp, 5);
		
		ResetListCount();
		// Counts again after one second, so entries added to PlayerLists in that time are
		// included.
		Invoke("ResetListCount",1.0f);
		
		SingltonBase<DHGlobal>.Instance.OnTopLeftBannerHide();
		SingltonBase<DHGlobal>.Instance.OnBottmeLeftBannerHide();
		
		StartCoroutine("OnAdsCheck");
	}
	
	void OnDestroy()
	{
		LVEventListener.RemoveListener("OnExitGame", this);   
		LVEventListener.RemoveListener("OnCancelExit", this); 
		DHNotificationCenter.instance.RemoveObserver(this, "OnBossRaide");
		LVEventListener.RemoveListener("OnGotoTown" , this);      
		LVEventListener.RemoveListener("OnGotoBossRaid" , this);      
		LVEventListener.RemoveListener("OnExiPopup" , this);      
		LVEventListener.RemoveListener("OnSelectdBossStage" , this);      
		LVEventListener.RemoveListener("OnRightArrow" , this);	
		LVEventListener.RemoveListener("OnLeftArrow" , this);
		isWorkingNetwork = false;
	}
	
	
	
	
	void OnGotoBossRaid()
	{
		
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);	
		
		// Only the first two picked AIs join PlayerLists. The stage index is clamped to 1..10
		// before it indexes BossRaidTable, whose row gives both the game level and the boss scene.
		if(m_BossRaidLeft.GetComponent<DHBossRaidSlot>().GetTemp_PlayerAICount() >= 2)
		{
			SingltonBase<DHGlobal>.Instance.PlayerLists.Clear();
			SingltonBase<DHGlobal>.Instance.PlayerLists.Add(m_BossRaidLeft.GetComponent<DHBossRaidSlot>().Temp_PlayerAI[0]);
			SingltonBase<DHGlobal>.Instance.PlayerLists.Add(m_BossRaidLeft.GetComponent<DHBossRaidSlot>().Temp_PlayerAI[1]);
			if(SingltonBase<DHGlobal>.Instance.g_BossStageIndex <= 0)
			{
				SingltonBase<DHGlobal>.Instance.g_BossStageIndex = 1;
			}
			if(SingltonBase<DHGlobal>.Instance.g_BossStageIndex > 10)
			{
				SingltonBase<DHGlobal>.Instance.g_BossStageIndex = 10;
			}
			
			SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHGlobal.s_ScriptCSVPool.BossRaidTable[SingltonBase<DHGlobal>.Instance.g_BossStageIndex].gamePlayLv;
			string SceneName = DHGlobal.s_ScriptCSVPool.BossRaidTable[SingltonBase<DHGlobal>.Instance.g_BossStageIndex].BossSceneName;			
			MoveScene(SceneName);
			
		}	
		else
		{
			// With fewer than two picks, the notice popup opens instead of the raid.
			m_PopUp.SetActive(true);
			m_PopUp.GetComponent<DHworldMap_NotiPopUp>().SetText(m_DHBossRaidLoadText.GetList(eBossRaidtxt.NOT_ENOUGH_PEOPLE), m_DHBossRaidLoadText.GetList(eBossRaidtxt.OK),m_DHBossRaidLoadText.GetList(eBossRaidtxt.TITLE));
		}
		
	}
	
	void ResetListCount()
	{
		// Three entries per page, plus one page: 0 to 2 entries give 1 page, 3 give 2, and 7 give
		// 3.
		SingltonBase<DHGlobal>.Instance.g_iUIGridCount = (SingltonBase<DHGlobal>.Instance.PlayerLists.Count/3)+1;
		m_iuCounttext.text = "("+Chapter_Index+"/"+SingltonBase<DHGlobal>.Instance.g_iUIGridCount+")";
	}
	
	void OnLeftArrow()
	{
		
		
		ResetListCount();
		// Keeps the page at 1 or more, so the ChapterPosition index never goes below 0.
		Chapter_Index--;
		
		if(Chapter_Index <= 1)
		{
			Chapter_Index = 1;
			
		}
		
		
		OnSendMessageToEventProcess(DHPlayerEvent.Type.DRAG_GRIRD);
		
		m_iuCounttext.text = "("+Chapter_Index+"/"+SingltonBase<DHGlobal>.Instance.g_iUIGridCount+")";
		Vector3 pos =  m_UIGridPannel.transform.worldToLocalMatrix.MultiplyPoint3x4(m_UIGridPannel.transform.position);
		Vector3 temp = new Vector3(0, (float)ChapterPosition[Chapter_Index-1], 0);
		SpringPanel.Begin(m_UIGridPannel, temp, 5);
	}
	
	void OnRightArrow()
	{
		
		ResetListCount();
		Chapter_Index++;
		Debug.Log("Chapter_Index>>1111>>>>>"+Chapter_Index);
		Debug.Log("DHGlobal.Instance.g_iUIGridCount:"+SingltonBase<DHGlobal>.Instance.g_iUIGridCount);
		// Clamped to the page count that ResetListCount just worked out.
		if(Chapter_Index >= SingltonBase<DHGlobal>.Instance.g_iUIGridCount)
		{
			Chapter_Index = SingltonBase<DHGlobal>.Instance.g_iUIGridCount;
		}
		OnSendMessageToEventProcess(DHPlayerEvent.Type.DRAG_GRIRD);	
		Debug.Log("Chapter_Index>222>>>>>>"+Chapter_Index);
		m_iuCounttext.text = "("+Chapter_Index+"/"+SingltonBase<DHGlobal>.Instance.g_iUIGridCount+")";
		Vector3 pos =  m_UIGridPannel.transform.worldToLocalMatrix.MultiplyPoint3x4(m_UIGridPannel.transform.position);
		Vector3 temp = new Vector3 (0,(float)ChapterPosition[Chapter_Index-1],0);
		Debug.Log("Chapter_Index>>333>>>>>"+Chapter_Index);
		SpringPanel.Begin(m_UIGridPannel, temp, 5);
	}
	
	/// <summary>
	/// Always loads the loader scene rather than the target. The target goes in m_LoadingSceneName
	/// and the scene being left in m_PrevLoadingSceneName, which falls back to this lobby's name
	/// when none was recorded.
	/// </summary>
	void MoveScene(string SceneName)
	{
		if(string.IsNullOrEmpty(DHGlobal.m_LoadingSceneName) )
		{
			DHGlobal.m_LoadingSceneName = "DHBossRaidLobby";
		}
		
		DHGlobal.m_PrevLoadingSceneName=DHGlobal.m_LoadingSceneName;
		DHGlobal.m_LoadingSceneName = SceneName;
		Application.LoadLevel("DHLoaderScene");		
	}
	
	
	void OnGotoTown()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		SingltonBase<DHGlobal>.Instance.AddRestOfMana_HP();
		MoveScene("DHTown_");
		
	}
	
	void OnExiPopup()
	{
		m_PopUp.SetActive(false);
	}
	
	/// <summary>
	/// Posts a PLAYER_NOTIFICATION that carries this object and a new event of the given type.
	/// </summary>
	public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
	{
		Noti_Player oNoti = new Noti_Player();
		oNoti.player = gameObject;
		oNoti.playerEvent = DHPlayerEvent.Create(EventType);
		DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", oNoti);
		
	}
	
	
	void OnBossRaide(object InObject)
	{
		// The payload is cast through int, so it can be a boxed BossState, as OnSelectdBossStage
		// passes, or a boxed int. Any other state leaves both panels as they are.
		m_BossState = (BossState)(int)InObject;
		
		if(m_BossState == BossState.SELECT_BOSS_STAGE)
		{
			m_Select_BossStage.SetActive(true);
			m_Select_Friends.SetActive(false);
			
			
		}
		else if(m_BossState == BossState.SELECT_CHACTER)
		{
			m_Select_BossStage.SetActive(false);
			m_Select_Friends.SetActive(true);
		}
	}
	
	void OnSelectdBossStage()
	{
		OnBossRaide(BossState.SELECT_BOSS_STAGE);
	}
	
	private IEnumerator OnCheokNetworking()
	{
		isWorkingNetwork=true;
		m_sprNoWifi.enabled = false;
		
		while(isWorkingNetwork)
		{
			// Carrier data counts as not reachable here, so the no-wifi sprite shows on mobile
			// data as well as offline.
			switch (Application.internetReachability)
			{
			case NetworkReachability.NotReachable:
				m_bNetWorkingNotReachable = true;
				m_sprNoWifi.enabled = true;
				break;
				
			case NetworkReachability.ReachableViaCarrierDataNetwork:
				m_bNetWorkingNotReachable = true;
				m_sprNoWifi.enabled = true;

				break;
				
			case NetworkReachability.ReachableViaLocalAreaNetwork:
				m_bNetWorkingNotReachable = false;
				m_sprNoWifi.enabled = false;
				break;
			default:
				m_bNetWorkingNotReachable = false;
				m_sprNoWifi.enabled = false;
				break;
			}
			
			// Update later judges this ping and can overwrite the state the switch above just set.
			ping = new Ping(pingAddress);
			pingStartTime = Time.time;
			
			yield return new WaitForSeconds(5.0f);   
			
		}	
		
	}
	
	void LateUpdate()
	{
		
		if (m_bNetWorkingNotReachable)
		{
			Fade(m_sprNoWifi);
		}
		
		
		// On the stage panel, Escape toggles the exit popup through m_bGameExit. On the character
		// panel it first closes an open notice popup, and otherwise returns to the stage panel.
		if (Input.GetKeyDown(KeyCode.Escape) ) 
		{
			if(m_BossState == BossState.SELECT_BOSS_STAGE)
			{
				if(SingltonBase<DHGlobal>.Instance.m_bGameExit == false)
				{
					SingltonBase<DHGlobal>.Instance.m_bGameExit = true;
					OnExitGgmePopup();
				}
				else
				{
					OnCancelExit();
				}
			}
			else if(m_BossState == BossState.SELECT_CHACTER)
			{
				if(m_PopUp.activeInHierarchy) 
				{
					m_PopUp.SetActive(false);
				}
				else
				{
					OnSelectdBossStage();
				}
			}
		}
		
	}
	
	void OnExitGame()
	{
		// Puts time and audio back to normal before leaving for town.
		Time.timeScale = 1.0f;
		AudioListener.pause = false;
		
		
		
		OnGotoTown();
		
	}
	
	void OnCancelExit()
	{
		Time.timeScale = 1.0f;
		AudioListener.pause = false;
		
		// Clearing the flag lets the next Escape open the popup again.
		SingltonBase<DHGlobal>.Instance.m_bGameExit = false;
		m_objExitGamePopUp.SetActive(false);
		Debug.Log("OnCancelExit");
		
	}
	
	void OnExitGgmePopup()
	{		
		StartCoroutine("OnPausePopupShow");
	}
	
	private IEnumerator OnPausePopupShow()
	{
		m_objExitGamePopUp.SetActive(true);
		// The GOTO_TOWN text stores line breaks as a backslash followed by n, and these are turned
		// into real newlines.
		m_objExitGamePopUp.GetComponent<DHworldMap_NotiPopUp>().SetText(m_DHBossRaidLoadText.GetList(eBossRaidtxt.GOTO_TOWN).Replace("\\n", "\n"), m_DHBossRaidLoadText.GetList(eBossRaidtxt.OK), m_DHBossRaidLoadText.GetList(eBossRaidtxt.TITLE));
		float fTime = Time.time + 0.6f;
		
		// Waits while the popup animation plays, for at most 0.6 seconds.
		while(m_objExitGamePopUp.GetComponent<DHworldMap_NotiPopUp>().m_Animation.isPlaying&&fTime-Time.time>0f) {
			
			yield return new WaitForEndOfFrame();
		}
		
	}
	
	
	/// <summary>
	/// Pulses the given sprite the same way as the loader text, 0.5 seconds per half, using the
	/// alpha from the previous call.
	/// </summary>
	void Fade(UISprite m_InSprite)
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
	void InternetIsNotAvailable()
	{
		Debug.Log("No Internet :(");
		m_bNetWorkingNotReachable = true;
		m_sprNoWifi.enabled = true;
		
	}
	
	void InternetAvailable()
	{
		Debug.Log("Internet is available! ;)");
		m_bNetWorkingNotReachable = false;
		m_sprNoWifi.enabled = false;
	}
	
	public void Update()
	{
		// A finished ping marks the network as available, and one still pending after two seconds
		// marks it as unavailable. In both cases the ping is dropped; otherwise it is checked
		// again next frame.
		if (ping != null)
		{
			bool stopCheck = true;

			if(ping.isDone)
				InternetAvailable();
			else 
			{
				if (Time.time - pingStartTime < waitingTime)
				{
					stopCheck = false;
				} 
				else 
				{
					InternetIsNotAvailable();
				}
			}
			
			if (stopCheck)
			{
				ping = null;
			}
		}
	}
	
	private IEnumerator OnAdsCheck()
	{

		SingltonBase<DHGlobal>.Instance.DestoryAdMobBanner();
		int iIndexAds = TPlayerPrefs.GetInt("s3_iads", 0);
		bool m_bAds = false;
		float fTime = Time.time + 2f;
		
		Debug.Log("TPlayerPrefs.GetBool(noadsok)>>>>"+TPlayerPrefs.GetBool("noadsok",false));
		// Requests an interstitial only when "noadsok" is not set, and for language H only when
		// "s3_iads" is above 0.
		if(!TPlayerPrefs.GetBool("noadsok",false))
		{
			
			if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.H)
				
			{
				
				if(iIndexAds >0)
				{
					SingltonBase<DHGlobal>.Instance.RequestInterstitial();
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.RequestInterstitial();
			}
		}
		
		// For up to two seconds, shows the requested ad once it has loaded. For language H with
		// "s3_iads" at 0 it shows the other plugin's interstitial at once. With "noadsok" set, the
		// loop ends at once except for language H, where it waits out the two seconds.
		while(fTime-Time.time>0f && !m_bAds)
		{
			
			if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.H)
			{
				if(!TPlayerPrefs.GetBool("noadsok",false))
				{
					if(iIndexAds>0)
					{
						if(SingltonBase<DHGlobal>.Instance.OnIsLoading())
						{
							
							
							SingltonBase<DHGlobal>.Instance.OnCenterAdsShowAdMob();
							m_bAds = true;
							
						}
					}
					else
					{
						
						m_bAds = true;
						
						
						TnkAd.Plugin.Instance.prepareInterstitialAdForCPC();
						TnkAd.Plugin.Instance.showInterstitialAd();
						
						
					}
					
				}
			}
			else
			{
				
				if(!TPlayerPrefs.GetBool("noadsok",false))
				{
					
					if(SingltonBase<DHGlobal>.Instance.OnIsLoading())
					{
						SingltonBase<DHGlobal>.Instance.OnCenterAdsShowAdMob();
						m_bAds = true;
					}
					
				}
				else
				{
					m_bAds = true;
				}
				
			}
			
			
			yield return new WaitForEndOfFrame();
		}
		
		
	}
	
}
