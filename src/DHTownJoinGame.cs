/*
 * Drives the join panel shown in town: it fills the labels with localized town text, resets the
 * attack and defence buff buttons, and allows auto-skill only in one game mode. Each time it is
 * enabled, it shows the wifi zone, posts ADS_TOWN_COUNT_END to the UI manager, and refreshes the
 * buttons and text. Start then hides the experience buff at player level 40 or higher and sets the
 * auto-skill button.
 */
using UnityEngine;
using DungeonDLL;


/// <summary>
/// 타운 조인 화면 보여지게 함. 
/// </summary>
public class DHTownJoinGame : MonoBehaviour {

	public GameObject m_AutoSkillBtn;
	
	public GameObject m_Attack_10;
	public GameObject m_Defence_10;
	public GameObject m_Exp2;
	
	public UILabel m_uiStartStage;
	public UILabel m_uiNormal;
	public UILabel m_uiHard;
	public UILabel m_uiItem;
	public UILabel m_uiSara;
	public UILabel m_uiStart;
	public UILabel m_AutoSkill;
	public UILabel m_uiAttack10;
	public UILabel m_uiDefence10;
	public UILabel m_uiExpx2;
	public UILabel m_uiManaPotion;
	public UILabel m_uiHealPotion;

	public UILabel m_uiEpisod;
	
	public UILabel m_uiAttack10_reward;
	public UILabel m_uiDefence10_reward;
	
	public GameObject m_objUITownManager;
	
	DHTownLoadText m_dhTownLoadText;
	
	/// <summary>
	/// The m obj wifi zone.
	/// </summary>
	public GameObject m_objWifiZone;
	
	// Use this for initialization
	void Start () 
	{
		UpdateLanguage();
		if(CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("p_lv_"+(int)DHGlobal.g_CurrentPlayerIndex) >= 40)
			m_Exp2.SetActive(false);
		
		OnShowClearLevel();
	}
	
	/// <summary>
	/// Updates the language.
	/// </summary>
	public void UpdateLanguage()
	{
		// Fetches the text source from the town UI manager on every call; that object must have a
		// DHTownLoadText component.
		m_dhTownLoadText = m_objUITownManager.GetComponent<DHTownLoadText>();
		{
			m_uiStartStage.text = m_dhTownLoadText.GetList(eTownTxt.TRY_MODE);
			m_uiItem.text = m_dhTownLoadText.GetList(eTownTxt.ITEM_LIST);
			m_uiSara.text = m_dhTownLoadText.GetList(eTownTxt.SARA);
			m_uiStart.text = m_dhTownLoadText.GetList(eTownTxt.START);
			m_AutoSkill.text = m_dhTownLoadText.GetList(eTownTxt.AUTO_SKIL);
			m_uiAttack10.text =  m_dhTownLoadText.GetList(eTownTxt.ATTACK_10UP);
			m_uiDefence10.text = m_dhTownLoadText.GetList(eTownTxt.DEFENCE_10UP);
			m_uiExpx2.text = m_dhTownLoadText.GetList(eTownTxt.EXP_20UP);
			m_uiManaPotion.text = m_dhTownLoadText.GetList(eTownTxt.MANA_POSTION);
			m_uiHealPotion.text = m_dhTownLoadText.GetList(eTownTxt.HEAL_POSION);
			// The normal and hard labels are optional; only m_uiNormal is checked, so m_uiHard
			// must be assigned whenever m_uiNormal is.
			if(m_uiNormal != null)
			{
				m_uiNormal .text = m_dhTownLoadText.GetList(eTownTxt.NORMAL);
				m_uiHard .text = m_dhTownLoadText.GetList(eTownTxt.HARD);
			}
			
			// The reward labels reuse the attack and defence texts.
			m_uiAttack10_reward .text = m_dhTownLoadText.GetList(eTownTxt.ATTACK_10UP);
			m_uiDefence10_reward.text = m_dhTownLoadText.GetList(eTownTxt.DEFENCE_10UP);
		}
	}
	
	void OnEnable()
	{
		if(m_objWifiZone != null)
			m_objWifiZone.SetActive(true);
		// Each time the panel opens, ADS_TOWN_COUNT_END goes to the UI manager, and then the buff
		// buttons are made clickable again.
		DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.ADS_TOWN_COUNT_END);
		AdsResetBuff(true);
		UpdateLanguage();
	}
	
	void OnDisable()
	{
		if(m_objWifiZone != null && m_objWifiZone.activeSelf)
			m_objWifiZone.SetActive(false);
	}
	
	/// <summary>
	/// Passing true enables the attack and defence buff buttons and draws them in white. Passing
	/// false disables them and tints them red. The experience button is not touched.
	/// </summary>
	public void AdsResetBuff(bool Inbool)
	{
		if(Inbool == true)
		{
			m_Attack_10.GetComponent<Collider>().enabled = true;
			m_Defence_10.GetComponent<Collider>().enabled = true;
			
			m_Attack_10.GetComponent<UISprite>().color = new Color(1.0f,1.0f,1.0f,1.0f);
			m_Defence_10.GetComponent<UISprite>().color = new Color(1.0f,1.0f,1.0f,1.0f);
		}
		else
		{
			
			m_Attack_10.GetComponent<Collider>().enabled = false;
			m_Defence_10.GetComponent<Collider>().enabled = false;
			
			m_Attack_10.GetComponent<UISprite>().color = new Color(1.0f,0.0f,0.0f,1.0f);
			m_Defence_10.GetComponent<UISprite>().color = new Color(1.0f,0.0f,0.0f,1.0f);
		}
	}
	
	/// <summary>
	/// Ons the show clear level.
	/// </summary>
	void OnShowClearLevel()
	{
		// Auto-skill can only be pressed in EXPLORE_FOR_PET mode. This is checked only from Start,
		// so a later change of game mode is not reflected here.
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.EXPLORE_FOR_PET)
		{
			m_AutoSkillBtn.GetComponent<Collider>().enabled = false;
			m_AutoSkillBtn.GetComponent<UISprite>().color = new Color(0.0f,0.0f,0.0f,1.0f);
		}
		else 
		{
			m_AutoSkillBtn.GetComponent<Collider>().enabled = true;
			m_AutoSkillBtn.GetComponent<UISprite>().color = new Color(1.0f,1.0f,1.0f,1.0f);
		}
		
	}
	
	void OnDestroy()
	{
	}
	
	void Update () {
	
	}
}
