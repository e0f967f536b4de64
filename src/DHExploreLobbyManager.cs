/*
 * Runs the explore-mode lobby screen. Awake sets the global game mode, OnEnable makes sure one
 * UISoundManager exists, and the screen switches between a main lobby panel and a player view
 * panel. Start registers button handlers by name and a list-finished observer, builds 30 vertical
 * scroll targets and springs the grid panel to chapter 1; OnDestroy removes the same
 * registrations. The count arriving through OnFinisiList sets a page total in DHGlobal, which the
 * arrow handlers use to page the grid. The town and Escape handlers leave through the loader scene
 * with DHTown_ as its target.
 */
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;
using UnityEngine;


 public class DHExploreLobbyManager : MonoBehaviour, ISoundMessage
    {
        public GameObject m_objMainLobby;
        public GameObject m_objViewPlayer;
        public GameObject m_UIGridPannel;
       public UILabel   m_iuCounttext;

        public DHExploreLobbyLoadText m_ExploreLobbyLoadText;

        /// <summary>
        /// Item total delivered by OnFinisiList; zero until that notification arrives.
        /// </summary>
        int nCountToTal =0;
        /// <summary>
        /// Y targets for the grid panel, one per chapter page, filled in Initialize.
        /// </summary>
        int[] ChapterPosition;
        /// <summary>
        /// One-based page number, so ChapterPosition is always indexed with Chapter_Index - 1.
        /// </summary>
        int Chapter_Index = 1;

        void OnDestroy()
        {
            // Unregisters every listener and observer added in Initialize, so a destroyed lobby is
            // not called again.
            OnExit();
        }

        void Start () {
            Initialize(); // 초기화 
            StartCoroutine("OnRemoveAds");
        }

        IEnumerator OnRemoveAds()
        {
            // Banners are hidden once now and again after 25 seconds, which covers a banner that
            // shows up later.
            SingltonBase<DHGlobal>.Instance.OnTopLeftBannerHide();
            SingltonBase<DHGlobal>.Instance.OnBottmeLeftBannerHide();

            yield return new WaitForSeconds(25.0f);
            SingltonBase<DHGlobal>.Instance.OnTopLeftBannerHide();
            SingltonBase<DHGlobal>.Instance.OnBottmeLeftBannerHide();

        }

        void Update () {
        }

        void OnEnable()
        {
            m_objMainLobby.SetActive(true);
            m_objViewPlayer.SetActive(false);
            // OnCreateSound names its instance "UISoundManager", so this lookup finds it on later
            // enables and no second manager is made.
            GameObject soundManger = GameObject.Find("UISoundManager");

            if (soundManger == null)
            {
                OnCreateSound();
            }


        }       


        protected void OnCreateSound()
        {
            SingltonBase<DHGlobal>.Instance.g_bMenuScene = true;

            GameObject soundManager = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("UISoundManager"), Vector3.zero, Quaternion.identity);
            soundManager.GetComponent<DHUISoundManager>().ChangeBGM("Sound/BGM/into-battle-we-march");
            soundManager.name = "UISoundManager";
            soundManager.GetComponent<DHUISoundManager>().CreateEF();

        }

        void Awake()
        {
            SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.EXPLORE_LOBBY;
        }

        public void CrateText()
        {
            m_ExploreLobbyLoadText =  GetComponent<DHExploreLobbyLoadText>();
        }

        public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
        {
            Noti_Player info = new Noti_Player();
            info.player = gameObject;
            info.playerEvent = DHPlayerEvent.Create(EventType);
            DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", info);
        }

        protected void Initialize()
        {

            CrateText();
            // Each name is registered on this component, matching a handler method below; OnExit
            // must remove the same set.
            LVEventListener.AddListener("OnExitFriendView", this);
            LVEventListener.AddListener("OnShowPlayer", this);
            LVEventListener.AddListener("OnGotoTown", this);
            LVEventListener.AddListener("OnGotoExploreList", this);
            LVEventListener.AddListener("OnExitGame", this);
            LVEventListener.AddListener("OnCancelExit", this);

            LVEventListener.AddListener("OnRightArrow", this);
            LVEventListener.AddListener("OnLeftArrow", this);

            DHNotificationCenter.instance.AddObserver(this, OnFinisiList, "OnFinisiList");
            

            ChapterPosition = new int[30];


            // Pages are 390 units apart starting at -220: page 1 is -220, page 2 is 170, page 30
            // is 11090.
            for(int i= 0 ; i < 30;i++)
            {
                ChapterPosition[i] = -220 + (i * 390);
            }
            Vector3 localSpace = m_UIGridPannel.transform.worldToLocalMatrix.MultiplyPoint3x4(m_UIGridPannel.transform.position);
            Vector3 targetSpace = new Vector3(0, ChapterPosition[Chapter_Index-1], 0);

            // NGUI's SpringPanel animates the panel toward the target position with strength 5
            // instead of jumping there.
            SpringPanel.Begin(m_UIGridPannel, targetSpace, 5);


        }

        protected void OnExit()
        {
            LVEventListener.RemoveListener("OnExitFriendView", this);
            LVEventListener.RemoveListener("OnShowPlayer", this);
            LVEventListener.RemoveListener("OnGotoTown", this);
            LVEventListener.RemoveListener("OnGotoExploreList", this);            
            LVEventListener.RemoveListener("OnExitGame", this);
            LVEventListener.RemoveListener("OnCancelExit", this);

            LVEventListener.RemoveListener("OnRightArrow", this);
            LVEventListener.RemoveListener("OnLeftArrow", this);

			DHNotificationCenter.instance.RemoveObserver(this, "OnFinisiList");
        }


        void ResetListCount()
        {
            // Four items make one page, so 9 items give 9 / 4 + 1 = 3 pages and the label reads
            // "(1/3)".
            SingltonBase<DHGlobal>.Instance.g_iUIGridCount = (nCountToTal / 4) + 1; // 하나의 챕터에 틀 갯수를 4개씩으로 나눔
            m_iuCounttext.text = "(" + Chapter_Index + "/" + SingltonBase<DHGlobal>.Instance.g_iUIGridCount + ")";
        }

        void OnExitFriendView()
        {
            OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
            m_objMainLobby.SetActive(true);
            m_objViewPlayer.SetActive(false);
        }

        void OnFinisiList(object  onj)
        {
            // The payload must be a boxed int, or this cast throws.
            nCountToTal = (int)onj;

            ResetListCount();

        }

        void OnLeftArrow()
        {
            // Stepping back from page 1 gives 0, which is clamped to 1, so the panel stays at
            // -220; from page 3 it goes to page 2 and springs to 170.
            Chapter_Index--;
            if(Chapter_Index <= 1)
            {
                Chapter_Index = 1;
            }

            m_iuCounttext.text = "(" + Chapter_Index + "/" + SingltonBase<DHGlobal>.Instance.g_iUIGridCount + ")";
            Vector3 localSpace = m_UIGridPannel.transform.worldToLocalMatrix.MultiplyPoint3x4(m_UIGridPannel.transform.position);
            Vector3 targetSpace = new Vector3(0, ChapterPosition[Chapter_Index - 1], 0);

            SpringPanel.Begin(m_UIGridPannel, targetSpace, 5);


        }

        void OnRightArrow()
        {
            Chapter_Index++;
            // Clamps to g_iUIGridCount, which ResetListCount sets to (nCountToTal / 4) + 1; until
            // OnFinisiList arrives that global keeps whatever an earlier scene left in it. The
            // index is also kept between 1 and the length of ChapterPosition.
            if ( Chapter_Index >= SingltonBase<DHGlobal>.Instance.g_iUIGridCount )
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

            Vector3 localSpace = m_UIGridPannel.transform.worldToLocalMatrix.MultiplyPoint3x4(m_UIGridPannel.transform.position);
            // With three pages, pressing right on page 3 keeps the index at 3 and springs back to
            // ChapterPosition[2], which is 560.
            Vector3 targetSpace = new Vector3(0, ChapterPosition[Chapter_Index - 1], 0);

            SpringPanel.Begin(m_UIGridPannel, targetSpace, 5);


        }


        void OnGotoTown()
        {
            // Unlike OnExitGamePopup, this path calls AddRestOfMana_HP before leaving.
            SingltonBase<DHGlobal>.Instance.AddRestOfMana_HP();
            // The current target is kept as the previous scene name before the loader is pointed
            // at the town.
            DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
            if (string.IsNullOrEmpty(DHGlobal.m_LoadingSceneName))
                    DHGlobal.m_LoadingSceneName =  "ExploreModeLobby";
            DHGlobal.m_LoadingSceneName =  "DHTown_";
            Application.LoadLevel("DHLoaderScene");
        }

        void OnGotoExploreList()
        {
            // Loads the list scene directly, without the loader scene or any change to DHGlobal's
            // scene names.
            Application.LoadLevel("ExploreLIstScene");
        }


        void OnShowPlayer(string strPlayerName)
        {
            OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
            m_objMainLobby.SetActive(false);
            m_objViewPlayer.SetActive(true);
            // The picked player's name is passed on to the view panel after the panels are
            // swapped; OnExitFriendView swaps them back.
            m_objViewPlayer.GetComponent<DHVisitExploreModePlayer>().OnShowPlayer(strPlayerName);

        }

        private void LateUpdate()
        {

            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // m_bGameExit is shared through DHGlobal: the first Escape sets it and leaves for
                // the town, and a later Escape while it is still set clears it through
                // OnCancelExit.
                if (!SingltonBase<DHGlobal>.Instance.m_bGameExit)
                {
                    SingltonBase<DHGlobal>.Instance.m_bGameExit = true;
                    OnExitGamePopup();
                }
                else
                {
                    OnCancelExit();
                }
            }
        }

        void OnExitGame()
        {
            // Resets the time scale and audio pause to normal, as OnCancelExit does, before taking
            // the OnGotoTown route.
            Time.timeScale = 1;
            AudioListener.pause = false;

            OnGotoTown();
        }
        void OnCancelExit()
        {
            SingltonBase<DHGlobal>.Instance.m_bGameExit = false;
            Time.timeScale = 1;
            AudioListener.pause = false;
            Debug.Log("OnCancelExit");
        }

        void OnExitGamePopup()
        {
            // Goes to the town through the loader scene like OnGotoTown, but without
            // AddRestOfMana_HP and without resetting the time scale or audio pause.
            DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
            DHGlobal.m_LoadingSceneName = "DHTown_";
            Application.LoadLevel("DHLoaderScene");
        }

    }
