/*
 * Runs the explore chapter's level-select screen. OnEnable creates a UI sound manager if none
 * exists yet. Start fills the labels from DHExploreChpLoadText, registers OnSelectLv, BackToLobby
 * and OnGotoExplore with LVEventListener (OnDestroy removes them), resets ExploreLv to 1, hides
 * banners and starts the OnAdsCheck coroutine. OnGotoExplore writes the chosen level, counters and
 * target scene into DHGlobal and TPlayerPrefs, then loads "DHLoaderScene". BackToLobby and the
 * Escape key return to "ExploreModeLobby". Every button handler first posts a PLAYER_NOTIFICATION.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;
using System.Collections.Generic;
	public class EXploreChapter : MonoBehaviour, ISoundMessage
	{

   		public GameObject m_UIGridManager;
		DHExploreChpLoadText m_DHExploreChpLoadText;
   
   		public UILabel m_title;
   		public UILabel m_content;
   		public UILabel m_ok;
   
   		void OnEnable()
   		{

			  // The lookup is by object name, and OnCreateSound names its instance
			  // "UISoundManager", so enabling the screen again finds it and does not make a
			  // duplicate.
			  GameObject ns  =  GameObject.Find("UISoundManager");
			  if( ns == null)
			   {
				   OnCreateSound();
			  }
		}
		protected void OnCreateSound()
		{
			  
			SingltonBase<DHGlobal>.Instance.g_bMenuScene = true; 
		       GameObject g_UISound = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UISoundManager"),
				   Vector3.zero, Quaternion.identity);
			       g_UISound.GetComponent<DHUISoundManager >().ChangeBGM("Sound/BGM/into-battle-we-march");
			       g_UISound.name="UISoundManager";
				   g_UISound.GetComponent<DHUISoundManager>().CreateEF();

		}
		
	   /// <summary>
	   /// The event is wrapped in a Noti_Player, with this screen's gameObject as the sender, and
	   /// posted under the "PLAYER_NOTIFICATION" key.
	   /// </summary>
	   public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
		{
			Noti_Player _notification = new Noti_Player();
			_notification.player = this.gameObject;
			_notification.playerEvent = DHPlayerEvent.Create(EventType);
			DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", _notification);
		}
   
   		void OnDestroy()
   		{
   			// The names and the this reference match the AddListener calls in Start.
   			LVEventListener.RemoveListener("OnSelectLv",this);
   			LVEventListener.RemoveListener("BackToLobby", this);
   			LVEventListener.RemoveListener("OnGotoExplore", this);
   		}
   
   
   		// Use this for initialization
   		void Start()
   		{
   
			m_DHExploreChpLoadText = GetComponent<DHExploreChpLoadText>();
			
   			m_title.text = m_DHExploreChpLoadText.GetList(eExploreRank.LEVEL_SELECT_TITLE);
   			m_content.text = m_DHExploreChpLoadText.GetList(eExploreRank.LEVEL_SELCCT_CONTENT);
   			m_ok.text = m_DHExploreChpLoadText.GetList(eExploreRank.OK);
   
   			LVEventListener.AddListener("OnSelectLv",this);
   			LVEventListener.AddListener("BackToLobby",this);
   			LVEventListener.AddListener("OnGotoExplore",this);

   			// The level is reset to 1 each time the screen starts, so OnGotoExplore reads 1 unless
   			// something sets "ExploreLv" in between.
   			TPlayerPrefs.SetInt("ExploreLv", 1);
		    SingltonBase<DHGlobal>.Instance.OnTopLeftBannerHide();
		    SingltonBase<DHGlobal>.Instance.OnBottmeLeftBannerHide();
		    StartCoroutine("OnAdsCheck");
		
	

   		}
   
		// Update is called once per frame
		void Update()
		{
  
		}


		void BackToLobby()
		{
		   OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		   Application.LoadLevel("ExploreModeLobby");
		}
   
		void OnGotoExplore()
		{

		  OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		  // The current loading scene name is kept as the previous one before it is overwritten
		  // below.
		  DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
		SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.EXPLORE_FOR_PET;

		Debug.Log("selected LV :" + TPlayerPrefs.GetInt("ExploreLv", 0));
		int _iExploreLV =	TPlayerPrefs.GetInt("ExploreLv", 0);
		// A missing key returns 0, and any value of 0 or less becomes 1 before it is used as the
		// key into ExploreLVInfoTable.
		if ( _iExploreLV <= 0)
		{
			_iExploreLV = 1;
		}
         SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHGlobal.s_ScriptCSVPool.ExploreLVInfoTable[_iExploreLV].idifficult;
		 Debug.Log("DHGlobal.Instance.m_iGameLevel>>>>" +SingltonBase<DHGlobal>.Instance.m_iGameLevel);
		 // A missing or negative count starts from 0, so the first adventure stores 1.
		 int _iAdven_cnt  = TPlayerPrefs.GetInt("adven_cnt", 0);
		 if(_iAdven_cnt <= 0)
		 {
			 _iAdven_cnt = 0;
		 }
		 _iAdven_cnt ++;
		 TPlayerPrefs.SetInt("adven_cnt",_iAdven_cnt);
		
		 TPlayerPrefs.SetBool("ExplodeWorking",true);
		  SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill = 0;
		  SingltonBase<DHGlobal>.Instance.g_CrackOfDiamond =0;
		
		// The explore scene name is left in DHGlobal.m_LoadingSceneName when the loader scene is
		// loaded.
		string _strExploreMap =	DHExploreDungeon.GetExplreScene() ;
		DHGlobal.m_LoadingSceneName = _strExploreMap; 
		   Application.LoadLevel("DHLoaderScene");
		}
   
   
		void LateUpdate()
		{
			// Escape does the same thing as the back button.
			if (Input.GetKeyDown(KeyCode.Escape))
			{
   				BackToLobby();
			}
		}
		void OnSelectLv( string strLv)
		{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
   			 // int.Parse throws a FormatException if the event passes text that is not a number.
   			 int iLv = int.Parse(strLv);
   			m_UIGridManager.GetComponent<UIGridExploreStep>().SetSelectec(iLv);
   		}

		/// <summary>
		/// The AdMob banner is removed first. An interstitial is requested unless "noadsok" is set.
		/// When the language is Korean, the request is made only if "s3_iads" is greater than 0.
		/// </summary>
		IEnumerator OnAdsCheck()
		{
			  SingltonBase<DHGlobal>.Instance.DestoryAdMobBanner();
			  int iIndexAds  =TPlayerPrefs.GetInt("s3_iads",0);
			  bool m_bAds  =false;
			 float fTime= Time.time+2.0f;  
			 
			  if (!TPlayerPrefs.GetBool("noadsok", false))
			  {
				if ((int)SingltonBase<DHGlobal>.Instance.g_eLangugage == (int)eLanguageType.KOREA)
					{
						if (iIndexAds > 0)
						{
							SingltonBase<DHGlobal>.Instance.RequestInterstitial();
						}
					}
					else
					{
						SingltonBase<DHGlobal>.Instance.RequestInterstitial();
					}
			  }
			  // The loop polls for at most about two seconds and stops early once m_bAds is set.
			  // In Korean with "s3_iads" at 0 or less, the TnkAd interstitial is shown on the
			  // first pass. In other languages with "noadsok" set, the loop ends at once. In
			  // Korean with "noadsok" set, it runs until the time runs out.
			  while (fTime-Time.time>0.0f && m_bAds==false)
			  {

			    if ((int)SingltonBase<DHGlobal>.Instance.g_eLangugage == (int)eLanguageType.KOREA)
				{
					if (!TPlayerPrefs.GetBool("noadsok", false))
					{

							  if (iIndexAds > 0)
							  {
								  if ( SingltonBase<DHGlobal>.Instance.OnIsLoading()==true)
								  {
								
										
										SingltonBase<DHGlobal>.Instance.OnCenterAdsShowAdMob();
									  m_bAds =true;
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
					if (!TPlayerPrefs.GetBool("noadsok", false))
					{
							if ( SingltonBase<DHGlobal>.Instance.OnIsLoading()==true)
							{
								
										
							  SingltonBase<DHGlobal>.Instance.OnCenterAdsShowAdMob();
							  m_bAds =true;
							}
					}
					else
					{
						m_bAds =true;
					}
				  
				  
				  
				}
				// Yielding until the end of the frame makes the loop check whether the ad has
				// loaded once per frame instead of blocking.
				yield return new WaitForEndOfFrame();
			  
			  }
					 
		}
   
   
 }	
