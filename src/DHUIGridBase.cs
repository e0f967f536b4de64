/*
 * Base component for scrolling grid lists in the inventory UI. Each time it is enabled it empties
 * the grid and posts a BUTTON_PRESS player notification. It then caches the UIGrid on this object
 * and the UIScrollView on its parent, and calls the Sub_Initialize and OnSetUIGridList hooks that
 * subclasses fill in. Disabling it empties the grid again. It also holds shared helpers for the
 * item name of a part and for the better or worse attack and defence markers.
 */
using UnityEngine;
using DungeonDLL;

public class DHUIGridBase : MonoBehaviour , ISoundMessage {
    #region Common

    public eParts m_eParts;

    public GameObject m_objInventoryManager;
    protected DHInventory_Manager m_InventoryManager;

    #region CSV
    protected DHLoadInventroyText m_loadInventoryText;
    #endregion

    protected BWMissionLoadText m_BWMissionLoadText;

    //--------------------------
    public eInventoryState nventoryState;

    protected float fAtk;
    protected float fDef;
    protected int PlayerLv;

    public UIGrid m_grid;    

    public UIScrollView m_PanelDragger;

    /// <summary>
    /// Defaults to 56 and is left for subclasses to use or change.
    /// </summary>
    protected int MAX_ITEM = 56;
    protected int nDisplayCount;
    #endregion

    #region Monobehavier
    void Start()
    {
        OnStart();
    }

    /// <summary>
    /// Finds missing references in order: the object tagged "UIManager", then its inventory
    /// manager, then the text loader taken from that manager's object. m_InventoryManager must be
    /// found before m_loadInventoryText.
    /// </summary>
    protected void OnCheckedFirst()
    {
        if (m_objInventoryManager == null)
        {
            m_objInventoryManager = GameObject.FindGameObjectWithTag("UIManager");
        }
        if (m_InventoryManager == null)
        {
            m_InventoryManager = m_objInventoryManager.GetComponent<DHInventory_Manager>();
        }


        if(m_loadInventoryText == null)
        {
            m_loadInventoryText = m_InventoryManager.GetComponent<DHLoadInventroyText>();
        }

        if(m_BWMissionLoadText == null)
        {
            m_BWMissionLoadText = m_objInventoryManager.GetComponent<BWMissionLoadText>();
        }
    }
	/// <summary>
	/// Wraps the event in a Noti_Player with this object as sender and posts it under the
	/// "PLAYER_NOTIFICATION" key.
	/// </summary>
	public void OnSendMessageToEventProcess( DHPlayerEvent.Type EventType )
	{
		Noti_Player noti = new Noti_Player();
		noti.player      = this.gameObject;
		noti.playerEvent = DHPlayerEvent.Create( EventType ) ;
        
		DHNotificationCenter.instance.PostNotification( "PLAYER_NOTIFICATION", noti );
	}

    /// <summary>
    /// Returns false when no grid is set, after destroying this object's own children instead, and
    /// then skips the scroll reset and relayout.
    /// </summary>
    public bool ClearGrid()
    {
        // Loop through the child.
        if (m_grid == null)
        {
          
            foreach (Transform child in transform)
            {
                Destroy(child.gameObject);
            }
            return false;
            
         }

        foreach (Transform child in m_grid.transform)
        {
            Destroy(child.gameObject);
        }

        m_PanelDragger.ResetPosition();
        m_grid.Reposition();

        // The parent of this object must have a UIPanel, which is refreshed so the cleared list is
        // redrawn.
        transform.parent.GetComponent<UIPanel>().Refresh();
            
        return true;
    }

    /// <summary>
    /// Emptying the grid on disable makes the next enable build the list from scratch.
    /// </summary>
    void OnDisable()
    {
        ClearGrid();
    }

	void OnDestroy(){
		OnDestoryExit();
	}

	protected virtual void OnDestoryExit(){}

    protected virtual void OnStart()
    {
    }

    void OnEnable()
    {
        PetOnRefresh();
    }

    /// <summary>
    /// Runs in order: clear, notify, cache the grid and scroll view, then the subclass hooks.
    /// Because Initialze runs after ClearGrid, the first enable with no grid assigned clears this
    /// object's children.
    /// </summary>
    protected void PetOnRefresh() {

        ClearGrid();

		OnSendMessageToEventProcess (DHPlayerEvent.Type.BUTTON_PRESS);


        Initialze();
        Sub_Initialize();
        OnSetUIGridList();
        
    }

    // Update is called once per frame
    void Update()
    {     
    }

    #endregion

    #region Function
    protected virtual void Sub_Initialize() { }

    /// <summary>
    /// ClearGrid and OnReFreshUIGirdBase depend on both fields, so an override must still set them.
    /// </summary>
    public virtual void Initialze() {
        m_grid       = transform.GetComponent<UIGrid>();
        m_PanelDragger = transform.parent.GetComponent<UIScrollView>();
    }

    public virtual void OnSetUIGridList() { 
    }

    public virtual int OnGetCSVDataById(int id) {
        return -1;
    }

    public virtual void OnSendDataPoint(PartsItem InPartitem, int index) { 
    }

    public virtual void OnShowLIstOfMission(int nindex) { 
    
    }

    public virtual void OnSendPetList(Pet item, int index) { 
    }

    /// <summary>
    /// When no grid is set, only the manager references are resolved and the list is not rebuilt.
    /// Initialze is not called here, so m_grid stays null until the next enable.
    /// </summary>
    public virtual void OnReFreshUIGirdBase()
    {
        if (ClearGrid() == false)
        {
            OnCheckedFirst();
            return;
        }
        Sub_Initialize();
        OnSetUIGridList();
    }

    /// <summary>
    /// Chooses the name table for the item's part and indexes it by Item_Index; a part with no case
    /// returns null.
    /// </summary>
    protected virtual string ContentNameByLanguage( PartsItem InPartitem )
    {
        switch( InPartitem.InPart )
        {
            case  eParts.WEAPON :
                return DHGlobal.s_ScriptCSVPool.ItemWPNameInfo[ InPartitem.Item_Index ].strContentName;
            case  eParts.ARMOR :
                return DHGlobal.s_ScriptCSVPool.ItemPantsNameInfo[ InPartitem.Item_Index ].strContentName;
            case  eParts.FOOT :
                return DHGlobal.s_ScriptCSVPool.ItemFootNameInfo[ InPartitem.Item_Index ].strContentName;
            case  eParts.SHOULDER :
                return DHGlobal.s_ScriptCSVPool.ItemShoulderNameInfo[ InPartitem.Item_Index ].strContentName;
            case eParts.SHIELD :
                return DHGlobal.s_ScriptCSVPool.ItemShieldNameInfo[ InPartitem.Item_Index ].strContentName;
            case  eParts.NECKLARE :
                return DHGlobal.s_ScriptCSVPool.ItemNecklareNameInfo[ InPartitem.Item_Index ].strContentName;
            case  eParts.RING :
                return DHGlobal.s_ScriptCSVPool.ItemRingNameInfo[ InPartitem.Item_Index ].strContentName;
            case  eParts.HELMET :
                return DHGlobal.s_ScriptCSVPool.ItemHelmetNameInfo[ InPartitem.Item_Index ].strContentName;
            case  eParts.WING :
                return DHGlobal.s_ScriptCSVPool.ItemWingNameInfo[ InPartitem.Item_Index ].strContentName;
        }
        return null;
    }

    /// <summary>
    /// Compares the given stats with the item's base plus fAtk_GY or fDef_GY: with fAtk 10 and an
    /// item of 8 + 4 = 12 the attack arrow is green, above 12 it is red, and at exactly 12 both
    /// sprites are cleared.
    /// </summary>
    protected virtual void OnAtkDefSignal(GameObject Item, PartsItem InPartitem, float fAtk, float fDef) {        
        if(fAtk < InPartitem.Item_Atk + InPartitem.fAtk_GY) {
            Item.GetComponent<DHItem>().m_Atk.spriteName = "damage";
            Item.GetComponent<DHItem>().m_ArrowAtkImg.spriteName = "green_point";
        }else if(fAtk > InPartitem.Item_Atk + InPartitem.fAtk_GY) {
            Item.GetComponent<DHItem>().m_Atk.spriteName = "damage";
            Item.GetComponent<DHItem>().m_ArrowAtkImg.spriteName = "red_point";
        }else {
            Item.GetComponent<DHItem>().m_Atk.spriteName = string.Empty;
            Item.GetComponent<DHItem>().m_ArrowAtkImg.spriteName = string.Empty;
        }

        if (fDef < InPartitem.Item_Def + InPartitem.fDef_GY) {
            Item.GetComponent<DHItem>().m_Def.spriteName = "armor";
            Item.GetComponent<DHItem>().m_ArrowDefImg.spriteName = "green_point";
        }else if(fDef > InPartitem.Item_Def + InPartitem.fDef_GY) {
            Item.GetComponent<DHItem>().m_Def.spriteName = "armor";
            Item.GetComponent<DHItem>().m_ArrowDefImg.spriteName = "red_point";
        }else {
            Item.GetComponent<DHItem>().m_Def.spriteName = string.Empty;
            Item.GetComponent<DHItem>().m_ArrowDefImg.spriteName = string.Empty;
        }
    }
    #endregion
}
