/*
 * Base component for scrolling grid lists in the pet store, with the same enable, disable and
 * refresh cycle as the inventory grid base. Enabling it clears the grid, posts a BUTTON_PRESS
 * notification, caches the grid and parent scroll view, then calls the Sub_Initialize and
 * OnSetUIGridList hooks. Unlike the inventory base, ClearGrid does nothing when no grid is set,
 * and the refresh sequence can be overridden.
 */
using UnityEngine;
using DungeonDLL;

public class DHUIGridPetBase : MonoBehaviour , ISoundMessage {
    #region Common

    public GameObject m_objPetyManager;
    protected DHPetStoreManager m_PetManager;

    protected float fAtk;
    protected float fDef;

    public UIGrid m_grid;

    protected UIScrollView m_PanelDragger;

    protected int MAX_ITEM = 56;
    #endregion

    #region Monobehavier
    void Start() {
        OnStart();
    }

    /// <summary>
    /// Resolves only the pet store manager, falling back to the object tagged "UIManager".
    /// </summary>
    protected void OnCheckedFirst()
    {
        if (m_objPetyManager == null)
        {
            m_objPetyManager = GameObject.FindGameObjectWithTag("UIManager");
        }
        if (m_PetManager == null)
        {
            m_PetManager = m_objPetyManager.GetComponent<DHPetStoreManager>();
        }
    }

    public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
    {
        Noti_Player noti = new Noti_Player();
        noti.player = this.gameObject;
        noti.playerEvent = DHPlayerEvent.Create(EventType);

        DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", noti);
    }

    /// <summary>
    /// With no grid nothing is destroyed; otherwise the UIPanel refreshed is the one on the grid's
    /// parent.
    /// </summary>
    public bool ClearGrid()
    {
        if (m_grid == null)
            return false;

        foreach (Transform child in m_grid.transform)
        {
            Destroy(child.gameObject);
        }

        m_PanelDragger.ResetPosition();
        m_grid.GetComponent<UIGrid>().Reposition();

        m_grid.transform.parent.GetComponent<UIPanel>().Refresh();
        return true;
    }

    void OnDisable()
    {
        ClearGrid();
    }

    void OnDestroy()
    {
        OnDestoryExit();
    }

    protected virtual void OnDestoryExit()
    {
    }

    protected virtual void OnStart()
    {
    }

    void OnEnable()
    {
        PetOnRefresh();
    }

    /// <summary>
    /// Clears, notifies, caches the grid and scroll view, then calls the hooks; it is virtual so a
    /// subclass can replace this whole order.
    /// </summary>
    protected virtual void PetOnRefresh() {

        ClearGrid();

        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);


        Initialze();
        Sub_Initialize();
        OnSetUIGridList();

    }

    // Update is called once per frame
    void Update() {
    }

    #endregion

    #region Function
    protected virtual void Sub_Initialize() { }

    public virtual void Initialze()
    {
        m_grid = transform.GetComponent<UIGrid>();
        m_PanelDragger = transform.parent.GetComponent<UIScrollView>();
    }

    public virtual void OnSetUIGridList() {
    }

    public virtual int OnGetCSVDataById(int id)
    {
        return -1;
    }

    public virtual void OnSendDataPoint(PartsItem InPartitem, int index) {
    }

    public virtual void OnSendPetList(Pet item, int index) {
    }


    /// <summary>
    /// With no grid only the pet manager is resolved and the list is not rebuilt.
    /// </summary>
    public virtual void OnReFreshUIGirdBase() {
        if (ClearGrid() == false)
        {
            OnCheckedFirst();
            return;
        }
        Sub_Initialize();
        OnSetUIGridList();
    }
    #endregion
}
