/*
 * Drives a skill screen where the player views and buys levels of four active skills, capped at 5,
 * and seven passive stats, capped at 12, paying with gold or gems kept in ObscuredPrefs. Button
 * events arrive by name through LVEventListener: the names are registered in OnStart and removed
 * in OnExitGameObject. Each selection handler stores the chosen skill in m_eCurrentSkill and a
 * level in m_iCurrentLV, fills the detail panel and prices, and decides which buy buttons show.
 * The two learn handlers read that shared selection and check the balance. They then call
 * OnSkillLevelUp to write the new level, after which UpdateUI and UpdateCurrentInfo redraw the
 * screen. Leaving goes through MoveScene, which records the target scene in DHGlobal and loads a
 * short loader scene additively.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using DungeonDLL;

/// <summary>
/// Hooks into DHUIManagerBase through the OnAwake, OnStart and OnExitGameObject overrides and
/// through the two Push...Buttuon overrides that pick a default selection.
/// </summary>
public class DHSkillManager : DHUIManagerBase, ISoundMessage
{
	public  GameObject	m_objActiveSkill		= null;
	public  GameObject	m_objPassiveSkill		= null;
	public	GameObject	m_GoldButton			= null;
	public	GameObject	m_GemButton				= null;
	/// <summary>
	/// OnStart replaces this with the DHSkillLoadText on the same GameObject, so a value set in the
	/// inspector does not survive. Every localized label and description in this class is read
	/// through it.
	/// </summary>
	public  DHSkillLoadText m_skilltext			= null;
	public  GameObject	m_PopUp					= null;
	
	/// <summary>
	/// UpdateUI indexes each of the four active-skill sprite arrays from 0 to 4, so each needs at
	/// least five entries. Slot i shows as unlocked when that skill's stored level is above i.
	/// </summary>
	public	UISprite[]	m_Activr_SkillOne		= null;
	public	UISprite[]	m_Activr_SkillTwo		= null;
	public	UISprite[]	m_Active_SkillThree		= null;
	public	UISprite[]	m_Active_SkillFour		= null;
	
	
	/// <summary>
	/// These counters show the stored passive levels as "n/12". Each one is written only by its own
	/// passive selection handler.
	/// </summary>
	public	UILabel		m_Psv_AtkUp				= null;
	public	UILabel		m_Psv_Criti_Ratio_Up	= null;
	public	UILabel		m_Psv_Criti_Dmg_Up		= null;
	public	UILabel		m_Psv_Move_SpeedUp		= null;
	public	UILabel		m_Psv_HP_Up				= null;
	public	UILabel		m_Psv_Armor_Up			= null;
	public	UILabel		m_Psv_Mp_Up				= null;

	public	UILabel		m_Level_limit			= null;
	public	UILabel		m_Explain				= null;

	public	UILabel		m_TitleName				= null;
	
 	public	UILabel		m_uiPsvAtk				= null;
	public	UILabel		m_uiPsvDef				= null;
	public	UILabel		m_uiTitleAcitve			= null;
	public	UILabel		m_uiTitlePassive		= null;
	/// <summary>
	/// UpdateUI writes entries 0 and 1, so the array needs at least two labels.
	/// </summary>
	public	UILabel[]	m_uiLearnBtn			= null;
	

	
	public	UILabel		m_Psv_BottomTitleAtkUp			= null;
	public	UILabel		m_Psv_BottomTitleCriti_Ratio_Up	= null;
	public	UILabel		m_Psv_BottomTitleriti_Dmg_Up	= null;
	public	UILabel		m_Psv_BottomTitleMove_SpeedUp	= null;
	public	UILabel		m_Psv_BottomTitleHP_Up			= null;
	public	UILabel		m_Psv_BottomTitleArmor_Up		= null;
	public	UILabel		m_Psv_BottomTitleMp_Up			= null;

	public  UILabel     m_uiLimitLv         = null;
	public  UILabel     m_uiLearnGold       = null;
	public  UILabel     m_uiLearnGem        = null;

	public  UILabel     m_uiPublicGold      = null;
	public  UILabel     m_uiPublicGem       = null;
	public	UILabel		m_uiPublicStone		= null;
	public UILabel m_uiMana          = null;
	public UILabel m_uiHeath;
	eSkillTxt	m_eSkillTxt;
	/// <summary>
	/// Holds the skill selected in the detail panel. Every selection handler sets it, and both
	/// learn handlers and UpdateCurrentInfo read it, so a purchase applies to whatever was selected
	/// last.
	/// </summary>
	public	eSKILL      m_eCurrentSkill;
	/// <summary>
	/// For active skills this is the zero-based row that was picked, which is the event argument
	/// minus one. For passives it is the stored level. Gold prices and passive gem prices are
	/// computed from it, and OnSkillLevelUp overwrites it before the redraw.
	/// </summary>
	protected int       m_iCurrentLV        = 0;
	/// <summary>
	/// These hold the last computed prices, which are shown on the learn labels. Both learn
	/// handlers recompute the price before charging instead of trusting this shown value.
	/// </summary>
	public int 			m_iNeedGold			= 0;
	public int			m_iNeedGem			= 0;

	/// <summary>
	/// The player level is compared against each row's unlock level to decide whether the gold
	/// button shows. It holds 1 until OnStart loads the stored value for the current player index.
	/// </summary>
	private int iCurrentPlayerLv = 1;
	/// <summary>
	/// Sound setup is skipped when DHGlobal flags the menu scene. The game mode is switched to the
	/// skill room in both cases.
	/// </summary>
	protected override void OnAwake()
	{
		if (!SingltonBase<DHGlobal>.Instance.g_bMenuScene)
		{
			OnCreateSound();
		}
		SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SKILL_ROOM;
	}
	
	/// <summary>
	/// Each string registered here matches a method of this class, and OnExitGameObject removes the
	/// same set. A new handler therefore has to be added to both lists.
	/// </summary>
	protected override void OnStart()
	{

		LVEventListener.AddListener("OnGotoItemShop", this);
		LVEventListener.AddListener("OnExitPopup", this);
		LVEventListener.AddListener("OnSkillOne"	, this);
		LVEventListener.AddListener("OnSkillTwo"	, this);
		LVEventListener.AddListener("OnSkillThree"	, this);
		LVEventListener.AddListener("OnSkillFour"	, this);
		
		LVEventListener.AddListener("OnPsvAtkUp"	, this);
		LVEventListener.AddListener("OnPsvCriti_Ratio"	, this);
		LVEventListener.AddListener("OnPsv_CritiDmg"	, this);
		LVEventListener.AddListener("OnPsvSpeedUp"	, this);
		LVEventListener.AddListener("OnPsvHpUp"		, this);
		LVEventListener.AddListener("OnPsvArmorUp"	, this);
		LVEventListener.AddListener("OnPsvMpUp"		, this);

		LVEventListener.AddListener("OnBothSkillLearnByGold"		, this);
		LVEventListener.AddListener("OnBothSkillLearnByGem"		, this);
		
		LVEventListener.AddListener("OnExitPetStore", this);
		
		// The notice popup starts hidden. LateUpdate uses its active state to choose between
		// closing the popup and leaving the screen.
		m_PopUp.SetActive(false);		
		
		// This must run before the passive calls below, because they all read localized text
		// through m_skilltext.
		m_skilltext = this.gameObject.GetComponent<DHSkillLoadText>();
		
	
		// Calling every passive handler once fills each "n/12" counter. Each call also overwrites
		// the selection, the detail panel and the buttons, so only the last call's panel remains
		// until PushActiveButtuon replaces it. These calls run while iCurrentPlayerLv is still 1.
		OnPsvAtkUp();
		OnPsvCriti_Ratio();
		OnPsv_CritiDmg();
		OnPsvSpeedUp();
		OnPsvHpUp();
		OnPsvArmorUp();
		OnPsvMpUp();

		// Draws the balances, the active-skill lock sprites and the static captions.
		UpdateUI();


		// The player level is loaded after the passive calls but before PushActiveButtuon. As a
		// result, the gold button rule for the initial selection uses the stored level.
		iCurrentPlayerLv = ObscuredPrefs.GetInt ("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
		// Leaves the first active skill, row one, as the initial selection.
		PushActiveButtuon ();

		SingltonBase<DHGlobal>.Instance.m_bGameExit = false;
		ObscuredInt iTemp = ObscuredPrefs.GetInt("act_skill_1");

		// Both banner positions are hidden while this screen is open.
		SingltonBase<DHGlobal>.Instance.OnTopLeftBannerHide ();
		SingltonBase<DHGlobal>.Instance.OnBottmeLeftBannerHide ();

	}

	/// <summary>
	/// This coroutine asks DHGlobal to destroy the banner every 0.25 seconds for about two seconds,
	/// which comes to roughly eight calls. It then calls once more after the loop ends.
	/// </summary>
	IEnumerator OnHideAds()
	{
		float fTime = Time.time + 2.0f;
		
		while(fTime -Time.time > 0.0f)
		{
			SingltonBase<DHGlobal>.Instance.DestoryAdMobBanner();
			yield return new WaitForSeconds(0.25f);
			
		}

		SingltonBase<DHGlobal>.Instance.DestoryAdMobBanner();
		
		
	}
	/// <summary>
	/// Redraws everything that depends on stored values but not on the selection: the five currency
	/// and potion counters, the lock state of all twenty active-skill slots, and the localized
	/// captions. Each purchase runs it so the new balance and level appear at once.
	/// </summary>
	private void UpdateUI()
	{
		m_uiPublicGold.text = ObscuredPrefs.GetInt("mygold").ToString();
		m_uiPublicGem.text	= ObscuredPrefs.GetInt("mygem").ToString();
		// Stones and potions come from TPlayerPrefs with a default of 0, while gold, gems and
		// skill levels come from ObscuredPrefs.
		m_uiPublicStone.text = TPlayerPrefs.GetInt("mystone", 0).ToString();
		m_uiMana.text = TPlayerPrefs.GetInt("m_potion", 0).ToString();
		m_uiHeath.text = TPlayerPrefs.GetInt("h_potion", 0).ToString();
		int skillA =  ObscuredPrefs.GetInt("act_skill_1");
		int skillB =  ObscuredPrefs.GetInt("act_skill_2");
		int skillC =  ObscuredPrefs.GetInt("act_skill_3");
		int skillD =  ObscuredPrefs.GetInt("act_skill_4");
		
		// A slot unlocks when the skill's level exceeds its index. A stored level of 3 shows slots
		// 0, 1 and 2 with the skill sprite and leaves slots 3 and 4 locked, while a level of 0
		// locks all five.
		for(int nCnt = 0 ; nCnt < 5; nCnt++)
		{
			if (skillA > (nCnt))
				m_Activr_SkillOne[nCnt].spriteName = "skill_2"; 
			else 
				m_Activr_SkillOne[nCnt].spriteName = "skill_lock"; 
			
			
			
			if (skillB > (nCnt))
				m_Activr_SkillTwo[nCnt].spriteName = "skill_3"; 
			else 
				m_Activr_SkillTwo[nCnt].spriteName = "skill_lock"; 
			
			
			
			if (skillC > (nCnt))
				m_Active_SkillThree[nCnt].spriteName = "skill_1";
			else 
				m_Active_SkillThree[nCnt].spriteName = "skill_lock";

			if (skillD > (nCnt))
				m_Active_SkillFour[nCnt].spriteName = "skill_a"; 
			else 
				m_Active_SkillFour[nCnt].spriteName = "skill_lock"; 
		}
		
		
		m_uiTitlePassive.text		= m_skilltext.GetList(eSkillTxt.PASSIVE);
		m_uiTitleAcitve.text		= m_skilltext.GetList(eSkillTxt.ACTIVE);

		// The same localized learn caption is used on both the gold and the gem button.
		m_uiLearnBtn[0].text		= m_skilltext.GetList(eSkillTxt.LEARN);
		m_uiLearnBtn[1].text		= m_skilltext.GetList(eSkillTxt.LEARN);

		m_uiPsvAtk.text				= m_skilltext.GetList(eSkillTxt.ATK);
		m_uiPsvDef.text				= m_skilltext.GetList(eSkillTxt.ARMOR);

		m_Psv_BottomTitleAtkUp.text				= m_skilltext.GetList(eSkillTxt.ATK_UP);
		m_Psv_BottomTitleCriti_Ratio_Up.text	= m_skilltext.GetList(eSkillTxt.CRITICAL_RATIO);
		m_Psv_BottomTitleriti_Dmg_Up.text		= m_skilltext.GetList(eSkillTxt.CIRITICAL_DMG);
		m_Psv_BottomTitleMove_SpeedUp.text		= m_skilltext.GetList(eSkillTxt.SPEED_UP);
		m_Psv_BottomTitleHP_Up.text				= m_skilltext.GetList(eSkillTxt.HEALTH_UP);
		m_Psv_BottomTitleArmor_Up.text			= m_skilltext.GetList(eSkillTxt.SHIELD_UP);
		m_Psv_BottomTitleMp_Up.text				= m_skilltext.GetList(eSkillTxt.MANA_UP);
		m_uiLimitLv.text						= m_skilltext.GetList(eSkillTxt.LIMIT_LV);
	}
	/// <summary>
	/// Removes exactly the names added in OnStart, so the listener stops delivering them to this
	/// object once it exits.
	/// </summary>
	protected override void OnExitGameObject()
	{
		LVEventListener.RemoveListener("OnGotoItemShop", this);
		LVEventListener.RemoveListener("OnExitPopup", this);
		
		LVEventListener.RemoveListener("OnSkillOne"		, this);
		LVEventListener.RemoveListener("OnSkillTwo"	, this);
		LVEventListener.RemoveListener("OnSkillThree"	, this);
		LVEventListener.RemoveListener("OnSkillFour"	, this);
		
		LVEventListener.RemoveListener("OnPsvAtkUp"	, this);
		LVEventListener.RemoveListener("OnPsvCriti_Ratio"	, this);
		LVEventListener.RemoveListener("OnPsv_CritiDmg"	, this);
		LVEventListener.RemoveListener("OnPsvSpeedUp"	, this);
		LVEventListener.RemoveListener("OnPsvHpUp"		, this);
		LVEventListener.RemoveListener("OnPsvArmorUp"	, this);
		LVEventListener.RemoveListener("OnPsvMpUp"		, this);
		
		
		LVEventListener.RemoveListener("OnExitPetStore", this);
		LVEventListener.RemoveListener("OnBothSkillLearnByGold", this);
		LVEventListener.RemoveListener("OnBothSkillLearnByGem", this);
	}
	
	/// <summary>
	/// Closes the notice shown when a purchase fails for lack of currency.
	/// </summary>
	private void OnExitPopup()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_PopUp.SetActive(false);
	}
	
	/// <summary>
	/// Posts the press notification first, then leaves for the item shop scene through MoveScene.
	/// </summary>
	private void OnGotoItemShop()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);	
		
		MoveScene("DHItemShop");
	}
	
	/// <summary>
	/// This base-class hook selects the first active skill at row one. Inside OnSkillOne, the "1"
	/// becomes row index 0.
	/// </summary>
	public override void PushActiveButtuon()
	{
		OnSkillOne("1");
		
	}
	/// <summary>
	/// This base-class hook selects the attack passive.
	/// </summary>
	public override void PushPassiveveButtuon()
	{
		OnPsvAtkUp();
	}

	/// <summary>
	/// Buys one level of the selected skill with gold. The four active skills use the active price
	/// table, and every other eSKILL value falls through to the passive table.
	/// </summary>
	private void OnBothSkillLearnByGold()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);	
		

		switch( m_eCurrentSkill )
		{
		case eSKILL.ACTIVE_SKILL_1_LAND_TREMOR :
			case eSKILL.ACTIVE_SKILL_2_WHIRLWIND :
			case eSKILL.ACTIVE_SKILL_3_SD_STUN :
			case eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL :
			{
				// For an active skill, m_iCurrentLV is the selected zero-based row, so the charge
				// equals the gold price shown for that row.
				m_iNeedGold	= DHSkill.GetNeedGoldActive(m_eCurrentSkill,m_iCurrentLV);	
			}
			break;

			default:
			{
				// For passives, m_iCurrentLV is the stored level that the passive handler loaded.
				m_iNeedGold	= DHSkill.GetNeedGoldPassive(m_eCurrentSkill,m_iCurrentLV);	
			}
			break;
		}
		int iGold			= ObscuredPrefs.GetInt("mygold");
		
		// Prices are positive amounts taken from the balance, so a purchase is refused only when
		// the rest would go below zero. For example, a price of 300 against 200 gold gives -100 and
		// opens the notice, while 300 gold leaves 0 and goes through.
		if( iGold - m_iNeedGold  < 0)
		{
			// When the balance falls short, nothing is written. The popup gets a localized title,
			// message and button text, and each two-character backslash-n sequence in the message
			// becomes a real line break.
			m_PopUp.SetActive(true);
			m_PopUp.GetComponent<DHSkillNoticePopUp>().OnNoticePopUp(m_skilltext.GetList(eSkillTxt.NOTICE_TITLE), m_skilltext.GetList(eSkillTxt.LESS_GOLD).Replace("\\n","\n"), 
			                                                         m_skilltext.GetList(eSkillTxt.OK));
		}
		else
		{
			// The price is deducted. Gold is stored before the level-up is
			// written.
			iGold -= m_iNeedGold;
			ObscuredPrefs.SetInt("mygold"	, iGold);	
			OnSkillLevelUp(m_eCurrentSkill);	
			// UpdateUI refreshes the balance and lock sprites. UpdateCurrentInfo then redraws the
			// panel for the same skill, using the m_iCurrentLV that OnSkillLevelUp has just set.
			UpdateUI();	
			UpdateCurrentInfo();
		}
	}
	/// <summary>
	/// Buys one level with gems. Unlike the gold path, the active cases price by the stored level
	/// read here rather than by the selected row in m_iCurrentLV. Passives still use m_iCurrentLV,
	/// which their handlers set to the stored level.
	/// </summary>
	private void OnBothSkillLearnByGem()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);	

		// Only the active cases use this value. The passive branch ignores it.
		int iLv = 1;
		switch( m_eCurrentSkill )
		{
			case eSKILL.ACTIVE_SKILL_1_LAND_TREMOR:
			{
				iLv = ObscuredPrefs.GetInt("act_skill_1");
				m_iNeedGem	= DHSkill.GetNeedGemActive(m_eCurrentSkill,iLv);	
			}
			break;
			
			case eSKILL.ACTIVE_SKILL_2_WHIRLWIND:
			{
				iLv = ObscuredPrefs.GetInt("act_skill_2");
				m_iNeedGem	= DHSkill.GetNeedGemActive(m_eCurrentSkill,iLv);	
			}
			break;
			
			case eSKILL.ACTIVE_SKILL_3_SD_STUN:
			{
				iLv = ObscuredPrefs.GetInt("act_skill_3");
				m_iNeedGem	= DHSkill.GetNeedGemActive(m_eCurrentSkill,iLv);	
			}
			break;

			case eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL:
			{
				iLv = ObscuredPrefs.GetInt("act_skill_4");
				m_iNeedGem	= DHSkill.GetNeedGemActive(m_eCurrentSkill,iLv);	
			}
			break;

			default:
			{
				m_iNeedGem	= DHSkill.GetNeedGemPassive(m_eCurrentSkill,m_iCurrentLV);	
			}
			break;
		}

		int iGem			= ObscuredPrefs.GetInt("mygem");
		
		// This uses the same rule as the gold check. A result of exactly zero is
		// accepted.
		if (iGem - m_iNeedGem  < 0)
		{
			m_PopUp.SetActive(true);
			m_PopUp.GetComponent<DHSkillNoticePopUp>().OnNoticePopUp(m_skilltext.GetList(eSkillTxt.NOTICE_TITLE), m_skilltext.GetList(eSkillTxt.LESS_GEM).Replace("\\n","\n"), 
			                                                         m_skilltext.GetList(eSkillTxt.OK));
		}
		else {
			// Here the level is written before the gems are deducted and saved, which is the
			// reverse of the order used on the gold path.
			OnSkillLevelUp(m_eCurrentSkill);
			iGem -= m_iNeedGem;
			ObscuredPrefs.SetInt("mygem", iGem);
			UpdateUI();	
			UpdateCurrentInfo();
		}
	}
	
	/// <summary>
	/// Raises the stored level of the given skill by one, clamped to 5 for active skills and 12 for
	/// passives, and sets m_iCurrentLV for the redraw that follows. The parameter has the same name
	/// as the field and hides it, so every reference inside reads the argument. Skills outside
	/// these eleven cases change nothing.
	/// </summary>
	private void OnSkillLevelUp(eSKILL m_eCurrentSkill)
	{
		ObscuredInt	iCurrent	= 1;
		switch( m_eCurrentSkill )
		{
			case eSKILL.ACTIVE_SKILL_1_LAND_TREMOR :
			{
				iCurrent	= ObscuredPrefs.GetInt("act_skill_1");
				
				
				// For active skills, m_iCurrentLV gets the new level before clamping. From a
				// stored 2 it becomes 3, and UpdateCurrentInfo then calls OnSkillOne("3"). That
				// shows row index 2, the level just bought, with both buy buttons hidden because 2
				// is not above 3 minus 1.
				iCurrent	+= 1;
				m_iCurrentLV = iCurrent;
				
				// On this path the clamp keeps the stored level at no more than 5, which matches
				// the five sprite slots that UpdateUI draws.
				if(iCurrent > 5) iCurrent = 5;
				
				ObscuredPrefs.SetInt("act_skill_1"	, iCurrent);
				
				// The level is read again only for the log line that follows.
				iCurrent	= ObscuredPrefs.GetInt("act_skill_1");
				
				Debug.Log("ncurrent:" + iCurrent);
				
			}
			break;
			case eSKILL.ACTIVE_SKILL_2_WHIRLWIND :
			{
				iCurrent	= ObscuredPrefs.GetInt("act_skill_2");
				
				
				iCurrent	+= 1;
				m_iCurrentLV = iCurrent;
				
				
				if(iCurrent > 5) iCurrent = 5;
				
				ObscuredPrefs.SetInt("act_skill_2"	, iCurrent);
			}
			break;
			
			case eSKILL.ACTIVE_SKILL_3_SD_STUN :
			{
				iCurrent	= ObscuredPrefs.GetInt("act_skill_3");
				
				
				iCurrent	+= 1;
				m_iCurrentLV = iCurrent;
				
				
				if(iCurrent > 5) iCurrent = 5;
				
				ObscuredPrefs.SetInt("act_skill_3"	, iCurrent);
			}
			break;
			
			case eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL :
			{

				iCurrent	= ObscuredPrefs.GetInt("act_skill_4");
				
				
				iCurrent	+= 1;
				m_iCurrentLV = iCurrent;
				
				
				if(iCurrent > 5) iCurrent = 5;
				
				ObscuredPrefs.SetInt("act_skill_4"	, iCurrent);
			}
			break;
			
			case eSKILL.PASSIVE_ATK_UP :
			{
				iCurrent	= ObscuredPrefs.GetInt("psv_atklv");
				// Passives take m_iCurrentLV from the old level, before the increment. The value
				// is replaced when UpdateCurrentInfo calls OnPsvAtkUp, which reloads the stored
				// level.
				m_iCurrentLV = iCurrent;
				iCurrent	+= 1;
				
				// The cap of 12 matches the "n/12" counters and the 12-or-above check that hides
				// the buy buttons.
				if(iCurrent > 12) iCurrent = 12;
				
				ObscuredPrefs.SetInt("psv_atklv"	, iCurrent);
				
			}
			break;
			
			case eSKILL.PASSIVE_ARMOR_UP :
			{
				iCurrent	= ObscuredPrefs.GetInt("psv_armor_lv");
				m_iCurrentLV = iCurrent;
				iCurrent	+= 1;
				
				if(iCurrent > 12) iCurrent = 12;
				
				ObscuredPrefs.SetInt("psv_armor_lv"	, iCurrent);
			}
			break;
			
			case eSKILL.PASSIVE_CRITICAL_DMG_UP :
			{
				iCurrent	= ObscuredPrefs.GetInt("psv_criti_dmg_lv");
				m_iCurrentLV = iCurrent;
				iCurrent	+= 1;
				
				if(iCurrent > 12) iCurrent = 12;
				
				ObscuredPrefs.SetInt("psv_criti_dmg_lv"	, iCurrent);
			}
			break;
			
			case eSKILL.PASSIVE_CRITICAL_RATIO_UP :
			{
				iCurrent	= ObscuredPrefs.GetInt("psv_criti_ratio_lv");
				m_iCurrentLV = iCurrent;
				iCurrent	+= 1;
				
				if(iCurrent > 12) iCurrent = 12;
				
				ObscuredPrefs.SetInt("psv_criti_ratio_lv"	, iCurrent);
			}
			break;
			
			case eSKILL.PASSIVE_HP_UP :
			{
				iCurrent	= ObscuredPrefs.GetInt("psv_hpup_lv");
				m_iCurrentLV = iCurrent;
				iCurrent	+= 1;
				if(iCurrent > 12) iCurrent = 12;
				
				ObscuredPrefs.SetInt("psv_hpup_lv"	, iCurrent);
			}
			break;
			
			case eSKILL.PASSIVE_MOVE_SPEED_UP :
			{
				iCurrent	= ObscuredPrefs.GetInt("psv_speed_lv");
				m_iCurrentLV = iCurrent;
				iCurrent	+= 1;
				
				if(iCurrent > 12) iCurrent = 12;
				
				ObscuredPrefs.SetInt("psv_speed_lv"	, iCurrent);
			}
			break;
			
			case eSKILL.PASSIVE_MP_UP :
			{
				iCurrent	= ObscuredPrefs.GetInt("psv_mp_lv");
				m_iCurrentLV = iCurrent;
				iCurrent	+= 1;

				if(iCurrent > 12) iCurrent = 12;
				
				ObscuredPrefs.SetInt("psv_mp_lv"	, iCurrent);
			}
			break;
		}
	}
	
	/// <summary>
	/// Redraws the detail panel for the current skill after a purchase by calling that skill's
	/// selection handler again. Active handlers receive m_iCurrentLV as text and subtract one from
	/// it. Passive handlers take no argument and reload the stored level. Each call also posts
	/// another BUTTON_PRESS notification.
	/// </summary>
	private void UpdateCurrentInfo()
	{
		Debug.Log("m_eCurrentSkill:" + m_eCurrentSkill);
		switch( m_eCurrentSkill )
		{
			case eSKILL.ACTIVE_SKILL_1_LAND_TREMOR :
			{
				OnSkillOne(m_iCurrentLV.ToString());
			}
			break;
			case eSKILL.ACTIVE_SKILL_2_WHIRLWIND :
			{
				OnSkillTwo(m_iCurrentLV.ToString());
			}
			break;
			
			case eSKILL.ACTIVE_SKILL_3_SD_STUN :
			{
				OnSkillThree(m_iCurrentLV.ToString());
			}
			break;
			
			case eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL :
			{
				OnSkillFour(m_iCurrentLV.ToString());
			}
			break;
			
			case eSKILL.PASSIVE_ATK_UP :
			{
				OnPsvAtkUp();
			}
			break;
			
			case eSKILL.PASSIVE_ARMOR_UP :
			{
				OnPsvArmorUp();
			}
			break;
			
			case eSKILL.PASSIVE_CRITICAL_DMG_UP :
			{
				OnPsv_CritiDmg();
			}
			break;
			
			case eSKILL.PASSIVE_CRITICAL_RATIO_UP :
			{
				OnPsvCriti_Ratio();
			}
			break;
			
			case eSKILL.PASSIVE_HP_UP :
			{
				OnPsvHpUp();
			}
			break;
			
			case eSKILL.PASSIVE_MOVE_SPEED_UP :
			{
				OnPsvSpeedUp();
			}
			break;
			
			case eSKILL.PASSIVE_MP_UP :
			{
				OnPsvMpUp();
			}
			break;
		}
	}
	
	
	/// <summary>
	/// Leaves for the inventory scene when that was the previous loading scene, and for the world
	/// map in every other case, including when no previous name is set.
	/// </summary>
	private void OnExitPetStore()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);	

		if (DHGlobal.m_PrevLoadingSceneName == "DHInventoryScene")
		{
			DHGlobal.m_LoadingSceneName = "DHInventoryScene";
		}
		else
		{
			DHGlobal.m_LoadingSceneName = "DHWorldMap";
		}
		
		MoveScene(DHGlobal.m_LoadingSceneName);
	}
	
	
	/// <summary>
	/// Does nothing while DHGlobal reports a scene load in progress, so repeated presses do not
	/// start a second load. Otherwise it marks this screen as the previous scene, stores the target
	/// name and additively loads the short loader scene.
	/// </summary>
	private	void	MoveScene( string SceneName )
	{
		
		if(DHGlobal.g_bSceneLoading)
			return;
		
		if(string.IsNullOrEmpty(DHGlobal.m_LoadingSceneName) )
		{
			DHGlobal.m_LoadingSceneName = "DHInventoryScene";
			
		}
		
		DHGlobal.m_PrevLoadingSceneName = "SkillScene";
		DHGlobal.m_LoadingSceneName = SceneName;
		
		Application.LoadLevelAdditive("DHShortLoaderScene");
	}
	
	/// <summary>
	/// Wraps this GameObject and a new player event of the given type in a Noti_Player and posts it
	/// under "PLAYER_NOTIFICATION" through the notification center. Each button handler here posts
	/// BUTTON_PRESS this way.
	/// </summary>
	public void OnSendMessageToEventProcess(  DHPlayerEvent.Type EventType )
	{
		Noti_Player SendPlayerData = new Noti_Player();
		
		SendPlayerData.player = this.gameObject;
		SendPlayerData.playerEvent =  DHPlayerEvent.Create(EventType);
		
		DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", SendPlayerData);
		
		
	}
	
	/// <summary>
	/// Looks up the gem and gold prices for the given active skill at level index Lv, keeps them in
	/// the shared price fields and shows them on the learn labels.
	/// </summary>
	private void OnShowNeedPriceActive(eSKILL m_IneCurrentSkill, int Lv)
	{
		Debug.Log ("lv:"+ Lv);
		m_iNeedGem		= DHSkill.GetNeedGemActive(m_IneCurrentSkill, Lv);
		m_iNeedGold		= DHSkill.GetNeedGoldActive(m_IneCurrentSkill, Lv);
		
		m_uiLearnGold.text  = m_iNeedGold.ToString();
		m_uiLearnGem. text  = m_iNeedGem.ToString();
	}
	
	/// <summary>
	/// The passive counterpart uses the passive price tables with the stored level as its index.
	/// </summary>
	private void OnShowNeedPricePassive(eSKILL m_IneCurrentSkill, int Lv)
	{
		m_iNeedGem	= DHSkill.GetNeedGemPassive(m_IneCurrentSkill, Lv);
		m_iNeedGold	= DHSkill.GetNeedGoldPassive(m_IneCurrentSkill, Lv);
		
		m_uiLearnGold.text = m_iNeedGold.ToString();
		m_uiLearnGem.text  = m_iNeedGem.ToString();
	}


	
	
	/// <summary>
	/// Selects the first active skill at a one-based row given as text, such as "3" from a button
	/// or from UpdateCurrentInfo, and stores the zero-based index in m_iCurrentLV. It then fills
	/// the unlock level, title, stats and row description, shows the prices, and sets the buttons.
	/// int.Parse throws on text that is not a whole number.
	/// </summary>
	private void OnSkillOne( string strNum)
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);	
		m_iCurrentLV	= int.Parse(strNum);
		m_iCurrentLV	= m_iCurrentLV - 1;
		
		m_eCurrentSkill = eSKILL.ACTIVE_SKILL_1_LAND_TREMOR;
		
		// This is the unlock level for the selected row. It is shown in the panel and compared
		// with the player level further down.
		int iLimitLv	= DHSkill.GetLimitLvActive(m_eCurrentSkill,m_iCurrentLV);
		
		m_uiLimitLv.text = m_skilltext.GetList(eSkillTxt.LIMIT_LV) + iLimitLv ;

		
		m_TitleName.text = m_skilltext.GetList(eSkillTxt.TREMOR);

		float iDmg	= DHSkill.GetDamage(m_eCurrentSkill,m_iCurrentLV) ;
		
		int iCooltime	= DHSkill.GetCoolTime(m_eCurrentSkill,m_iCurrentLV) ;
		int iMp			= DHSkill.GetMP(m_eCurrentSkill,m_iCurrentLV) ;

		OnShowNeedPriceActive(m_eCurrentSkill,m_iCurrentLV);

		// Rows 0 to 4 each have their own description after the shared stat text. Any other index,
		// such as 5 or -1, falls back to the first row's text.
		switch(m_iCurrentLV)
		{
			case 0 :
			{
				m_Explain.text= m_skilltext.GetRestString(iDmg , iCooltime,iMp) + "\n\n"
					+ m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_1_1).Replace("\\n","\n");
			}
			break;
			
			case 1 :
			{
				m_Explain.text= m_skilltext.GetRestString(iDmg , iCooltime,iMp) + "\n\n"
					+ m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_1_2).Replace("\\n","\n");
			}
			break;
			
			case 2 :
			{
				m_Explain.text= m_skilltext.GetRestString(iDmg , iCooltime,iMp) + "\n\n"
					+ m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_1_3).Replace("\\n","\n");
			}
			break;
			
			case 3 :
			{
				m_Explain.text= m_skilltext.GetRestString(iDmg , iCooltime,iMp) + "\n\n" 
					+ m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_1_4).Replace("\\n","\n");
			}
			break;
			
			case 4 :
			{
				m_Explain.text= m_skilltext.GetRestString(iDmg , iCooltime,iMp) + "\n\n" 
					+ m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_1_5).Replace("\\n","\n");
			}
			break;
			
			default:
			{
				m_Explain.text= m_skilltext.GetRestString(iDmg , iCooltime,iMp) + "\n\n"
					+ m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_1_1).Replace("\\n","\n");
			}
			break;
		}

		// At or above the unlock level, both buttons show. Below it only the gem button shows, so
		// gems can buy a row the player level has not reached.
		if( iCurrentPlayerLv >= iLimitLv)
		{
			m_GoldButton.SetActive(true);
			m_GemButton.SetActive (true);
		}
		else
		{
			m_GemButton.SetActive(true);
			m_GoldButton.SetActive (false);
		}
		// Rows already owned hide both buttons. With a stored level of 2, rows 0 and 1 are hidden
		// because each is at most 1. Row 2 and above keep the buttons set by the level check.
		ObscuredInt	iSkill			= ObscuredPrefs.GetInt("act_skill_1");	
		if(m_iCurrentLV <= iSkill - 1)
		{
			m_GoldButton.SetActive(false);
			m_GemButton.SetActive (false);
		}
	}
	
	/// <summary>
	/// Follows the same flow as OnSkillOne for the second active skill, with its own text keys and
	/// stored level. Here the prices are filled in after the description instead of before, which
	/// leaves the screen the same.
	/// </summary>
	private void OnSkillTwo( string strNum)
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);	
		m_iCurrentLV	= int.Parse(strNum);
		m_iCurrentLV	= m_iCurrentLV - 1;
		
		m_eCurrentSkill = eSKILL.ACTIVE_SKILL_2_WHIRLWIND;

		int iLimitLv	= DHSkill.GetLimitLvActive(m_eCurrentSkill,m_iCurrentLV);
		m_uiLimitLv.text = m_skilltext.GetList(eSkillTxt.LIMIT_LV) + iLimitLv ;
		
		m_TitleName.text = m_skilltext.GetList(eSkillTxt.WHIRLWIND);
		
		float iDmg	= DHSkill.GetDamage(m_eCurrentSkill,m_iCurrentLV) ;
		
		int iCooltime	= DHSkill.GetCoolTime(m_eCurrentSkill,m_iCurrentLV) ;
		int iMp			= DHSkill.GetMP(m_eCurrentSkill,m_iCurrentLV) ;

		switch(m_iCurrentLV)
		{
			case 0 :
			{
				m_Explain.text  = m_skilltext.GetRestString(iDmg , iCooltime,iMp) + "\n\n"
					+ m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_2_1).Replace("\\n","\n");
			}
			break;
			
			case 1 :
			{
				m_Explain.text  = m_skilltext.GetRestString(iDmg , iCooltime,iMp) + "\n\n"
					+ m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_2_2).Replace("\\n","\n");
			}
			break;
			
			case 2 :
			{
				m_Explain.text  = m_skilltext.GetRestString(iDmg , iCooltime,iMp) + "\n\n"
					+ m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_2_3).Replace("\\n","\n");
			}
			break;
			
			case 3 :
			{
				m_Explain.text  =m_skilltext.GetRestString(iDmg , iCooltime,iMp) + "\n\n"
					+ m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_2_4).Replace("\\n","\n");
			}
			break;
			
			case 4 :
			{
				m_Explain.text  =m_skilltext.GetRestString(iDmg , iCooltime,iMp) + "\n\n"
					+ m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_2_5).Replace("\\n","\n");
			}
			break;
			
			default:
			{
				m_Explain.text  = m_skilltext.GetRestString(iDmg , iCooltime,iMp) + "\n\n" 
					+ m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_2_1).Replace("\\n","\n");
			}
			break;
		}

		OnShowNeedPriceActive(m_eCurrentSkill,m_iCurrentLV);

		if(iCurrentPlayerLv >=  iLimitLv)
		{
			m_GoldButton.SetActive(true);
			m_GemButton.SetActive (true);
		}
		else
		{
			m_GemButton.SetActive(true);
			m_GoldButton.SetActive (false);
		}	
		
		ObscuredInt	iSkill			= ObscuredPrefs.GetInt("act_skill_2");	
		if(m_iCurrentLV <= iSkill - 1)
		{
			m_GoldButton.SetActive(false);
			m_GemButton.SetActive (false);
		}              
		
	}
	
	
	/// <summary>
	/// Follows the same flow for the third active skill, checked against its own stored level.
	/// </summary>
	private void OnSkillThree( string strNum)
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);	
		m_iCurrentLV	= int.Parse(strNum);
		m_iCurrentLV	= m_iCurrentLV - 1;
		
		m_eCurrentSkill = eSKILL.ACTIVE_SKILL_3_SD_STUN;

		int iLimitLv	= DHSkill.GetLimitLvActive(m_eCurrentSkill,m_iCurrentLV);
		m_uiLimitLv.text = m_skilltext.GetList(eSkillTxt.LIMIT_LV) + iLimitLv ;
		
		m_TitleName.text = m_skilltext.GetList(eSkillTxt.SKILL_SHIELD_STUN);
		
		float iDmg	= DHSkill.GetDamage(m_eCurrentSkill,m_iCurrentLV) ;
		
		int iCooltime	= DHSkill.GetCoolTime(m_eCurrentSkill,m_iCurrentLV) ;
		int iMp			= DHSkill.GetMP(m_eCurrentSkill,m_iCurrentLV) ;

		switch(m_iCurrentLV)
		{
			case 0 :
			{
				m_Explain.text = m_skilltext.GetRestString(iDmg , iCooltime,iMp) + "\n\n" 
					+ m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_3_1).Replace("\\n","\n");
			}
			break;
			
			case 1 :
			{
				m_Explain.text =  m_skilltext.GetRestString(iDmg , iCooltime,iMp) + "\n\n"
					+ m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_3_2).Replace("\\n","\n");
			}
			break;
			
			case 2 :
			{
				m_Explain.text = m_skilltext.GetRestString(iDmg , iCooltime,iMp) + "\n\n" 
					+ m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_3_3).Replace("\\n","\n");
			}
			break;
			
			case 3 :
			{
				m_Explain.text = m_skilltext.GetRestString(iDmg , iCooltime,iMp) + "\n\n"
					+ m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_3_4).Replace("\\n","\n");
			}
			break;
			
			case 4 :
			{
				m_Explain.text = m_skilltext.GetRestString(iDmg , iCooltime,iMp) + "\n\n"
					+ m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_3_5).Replace("\\n","\n");
			}	
			break;
			
			default: 
			{
				m_Explain.text = m_skilltext.GetRestString(iDmg , iCooltime,iMp) + "\n\n"
					+ m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_3_1).Replace("\\n","\n");
			}
			break;
		}

		OnShowNeedPriceActive(m_eCurrentSkill,m_iCurrentLV);

		if(iCurrentPlayerLv >=  iLimitLv)
		{
			m_GoldButton.SetActive(true);
			m_GemButton.SetActive (true);
		}
		else
		{
			m_GemButton.SetActive(true);
			m_GoldButton.SetActive (false);
		}
		ObscuredInt	iSkill			= ObscuredPrefs.GetInt("act_skill_3");	
		if(m_iCurrentLV <= iSkill - 1)
		{
			m_GoldButton.SetActive(false);
			m_GemButton.SetActive (false);
		}
	}
	
	/// <summary>
	/// Follows the same flow for the fourth active skill, checked against its own stored level.
	/// </summary>
	private void OnSkillFour( string strNum)
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);	
		m_iCurrentLV	= int.Parse(strNum);
		m_iCurrentLV	= m_iCurrentLV - 1;
		
		m_eCurrentSkill = eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL;

		int iLimitLv	= DHSkill.GetLimitLvActive(m_eCurrentSkill,m_iCurrentLV);

		m_uiLimitLv.text = m_skilltext.GetList(eSkillTxt.LIMIT_LV) + iLimitLv ;
		
		m_TitleName.text = m_skilltext.GetList(eSkillTxt.SKILL_ROLL);
		
		float iDmg	= DHSkill.GetDamage(m_eCurrentSkill,m_iCurrentLV) ;
		
		int iCooltime	= DHSkill.GetCoolTime(m_eCurrentSkill,m_iCurrentLV) ;
		int iMp			= DHSkill.GetMP(m_eCurrentSkill,m_iCurrentLV) ;

		switch(m_iCurrentLV)
		{
			case 0 :
			{
				m_Explain.text = m_skilltext.GetRestString(iDmg , iCooltime,iMp) +"\n\n" 
					+   m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_4_1).Replace("\\n","\n");
			}
			break;
			
			case 1 :
			{
				m_Explain.text  = m_skilltext.GetRestString(iDmg , iCooltime,iMp) + "\n\n"
					+ m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_4_2).Replace("\\n","\n");
			}
			break;
			
			case 2 :
			{
				m_Explain.text  = m_skilltext.GetRestString(iDmg , iCooltime,iMp) + "\n\n" 
					+ m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_4_3).Replace("\\n","\n");
			}
			break;
			
			case 3 :
			{
				m_Explain.text = m_skilltext.GetRestString(iDmg , iCooltime,iMp) + "\n\n"
					+ m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_4_4).Replace("\\n","\n");
			}	
			break;
			
			case 4 :
			{
				m_Explain.text = m_skilltext.GetRestString(iDmg , iCooltime,iMp)  +"\n\n" 
					+ m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_4_5).Replace("\\n","\n");
			}
			break;
			
			default:
			{
				m_Explain.text = m_skilltext.GetRestString(iDmg , iCooltime,iMp) + "\n\n" 
					+ m_skilltext.GetList(eSkillTxt.ACTIVE_SKILL_4_1).Replace("\\n","\n");
			}
			break;
		}

		OnShowNeedPriceActive(m_eCurrentSkill,m_iCurrentLV);

		if(iCurrentPlayerLv >=  iLimitLv)
		{
			m_GoldButton.SetActive(true);
			m_GemButton.SetActive (true);
		}
		else
		{
			m_GemButton.SetActive(true);
			m_GoldButton.SetActive (false);
		}
		ObscuredInt	iSkill			= ObscuredPrefs.GetInt("act_skill_4");	
		if(m_iCurrentLV <= iSkill - 1)
		{
			m_GoldButton.SetActive(false);
			m_GemButton.SetActive (false);
		}
	}	
	
	
	/// <summary>
	/// Selects the attack passive. Its stored level fills both the "n/12" counter and m_iCurrentLV,
	/// which then indexes the unlock level, the bonus ratio and the price. The detail text joins
	/// the skill description with the ratio line that GetPassiveRestString builds.
	/// </summary>
	private void OnPsvAtkUp()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);	
		m_iCurrentLV	= ObscuredPrefs.GetInt("psv_atklv");
		m_Psv_AtkUp.text = m_iCurrentLV.ToString() + "/12";
		
		m_eCurrentSkill		= eSKILL.PASSIVE_ATK_UP;

		int iLimitLv		= DHSkill.GetLimitLvPassive(m_eCurrentSkill,m_iCurrentLV);

			
		m_uiLimitLv.text	= m_skilltext.GetList(eSkillTxt.LIMIT_LV) + iLimitLv ;
		
		m_TitleName.text = m_skilltext.GetList(eSkillTxt.ATK_UP);
		
		
		float iRatio		= DHSkill.GetAddRatio(m_eCurrentSkill, m_iCurrentLV);
		// 디스크립션에 확률 증가를 표시
		
		
		m_Explain.text = m_skilltext.GetList(eSkillTxt.PASSIVE_ATK_UP)	+ "\n\n" 
							+ m_skilltext.GetPassiveRestString(m_eCurrentSkill,iRatio);

		OnShowNeedPricePassive(m_eCurrentSkill,m_iCurrentLV);
		
		// Uses the same button rule as the active skills: the gold button needs the unlock level,
		// while the gem button does not.
		if( iCurrentPlayerLv >=  iLimitLv)
		{
			m_GoldButton.SetActive(true);
			m_GemButton.SetActive (true);
		}
		else
		{
			m_GemButton.SetActive(true);
			m_GoldButton.SetActive (false);
		}
		
		int	tempValue	= ObscuredPrefs.GetInt("psv_atklv");

		// At the cap of 12 there is nothing left to buy, so both buttons are hidden regardless of
		// the player level.
		if (12 <= tempValue)
		{
			m_GoldButton.SetActive(false);
			m_GemButton.SetActive (false);
		}
	}
	/// <summary>
	/// Follows the same flow for the critical-ratio passive and its own stored level.
	/// </summary>
	private void OnPsvCriti_Ratio()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);	
		m_iCurrentLV	= ObscuredPrefs.GetInt("psv_criti_ratio_lv");
		m_Psv_Criti_Ratio_Up.text = m_iCurrentLV.ToString()+ "/12";
		m_eCurrentSkill	= eSKILL.PASSIVE_CRITICAL_RATIO_UP;
		
		
		int iLimitLv	= DHSkill.GetLimitLvPassive(m_eCurrentSkill,m_iCurrentLV);

		
		m_uiLimitLv.text	= m_skilltext.GetList(eSkillTxt.LIMIT_LV) + iLimitLv ;
		
		
		m_TitleName.text = m_skilltext.GetList(eSkillTxt.CRITICAL_RATIO);
		
		
		float iRatio		= DHSkill.GetAddRatio(m_eCurrentSkill,m_iCurrentLV);
		// 디스크립션에 확률 증가를 표시
		
		m_Explain.text = m_skilltext.GetList(eSkillTxt.PASSIVE_CRITICAL_RATIO_UP) + "\n\n" 
							+ m_skilltext.GetPassiveRestString(m_eCurrentSkill,iRatio);
		
		OnShowNeedPricePassive(m_eCurrentSkill,m_iCurrentLV);
		
		if( iCurrentPlayerLv >=  iLimitLv)
		{
			m_GoldButton.SetActive(true);
			m_GemButton.SetActive (true);
		}
		else
		{
			m_GemButton.SetActive(true);
			m_GoldButton.SetActive (false);
		}
		
		int	tempValue = ObscuredPrefs.GetInt("psv_criti_ratio_lv");
		if (12 <= tempValue)
		{
			m_GoldButton.SetActive(false);
			m_GemButton.SetActive (false);
		}
	}
	/// <summary>
	/// Follows the same flow for the critical-damage passive and its own stored level.
	/// </summary>
	private void OnPsv_CritiDmg()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);	
		m_iCurrentLV	= ObscuredPrefs.GetInt("psv_criti_dmg_lv");
		m_Psv_Criti_Dmg_Up.text = m_iCurrentLV.ToString()+ "/12";
		m_eCurrentSkill	= eSKILL.PASSIVE_CRITICAL_DMG_UP;
		
		
		int iLimitLv	= DHSkill.GetLimitLvPassive(m_eCurrentSkill,m_iCurrentLV);

		
		m_uiLimitLv.text	= m_skilltext.GetList(eSkillTxt.LIMIT_LV) + iLimitLv ;
		
		
		m_TitleName.text = m_skilltext.GetList(eSkillTxt.CIRITICAL_DMG);
		
		
		float iRatio		= DHSkill.GetAddRatio(m_eCurrentSkill,m_iCurrentLV);
		// 디스크립션에 확률 증가를 표시
		
		m_Explain.text = m_skilltext.GetList(eSkillTxt.PASSIVE_CRITICAL_DMG_UP) + "\n\n" 
							+ m_skilltext.GetPassiveRestString(m_eCurrentSkill,iRatio);
		
		OnShowNeedPricePassive(m_eCurrentSkill,m_iCurrentLV);
		
		if( iCurrentPlayerLv >=  iLimitLv)
		{
			m_GoldButton.SetActive(true);
			m_GemButton.SetActive (true);
		}
		else
		{
			m_GemButton.SetActive(true);
			m_GoldButton.SetActive (false);
		}
		int	tempValue	= ObscuredPrefs.GetInt("psv_criti_dmg_lv");
		if (12 <= tempValue)
		{
			m_GoldButton.SetActive(false);
			m_GemButton.SetActive (false);
		}
	}
	/// <summary>
	/// Follows the same flow for the move-speed passive and its own stored level.
	/// </summary>
	private void OnPsvSpeedUp()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);	
		m_iCurrentLV	= ObscuredPrefs.GetInt("psv_speed_lv");
		m_Psv_Move_SpeedUp.text = m_iCurrentLV.ToString() + "/12";
		m_eCurrentSkill	= eSKILL.PASSIVE_MOVE_SPEED_UP;
		
		int iLimitLv	= DHSkill.GetLimitLvPassive(m_eCurrentSkill,m_iCurrentLV);

		
		m_uiLimitLv.text	= m_skilltext.GetList(eSkillTxt.LIMIT_LV) + iLimitLv ;
		
		
		m_TitleName.text = m_skilltext.GetList(eSkillTxt.SPEED_UP);
		
		
		float iRatio		= DHSkill.GetAddRatio(m_eCurrentSkill,m_iCurrentLV);
		// 디스크립션에 확률 증가를 표시
		
		m_Explain.text = m_skilltext.GetList(eSkillTxt.PASSIVE_MOVE_SPEED_UP) 
									+ "\n\n" + m_skilltext.GetPassiveRestString(m_eCurrentSkill,iRatio);
		
		OnShowNeedPricePassive(m_eCurrentSkill,m_iCurrentLV);
		
		if( iCurrentPlayerLv >=  iLimitLv)
		{
			m_GoldButton.SetActive(true);
			m_GemButton.SetActive (true);
		}
		else
		{
			m_GemButton.SetActive(true);
			m_GoldButton.SetActive (false);
		}
		
		ObscuredInt	iSkill			= ObscuredPrefs.GetInt("psv_speed_lv");	
		if(12 <= iSkill)
		{
			m_GoldButton.SetActive(false);
			m_GemButton.SetActive (false);
		}
	}
	/// <summary>
	/// Follows the same flow for the health passive and its own stored level.
	/// </summary>
	private void OnPsvHpUp()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);	
		m_iCurrentLV	= ObscuredPrefs.GetInt("psv_hpup_lv");
		m_Psv_HP_Up.text = m_iCurrentLV.ToString()+ "/12";
		m_eCurrentSkill	= eSKILL.PASSIVE_HP_UP;
		
		int iLimitLv		= DHSkill.GetLimitLvPassive(m_eCurrentSkill,m_iCurrentLV);

		
		m_uiLimitLv.text	= m_skilltext.GetList(eSkillTxt.LIMIT_LV) + iLimitLv ;
		
		
		m_TitleName.text = m_skilltext.GetList(eSkillTxt.HEALTH_UP);
		
		
		float iRatio		= DHSkill.GetAddRatio(m_eCurrentSkill,m_iCurrentLV);
		// 디스크립션에 확률 증가를 표시
		
		m_Explain.text = m_skilltext.GetList(eSkillTxt.PASSIVE_HP_UP) + "\n\n" 
								+ m_skilltext.GetPassiveRestString(m_eCurrentSkill,iRatio);

		OnShowNeedPricePassive(m_eCurrentSkill,m_iCurrentLV);
		
		if( iCurrentPlayerLv >=  iLimitLv)
		{
			m_GoldButton.SetActive(true);
			m_GemButton.SetActive (true);
		}
		else
		{
			m_GemButton.SetActive(true);
			m_GoldButton.SetActive (false);
		}
		
		int	tempValue		= ObscuredPrefs.GetInt("psv_hpup_lv");	
		if (12 <= tempValue)
		{
			m_GoldButton.SetActive(false);
			m_GemButton.SetActive (false);
		}
	}
	/// <summary>
	/// Follows the same flow for the armor passive and its own stored level.
	/// </summary>
	private void OnPsvArmorUp()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);	
		m_iCurrentLV	= ObscuredPrefs.GetInt("psv_armor_lv");
		m_Psv_Armor_Up.text = m_iCurrentLV.ToString() + "/12";
		m_eCurrentSkill	= eSKILL.PASSIVE_ARMOR_UP;
		
		
		int iLimitLv		= DHSkill.GetLimitLvPassive(m_eCurrentSkill,m_iCurrentLV);

		
		m_uiLimitLv.text	= m_skilltext.GetList(eSkillTxt.LIMIT_LV) + iLimitLv ;
		
		
		m_TitleName.text = m_skilltext.GetList(eSkillTxt.SHIELD_UP);
		
		
		float iRatio		= DHSkill.GetAddRatio(m_eCurrentSkill,m_iCurrentLV);
		// 디스크립션에 확률 증가를 표시
		
		m_Explain.text =  m_skilltext.GetList(eSkillTxt.PASSIVE_ARMOR_UP) + "\n\n" 
							+ m_skilltext.GetPassiveRestString(m_eCurrentSkill,iRatio);
		
		OnShowNeedPricePassive(m_eCurrentSkill,m_iCurrentLV);
		
		if( iCurrentPlayerLv >=  iLimitLv)
		{
			m_GoldButton.SetActive(true);
			m_GemButton.SetActive (true);
		}
		else
		{
			m_GemButton.SetActive(true);
			m_GoldButton.SetActive (false);
		}
		
		ObscuredInt	iSkill			= ObscuredPrefs.GetInt("psv_armor_lv");	
		if(12 <= iSkill)
		{
			m_GoldButton.SetActive(false);
			m_GemButton.SetActive (false);
		}
	}
	/// <summary>
	/// Follows the same flow for the mana passive and its own stored level.
	/// </summary>
	private void OnPsvMpUp()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);	
		m_iCurrentLV	= ObscuredPrefs.GetInt("psv_mp_lv");
		m_Psv_Mp_Up.text = m_iCurrentLV.ToString()+ "/12";
		m_eCurrentSkill	= eSKILL.PASSIVE_MP_UP;
		
		int iLimitLv		= DHSkill.GetLimitLvPassive(m_eCurrentSkill,m_iCurrentLV);

		
		m_uiLimitLv.text	= m_skilltext.GetList(eSkillTxt.LIMIT_LV) + iLimitLv ;
		
		
		m_TitleName.text = m_skilltext.GetList(eSkillTxt.MANA_UP);
		
		
		float iRatio		= DHSkill.GetAddRatio(m_eCurrentSkill,m_iCurrentLV);
		// 디스크립션에 확률 증가를 표시
		
		m_Explain.text = m_skilltext.GetList(eSkillTxt.PASSIVE_MP_UP) 
							+ "\n\n" + m_skilltext.GetPassiveRestString(m_eCurrentSkill,iRatio);
		
		
		OnShowNeedPricePassive(m_eCurrentSkill,m_iCurrentLV);
		
		if( iCurrentPlayerLv >=  iLimitLv)
		{
			m_GoldButton.SetActive(true);
			m_GemButton.SetActive (true);
		}
		else
		{
			m_GemButton.SetActive(true);
			m_GoldButton.SetActive (false);
		}

		int	iSkill			= ObscuredPrefs.GetInt("psv_mp_lv");	
		if(12 <= iSkill)
		{
			m_GoldButton.SetActive(false);
			m_GemButton.SetActive (false);
		}
	}


	/// <summary>
	/// Escape first closes an open notice popup. Only when no popup is showing does it leave the
	/// screen, by the same path as the exit button.
	/// </summary>
	private void LateUpdate()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if (m_PopUp.activeInHierarchy)
			{
				OnExitPopup();
			}
			else
			{
				OnExitPetStore();
			}

		}
	}
	
}
