/*
 * Runs the time-attack lobby. Awake sets the game mode, Initialize registers named callbacks with
 * LVEventListener plus an OnFinisiList observer, and OnDestroy removes them all. The arrow
 * callbacks page a chapter grid by clamping Chapter_Index and springing the grid panel to a
 * precomputed offset, while OnFinisiList supplies the item count that sets the page total. Other
 * callbacks switch between the lobby and a player view or leave for the town through the loader
 * scene, and Escape in LateUpdate toggles the exit flag on DHGlobal.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using P31RestKit;
using DungeonDLL;
using SimpleJSON;

public class DHCrackOfTimeLobby : MonoBehaviour ,ISoundMessage{

    public GameObject m_objMainLobby;
	public GameObject m_objViewPlayer;
    public GameObject m_UIGridPannel;

    public UILabel m_iuCounttext;
    public DHInfiniteLobbyLoadText m_InfiniteLobbyLoadText;
    /// <summary>
    /// Item count from the last OnFinisiList; ResetListCount derives the page total from it.
    /// </summary>
    int nCountToTal = 0;

    /// <summary>
    /// Grid panel Y offsets, one per page, filled in Initialize; Chapter_Index is 1-based into this
    /// array.
    /// </summary>
    int[] ChapterPosition;
    int Chapter_Index = 1;

   void OnDestroy()
   {
		// Removes every listener and observer that Initialize added, so a destroyed lobby no
		// longer receives events.
		OnExit ();
   }

	// Use this for initialization
	void Start () 
    {
        Initialize();
		StartCoroutine ("OnRemoveAds");
	}

	IEnumerator OnRemoveAds()
	{
		// Banners are hidden now and hidden again after 25 seconds.
		SingltonBase<DHGlobal>.Instance.OnTopLeftBannerHide();
		SingltonBase<DHGlobal>.Instance.OnBottmeLeftBannerHide();
		
		yield return new WaitForSeconds (25);

		SingltonBase<DHGlobal>.Instance.OnTopLeftBannerHide();
		SingltonBase<DHGlobal>.Instance.OnBottmeLeftBannerHide();
	}

	// Update is called once per frame
	void Update () {
	
	}

    void	OnEnable()
    {
        m_objMainLobby.SetActive(true);
		m_objViewPlayer.SetActive(false);
        // Found by name; OnCreateSound gives its instance this name, so enabling the lobby again
        // does not create a second manager.
        GameObject uiManager = GameObject.Find("UISoundManager");
        if (uiManager == null)
        {
            OnCreateSound();
        }
    }

    protected void OnCreateSound()
    {
        SingltonBase<DHGlobal>.Instance.g_bMenuScene = true;
        GameObject obUISoundManager = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("UISoundManager"), Vector3.zero, Quaternion.identity);
        obUISoundManager.GetComponent<DHUISoundManager>().ChangeBGM("Sound/BGM/devastator");
        obUISoundManager.name = "UISoundManager";
        obUISoundManager.GetComponent<DHUISoundManager>().CreateEF();

    }

	void Awake()
	{
        // Awake runs before Start, so the mode is set before Initialize.
        SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.TIME_ATTACK_LOBBY;
	}

    public void CrateText()
    {
        m_InfiniteLobbyLoadText = this.GetComponent<DHInfiniteLobbyLoadText>();
    }

    public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
    {
        // Wraps the event with this object as sender and posts it under PLAYER_NOTIFICATION.
        Noti_Player Noti_Player = new Noti_Player();
        Noti_Player.player = this.gameObject;
        Noti_Player.playerEvent = DHPlayerEvent.Create(EventType);
        DHNotificationCenter.instance.PostNotification( "PLAYER_NOTIFICATION" , (object)Noti_Player);
    }

	protected void Initialize()
    {//델리게이트
        CrateText();
		// Each name matches a method on this class; OnExit removes the same list, so a name added
		// here must also be removed there.
		LVEventListener.AddListener("OnExitFriendView",this);
        LVEventListener.AddListener("OnShowPlayer", this);
        LVEventListener.AddListener("OnGotoTown", this);
		LVEventListener.AddListener("OnGotoCrackOfTime", this);
		LVEventListener.AddListener("OnExitGame",this);
		LVEventListener.AddListener("OnCancelExit",this);
		LVEventListener.AddListener("OnRightArrow",this);
		LVEventListener.AddListener("OnLeftArrow",this);
  
        // OnFinisiList casts its payload to int, so posters must send a boxed int.
        DHNotificationCenter.instance.AddObserver(this, OnFinisiList, "OnFinisiList");
 
        ChapterPosition = new int[30];
        // Page i sits at -220 + i * 390: page 1 at -220, page 2 at 170, page 30 at 11090.
        for(int i =0; i < 30; i++)
        {
              ChapterPosition[i] = -220 + i * 390;
        }
        Vector3 uiOffset = m_UIGridPannel.transform.worldToLocalMatrix.MultiplyPoint3x4(m_UIGridPannel.transform.position);
        Vector3 newPos = new Vector3(0,ChapterPosition[Chapter_Index - 1],0);
        // Springs the grid panel toward the current page's offset with strength 5.
        SpringPanel.Begin(m_UIGridPannel, newPos, 5);
    }
    protected void OnExit()
    {
        LVEventListener.RemoveListener("OnExitFriendView",this);
        LVEventListener.RemoveListener("OnShowPlayer", this);
        LVEventListener.RemoveListener("OnGotoTown", this);
		LVEventListener.RemoveListener("OnGotoCrackOfTime", this);
		LVEventListener.RemoveListener("OnExitGame",this);
		LVEventListener.RemoveListener("OnCancelExit",this);
        LVEventListener.RemoveListener("OnRightArrow", this);
        LVEventListener.RemoveListener("OnLeftArrow", this);

        DHNotificationCenter.instance.RemoveObserver(this, "OnFinisiList");
    }
    private void ResetListCount()
    {
            // Integer division plus one: 10 items give 10 / 4 + 1 = 3 pages, and 8 items also give
            // 3.
            SingltonBase<DHGlobal>.Instance.g_iUIGridCount = (nCountToTal / 4) + 1;
            m_iuCounttext.text = "(" + Chapter_Index + "/" + SingltonBase<DHGlobal>.Instance.g_iUIGridCount + ")";
    }
    void OnExitFriendView()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_objMainLobby.SetActive(true);
		m_objViewPlayer.SetActive(false);
	}
    #region CallBackFunction

    void OnFinisiList(object onj)
    {
        nCountToTal = (int)onj;
        ResetListCount();
    }
    void OnLeftArrow()
    {
        // Stops at page 1 so ChapterPosition[Chapter_Index - 1] stays in range.
        Chapter_Index--;
        if (Chapter_Index <= 1)
        {
            Chapter_Index = 1;
        }
        m_iuCounttext.text = "(" + Chapter_Index + "/" + SingltonBase<DHGlobal>.Instance.g_iUIGridCount + ")";

        Vector3 uiOffset = m_UIGridPannel.transform.worldToLocalMatrix.MultiplyPoint3x4(m_UIGridPannel.transform.position);
        Vector3 newPos = new Vector3(0, ChapterPosition[Chapter_Index - 1], 0);
        SpringPanel.Begin(m_UIGridPannel, newPos, 5);
    }
    void OnRightArrow()
    {
        // With 3 pages, a press on page 3 moves to 4 and is clamped back to 3.
        Chapter_Index++;
        // Clamped above at the page count, and kept between 1 and the length of ChapterPosition.
        if (Chapter_Index >= SingltonBase<DHGlobal>.Instance.g_iUIGridCount)
        {
            Chapter_Index = SingltonBase<DHGlobal>.Instance.g_iUIGridCount;
        }
        if (Chapter_Index > ChapterPosition.Length)
        {
            Chapter_Index = ChapterPosition.Length;
        }
        if (Chapter_Index < 1)
        {
            Chapter_Index = 1;
        }
        m_iuCounttext.text = "(" + Chapter_Index + "/" + SingltonBase<DHGlobal>.Instance.g_iUIGridCount + ")";

        Vector3 uiOffset = m_UIGridPannel.transform.worldToLocalMatrix.MultiplyPoint3x4(m_UIGridPannel.transform.position);
        Vector3 newPos = new Vector3(0, ChapterPosition[Chapter_Index - 1], 0);
        SpringPanel.Begin(m_UIGridPannel, newPos, 5);
    }
    void OnGotoTown()
    {
		SingltonBase<DHGlobal>.Instance.AddRestOfMana_HP();

		DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
		if( string.IsNullOrEmpty(DHGlobal.m_LoadingSceneName) )
			DHGlobal.m_LoadingSceneName = "DHCrackOfTimeLobby";
		
		DHGlobal.m_LoadingSceneName = "DHTown_";
		Application.LoadLevel("DHLoaderScene");
    }
    void OnGotoCrackOfTime()
    {
        Application.LoadLevel("TimeAttackLvScene");
    }
    void OnShowPlayer(string strPlayerName)
    {
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        m_objMainLobby.SetActive(false);
        m_objViewPlayer.SetActive(true);
        // Panels are switched before the name is passed on, so the view component receives it
        // while active.
        m_objViewPlayer.GetComponent<DHVisitTimeAttackPlayer>().OnShowPlayer(strPlayerName);
    }
	
	void LateUpdate() {

		// The first Escape sets m_bGameExit and loads the town through the loader scene; a press
		// while the flag is set clears it through OnCancelExit instead.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if( !SingltonBase<DHGlobal>.Instance.m_bGameExit)
			{
				SingltonBase<DHGlobal>.Instance.m_bGameExit = true;
				OnExitGamePopup();
				return;
			}
			else 
			{
				OnCancelExit();
			}
		}
	}


	void OnExitGame()
	{
		// Time scale is reset to 1 and audio unpaused before leaving through OnGotoTown.
		Time.timeScale = 1f;
		AudioListener.pause = false;
		OnGotoTown();
	}
	void OnCancelExit()
	{
		SingltonBase<DHGlobal>.Instance.m_bGameExit = false;
		Time.timeScale = 1f;
		AudioListener.pause = false;
		Debug.Log ("OnCancelExit");
	}
	void OnExitGamePopup()
	{
		// Same scene hand-off as OnGotoTown, without the AddRestOfMana_HP call.
		DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
		
		DHGlobal.m_LoadingSceneName = "DHTown_";
		Application.LoadLevel("DHLoaderScene");
	}







    #endregion
}
