/*
 * Fills a scroll grid with one entry for each of ten boss-raid stages each time the object is
 * enabled, and empties it again on disable. Each entry is a prefab instance whose BossRaidList
 * fields are filled from the matching BossRaidTable row. The entry is locked or unlocked by a
 * stored score. Texts come from the DHBossRaidLoadText component on m_BossRaidLobbyManager, and
 * reward lines are built by GetRewad. Because Unity calls OnEnable before Start on first
 * activation, Initialze looks up every reference it needs itself.
 */
using UnityEngine;

public class DHUIGridBossRaidScene : MonoBehaviour {
    
    public Transform m_BossRaidLobbyManager;
    public UIGrid m_grid;
    protected UIScrollView m_PanelDragger;
    DHBossRaidLoadText m_DHBossRaidLoadText;
    // Use this for initialization
    void Start()
    {
        // Registered under "MovetoBossScene"; the same name is removed in OnDestroy.
        LVEventListener.AddListener("MovetoBossScene", this);
        
        m_grid = transform.GetComponent<UIGrid>();
        m_PanelDragger = transform.parent.GetComponent<UIScrollView>();
        if (m_DHBossRaidLoadText == null)
        {
            m_DHBossRaidLoadText = m_BossRaidLobbyManager.GetComponent<DHBossRaidLoadText>();
        }
    }

    private void OnEnable()
    {
        Initialze();
    }

    /// <summary>
    /// Returns false without doing anything when no grid is known. Otherwise it destroys every
    /// child entry and resets the scroll view, grid layout and parent panel.
    /// </summary>
    public bool ClearGrid()
    {
        if (m_grid == null)
        {
            return false;
        }

        foreach (Transform child in m_grid.transform)
        {
            Destroy(child.gameObject);
        }
        m_PanelDragger.ResetPosition();
        m_grid.GetComponent<UIGrid>().Reposition();
        m_grid.transform.parent.GetComponent<UIPanel>().Refresh();
        return true;
    }

    private void OnDisable()
    {
        // Emptying on disable keeps the next OnEnable from stacking a second set of ten entries.
        ClearGrid();
    }

    private void OnDestroy()
    {
        LVEventListener.RemoveListener("MovetoBossScene", this);
    }

    /// <summary>
    /// Each reference is looked up only if still null, so this works whether or not Start has run.
    /// </summary>
    public void Initialze()
    {
        if (m_grid == null)
        {
            m_grid = transform.GetComponent<UIGrid>();
        }

        if (m_PanelDragger == null)
        {
            m_PanelDragger = transform.parent.GetComponent<UIScrollView>();
        }

        if (m_DHBossRaidLoadText == null)
        {
            m_DHBossRaidLoadText = m_BossRaidLobbyManager.GetComponent<DHBossRaidLoadText>();
        }

        // Creates and loads the CSV pool if nothing has loaded it yet, since the entries read
        // BossRaidTable.
        if (DHGlobal.s_ScriptCSVPool == null)
        {
            DHGlobal.s_ScriptCSVPool = new DHCSVDataPool();
            DHGlobal.s_ScriptCSVPool.LoadCSV();
        }

        // Stages 1 to 10 map to keys "max_normal_score1_9" to "max_normal_score10_9". A stored
        // score above 0 unlocks that stage; a missing key reads 0 and locks it.
        for (int i = 1; i <= 10; i++)
        {
            if (TPlayerPrefs.GetInt("max_normal_score" + i + "_" + 9, 0) > 0)
            {
                OnSetUIGridList(i, false);
            }
            else
            {
                OnSetUIGridList(i, true);
            }
        }

    }

    /// <summary>
    /// The index must be a valid BossRaidTable key, since every row field is read with it.
    /// </summary>
    public void OnSetUIGridList(int index, bool InbLock)
    {        
        // Loads the entry prefab and creates it at the origin; parenting and local transform are
        // set further down.
        GameObject tmpGO = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIGrid/BossRaid_Element"), Vector3.zero, Quaternion.identity);
        tmpGO.GetComponent<BossRaidList>().m_SceneName = DHGlobal.s_ScriptCSVPool.BossRaidTable[index].BossSceneName;
        // The scene name and stage index are stored on the entry itself.
        tmpGO.GetComponent<BossRaidList>().StageIndex = index;
        // 보상 설정
        tmpGO.GetComponent<BossRaidList>().m_uilabelBossRewardLv.text = GetRewad(DHGlobal.s_ScriptCSVPool.BossRaidTable[index].strReward, DHGlobal.s_ScriptCSVPool.BossRaidTable[index].strRewardLv);        
        // 스코어
        tmpGO.GetComponent<BossRaidList>().m_uilabelHeroScore.text = m_DHBossRaidLoadText.GetList(eBossRaidtxt.HERO_SCORE) + "\n1~" + DHGlobal.s_ScriptCSVPool.BossRaidTable[index].HeroScore;
        // 버튼에 글씨 넣기
        tmpGO.GetComponent<BossRaidList>().m_uilabelButton.text = m_DHBossRaidLoadText.GetList(eBossRaidtxt.ATTACK);
        // 보스 그림
        tmpGO.GetComponent<BossRaidList>().m_sprBossStageBG.spriteName = DHGlobal.s_ScriptCSVPool.BossRaidTable[index].sprBoss;
        // Stages 5 and above get the "popup" background sprite; stages 1 to 4 get "bg".
        if(5 <= index)
        {
            tmpGO.GetComponent<BossRaidList>().m_bg.spriteName = "popup";
        }
        else
        {
            tmpGO.GetComponent<BossRaidList>().m_bg.spriteName = "bg";
        }
       
        // A locked entry shows the lock object and hides the attack button; an unlocked one does
        // the reverse.
        if (InbLock)
        {
            tmpGO.GetComponent<BossRaidList>().m_objLock.SetActive(true);
            tmpGO.GetComponent<BossRaidList>().m_objButton.SetActive(false);
        }
        else
        {
            tmpGO.GetComponent<BossRaidList>().m_objLock.SetActive(false);
            tmpGO.GetComponent<BossRaidList>().m_objButton.SetActive(true);
        }

        // The level-limit text uses the Korean column when the game language is HANGLE, and the
        // English column for every other language.
        if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE)
        {
            tmpGO.GetComponent<BossRaidList>().m_uiLabeLimiLevel.text = DHGlobal.s_ScriptCSVPool.BossRaidTable[index].hangle;
        }
        else
        {
            tmpGO.GetComponent<BossRaidList>().m_uiLabeLimiLevel.text = DHGlobal.s_ScriptCSVPool.BossRaidTable[index].english;
        }
        
        // After parenting, scale, position and rotation are reset so the grid alone places the
        // entry.
        tmpGO.transform.parent = m_grid.transform;
        tmpGO.transform.localScale = Vector3.one;
        tmpGO.transform.localPosition = Vector3.zero;
        tmpGO.transform.localRotation = Quaternion.identity;
        // The entry takes the layer of the grid's parent so the same UI camera renders it.
        tmpGO.layer = m_grid.transform.parent.gameObject.layer;
        
        if (m_grid == null)
        {
            m_grid = transform.GetComponent<UIGrid>();
        }

        if (m_PanelDragger == null)
        {
            m_PanelDragger = transform.parent.GetComponent<UIScrollView>();
        }

        // Asks the grid to reposition its children on its next update rather than at once.
        m_grid.repositionNow = true;
        m_PanelDragger.ResetPosition();
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Builds a reward line from a type ("wp", "rg", "armor" or "gem") and a grade ("B", "A" or
    /// "S"). For example, ("gem", "A") gives the GEM text, a new line, " (B~A)" and the GET text.
    /// Any other type or grade returns null.
    /// </summary>
    private string GetRewad(string RewadType, string rewardLv)
    {
        switch (RewadType)
        {
            case ("wp"):
                {
                    switch (rewardLv)
                    {
                        // Grade B shows the range C~B, grade A shows B~A, and grade S shows A~S;
                        // the same mapping repeats for every type below.
                        case ("B"):
                            {
                                return m_DHBossRaidLoadText.GetList(eBossRaidtxt.WP) + "\n (C~B)" + m_DHBossRaidLoadText.GetList(eBossRaidtxt.GET);
                            }
                        case ("A"):
                            {
                                return m_DHBossRaidLoadText.GetList(eBossRaidtxt.WP) + "\n (B~A)" + m_DHBossRaidLoadText.GetList(eBossRaidtxt.GET);
                            }
                        case ("S"):
                            {
                                return m_DHBossRaidLoadText.GetList(eBossRaidtxt.WP) + "\n (A~S)" + m_DHBossRaidLoadText.GetList(eBossRaidtxt.GET);
                            }
                        default:
                            {
                                return null;
                            }
                    }
                }
            case ("rg"):
                {
                    switch (rewardLv)
                    {
                        case ("B"):
                            {
                                return m_DHBossRaidLoadText.GetList(eBossRaidtxt.RG) + "\n (C~B)" + m_DHBossRaidLoadText.GetList(eBossRaidtxt.GET);
                            }
                        case ("A"):
                            {
                                return m_DHBossRaidLoadText.GetList(eBossRaidtxt.RG) + "\n (B~A)" + m_DHBossRaidLoadText.GetList(eBossRaidtxt.GET);
                            }
                        case ("S"):
                            {
                                return m_DHBossRaidLoadText.GetList(eBossRaidtxt.RG) + "\n (A~S)" + m_DHBossRaidLoadText.GetList(eBossRaidtxt.GET);
                            }
                        default:
                            {
                                return null;
                            }
                    }
                }
            case ("armor"):
                {
                    switch (rewardLv)
                    {
                        case ("B"):
                            {
                                return m_DHBossRaidLoadText.GetList(eBossRaidtxt.ARMOR) + "\n (C~B)" + m_DHBossRaidLoadText.GetList(eBossRaidtxt.GET);
                            }
                        case ("A"):
                            {
                                return m_DHBossRaidLoadText.GetList(eBossRaidtxt.ARMOR) + "\n (B~A)" + m_DHBossRaidLoadText.GetList(eBossRaidtxt.GET);
                            }
                        case ("S"):
                            {
                                return m_DHBossRaidLoadText.GetList(eBossRaidtxt.ARMOR) + "\n (A~S)" + m_DHBossRaidLoadText.GetList(eBossRaidtxt.GET);
                            }
                        default:
                            {
                                return null;
                            }
                    }
                }
            case ("gem"):
                {
                    switch (rewardLv)
                    {
                        case ("B"):
                            {
                                return m_DHBossRaidLoadText.GetList(eBossRaidtxt.GEM) + "\n (C~B)" + m_DHBossRaidLoadText.GetList(eBossRaidtxt.GET);
                            }
                        case ("A"):
                            {
                                return m_DHBossRaidLoadText.GetList(eBossRaidtxt.GEM) + "\n (B~A)" + m_DHBossRaidLoadText.GetList(eBossRaidtxt.GET);
                            }
                        case ("S"):
                            {
                                return m_DHBossRaidLoadText.GetList(eBossRaidtxt.GEM) + "\n (A~S)" + m_DHBossRaidLoadText.GetList(eBossRaidtxt.GET);
                            }
                        default:
                            {
                                return null;
                            }
                    }
                }
            default:
                return null;
        }
    }
}
