/*
 * Base for equipment popups. On each enable it caches the UI manager's text loader and inventory
 * manager (only the first time), rereads the player's level, and schedules OnAnimScale after half
 * a second. Start calls OnEnterance and OnDestroy calls OnExitDestory. Subclasses fill in those
 * empty virtual hooks and the class-specific info methods.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class DHPopUpBase : MonoBehaviour
{
	protected GameObject m_ObjInventoryMananer;
	
	public DHInventory_Manager m_InventoryMananer;
	
	protected DHLoadInventroyText InvenText;
	
	public UILabel uilabel_AtkSpeed;
	public UILabel uilabel_MoveSpeed;
	public UILabel uilabel_EquipName;
	public UILabel uilabel_StateVale;
	public UILabel uilabel_lv;
	public UILabel uilabel_def;
	public UILabel uilabel_atk;
	public UILabel uilabel_life;
	public UILabel uilabel_criti_dmg;
	public UILabel uilabel_criti_ratio;
	public UILabel uilabel_Recovery;
	public UILabel uilbel_LvDifference;
	public UILabel uilabel_Poweruptxt;
	public UILabel uilabel_Selltxt;
	public UILabel uilabel_Equiptxt;
	public UILabel uilabel_OptionChange;
	public UILabel uilabel_LimitLv;
	public GameObject objStrongUp;
	public GameObject objOptionChange;
	
	public UISprite m_MainSprite;
	public UISprite m_ArrowUp_Down;
	public UISprite m_ColorOfLevelBG;
	
	public eParts eCurrentParts;
	
	protected int iCurrentSlot_Index;
	
	protected string sprNameBase;
	
	protected eUpgradeFrom eSelected_eUpgradeFrom;
	
	protected eParts eSelected_eParts;
	
	protected int iSelected_num;
	
	protected int PlayerLv;
	
	protected int iMAX = 4;
	
	public DHPopUpBase()
	{
	}
	
	private void OnDestroy()
	{
		this.OnExitDestory();
	}
	
	private void OnEnable()
	{
		// The lookup runs only while InvenText is unset, so later enables reuse the cached
		// components. It expects one object tagged UIManager that carries both components.
		if (null == InvenText)
		{
			this.m_ObjInventoryMananer = GameObject.FindGameObjectWithTag("UIManager");
			this.InvenText = this.m_ObjInventoryMananer.GetComponent<DHLoadInventroyText>();
			this.m_InventoryMananer = this.m_ObjInventoryMananer.GetComponent<DHInventory_Manager>();
		}
		// The level is reread on every enable from an anti-cheat pref keyed by the current player
		// index; e.g. index 2 reads "p_lv_2".
		this.PlayerLv = ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
		// Invoke finds the method by its name string, so renaming OnAnimScale stops this call
		// without any compile error.
		base.Invoke("OnAnimScale", 0.5f);
	}

	protected virtual void OnAnimScale()
	{
	}

	/// <summary>
	/// Unity runs OnEnable before Start, so the cached managers and player level are ready when
	/// OnEnterance runs.
	/// </summary>
	private void Start()
	{
		this.OnEnterance();
	}

	/// <summary>
	/// Records the selected upgrade source, part and number for subclasses to use later.
	/// </summary>
	protected virtual void OnSliderGaugeInfo(eUpgradeFrom IneUpgradeFrom, eParts InePart, int Num)
	{
		this.eSelected_eUpgradeFrom = IneUpgradeFrom;
		this.eSelected_eParts = InePart;
		this.iSelected_num = Num;
	}
	
	protected virtual void OnShowButtonState()
	{
	}
	
	protected virtual void OnExitDestory()
	{
	}
	
	protected virtual void OnEnterance()
	{
	}
	
	public virtual void OnSHowInfomation(eParts InParts, int ilv)
	{
	}
	
	protected virtual void OnWarriorInfo(eParts InParts, int iLv)
	{
	}
	
	protected virtual void OnWarriorDetach(eParts InParts)
	{
	}
	
	protected virtual void OnArcherInfo(eParts InParts, int iLv)
	{
	}
	
	protected virtual void OnWarlockInfo(eParts InParts, int iLv)
	{
	}
	
	protected virtual void OnUIGridInfo(eParts InParts, int iLv, int currentPlayerOrder)
	{
	}
	
	protected virtual void OnSlotInfo(eParts InParts, int iLv, int currentPlayerOrder)
	{
	}
	
	protected virtual void ReFreshSelectedUIGrid()
	{
	}
	
	/// <summary>
	/// Maps an item class to its background sprite name. Any class other than C, B, A or S gets
	/// "inven_ring_empty".
	/// </summary>
	protected virtual string strNameOfColorLevelBG(eItemClass InClss)
	{
		switch (InClss)
		{
		case eItemClass.C:
			return "ClassC";
		case eItemClass.B:
			return "ClassB";
		case eItemClass.A:
			return "ClassA";
		case eItemClass.S:
			return "ClassS";
		default:
			return "inven_ring_empty";
		}
	}
}
