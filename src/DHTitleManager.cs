/*
 * Runs the title screen. Start localizes the tap prompt, hides the popups, registers four event
 * handlers and starts IEAds_EventCheck. That coroutine waits up to two seconds for an event string
 * while pulsing the connecting label, and stores its colon-separated fields in TPlayerPrefs. It
 * then either shows the update popup, when version_check is above BUNDLE_VERSION, or starts
 * OnPressKeyStart. OnPressKeyStart pulses the prompt until a tap, then loads the lobby through
 * MoveDirectScene unless the update popup is up. Escape opens or closes the quit popup, which
 * freezes time and audio once shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DungeonHunterContent;
using DungeonDLL;
using UnityEngine;
using GameStatics;

public class DHTitleManager : DHUIManagerBase,ISoundMessage
{   
    public GameObject   m_objLv          = null;
    /// <summary>
    /// Pulsed while the event request is pending, and hidden again when the request finishes or the
    /// two-second limit runs out.
    /// </summary>
    public UILabel      m_uiConnet      = null;
    /// <summary>
    /// Update popup; while it is active, Escape quits the app outright and a tap in OnPressKeyStart
    /// does not load the lobby.
    /// </summary>
    public GameObject   m_ObjTestPopUp  = null;
    public GameObject   m_PathOKBtn;
    public GameObject   m_PatchPopup;
    public UILabel      m_uiPatch;     
    public UISlider     m_PachSlider;  
    /// <summary>
    /// Tap prompt; Start sets its text by language, and OnPressKeyStart enables it and pulses its
    /// alpha.
    /// </summary>
    public UILabel      m_uiPressAniKey;
    public GameObject   m_QuitPopup;
    
    private DHTitleLoadText m_DhtitleLoadText = null;
    private Dictionary<string, object> dicBundleList;
    /// <summary>
    /// Fields of the last event response split on ':'; index 0 is parsed as an int, 1 to 4 are
    /// stored as strings, and index 5 is parsed as a flag value.
    /// </summary>
    private string[] strperiod;
    /// <summary>
    /// Compared with DHGlobal's BUNDLE_VERSION in IEAds_EventCheck; only a value above it shows the
    /// update popup.
    /// </summary>
    private int version_check = 1;

    void OnDisable() 
    {
    }
    void Awake() 
    {       
    }
    void Start()
    {
        m_objLv.SetActive(false);

        if (DHGlobal.Instance.g_eLangugage == eLangugage.KOREAN)
        {
            m_uiPressAniKey.text = "화면을 터치해주세요";            
        }
        else if (DHGlobal.Instance.g_eLangugage == eLangugage.RUSIAN)
        {
            m_uiPressAniKey.text = "Пожалуйста, коснитесь экрана";
        }
        else
        {
            m_uiPressAniKey.text = "Press to Continue";
        }

        // The prompt stays hidden until OnPressKeyStart enables it.
        m_uiPressAniKey.enabled = false;
        if (m_QuitPopup != null)
        {
            m_QuitPopup.SetActive(false);
        }

        // OnExitGameObject removes these same four names, so the two lists must be changed
        // together.
        LVEventListener.AddListener("OnCancelExit", this);
        LVEventListener.AddListener("OnExitGame", this);
        LVEventListener.AddListener("OnGotoLobby", this);
        LVEventListener.AddListener("OnPatchStart", this);

        // Cached before any popup is filled, because the quit and update popups take their
        // localized text from it.
        m_DhtitleLoadText = GetComponent<DHTitleLoadText>();
        bool bPatched = TPlayerPrefs.GetBool("ON_SETUP", false);
        m_uiPatch.enabled = false;
        m_PachSlider.enabled = false;
        m_PathOKBtn.SetActive(false);
        m_PatchPopup.SetActive(false);
        bPatched = true;
        string strPlayerName = TPlayerPrefs.GetString("PlayerName", string.Empty);        
        StartCoroutine("IEAds_EventCheck");
    }

    IEnumerator IEAds_EventCheck()
    {
        TPlayerPrefs.SetBool("NetReceiveDone", false);
        TPlayerPrefs.SetBool("PushEventchk", false);

        string jsonText = string.Empty;
        float fColor    = 0.0f;
        float t         = 0.0f;
        bool bSwitch    = false;

        m_uiConnet.color =  new Color(1.0f, 1.0f, 1.0f, 0.0f);
        m_uiConnet.enabled = true;
        WWW webRequest = new WWW(DHGlobal.Instance.GetURL(eURLMode.CHECK_EVENT));

        // The request gets at most two seconds. t grows by twice deltaTime, so at 60 fps it gains
        // about 0.033 per frame and each fade in or out takes about 30 frames (0.5 s), one full
        // pulse per second.
        float fTime = Time.time + 2.0f;
        while (webRequest.isDone == false && fTime - Time.time > 0)
        {            
            m_uiConnet.color = new Color(1.0f, 1.0f, 1.0f, fColor);
            if (bSwitch == false)
            {
                fColor = Mathf.Lerp(0.0f, 1.0f, t += Time.deltaTime * 2.0f);

                if (t >= 1.0f)
                {
                    bSwitch = true;
                    t = 0;
                }
            }
            else
            {                
                fColor = Mathf.Lerp(1.0f, 0.0f, t += Time.deltaTime * 2.0f);

                if (t >= 1.0f)
                {
                    bSwitch = false;
                    t = 0;
                }
            }

            yield return null;
        }
        m_uiConnet.enabled = false;

        int iads     = 0;
        int ievent   = 0;
        int ievent1  = 0;
        int ipath    = 0;
        int ipushev  = 0;

        // Parse errors land in the catch, which goes on to the tap prompt like the other failure
        // paths. These include a response with fewer than six ':' fields
        // (IndexOutOfRangeException) or a non-numeric first or sixth field (FormatException).
        try
        {
            bool m_bError = false;

            if (string.IsNullOrEmpty(webRequest.error) == false)
            {
                Debug.Log("---------------------------break---------------------------");
                m_bError = true;
            }

            if (m_bError == false)
            {
                if (string.IsNullOrEmpty(webRequest.error) == true || string.IsNullOrEmpty(webRequest.text) == false)
                {
                    jsonText = webRequest.text;

                    if (jsonText != null)
                    {
                        // For a response "3:1:15:2:28:1", s3_ievent becomes 3, the four middle
                        // strings are stored as they are, and the last field 1 is above 0, so
                        // event_1_plus_1 is set to true; 0 or less sets it false.
                        strperiod = jsonText.Split(':');                        
                        TPlayerPrefs.SetInt("s3_ievent", int.Parse(strperiod[0]));                        
                        TPlayerPrefs.SetString("s2m1", strperiod[1]);
                        TPlayerPrefs.SetString("s2d1", strperiod[2]);
                        TPlayerPrefs.SetString("s2m2", strperiod[3]);
                        TPlayerPrefs.SetString("s2d2", strperiod[4]);

                        if (strperiod[5] != null)
                        {
                            int pluse = int.Parse(strperiod[5]);
                            if (pluse > 0)
                            {
                                TPlayerPrefs.SetBool("event_1_plus_1", true);
                            }
                            else
                            {
                                TPlayerPrefs.SetBool("event_1_plus_1", false);
                            }
                        }
                        Debug.Log("version_check>>>>" + version_check);
                        // With version_check at 1, any BUNDLE_VERSION of 1 or more goes to the tap
                        // prompt. On the popup path no prompt coroutine is started here;
                        // OnGotoLobby starts it.
                        if (version_check <= DHGlobal.Instance.BUNDLE_VERSION)
                        {        
                            m_ObjTestPopUp.SetActive(false);
                            StartCoroutine("OnPressKeyStart");
                        }
                        else
                        {
                            OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
                            m_ObjTestPopUp.GetComponent<DHworldMap_NotiPopUp>().SetText(m_DhtitleLoadText.GetList(eTitle.EXPLANE_YOUHAVE_UPDATE_FILE), m_DhtitleLoadText.GetList(eTitle.OK), m_DhtitleLoadText.GetList(eTitle.Title));
                            m_ObjTestPopUp.SetActive(true);
                         
                        }
                    }
                    else
                    {
                        m_ObjTestPopUp.SetActive(false);
                        StartCoroutine("OnPressKeyStart");
                    }
                    
                }
                else 
                {
                    m_ObjTestPopUp.SetActive(false);
                    StartCoroutine("OnPressKeyStart");
                }
            }
            else
            {
                m_ObjTestPopUp.SetActive(false);
                StartCoroutine("OnPressKeyStart");
            }
        }
        catch (Exception e)
        {
            Debug.Log("erro+r" + e);          
            m_ObjTestPopUp.SetActive(false); 
            StartCoroutine("OnPressKeyStart");           
        }
    }
    void OnPatchStart()
    {
    }

    /// <summary>
    /// Removes the four listeners added in Start so notifications stop reaching this object once it
    /// leaves.
    /// </summary>
    protected override void OnExitGameObject()
    {       
        LVEventListener.RemoveListener("OnCancelExit", this);
        LVEventListener.RemoveListener("OnExitGame",   this);
        LVEventListener.RemoveListener("OnPatchStart", this);
        LVEventListener.RemoveListener("OnGotoLobby",  this);
    }
   
    /// <summary>
    /// Wraps the event type in a Noti_Player that carries this GameObject and posts it under
    /// PLAYER_NOTIFICATION; every button press in this class goes through here.
    /// </summary>
    public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
    {
        DungeonDLL.Noti_Player cNotiData = new DungeonDLL.Noti_Player();
        cNotiData.player = this.gameObject;
        cNotiData.playerEvent = DHPlayerEvent.Create(EventType);
        DungeonDLL.DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", cNotiData);

    }

    IEnumerator OnDelaytime()
    {
        m_uiPressAniKey.enabled = true;
        m_uiPressAniKey.text = "Optimizing Game.";

        bool isShown = false;
        float fTime = Time.time + 3.0f;

        int nCount = 0;
        // isShown is set on the first pass, so the body runs once. nCount 0 picks the default
        // text, and after 0.25 s OnPressKeyStart starts.
        while (fTime - Time.time > 0 && isShown == false)
        {
            isShown = true;
            switch (nCount)
            {
                case 1:
                    m_uiPressAniKey.text = " Optimizing Game..";
                    break;
                case 2:
                    m_uiPressAniKey.text = "  Optimizing Game...";
                    break;
                case 3:
                    m_uiPressAniKey.text = "   Optimizing Game....";
                    break;
                default:
                    m_uiPressAniKey.text = "Optimizing Game.";
                    break;
                    
            }

            ++nCount;
            if (nCount > 3)
            {
                nCount = 0;
            }

            yield return new WaitForSeconds(0.25f);
        }

        StartCoroutine("OnPressKeyStart");
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // While the update popup is up, Escape quits at once instead of offering the quit
            // popup.
            if (m_ObjTestPopUp.activeInHierarchy == true)
            {
                Application.Quit();
            }
            else if (false == m_QuitPopup.activeInHierarchy)
            {         
                // 게임 종료 팝업 띄우기.
                OnShowExitPopup();
            }
            else
            {                
                // 게임 종료 팝업 닫기.
                OnCancelExit();
            }
        }
    }
    /// <summary>
    /// Stops OnQuitGame first. If the popup is still inside its 0.6 s wait, that coroutine can no
    /// longer freeze time after this method restores it.
    /// </summary>
    void OnCancelExit()
    {
        StopCoroutine("OnQuitGame");
        Time.timeScale = 1;
        AudioListener.pause = false;
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        DHGlobal.Instance.m_bGameExit = false;
        m_QuitPopup.SetActive(false);
    }

    /// <summary>
    /// Opens the quit popup and waits until its animation stops playing or 0.6 s pass, whichever
    /// comes first. It then sets timeScale to 0 and pauses all audio until OnCancelExit resets
    /// both.
    /// </summary>
    IEnumerator OnQuitGame()
    {     
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS); 
        m_QuitPopup.SetActive(true);
        m_QuitPopup.GetComponent<DHworldMap_NotiPopUp>().SetText(m_DhtitleLoadText.GetList(eTitle.CONTENT), m_DhtitleLoadText.GetList(eTitle.OK), m_DhtitleLoadText.GetList(eTitle.Title));
        float fTime = Time.time + 0.6f;
        while (m_QuitPopup.GetComponent<DHworldMap_NotiPopUp>().m_Animation.isPlaying == true && fTime - Time.time > 0)
        {
            yield return new WaitForEndOfFrame();
        }

        Time.timeScale = 0;
        AudioListener.pause = true;
    }

    private void OnShowExitPopup()
    {
        StartCoroutine("OnQuitGame");
    }
    /// <summary>
    /// Hides the update popup and starts the tap prompt; with the popup hidden, the next tap loads
    /// the lobby.
    /// </summary>
    void OnGotoLobby()
    {
        m_ObjTestPopUp.SetActive(false);
        StartCoroutine("OnPressKeyStart");
    }

    void OnExitGame()
    {
        Application.Quit();
    }

    public IEnumerator OnPressKeyStart()
    {
        Debug.Log("============" + string.IsNullOrEmpty((TPlayerPrefs.GetString("PlayerName", string.Empty))));
        // The blacklist check runs only when a player name has been saved; it runs alongside the
        // prompt and is not waited for.
        if (string.IsNullOrEmpty((TPlayerPrefs.GetString("PlayerName", string.Empty))) == false)
        {
            StartCoroutine(DHGlobal.Instance.IECheckBlackList());
        }
       
        float fColor    = 0.0f;
        float t         = 0.0f;

        DHGlobal.Instance.OnTopLeftBannerHide();
        DHGlobal.Instance.OnBottmeLeftBannerHide();
                
        bool bSwitch        = false;
        bool bTouchScreen   = false;

        m_uiPressAniKey.color =  new Color(1.0f, 1.0f, 1.0f, 0.0f);
        m_uiPressAniKey.enabled = true;

        // t grows by plain deltaTime here, so each fade takes about 1 s and a full pulse about 2
        // s, half the speed of the connecting label.
        while (bTouchScreen == false)
        {
            m_uiPressAniKey.color = new Color(1.0f, 1.0f, 1.0f, fColor);
            if (bSwitch == false)
            {
                fColor = Mathf.Lerp(0.0f, 1.0f, t += Time.deltaTime);

                if (t >= 1.0f)
                {
                    bSwitch = true;
                    t = 0;
                }
            }
            else
            {                
                fColor = Mathf.Lerp(1.0f, 0.0f, t += Time.deltaTime );

                if (t >= 1.0f)
                {
                    bSwitch = false;
                    t = 0;
                }
            }
            // GetMouseButton is true for a held button, so a press still down when this starts
            // ends the loop on its first frame. Taps are ignored while m_bGameExit is set.
            if (Input.GetMouseButton(0)==true && DHGlobal.Instance.m_bGameExit == false)
            {
                bTouchScreen = true;
            }
            yield return new WaitForEndOfFrame();
        }

        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
          
        // If the update popup is showing, the tap only posts the button event and the scene stays.
        if (m_ObjTestPopUp.activeInHierarchy == false)
        {
            MoveDirectScene("DHLobby");
        }
    }

    

    /// <summary>
    /// Saves the current loading target as the previous one and sets the requested scene as the new
    /// target. Only after both static fields are set does it additively load DHAdsLoaderScene.
    /// </summary>
    void MoveDirectScene(string SceneName)
    {
        DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
        DHGlobal.m_LoadingSceneName     = SceneName;
        Application.LoadLevelAdditive("DHAdsLoaderScene");
    }

    /// <summary>
    /// Destroys the banner, requests an interstitial unless noadsok is set, then polls each frame
    /// for up to 2 s to show one. For Korean, the interstitial is requested only when s3_iads is
    /// above 0.
    /// </summary>
    IEnumerator OnAdsCheck()
    {
        DHGlobal.Instance.DestoryAdMobBanner();

        int iIndexAds           = TPlayerPrefs.GetInt("s3_iads", 0);
        bool m_bAds             = false;

        float fTime = Time.time + 2.0f;
        if (TPlayerPrefs.GetBool("noadsok", false) == false)
        {
            // 광고 삽입.
            if (DHGlobal.Instance.g_eLangugage == eLangugage.KOREAN)
            {
                if (iIndexAds > 0)
                {                   
                    DHGlobal.Instance.RequestInterstitial();                    
                }
            }
            else
            {
                // AdMob로딩.
                DHGlobal.Instance.RequestInterstitial(); 
            }
        }

        // m_bAds ends the wait early; if nothing sets it, the loop simply runs out after 2 s.
        while (fTime - Time.time > 0 && m_bAds == false)
        {
            if (DHGlobal.Instance.g_eLangugage == eLangugage.KOREAN)
            {
                if (TPlayerPrefs.GetBool("noadsok", false) == false)
                {
                    // Korean with s3_iads above 0 waits for the requested interstitial to finish
                    // loading. At 0 or below it shows the other plugin's interstitial at once.
                    // With noadsok set, nothing in this branch sets m_bAds, so the loop runs the
                    // full 2 s.
                    if (iIndexAds > 0)
                    {
                        if (DHGlobal.Instance.OnIsLoading() == true)
                        {
                            // AdMob광고 보여주기.
                            DHGlobal.Instance.OnCenterAdsShowAdMob();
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
                if (TPlayerPrefs.GetBool("noadsok", false) == false)
                {
                    if (DHGlobal.Instance.OnIsLoading() == true)
                    {
                        // AdMob광고 보여주기.
                        DHGlobal.Instance.OnCenterAdsShowAdMob();
                        m_bAds = true;
                    }
                }
                else
                {
                    // With noadsok set, non-Korean players leave the loop on the first frame.
                    m_bAds = true;                    
                }
            }

            yield return new WaitForEndOfFrame();
        }
    }
}
