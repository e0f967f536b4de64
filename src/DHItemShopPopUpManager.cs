/*
 * Runs the item shop's popups: the confirmation text for each product, gem- or gold-priced random
 * equipment boxes with their reveal animations, success and failure notices, the Escape-key popup
 * order, and leaving the shop. Button presses arrive as named events that Start subscribes through
 * LVEventListener and OnDestroy unsubscribes under the same names, each name matching a private
 * handler below. A box-opening handler stores the chosen part in m_eParts and the cost in
 * iSpendGemPrice; the coroutine started on confirmation reads both to deduct currency and pick the
 * result view. Per-session purchase counters, here and on DHGlobal, are zeroed in Start and posted
 * to the server on exit when any is above zero. All popup text is looked up in m_ItemShopManager's
 * text table, with each literal backslash-n sequence turned into a real line break.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

/// <summary>
/// Implements ISoundMessage through OnSendMessageToEventProcess, which every button handler calls
/// first so a press plays its sound before the popup changes.
/// </summary>
public class DHItemShopPopUpManager : MonoBehaviour, ISoundMessage
{
	public GameObject m_FreeChargingPannel;
	public GameObject m_objFreeCharging;
	/// <summary>
	/// Free coupon button, which NoAdsBought dims and makes unclickable.
	/// </summary>
	public GameObject m_obj_FreeCoupon;
	// Network popup
	public GameObject m_WIFICHECK;


	/// <summary>
	/// Indexed by (int)eParts when showing results: wing results use entry 8 and random parts use
	/// indices 0 to 7, so the array needs at least nine entries.
	/// </summary>
	public UIAtlas[] m_uiatlas;
	// Exit game popup
	public GameObject m_objExitGamePopUp;
	
	/// <summary>
	/// Loading messages chosen by index in OnShowNetWorking_LoadingMsg.
	/// </summary>
	public string[] m_NetWorkText;

	public GameObject objItemShopmanaer;
	/// <summary>
	/// Resolved in Start from objItemShopmanaer; every text lookup and UpdateUIAsset call goes
	/// through it, so handlers rely on Start having run.
	/// </summary>
	private DHItemShopManager m_ItemShopManager;
	//------------------------------------------
	public GameObject objRndEquipPopUp;
	public GameObject objRndEquipOneSelectPopup;
	public GameObject objRndEquipPopUpDone;
	public GameObject objNoLessGem;
	public GameObject objNoLessGold;
	public GameObject objCanYouBuy_PopUp;
	public GameObject objNetWork_Loading;
	public GameObject objItemBuyDone;
	public GameObject objItemBuyFail;
	public GameObject objEquipBuyDone;
	/// <summary>
	/// Part of the box currently offered, set when a box popup opens and read by the reveal
	/// coroutines; TOTAL marks the gold-priced general equipment box.
	/// </summary>
	protected eParts m_eParts;
	/// <summary>
	/// Amount deducted when the reveal runs; despite the name, it is a gold amount whenever
	/// m_eParts is TOTAL.
	/// </summary>
	protected int iSpendGemPrice = 0;
	public GameObject m_objFXGacharStart;
	public GameObject m_objFXCelebrate;
	public UILabel m_uiWeaponBox3EA;
	//--------------------------------
	int check_e_amor3 = 0;
	int check_e_wp3 = 0;
	int check_e_wp1 = 0;
	int check_e_amor1 = 0;
	int check_e_ring1 = 0;

	int check_g_normal = 0;
	int check_g_normal_wing = 0;
	//--------------------------------
	void Start()
	{
		// Each event name below matches a private handler of the same name, and OnDestroy removes
		// the same list, so a name added here must also be removed there.
		LVEventListener.AddListener("OnPremiumRndBox_WP", this);
		LVEventListener.AddListener("OnPremRndBox_Armor", this);

		LVEventListener.AddListener("OnRndSelectOneBox_WP", this);
		LVEventListener.AddListener("RndSelectOneBox_Wing", this);
		LVEventListener.AddListener("RndSelectOneBox_Armor", this);
		LVEventListener.AddListener("RndSeltOneBox_Acesry", this);


		LVEventListener.AddListener("OnRndNormalequip", this);
		LVEventListener.AddListener("OnRndSelecOneEquip", this);
		LVEventListener.AddListener("OnLessGoldPopupExit", this);
		LVEventListener.AddListener("OnLessGemPopupExit", this);
		LVEventListener.AddListener("OnRndEqipItemOk", this);
		LVEventListener.AddListener("OnBoxPopupExit", this);
		LVEventListener.AddListener("OnRndItemResultDone", this);


		LVEventListener.AddListener("OnExitGame", this);
		LVEventListener.AddListener("OnCancelExit", this);
		LVEventListener.AddListener("OnExitItemShop", this);
		LVEventListener.AddListener("OnItemPopupExit", this);
		LVEventListener.AddListener("OnBuyItemFailDone", this);
		//-------------------------------------------------------
		objCanYouBuy_PopUp.SetActive(false);
		objNetWork_Loading.SetActive(false);
		objNoLessGem.SetActive(false);
		objNoLessGold.SetActive(false);
		objItemBuyDone.SetActive(false);
		objItemBuyFail.SetActive(false);

		objRndEquipPopUp.SetActive(false);
		objEquipBuyDone.SetActive(false);
		m_objFXGacharStart.SetActive(false);
		
		objRndEquipPopUpDone.SetActive(false);
		m_objFXCelebrate.SetActive(false);

		objRndEquipOneSelectPopup.SetActive(false);

		m_objExitGamePopUp.SetActive(false);

		// Must run before any handler that reads text, since they all dereference
		// m_ItemShopManager.
		m_ItemShopManager = objItemShopmanaer.GetComponent<DHItemShopManager>();

		Debug.Log("TPlayerPrefs.GetBoolnoadsok):" + TPlayerPrefs.GetBool("noadsok", false));
		// A stored no-ads purchase greys out the free coupon button on every shop entry.
		if (TPlayerPrefs.GetBool("noadsok", false))
		{
			NoAdsBought();
		}

        // These counters sit on the shared DHGlobal singleton and may be raised by other shop
        // code; zeroing them here means only purchases made during this visit are reported on
        // exit.
        SingltonBase<DHGlobal>.Instance.check_gold_1 = 0;
		SingltonBase<DHGlobal>.Instance.check_gold_2 = 0;
		SingltonBase<DHGlobal>.Instance.check_gold_3 = 0;
		SingltonBase<DHGlobal>.Instance.check_gold_4 = 0;
		SingltonBase<DHGlobal>.Instance.check_ston_10 = 0;
		SingltonBase<DHGlobal>.Instance.check_ston_55 = 0;
		SingltonBase<DHGlobal>.Instance.check_hp_10 = 0;
		SingltonBase<DHGlobal>.Instance.check_hp_55 = 0;
		SingltonBase<DHGlobal>.Instance.check_mp_10 = 0;
		SingltonBase<DHGlobal>.Instance.check_mp_55 = 0;
		SingltonBase<DHGlobal>.Instance.check_soul_7 = 0;
		SingltonBase<DHGlobal>.Instance.check_soul_77 = 0;
		SingltonBase<DHGlobal>.Instance.check_key_10 = 0;
		SingltonBase<DHGlobal>.Instance.check_key_55 = 0;

		// Local counters start at zero for the same reason, so bExstCheck only fires for boxes
		// opened in this visit.
		check_e_amor3 = 0;
		check_e_wp3 = 0;
		check_e_wp1 = 0;
		check_e_amor1 = 0;
		check_e_ring1 = 0;

		check_g_normal = 0;
		check_g_normal_wing = 0;
	}
	// Delete the handler when changing the method UI buttons
	void OnDestroy()
	{
		// Mirrors the subscriptions made in Start one for one, so this object stops receiving shop
		// events once destroyed.
		LVEventListener.RemoveListener("OnPremiumRndBox_WP", this);
		LVEventListener.RemoveListener("OnPremRndBox_Armor", this);

		LVEventListener.RemoveListener("OnRndSelectOneBox_WP", this);
		LVEventListener.RemoveListener("RndSelectOneBox_Wing", this);
		LVEventListener.RemoveListener("RndSelectOneBox_Armor", this);
		LVEventListener.RemoveListener("RndSeltOneBox_Acesry", this);


		LVEventListener.RemoveListener("OnRndNormalequip", this);
		LVEventListener.RemoveListener("OnRndSelecOneEquip", this);
		LVEventListener.RemoveListener("OnLessGoldPopupExit", this);
		LVEventListener.RemoveListener("OnLessGemPopupExit", this);

		LVEventListener.RemoveListener("OnRndEqipItemOk", this);
		LVEventListener.RemoveListener("OnBoxPopupExit", this);
		LVEventListener.RemoveListener("OnRndItemResultDone", this);


		LVEventListener.RemoveListener("OnExitGame", this);
		LVEventListener.RemoveListener("OnCancelExit", this);
		LVEventListener.RemoveListener("OnExitItemShop", this);
		LVEventListener.RemoveListener("OnItemPopupExit", this);
		LVEventListener.RemoveListener("OnBuyItemFailDone", this);
	}
	//--------------------------------------------------------
	// --------------------------사운드 -----------------------------
	public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
	{
		// Wraps the event type in a Noti_Player tagged with this GameObject and posts it on the
		// PLAYER_NOTIFICATION channel, where the sound side reacts to it.
		var msg = new Noti_Player();
		msg.player = this.gameObject;
		msg.playerEvent = DHPlayerEvent.Create(EventType);
		DungeonDLL.DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", msg);
	}
	// Update is called once per frame
	void Update()
	{
	}
	// --------------------------------------------------------
	public void OnShowNetWorking_LoadingMsg(int n)
	{
		// n indexes m_NetWorkText directly; a value outside the array throws
		// IndexOutOfRangeException.
		objNetWork_Loading.GetComponent<DHItemShop_Loading>().OnShowMessage_NetWoking(m_NetWorkText[n]);
	}

	/// <summary>
	/// Only fills in the text of objItemBuyDone and leaves its active state alone; bIncludeGear
	/// swaps the body for the message about going to the inventory.
	/// </summary>
	public void BuyDoneMessage(bool bIncludeGear = false)
	{
		if (!bIncludeGear)
		{
			objItemBuyDone.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_DONE_CONTENT).Replace("\\n", "\n"),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_DONE_TITLE),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
		}
		else
		{
			objItemBuyDone.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.PURCHASE_DONE_AND_GOTO_INVEN).Replace("\\n", "\n"),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_DONE_TITLE),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
		}
	}

	/// <summary>
	/// Shows the failure popup with its standard title and body; OnBuyItemFailDone or Escape closes
	/// it.
	/// </summary>
	public void BuyFailMessage()
	{
		objItemBuyFail.SetActive(true);
		objItemBuyFail.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_FAIL_CONTENT).Replace("\\n", "\n"),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_FAIL_TITLE),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
	}
	/// <summary>
	/// Reuses the failure popup object as a generic notice, here for a used coupon, so the same
	/// close path applies.
	/// </summary>
	public void OnGetFreeCouponSucssess()
	{
		objItemBuyFail.SetActive(true);
		objItemBuyFail.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.COUPON_USED).Replace("\\n", "\n"),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
	}
	/// <summary>
	/// Same shared notice popup, with the free-charge success text.
	/// </summary>
	public void OnGetFreeChargeSucssess()
	{
		objItemBuyFail.SetActive(true);
		objItemBuyFail.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.SUCCESS_FREE_CHARGE).Replace("\\n", "\n"),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
	}

	/// <summary>
	/// MSG comes from the caller and gets the same backslash-n conversion as table text before it
	/// is shown.
	/// </summary>
	public void OnGetFreeCouponFail(string MSG)
	{
		objItemBuyFail.SetActive(true);
		objItemBuyFail.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(MSG.Replace("\\n", "\n"),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
	}

	/// <summary>
	/// Opens the confirmation popup and picks its body text from the product type and, for pack
	/// products, from price used as a key; for example GOLD with 40 shows BUY_GOLD_20000. A price
	/// that matches no case leaves the popup open with whatever text it already had.
	/// </summary>
	public void OnCanYouBuy(eItemShop eItemType, int price)
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		objCanYouBuy_PopUp.SetActive(true);
		Debug.Log("eItemType:" + eItemType);
		Debug.Log("price :" + price);
		if (eItemType == eItemShop.EVENT_EQUIP_LV_LOW)
			objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_SWORD_SHIELD_LOW).Replace("\\n", "\n"),
																				m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE),
																				m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
		else if (eItemType == eItemShop.EVENT_EQUIP_LV_HIGHT)
			objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_SWORD_SHIELD_HIGHT).Replace("\\n", "\n"),
																				m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE),
																				m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
		else if (eItemType == eItemShop.EVENT_EQUIP_LV_COD)
			objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_LEGEND_FULL_SET).Replace("\\n", "\n"),
																				m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE),
																				m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
		else if (eItemType == eItemShop.EVENT_ONE_PLUS_ONE_1000)
			objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.ONE_PLUS_ONE_60).Replace("\\n", "\n"),
																				m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE),
																				m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
		else if (eItemType == eItemShop.EVENT_ONE_PLUS_ONE_5500)
			objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.ONE_PLUSE_ONE_220).Replace("\\n", "\n"),
																				m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE),
																				m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
		else if (eItemType == eItemShop.EVENT_ONE_PLUS_ONE_33000)
			objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.ONE_PLUSE_ONE_1440).Replace("\\n", "\n"),
																				m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE),
																				m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
		else if (eItemType == eItemShop.EVENT_WING_HERO)
			objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_COUNT_ATTACK_WING).Replace("\\n", "\n"),
																				m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE),
																				m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
		else if (eItemType == eItemShop.NO_ADS)
		{
			// Only the price 20 has a no-ads text.
			switch (price)
			{
			case 20:
				objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.NO_ADS_WORKING).Replace("\\n", "\n"),
															m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE),
															m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
				break;
			}
		}
		else if (eItemType == eItemShop.GOLD)
		{
			// Each gold pack is keyed by its price: 20, 40, 100 and 200 select four different gold
			// amounts.
			switch (price)
			{
			case 20:

				objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GOLD_10000).Replace("\\n", "\n"),
					m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GOLD),
					m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
				break;
			case 40:

				objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GOLD_20000).Replace("\\n", "\n"),
					m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GOLD),
					m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
				break;
			case 100:

				objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GOLD_40000).Replace("\\n", "\n"),
					m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GOLD),
					m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
				break;
			case 200:

				objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GOLD_90000).Replace("\\n", "\n"),
					m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GOLD),
					m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
				break;
			}
		}

		//-----------------------------------------------------------
		else if (eItemType == eItemShop.GEM_BUY)
		{
			// Each gem pack checks its gem_fb_ flag in TPlayerPrefs: while the flag is unset the
			// first-purchase text is shown, for example 3300 with gem_fb_60 unset shows
			// FIRST_BUY_GEM_60, otherwise the regular text.
			switch (price)
			{
			case 1000:
				if (!TPlayerPrefs.GetBool("gem_fb_30", false))
				{
					objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.FIRST_BUY_GEM_30).Replace("\\n", "\n"),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_TITLE),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
				}
				else
				{
					objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_30).Replace("\\n", "\n"),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_TITLE),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
				}
				break;
			case 3300:
				if (!TPlayerPrefs.GetBool("gem_fb_60", false))
				{
					objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.FIRST_BUY_GEM_60).Replace("\\n", "\n"),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_TITLE),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
				}
				else
				{
					objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_60).Replace("\\n", "\n"),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_TITLE),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
				}
				break;
			case 5500:
				if (!TPlayerPrefs.GetBool("gem_fb_110", false))
				{
					objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.FIRST_BUY_GEM_110).Replace("\\n", "\n"),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_TITLE),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
				}
				else
				{
					objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_110).Replace("\\n", "\n"),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_TITLE),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
				}
				break;
			case 11000:
				if (!TPlayerPrefs.GetBool("gem_fb_240", false))
				{
					objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.FIRST_BUY_GEM_240).Replace("\\n", "\n"),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_TITLE),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
				}
				else
				{
					objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_240).Replace("\\n", "\n"),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_TITLE),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
				}
				break;
			case 33000:
				if (!TPlayerPrefs.GetBool("gem_fb_720", false))
				{
					objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.FIRST_BUY_GEM_720).Replace("\\n", "\n"),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_TITLE),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
				}
				else
				{
					objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_720).Replace("\\n", "\n"),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_TITLE),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
				}
				break;
			case 55000:
				if (!TPlayerPrefs.GetBool("gem_fb_1300", false))
				{
					objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.FIRST_BUY_GEM_1300).Replace("\\n", "\n"),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_TITLE),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
				}
				else
				{
					objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_1300).Replace("\\n", "\n"),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_TITLE),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
				}
				break;
			case 110000:
				if (!TPlayerPrefs.GetBool("gem_fb_2600", false))
				{
					objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.FIRST_BUY_GEM_2600).Replace("\\n", "\n"),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_TITLE),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
				}
				else
				{
					objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_2600).Replace("\\n", "\n"),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GEM_TITLE),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
				}
				break;

			}
		}
		//-----------------------------------------------------------
		else if (eItemType == eItemShop.ENTER_KEY)
		{
			// Enter-key, soul, mana, potion and stone packs all use the ABLITY title and pick the
			// body by price alone.
			switch (price)
			{
			case 20:
				objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_SOUL_ENTER_10EA).Replace("\\n", "\n"),
					m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.ABLITY),
					m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
				break;
			case 100:
				objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_SOUL_ENTER_50EA).Replace("\\n", "\n"),
					m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.ABLITY),
					m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
				break;
			}
		}
		else if (eItemType == eItemShop.MONSTER_SOULS_CRACK)
		{
			switch (price)
			{
			case 20:
				objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.CRACK_MONSTER_SOUL_7EA).Replace("\\n", "\n"),
					m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.ABLITY),
					m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
				break;
			case 200:
				objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.CRACK_MONSTER_SOUL_70EA).Replace("\\n", "\n"),
					m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.ABLITY),
					m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
				break;
			}
		}
		else if (eItemType == eItemShop.MANA_BUY)
		{
			switch (price)
			{
			case 3:
				objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_MANA_10EA).Replace("\\n", "\n"),
					m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.ABLITY),
					m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
				break;
			case 15:
				objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_MANA_50EA).Replace("\\n", "\n"),
					m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.ABLITY),
					m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
				break;
			}
		}
		else if (eItemType == eItemShop.POTION_BUY)
		{
			switch (price)
			{
			case 3:
				objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_HP_10EA).Replace("\\n", "\n"),
					m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.ABLITY),
					m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
				break;
			case 15:
				objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_HP_50EA).Replace("\\n", "\n"),
					m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.ABLITY),
					m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
				break;
			case 1200:
				objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_HP_10EA).Replace("\\n", "\n"),
					m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.ABLITY),
					m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
				break;
			}
		}

		else if (eItemType == eItemShop.STONE_BUY)
		{
			switch (price)
			{
			case 30:
				objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GREEN_STONE_10).Replace("\\n", "\n"),
						m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.ABLITY),
						m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
				break;
			case 150:
				objCanYouBuy_PopUp.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY_GREEN_STONE_50).Replace("\\n", "\n"),
						m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.ABLITY),
						m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
				break;
			}
		}
	}

	// 장비구매 팝업포인트 선택시 갬불륨

	private void OnPremiumRndBox_WP(string strGemVlue)
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		// The string parameter is the price sent with the button event; int.Parse throws
		// FormatException if it is not a whole number.
		int iGemValue = int.Parse(strGemVlue);
		// Gem balance lives in ObscuredPrefs under mygem; it is only checked here, and the
		// deduction happens later in the reveal coroutine.
		int iCurrentGem = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("mygem");
		// A shortfall opens the not-enough-gem popup instead of the box, which OnLessGemPopupExit
		// or Escape closes.
		if (iCurrentGem < iGemValue)
		{
			objNoLessGem.SetActive(true);
			objNoLessGem.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.LET_GO_GEM_TAP).Replace("\\n", "\n"),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.NEED_GEM_TITLE),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
		}
		else
		{
			objRndEquipPopUp.SetActive(true);
			// The assignments inside the argument list store the part and cost for
			// RotateBoxToSmallFor3EA; the 80 deducted later is fixed here and does not depend on
			// strGemVlue, which only drives the balance check.
			objRndEquipPopUp.GetComponent<DHEquipChoicePopup>().OnShowRndBosList(m_eParts = eParts.WEAPON, iSpendGemPrice = 80,
																				m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.PREMIUM_WP_3EA),
																				m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.DOYOUBUY_WP3EA),
																				m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY));
		}
	}

	private void OnPremRndBox_Armor(string strGemVlue)
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		int iGemValue = int.Parse(strGemVlue);
		int iCurrentGem = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("mygem");
		if (iCurrentGem < iGemValue)
		{
			objNoLessGem.SetActive(true);
			objNoLessGem.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.LET_GO_GEM_TAP).Replace("\\n", "\n"),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.NEED_GEM_TITLE),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
		}
		else
		{
			objRndEquipPopUp.SetActive(true);
			// HELMET stands for the whole armor box: the reveal coroutine sees HELMET and rolls
			// three armor parts.
			objRndEquipPopUp.GetComponent<DHEquipChoicePopup>().OnShowRndBosList(m_eParts = eParts.HELMET, iSpendGemPrice = 80,
																				 m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.PREMIUM_ARMOR_3EA),
																				 m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.DOYOUBUY_ARMOR3EA),
																				 m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.BUY));
		}
	}

	private void OnRndSelectOneBox_WP(string strGemVlue)
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		int iGemValue = int.Parse(strGemVlue);
		int iCurrentGem = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("mygem");
		if (iCurrentGem < iGemValue)
		{
			objNoLessGem.SetActive(true);
			objNoLessGem.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.LET_GO_GEM_TAP).Replace("\\n", "\n"),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.NEED_GEM_TITLE),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
		}
		else
		{
			objRndEquipOneSelectPopup.SetActive(true);
			// Single-choice box: the one-select popup is shown, and choosing a slot raises
			// OnRndSelecOneEquip, which starts RotateBoxToSmallForOne with 30 gems pending.
			objRndEquipOneSelectPopup.GetComponent<DHOneEquipChoicePopUp>().OnShowRndOneSelectList(m_eParts = eParts.WEAPON, iSpendGemPrice = 30,
																					   m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.PREMIUM_WP),
																					   m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.CHOICE_ONE));
		}
	}

	private void RndSelectOneBox_Wing(string strGemVlue)
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		int iGemValue = int.Parse(strGemVlue);
		int iCurrentGem = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("mygem");
		if (iCurrentGem < iGemValue)
		{
			objNoLessGem.SetActive(true);
			objNoLessGem.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.LET_GO_GEM_TAP).Replace("\\n", "\n"),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.NEED_GEM_TITLE),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
		}
		else
		{
			objRndEquipOneSelectPopup.SetActive(true);
			// Wing choice costs 15 gems and is revealed with the wing atlas.
			objRndEquipOneSelectPopup.GetComponent<DHOneEquipChoicePopUp>().OnShowRndOneSelectList(m_eParts = eParts.WING, iSpendGemPrice = 15,
																					   m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.RND_WING_SELECT),
																					   m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.CHOICE_ONE));
		}
	}


	private void RndSelectOneBox_Armor(string strGemVlue)
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		int iGemValue = int.Parse(strGemVlue);
		int iCurrentGem = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("mygem");
		if (iCurrentGem < iGemValue)
		{
			objNoLessGem.SetActive(true);
			objNoLessGem.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.LET_GO_GEM_TAP).Replace("\\n", "\n"),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.NEED_GEM_TITLE),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
		}
		else
		{
			objRndEquipOneSelectPopup.SetActive(true);
			// Armor single choice reuses HELMET as its marker, so RotateBoxToSmallForOne rolls
			// parts 1 to 5 for it.
			objRndEquipOneSelectPopup.GetComponent<DHOneEquipChoicePopUp>().OnShowRndOneSelectList(m_eParts = eParts.HELMET, iSpendGemPrice = 30,
																					   m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.PREMIUM_ARMOR),
																					   m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.CHOICE_ONE));
		}
	}

	private void RndSeltOneBox_Acesry(string strGemVlue)
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		int iGemValue = int.Parse(strGemVlue);
		int iCurrentGem = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("mygem");
		if (iCurrentGem < iGemValue)
		{
			objNoLessGem.SetActive(true);
			objNoLessGem.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.LET_GO_GEM_TAP).Replace("\\n", "\n"),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.NEED_GEM_TITLE),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
		}
		else
		{
			objRndEquipOneSelectPopup.SetActive(true);
			// Accessory box is marked RING, and its reveal rolls parts 6 or 7.
			objRndEquipOneSelectPopup.GetComponent<DHOneEquipChoicePopUp>().OnShowRndOneSelectList(m_eParts = eParts.RING, iSpendGemPrice = 30,
																					   m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.PREMIUM_ACCESSORY),
																					   m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.CHOICE_ONE));
		}
	}

	private void OnRndNormalequip(string strGemVlue)
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		int iGoldValue = int.Parse(strGemVlue);
		// This box is paid in gold, so the balance comes from mygold and a shortfall opens the
		// gold popup instead of the gem one.
		int iCurrentGold = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("mygold");
		if (iCurrentGold < iGoldValue)
		{
			objNoLessGold.SetActive(true);
			objNoLessGold.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.NEED_GOLD_CONTENT).Replace("\\n", "\n"),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.NEED_GOLD),
		m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
		}
		else
		{
			objRndEquipOneSelectPopup.SetActive(true);
			// TOTAL tells RotateBoxToSmallForOne to deduct 2500 from mygold rather than from gems
			// and to use the general result view.
			objRndEquipOneSelectPopup.GetComponent<DHOneEquipChoicePopUp>().OnShowRndOneSelectList(m_eParts = eParts.TOTAL, iSpendGemPrice = 2500,
																					   m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.GENERAL_EQUIPMENT),
																					   m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.DOYOUBUY_GENERAL_EQUIPMENT));
		}
	}

	private void OnRndSelecOneEquip(string num)
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		// num is the index of the slot the player picked, passed unchanged to the result view; a
		// non-numeric string throws here before any effect starts.
		int iSltNum = int.Parse(num);

		m_objFXGacharStart.SetActive(true);
		// Started by name so the coroutine can be stopped by the same string.
		StartCoroutine("RotateBoxToSmallForOne", iSltNum);
	}

	// Promotional region
	public void NoAdsBought()
	{
		// Alpha 0.25 greys the coupon sprite, and disabling its collider stops it from receiving
		// taps.
		m_obj_FreeCoupon.GetComponent<UISprite>().color = new Color(1.0f, 1.0f, 1.0f, 0.25f);
		m_obj_FreeCoupon.GetComponent<Collider>().enabled = false;


	}
	//-----------------------------------------------------

	private void OnBoxPopupExit()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		// Closes both box popups, since either one may be the one on screen.
		objRndEquipPopUp.SetActive(false);
		objRndEquipOneSelectPopup.SetActive(false);
	}

	private void OnRndEqipItemOk()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_objFXGacharStart.SetActive(true);
		// Confirmation of a three-item box; the gem deduction happens inside the coroutine after
		// the animation.
		StartCoroutine("RotateBoxToSmallFor3EA");
	}

	/// <summary>
	/// Three rolled parts from the latest GetRandomEquipment call, read by RotateBoxToSmallForOne
	/// for icons and atlases.
	/// </summary>
	private eParts[] m_InpartArr;
	/// <summary>
	/// Parts from an earlier roll, slot by slot; NONE means there is no earlier value to avoid.
	/// </summary>
	private eParts[] m_InPreVpartArr;
	/// <summary>
	/// Fills m_InpartArr with three parts drawn by Random.Range, whose upper bound is exclusive, so
	/// (1, 6) gives parts 1 to 5. The loop repeats the draw four times and keeps only the last.
	/// </summary>
	private void GetRandomEquipment(int min, int max)
	{
		m_InpartArr = new eParts[3];

		if (m_InPreVpartArr == null)
		{
			m_InPreVpartArr = new eParts[3];
			for (int i = 0; i < 3; i++)
			{
				m_InPreVpartArr[i] = eParts.NONE;
			}
		}
		for (int i = 0; i < 4; i++)
		{
			m_InpartArr[0] = (eParts)Random.Range(min, max);
			m_InpartArr[1] = (eParts)Random.Range(min, max);
			m_InpartArr[2] = (eParts)Random.Range(min, max);

		}

		// Rerolls a slot for as long as it equals a non-NONE earlier value in the same slot; with
		// NONE stored nothing is rerolled.
		for (int k = 0; k < 3; k++)
		{
			if (m_InPreVpartArr[k] != eParts.NONE && m_InPreVpartArr[k] == m_InpartArr[k])
			{
				while (m_InPreVpartArr[k] == m_InpartArr[k])
				{
					m_InpartArr[k] = (eParts)Random.Range(min, max);
				}
			}
		}

	}

	/// <summary>
	/// Decides the grade flag passed to the three-pack result views. Random.Range(0, 100) gives 0
	/// to 99, so a value above 20 (79 of 100) yields true. A count of 0 or 1 forces true unless the
	/// gem balance is under 200, a count from 3 to 7 forces false, and 2 or 8 and above keep the
	/// random result. Example: the first three-pack sets the counter to 1, so the flag is true if
	/// at least 200 gems remain after paying.
	/// </summary>
	private bool GetPercent_AClass(int ichecCount)
	{
		bool bFuncCheck = false;
		int percentage = Random.Range(0, 100);
		if (percentage > 20)
		{
			bFuncCheck = true;
		}
		else
		{
			bFuncCheck = false;
		}

		if (ichecCount == 1 || ichecCount == 0)
		{
			bFuncCheck = true;
			int iCurrentGem = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("mygem");
			if (iCurrentGem < 200)
			{
				bFuncCheck = false;
			}
		}

		if (ichecCount >= 3 && ichecCount <= 7)
		{
			bFuncCheck = false;
		}

		return bFuncCheck;
	}


	/// <summary>
	/// Reveal for single boxes: it plays the shrink animation, waits 0.5 s and then 0.65 s with a
	/// sound at each step, and only then deducts the cost and shows the result.
	/// </summary>
	IEnumerator RotateBoxToSmallForOne(int InSelectedItem)
	{
		// sound.
		OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_REINFORCE_PRESS);
		// Uses Unity's legacy animation component on the popup's AnimOffset object.
		objRndEquipOneSelectPopup.GetComponent<DHOneEquipChoicePopUp>().AnimOffset.animation.Play("PopupBigToSmallRotate");
		yield return new WaitForSeconds(0.5f);

		// sound.
		OnSendMessageToEventProcess(DHPlayerEvent.Type.LEVELUP_Pet);
		yield return new WaitForSeconds(0.65f);

		// sound.
		OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);

		objRndEquipOneSelectPopup.SetActive(false);

		// TOTAL boxes were priced in gold, all others in gems. The balance is read again here and
		// reduced by iSpendGemPrice, with no second sufficiency check after the one made when the
		// popup opened.
		if (m_eParts == eParts.TOTAL)
		{
			int iCurrentGold = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("mygold");
			int itempPrice = iCurrentGold - iSpendGemPrice;
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("mygold", itempPrice);
		}
		else
		{
			int iCurrentGem = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("mygem");
			int itempPrice = iCurrentGem - iSpendGemPrice;
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("mygem", itempPrice);
		}

		objRndEquipPopUpDone.SetActive(true);
		m_objFXCelebrate.SetActive(true);
        Debug.Log("m_eParts>>>>" + m_eParts);
		switch (m_eParts)
		{
		case eParts.WING:
            // The wing counter is incremented first, so the flag is true for the first and second
            // wing box of a session (counts 1 and 2) and false from the third on.
            check_g_normal_wing++; bool bClaaA = false;
            if (check_g_normal_wing < 3) { bClaaA = true; }
            // A wing result shows the wing part in all three slots, all from atlas 8.
            objRndEquipPopUpDone.GetComponent<DHEquipRndBoxResult>().OnShowPreminumOneResult(InSelectedItem, eParts.WING, eParts.WING, eParts.WING,
																 m_uiatlas[8], m_uiatlas[8], m_uiatlas[8],
																 m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.GAIN_WING),
																 m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.CONGRATULATION),
																 m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK),
											                     bClaaA);
			break;
		case eParts.WEAPON:
            check_e_wp1++;
			objRndEquipPopUpDone.GetComponent<DHEquipRndBoxResult>().OnShowPreminumOneResult(InSelectedItem, eParts.WEAPON, eParts.WEAPON, eParts.WEAPON,
																 m_uiatlas[0], m_uiatlas[0], m_uiatlas[0],
																 m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.GAIN_PREM_WP),
																 m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.CONGRATULATION),
																 m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK),
															     false);
			break;
		case eParts.HELMET:
			check_e_amor1++;
			// Armor parts are drawn from 1 to 5, and each part's enum value doubles as its atlas
			// index.
			GetRandomEquipment(1, 6);
			objRndEquipPopUpDone.GetComponent<DHEquipRndBoxResult>().OnShowPreminumOneResult(InSelectedItem, m_InpartArr[0], m_InpartArr[1], m_InpartArr[2],
																						m_uiatlas[(int)m_InpartArr[0]], m_uiatlas[(int)m_InpartArr[1]], m_uiatlas[(int)m_InpartArr[2]],
																							m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.GAIN_PREM_ARMOR),
																							m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.CONGRATULATION),
																							m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK),
																							false);
			break;
		case eParts.RING:
			check_e_ring1++;
			// Accessory parts are drawn from 6 to 7.
			GetRandomEquipment(6, 8);
			objRndEquipPopUpDone.GetComponent<DHEquipRndBoxResult>().OnShowPreminumOneResult(InSelectedItem, m_InpartArr[0], m_InpartArr[1], m_InpartArr[2],
																						m_uiatlas[(int)m_InpartArr[0]], m_uiatlas[(int)m_InpartArr[1]], m_uiatlas[(int)m_InpartArr[2]],
																							m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.GAIN_PREM_ACCESY),
																							m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.CONGRATULATION),
																							m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK),
																							false);
			break;
		case eParts.TOTAL:
			check_g_normal++;
			// The general box may yield any part from 0 to 7, shown in the general result view,
			// which takes no grade flag.
			GetRandomEquipment(0, 8);
			objRndEquipPopUpDone.GetComponent<DHEquipRndBoxResult>().OnGeneralEquipOneResult(InSelectedItem, m_InpartArr[0], m_InpartArr[1], m_InpartArr[2], m_uiatlas[(int)m_InpartArr[0]],
																						m_uiatlas[(int)m_InpartArr[1]], m_uiatlas[(int)m_InpartArr[2]],
																							m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.GAIN_GENERAL_EQUIP),
																							m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.CONGRATULATION),
																							m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
			break;
		}
		// ItemShop UI If you have the item to update the instance.
		m_ItemShopManager.UpdateUIAsset();
		yield return new WaitForSeconds(0.25f);

		// sound 
		OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);
	}

	/// <summary>
	/// Three-item reveal with the same 0.5 s and 0.65 s timing as the single reveal; it always
	/// deducts gems, because both three-item boxes are gem-priced.
	/// </summary>
	IEnumerator RotateBoxToSmallFor3EA()
	{
		// sound.
		OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_REINFORCE_PRESS);
		objRndEquipPopUp.GetComponent<DHEquipChoicePopup>().OffSetAnim.animation.Play("PopupBigToSmallRotate");
		yield return new WaitForSeconds(0.5f);

		// sound.
		OnSendMessageToEventProcess(DHPlayerEvent.Type.LEVELUP_Pet);
		yield return new WaitForSeconds(0.65f);

		// sound.
		OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);
		objRndEquipPopUp.SetActive(false);
		int iCurrentGem = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("mygem");
		int itempPrice = iCurrentGem - iSpendGemPrice;
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("mygem", itempPrice);

		objRndEquipPopUpDone.SetActive(true);
		m_objFXCelebrate.SetActive(true);


		// The armor box was marked HELMET when it opened; any other part takes the weapon branch.
		if (m_eParts == eParts.HELMET)
		{
			// Incremented before GetPercent_AClass reads it, so the first armor three-pack of a
			// session passes 1.
			check_e_amor3++;

			//----------------------------
			eParts[] m_InpartArr;
			m_InpartArr = new eParts[3];

			if (m_InPreVpartArr == null)
			{
				m_InPreVpartArr = new eParts[3];
				for (int i = 0; i < 3; i++)
				{
					m_InPreVpartArr[i] = eParts.NONE;
				}
			}
			// Same drawing as GetRandomEquipment with parts 1 to 5, except that each reroll below
			// waits one frame.
			for (int i = 0; i < 4; i++)
			{
				m_InpartArr[0] = (eParts)Random.Range(1, 6);
				m_InpartArr[1] = (eParts)Random.Range(1, 6);
				m_InpartArr[2] = (eParts)Random.Range(1, 6);
			}

			for (int k = 0; k < 3; k++)
			{
				if (m_InPreVpartArr[k] != eParts.NONE && m_InPreVpartArr[k] == m_InpartArr[k])
				{
					while (m_InPreVpartArr[k] == m_InpartArr[k])
					{
						m_InpartArr[k] = (eParts)Random.Range(1, 6);
						yield return new WaitForEndOfFrame();
					}
				}
			}
			//--------------------------

			objRndEquipPopUpDone.GetComponent<DHEquipRndBoxResult>().ShowPreminumArmorFor3EAResult(m_InpartArr[0], m_InpartArr[1], m_InpartArr[2],
																				m_uiatlas[(int)m_InpartArr[0]], m_uiatlas[(int)m_InpartArr[1]], m_uiatlas[(int)m_InpartArr[2]],
																				m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.GAIN_PREM_ARMOR),
																				m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.CONGRATULATION),
																				m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK), GetPercent_AClass(check_e_amor3));
		}
		else
		{
			// Weapon three-pack shows a single part and uses the atlas at that part's index.
			check_e_wp3++;
			objRndEquipPopUpDone.GetComponent<DHEquipRndBoxResult>().ShowPreminumFor3EAWeponResult(m_eParts, m_uiatlas[(int)m_eParts],
																								   m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.GAIN_PREM_WP),
																								   m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.CONGRATULATION),
																								   m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK), GetPercent_AClass(check_e_wp3));
		}


		// ItemShop UI If you have the item to update the instance.
		m_ItemShopManager.UpdateUIAsset();
		// Short pause so the final sound plays after the result view appears.
		yield return new WaitForSeconds(0.25f);

		// sound 
		OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);
	}

	private void OnRndItemResultDone()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		// Closes the result popup; the celebration effect object keeps its active state.
		objRndEquipPopUpDone.SetActive(false);
	}

	private void OnLessGemPopupExit()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		objNoLessGem.SetActive(false);
	}

	private void OnLessGoldPopupExit()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		objNoLessGold.SetActive(false);
	}
	private void OnItemPopupExit()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		objCanYouBuy_PopUp.SetActive(false);
	}

	/// <summary>
	/// Escape closes one layer per press, in this order: the network check popup, the
	/// not-enough-gem popup, the confirmation popup and the failure notice. If none of these is
	/// open, Escape toggles the exit popup.
	/// </summary>
	private void LateUpdate()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (m_WIFICHECK.activeInHierarchy)
			{
				Debug.Log("================");
				m_WIFICHECK.SetActive(false);
				return;
			}
			else if (objNoLessGem.activeInHierarchy)
			{
				OnLessGemPopupExit();
				return;
			}
			else if (objCanYouBuy_PopUp.activeInHierarchy)
			{
				OnItemPopupExit();
				return;
			}
			else if (objItemBuyFail.activeInHierarchy)
			{
				OnBuyItemFailDone();
				return;
			}
			else if (!m_objExitGamePopUp.activeInHierarchy)
			{
				// Marks the game as in its exit prompt before the popup opens; OnCancelExit clears
				// the flag again.
				SingltonBase<DHGlobal>.Instance.m_bGameExit = true;

				/*Exit Pop Up*/
				OnExitGgmePopup();
			}
			else
			{
				OnCancelExit();
			}
		}
	}
	/// <summary>
	/// Purchase items popup off
	/// </summary>
	private void OnBuyItemFailDone()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		objItemBuyFail.SetActive(false);
	}
	/// <summary>
	/// Determination that there is some item acquisition event . Acknowledged that event if the value is > 0
	/// </summary>
	/// <returns></returns>
	private bool bExstCheck()
	{
		if (SingltonBase<DHGlobal>.Instance.check_gold_1 > 0)
		{
			return true;
		}
		if (SingltonBase<DHGlobal>.Instance.check_gold_2 > 0)
		{
			return true;
		}
		if (SingltonBase<DHGlobal>.Instance.check_gold_3 > 0)
		{
			return true;
		}
		if (SingltonBase<DHGlobal>.Instance.check_gold_4 > 0)
		{
			return true;
		}

		if (SingltonBase<DHGlobal>.Instance.check_ston_10 > 0)
		{
			return true;
		}
		if (SingltonBase<DHGlobal>.Instance.check_ston_55 > 0)
		{
			return true;
		}


		if (SingltonBase<DHGlobal>.Instance.check_hp_10 > 0)
		{
			return true;
		}
		if (SingltonBase<DHGlobal>.Instance.check_hp_55 > 0)
		{
			return true;
		}

		if (SingltonBase<DHGlobal>.Instance.check_mp_10 > 0)
		{
			return true;
		}
		if (SingltonBase<DHGlobal>.Instance.check_mp_55 > 0)
		{
			return true;
		}
		if (SingltonBase<DHGlobal>.Instance.check_soul_7 > 0)
		{
			return true;
		}
		if (SingltonBase<DHGlobal>.Instance.check_soul_77 > 0)
		{
			return true;
		}

		if (SingltonBase<DHGlobal>.Instance.check_key_10 > 0)
		{
			return true;
		}
		if (SingltonBase<DHGlobal>.Instance.check_key_55 > 0)
		{
			return true;
		}
		if (check_e_amor3 > 0)
		{
			return true;
		}
		if (check_e_wp3 > 0)
		{
			return true;
		}
		if (check_e_wp1 > 0)
		{
			return true;
		}
		if (check_e_amor1 > 0)
		{
			return true;
		}
		if (check_e_ring1 > 0)
		{
			return true;
		}
		if (check_g_normal > 0)
		{
			return true;
		}
		if (check_g_normal_wing > 0)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// Return to the previous scene , comes in both the case where exiting through this function , the same function came pop-up window exit .
	/// </summary>
	private void OnExitItemShop()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		// A scene load already in progress makes a second press do nothing, so no second report or
		// loader is started.
		if (DHGlobal.g_bSceneLoading)
		{
			return;
		}

		if (bExstCheck())
		{
			// The upload is started before the scene switch and runs as a coroutine on this
			// object.
			StartCoroutine("IESendSeverBuyItem");									// Server Send
		}
		// The scene recorded as previous decides where to return. Known scenes also get
		// m_PrevLoadingSceneName set to DHItemShop, and DHTown_ additionally sets m_bJustBackOut.
		// Any other value returns to town without touching the previous-scene name.
		switch (DHGlobal.m_PrevLoadingSceneName)
		{
		case "DHTown_":
			DHGlobal.m_bJustBackOut = true;
			DHGlobal.m_PrevLoadingSceneName = "DHItemShop";
			DHGlobal.m_LoadingSceneName = "DHTown_";
			// The loader scene is added on top of the current one, with m_LoadingSceneName naming
			// the target.
			Application.LoadLevelAdditive("DHShortLoaderScene");
			break;
		case "DHInventoryScene":
			DHGlobal.m_PrevLoadingSceneName = "DHItemShop";
			DHGlobal.m_LoadingSceneName = "DHInventoryScene";
			Application.LoadLevelAdditive("DHShortLoaderScene");
			break;
		case "DHWorldMap":
			DHGlobal.m_PrevLoadingSceneName = "DHItemShop";
			DHGlobal.m_LoadingSceneName = "DHWorldMap";
			Application.LoadLevelAdditive("DHShortLoaderScene");
			break;
		case "BWPetStoreScene":
			DHGlobal.m_PrevLoadingSceneName = "DHItemShop";
			DHGlobal.m_LoadingSceneName = "BWPetStoreScene";
			Application.LoadLevelAdditive("DHShortLoaderScene");
			break;
		case "SkillScene":
			DHGlobal.m_PrevLoadingSceneName = "DHItemShop";
			DHGlobal.m_LoadingSceneName = "SkillScene";
			Application.LoadLevelAdditive("DHShortLoaderScene");
			break;
		default:
			DHGlobal.m_LoadingSceneName = "DHTown_";
			Application.LoadLevelAdditive("DHShortLoaderScene");
			break;
		}
	}

	// --------------- 서버 전송 -----------------------------
	private IEnumerator IESendSeverBuyItem()
	{
		// Server Data prepared
		yield return new WaitForEndOfFrame();
		// Builds a POST form with the player's uuid, name and member id from TPlayerPrefs,
		// defaulting to empty strings and 0, followed by every purchase counter under
		// single-letter field names.
		WWWForm form = new WWWForm();
		string uuid = TPlayerPrefs.GetString("uuid", string.Empty);
		string name = TPlayerPrefs.GetString("PlayerName", string.Empty);
		int mem_id = TPlayerPrefs.GetInt("mem_id", 0);

		form.AddField("uuid", uuid);
		form.AddField("name", name);
		form.AddField("imem_id", mem_id);
		//-------------
		form.AddField("a", check_e_amor3);
		form.AddField("b", check_e_wp3);
		form.AddField("c", check_e_wp1);
		form.AddField("d", check_e_amor1);
		form.AddField("e", check_e_ring1);

		form.AddField("f", check_g_normal);
		form.AddField("g", SingltonBase<DHGlobal>.Instance.check_gold_1);
		form.AddField("h", SingltonBase<DHGlobal>.Instance.check_gold_2);
		form.AddField("i", SingltonBase<DHGlobal>.Instance.check_gold_3);
		form.AddField("j", SingltonBase<DHGlobal>.Instance.check_gold_4);

		form.AddField("k", SingltonBase<DHGlobal>.Instance.check_hp_10);
		form.AddField("l", SingltonBase<DHGlobal>.Instance.check_hp_55);

		form.AddField("m", SingltonBase<DHGlobal>.Instance.check_mp_10);
		form.AddField("n", SingltonBase<DHGlobal>.Instance.check_mp_55);

		form.AddField("o", SingltonBase<DHGlobal>.Instance.check_soul_7);
		form.AddField("p", SingltonBase<DHGlobal>.Instance.check_soul_77);

		form.AddField("q", SingltonBase<DHGlobal>.Instance.check_key_10);
		form.AddField("r", SingltonBase<DHGlobal>.Instance.check_key_55);

		form.AddField("s", SingltonBase<DHGlobal>.Instance.check_ston_10);
		form.AddField("t", SingltonBase<DHGlobal>.Instance.check_ston_55);

		// The wing box count is appended last.
		form.AddField("t", check_g_normal_wing);
		//-------------
		yield return new WaitForEndOfFrame();
		// The endpoint comes from DHGlobal.GetURL for SEND_TO_ITEM_SHOP.
		WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.SEND_TO_ITEM_SHOP), form);


		yield return webRequest;


		// An error is only logged; the counters are not reset and the request is not retried here.
		if (webRequest.error != null)
		{
			Debug.Log("Add Rank Error: " + webRequest.error);
		}
		else
		{
			Debug.Log("Success:" + webRequest.text);
		}
		// Releases the request's resources whether or not it succeeded.
		webRequest.Dispose();
	}
	//------------------------------------------------------
	private void OnExitGame()
	{
		// Restores normal time scale and unpauses audio before taking the same path as the shop's
		// back button.
		Time.timeScale = 1.0f;
		AudioListener.pause = false;
		OnExitItemShop();
	}

	private void OnCancelExit()
	{		
		SingltonBase<DHGlobal>.Instance.m_bGameExit = false;
		m_objExitGamePopUp.SetActive(false);
		Debug.Log("OnCancelExit");
	}
	//------------------------------------------
	private void OnExitGgmePopup()
	{
		// Started by name like the other coroutines in this class.
		StartCoroutine("OnPausePopupShow");
	}

	private IEnumerator OnPausePopupShow()
	{
		m_objExitGamePopUp.SetActive(true);
		string strContent = null;
		// The message names the same destination that OnExitItemShop will pick, including the
		// fallback to town for unknown scenes.
		switch (DHGlobal.m_PrevLoadingSceneName)
		{
		case "DHTown_":
            strContent = m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.GOTO_TOWN).Replace("\\n", "\n");
			break;
		case "DHInventoryScene":
            strContent = m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.GOTO_INVENTORY).Replace("\\n", "\n");
			break;
		case "DHWorldMap":
            strContent = m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.GOTO_WORLD_MAP).Replace("\\n", "\n");
            break;
		case "BWPetStoreScene":
            strContent = m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.PET_SHOP).Replace("\\n", "\n");
            break;
		case "SkillScene":
            strContent = m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.SKILL_SHOP).Replace("\\n", "\n");
            break;
		default:
            strContent = m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.GOTO_TOWN).Replace("\\n", "\n");
			break;
		}
		 
        // The title and button label come from the shared TITLE and OK entries, and only the body
        // varies by scene.
        m_objExitGamePopUp.GetComponent<DHPausePopUp>().OnSetText(m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE), strContent, m_ItemShopManager.m_DHItemShopLoadText.GetList(eItemShoptxt.OK));

		// Waits until the popup animation stops or 0.6 s have passed, whichever comes first, so a
		// missing or looping animation cannot hold the coroutine forever.
		float fTime = Time.time + 0.6f;
		while (m_objExitGamePopUp.GetComponent<DHPausePopUp>().m_animation.isPlaying && (fTime - Time.time) > 0.0f)
		{
			yield return new WaitForEndOfFrame();
		}

	}
}
