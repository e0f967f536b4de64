/*
 * Base for NGUI ranking grids. Each enable clears old rows and caches the grid, the parent scroll
 * view and the lobby manager. It then calls the virtual OnSetUIGridList, which subclasses override
 * to fill rows. Start only calls the SetStart hook.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class UIGridExplreRankBase : MonoBehaviour
{

    public UIGrid m_grid;
    protected UIScrollView m_PanelDragger;
    /// <summary>
    /// Raw '$'-separated records from the server, filled in by subclasses.
    /// </summary>
    protected string[] strReceveData;
    protected DHExploreLobbyManager m_ExploreLobbyManager;
    public GameObject m_obExploreLobby;

    void OnEnable()
    {
        ClearGrid(); Initialize(); OnRefresh();
    }

    public virtual void OnSetUIGridList()
    {

    }

    public bool ClearGrid()
    {
        // Returns false and does nothing else when no grid is assigned.
        if (m_grid == null)
            return false;

        foreach (Transform t in m_grid.transform)
            Destroy(t.gameObject);
        m_PanelDragger.ResetPosition();
        // After the rows are destroyed, the grid is laid out again and its parent panel is
        // refreshed.
        m_grid.GetComponent<UIGrid>().Reposition();
        m_grid.transform.parent.GetComponent<UIPanel>().Refresh();
        return true;
    }

    protected void OnRefresh()
    {
        OnSetUIGridList();
    }

    void Start()
    {
        SetStart();
    }

    protected virtual void SetStart()
    {
    }

    void Update()
    {

    }

    #region Initialize
    public virtual void Initialize()
    {
        // Expects the UIGrid on this object and the UIScrollView on its parent.
        m_grid = transform.GetComponent<UIGrid>();
        m_PanelDragger = transform.parent.GetComponent<UIScrollView>();
        if (m_ExploreLobbyManager == null)
        {
            m_ExploreLobbyManager = m_obExploreLobby.GetComponent<DHExploreLobbyManager>();
        }
    }
    #endregion
    public virtual void OnReceiveDataFromServer(string w, string face, string strNo, string strName, string strKillCount, string strPlayTime, string strCurrentTime)
    {}
}
