/*
 * Base for pet popups, following the equipment popup base but without the player level or the
 * delayed scale animation. On enable it caches the text loader and the pet store manager from the
 * object tagged UIManager. Start calls OnEnterance and OnDestroy calls OnExitDestory. Subclasses
 * override the empty hooks.
 */
using UnityEngine;

public class DHPopUpPetBase : MonoBehaviour
{
	protected GameObject m_objPetyManager;
	
	public DHPetStoreManager m_PetManager;
	
	protected DHLoadInventroyText InvenText;
	
	public UILabel uilabel_EquipName;
	public UILabel uilabel_StateVale;
	public UILabel uilabel_lv;
	public UILabel uilabel_def;
	public UILabel uilabel_atk;
	public UILabel uilabel_life;
	public UILabel uilabel_criti_dmg;
	public UILabel uilabel_criti_ratio;
	public UILabel uilabel_Recovery;
	public UILabel uilabel_OptionChange;
	public GameObject objStrongUp;
	public GameObject objOptionChange;
	
	public UISprite m_Sprite;
	public UISprite m_ArrowUp_Down;
	public UISprite m_ColorOfLevelBG;
	
	public eParts eCurrentParts;
	
	protected int iCurrentSlot_Index;
	
	protected string sprNameBase;
	
	protected eUpgradeFrom eSelected_eUpgradeFrom;
	
	protected eParts eSelected_eParts;
	
	protected int iSelected_num;
	
	protected int iMAX = 2;
	
	public DHPopUpPetBase()
	{
	}
	
	private void OnDestroy()
	{
		this.OnExitDestory();
	}
	
	private void OnEnable()
	{
		// Components are looked up only while InvenText is still unset; later enables keep the
		// cached references.
		if (null == InvenText)
		{
			this.m_objPetyManager = GameObject.FindGameObjectWithTag("UIManager");
			this.InvenText = this.m_objPetyManager.GetComponent<DHLoadInventroyText>();
			this.m_PetManager = this.m_objPetyManager.GetComponent<DHPetStoreManager>();
		}
	}

	/// <summary>
	/// OnEnable has already run by the time Start runs, so OnEnterance can use the cached managers.
	/// </summary>
	private void Start()
	{
		this.OnEnterance();
	}

	/// <summary>
	/// Stores the chosen upgrade source, part and number for subclasses.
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
	/// Same class-to-sprite mapping as the equipment popup: C, B, A and S map to ClassC through
	/// ClassS, and anything else gets "inven_ring_empty".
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
