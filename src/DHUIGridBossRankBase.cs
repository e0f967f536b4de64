/*
 * Base for ranking grids tied to the boss-raid lobby. Each enable clears the grid, looks up the
 * grid, scroll view and lobby manager, then calls the virtual OnSetUIGridList to refill. That
 * method and OnReceiveDataFromServer have empty bodies here.
 */
using UnityEngine;

public class DHUIGridBossRankBase : MonoBehaviour
{
    public UIGrid m_grid;
    protected UIScrollView m_PanelDragger;
    protected string[] strReceveData;   
    protected DHBossRaidLobbyManager m_BossRaidLobby;
    public GameObject m_objBossRaid;

    private void OnEnable()
    {
        // ClearGrid runs before Initialize, so on a first enable with no grid assigned in the
        // inspector it returns false and removes nothing.
        ClearGrid();
        Initialize();
        OnRefresh();
    }

    public virtual void OnSetUIGridList()
    {
        
    }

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

    protected void OnRefresh()
    {
        OnSetUIGridList();
    }
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// The grid and scroll view are fetched again on every call, but the lobby manager is fetched
    /// only once.
    /// </summary>
    public virtual void Initialize()
    {
        m_grid = transform.GetComponent<UIGrid>();
        m_PanelDragger = transform.parent.GetComponent<UIScrollView>();
        if(m_BossRaidLobby == null)
        {
            m_BossRaidLobby = m_objBossRaid.GetComponent<DHBossRaidLobbyManager>();
        }        
    }

    public virtual void OnReceiveDataFromServer(string w, string face, string strNo,
        string strName, string strKillCount, string strPlayTime, string strCurrentTime)
    {
        
    }
}
