using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using DungeonDLL;

/// <summary>
/// Manager of the DHItemShop scene. It owns the shop texts (m_DHItemShopLoadText, read by
/// DHItemShopPopUpManager), the asset labels, the purchases paid with gems (gold, keys, monster
/// souls, potions, mana, stones, no-ads) or with gold (the heal potion pack of HEALL_POSTION_10EA),
/// the gem packs bought in app, and the three free rewards given after an ad (AdManager calls
/// GiveReward_key/Gem/Gold). The gear boxes, the exit back to the previous scene and the report of
/// this visit's purchases (SEND_TO_ITEM_SHOP) are done by DHItemShopPopUpManager, whose counters
/// check_* on DHGlobal are raised here.
///
/// A buy button sends its handler with the price as parameter (gems, gold for the heal potion pack
/// priced 1200, or KRW for the gem packs);
/// the confirmation popup opens and its OK button sends OnBuyItemOk.
/// </summary>
public class DHItemShopManager : MonoBehaviour, ISoundMessage
{
	public DHItemShopLoadText m_DHItemShopLoadText;

	public DHItemShopPopUpManager m_PopUpManager;

	// Assets of the player.
	public UILabel m_uiGold;
	public UILabel m_uiGem;
	public UILabel m_uiKey;
	public UILabel m_uiSoul;
	public UILabel m_uiHPPotion;
	public UILabel m_uiMPPotion;
	public UILabel m_uiStone;

	// Shop texts.
	public UILabel m_uiTitle;
	public UILabel m_uiTapGem;
	public UILabel m_uiTapGold;
	public UILabel m_uiTapAbility;

	// Time left before each free reward can be taken again.
	public UILabel m_uiFreeKeyTime;
	public UILabel m_uiFreeGemTime;
	public UILabel m_uiFreeGoldTime;

	// What each free reward gives and the seconds until it can be taken again (TPlayerPrefs
	// Free_*_DelayTime, counted down by DHStaminaTimer) are row 1 of CSVRewardTable.
	const int REWARD_ROW = 1;
	// ads_number of the ITEM_ADS report for each free reward.
	const int ADS_NUMBER_KEY = 1;
	const int ADS_NUMBER_GEM = 2;
	const int ADS_NUMBER_GOLD = 3;

	// Gem packs, by KRW price (the click parameter of DHUIGridGemList).
	private int[] m_GemPackPrice = new int[]{1000, 3300, 5500, 11000, 33000, 55000, 110000};
	private int[] m_GemPackGem   = new int[]{30, 60, 110, 240, 720, 1300, 2600};
	private int[] m_GemPackBonus = new int[]{20, 40, 100, 200, 260, 400, 2000};

	// Purchase waiting for the confirmation popup.
	private eItemShop m_eBuyItem;
	private int m_iBuyPrice;

	void OnEnable()
	{
		LVEventListener.AddListener("OnBuyGold", this);
		LVEventListener.AddListener("OnBuyEnterKey", this);
		LVEventListener.AddListener("OnBuyMonsterSoul", this);
		LVEventListener.AddListener("OnBuyPotion", this);
		LVEventListener.AddListener("OnBuyMana", this);
		LVEventListener.AddListener("OnBuyStone", this);
		LVEventListener.AddListener("OnBuyGem", this);
		LVEventListener.AddListener("OnBuyNoAds", this);
		LVEventListener.AddListener("OnBuyItemOk", this);
		LVEventListener.AddListener("OnBuyDoneExit", this);
		LVEventListener.AddListener("OnFreeKey", this);
		LVEventListener.AddListener("OnFreeGem", this);
		LVEventListener.AddListener("OnFreeGold", this);

		DHNotificationCenter.instance.AddObserver(this, OnCheckInApp, "OnCheckInApp");
	}

	void OnDisable()
	{
		LVEventListener.RemoveListener("OnBuyGold", this);
		LVEventListener.RemoveListener("OnBuyEnterKey", this);
		LVEventListener.RemoveListener("OnBuyMonsterSoul", this);
		LVEventListener.RemoveListener("OnBuyPotion", this);
		LVEventListener.RemoveListener("OnBuyMana", this);
		LVEventListener.RemoveListener("OnBuyStone", this);
		LVEventListener.RemoveListener("OnBuyGem", this);
		LVEventListener.RemoveListener("OnBuyNoAds", this);
		LVEventListener.RemoveListener("OnBuyItemOk", this);
		LVEventListener.RemoveListener("OnBuyDoneExit", this);
		LVEventListener.RemoveListener("OnFreeKey", this);
		LVEventListener.RemoveListener("OnFreeGem", this);
		LVEventListener.RemoveListener("OnFreeGold", this);

		DHNotificationCenter.instance.RemoveObserver(this, "OnCheckInApp");
	}

	void Start()
	{
		m_uiTitle.text = m_DHItemShopLoadText.GetList(eItemShoptxt.TITLE);
		m_uiTapGem.text = m_DHItemShopLoadText.GetList(eItemShoptxt.GEM);
		m_uiTapGold.text = m_DHItemShopLoadText.GetList(eItemShoptxt.GOLD);
		m_uiTapAbility.text = m_DHItemShopLoadText.GetList(eItemShoptxt.ABLITY);

		UpdateUIAsset();
		UpdateFreeTime();
	}

	/// <summary>
	/// Lets the timer count the free reward delays down and shows them.
	/// </summary>
	void Update()
	{
		DHStaminaTimer.OnUpdateTimer();
		UpdateFreeTime();
	}

	/// <summary>
	/// The delays go on counting while the game is closed (the timer keeps the moment it stopped).
	/// </summary>
	void OnApplicationQuit()
	{
		DHStaminaTimer.OnPauseTimer(true);
	}

	void UpdateFreeTime()
	{
		m_uiFreeKeyTime.text = GetFreeTimeText("Free_Key_DelayTime");
		m_uiFreeGemTime.text = GetFreeTimeText("Free_Gem_DelayTime");
		m_uiFreeGoldTime.text = GetFreeTimeText("Free_Gold_DelayTime");
	}

	/// <summary>
	/// "mm:ss" left, "h:mm:ss" from an hour on; "00:00" when the reward is ready.
	/// </summary>
	string GetFreeTimeText(string strKey)
	{
		int iTime = TPlayerPrefs.GetInt(strKey, 0);
		string strHours = iTime >= 3600 ? (iTime / 3600) + ":" : string.Empty;
		return strHours + (iTime / 60 % 60).ToString("00") + ":" + (iTime % 60).ToString("00");
	}

	/// <summary>
	/// Refreshes the asset labels after a purchase or a reward.
	/// </summary>
	public void UpdateUIAsset()
	{
		m_uiGold.text = ObscuredPrefs.GetInt("mygold").ToString();
		m_uiGem.text = ObscuredPrefs.GetInt("mygem").ToString();
		m_uiKey.text = TPlayerPrefs.GetInt("enterkey", 0).ToString();
		m_uiSoul.text = TPlayerPrefs.GetInt("crackdiamond", 0).ToString();
		m_uiHPPotion.text = TPlayerPrefs.GetInt("h_potion", 0).ToString();
		m_uiMPPotion.text = TPlayerPrefs.GetInt("m_potion", 0).ToString();
		m_uiStone.text = TPlayerPrefs.GetInt("mystone", 0).ToString();
	}

	public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
	{
		Noti_Player noti = new Noti_Player();
		noti.player = gameObject;
		noti.playerEvent = DHPlayerEvent.Create(EventType);
		DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", noti);
	}

	#region Purchase buttons (parameter = price)

	private void OnBuyGold(string strPrice)			{ OnAskToBuy(eItemShop.GOLD, strPrice); }
	private void OnBuyEnterKey(string strPrice)		{ OnAskToBuy(eItemShop.ENTER_KEY, strPrice); }
	private void OnBuyMonsterSoul(string strPrice)	{ OnAskToBuy(eItemShop.MONSTER_SOULS_CRACK, strPrice); }
	private void OnBuyPotion(string strPrice)		{ OnAskToBuy(eItemShop.POTION_BUY, strPrice); }
	private void OnBuyMana(string strPrice)			{ OnAskToBuy(eItemShop.MANA_BUY, strPrice); }
	private void OnBuyStone(string strPrice)		{ OnAskToBuy(eItemShop.STONE_BUY, strPrice); }
	private void OnBuyGem(string strPrice)			{ OnAskToBuy(eItemShop.GEM_BUY, strPrice); }
	private void OnBuyNoAds()						{ OnAskToBuy(eItemShop.NO_ADS, "20"); }

	/// <summary>
	/// Remembers the purchase and opens the confirmation popup with its text.
	/// </summary>
	void OnAskToBuy(eItemShop InItem, string strPrice)
	{
		m_eBuyItem = InItem;
		m_iBuyPrice = int.Parse(strPrice);
		m_PopUpManager.OnCanYouBuy(m_eBuyItem, m_iBuyPrice);
	}

	/// <summary>
	/// OK of the confirmation popup. Gem packs go to the store; the heal potion pack priced 1200
	/// (HEALL_POSTION_10EA) is paid in gold; the rest is paid in gems.
	/// </summary>
	private void OnBuyItemOk()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_PopUpManager.objCanYouBuy_PopUp.SetActive(false);

		if (m_eBuyItem == eItemShop.GEM_BUY)
		{
			int index = System.Array.IndexOf(m_GemPackPrice, m_iBuyPrice);
			SingltonBase<DHGlobal>.Instance.g_ValuePrice = m_iBuyPrice;
			SingltonBase<DHGlobal>.Instance.strProductId = "gem_" + m_GemPackGem[index] + "_sell";
			GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId);
			return;
		}
		if (m_eBuyItem == eItemShop.POTION_BUY && m_iBuyPrice == 1200)
		{
			int iMyGold = ObscuredPrefs.GetInt("mygold");
			if (iMyGold < m_iBuyPrice)
			{
				m_PopUpManager.objNoLessGold.SetActive(true);
				m_PopUpManager.objNoLessGold.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_DHItemShopLoadText.GetList(eItemShoptxt.NEED_GOLD_CONTENT).Replace("\\n", "\n"),
					m_DHItemShopLoadText.GetList(eItemShoptxt.NEED_GOLD),
					m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
				return;
			}
			ObscuredPrefs.SetInt("mygold", iMyGold - m_iBuyPrice);
			AddPrefs("h_potion", 10);
			SingltonBase<DHGlobal>.Instance.check_hp_10++;
			OnBuyDone();
			return;
		}

		int iMyGem = ObscuredPrefs.GetInt("mygem");
		if (iMyGem < m_iBuyPrice)
		{
			m_PopUpManager.objNoLessGem.SetActive(true);
			m_PopUpManager.objNoLessGem.GetComponent<DHCanYouBuyPopUp>().SetSendTextPopUp(m_DHItemShopLoadText.GetList(eItemShoptxt.LET_GO_GEM_TAP).Replace("\\n", "\n"),
				m_DHItemShopLoadText.GetList(eItemShoptxt.NEED_GEM_TITLE),
				m_DHItemShopLoadText.GetList(eItemShoptxt.OK));
			return;
		}

		if (!GiveItem(m_eBuyItem, m_iBuyPrice))
		{
			return;
		}
		ObscuredPrefs.SetInt("mygem", iMyGem - m_iBuyPrice);
		OnBuyDone();
	}

	void OnBuyDone()
	{
		TPlayerPrefs.Save();

		UpdateUIAsset();
		OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);
		m_PopUpManager.objItemBuyDone.SetActive(true);
		m_PopUpManager.BuyDoneMessage();
	}

	/// <summary>
	/// Gives what a gem price buys and counts it for the report sent when leaving the shop. Returns
	/// false for a price the item does not have.
	/// </summary>
	bool GiveItem(eItemShop InItem, int iPrice)
	{
		DHGlobal G = SingltonBase<DHGlobal>.Instance;
		switch (InItem)
		{
		case eItemShop.GOLD:
			// Amounts of the gold list (DHUIGridGoldList).
			switch (iPrice)
			{
			case 20:	AddGold(5000);	G.check_gold_1++;	return true;
			case 40:	AddGold(11000);	G.check_gold_2++;	return true;
			case 100:	AddGold(30000);	G.check_gold_3++;	return true;
			case 200:	AddGold(60000);	G.check_gold_4++;	return true;
			}
			break;
		case eItemShop.ENTER_KEY:
			switch (iPrice)
			{
			case 20:	AddPrefs("enterkey", 10);	G.check_key_10++;	return true;
			case 100:	AddPrefs("enterkey", 50);	G.check_key_55++;	return true;
			}
			break;
		case eItemShop.MONSTER_SOULS_CRACK:
			switch (iPrice)
			{
			case 20:	AddPrefs("crackdiamond", 7);	G.check_soul_7++;	return true;
			case 200:	AddPrefs("crackdiamond", 70);	G.check_soul_77++;	return true;
			}
			break;
		case eItemShop.POTION_BUY:
			switch (iPrice)
			{
			case 3:		AddPrefs("h_potion", 10);	G.check_hp_10++;	return true;
			case 15:	AddPrefs("h_potion", 50);	G.check_hp_55++;	return true;
			}
			break;
		case eItemShop.MANA_BUY:
			switch (iPrice)
			{
			case 3:		AddPrefs("m_potion", 10);	G.check_mp_10++;	return true;
			case 15:	AddPrefs("m_potion", 50);	G.check_mp_55++;	return true;
			}
			break;
		case eItemShop.STONE_BUY:
			switch (iPrice)
			{
			case 30:	AddPrefs("mystone", 10);	G.check_ston_10++;	return true;
			case 150:	AddPrefs("mystone", 50);	G.check_ston_55++;	return true;
			}
			break;
		case eItemShop.NO_ADS:
			if (iPrice == 20)
			{
				TPlayerPrefs.SetBool("noadsok", true);
				m_PopUpManager.NoAdsBought();
				return true;
			}
			break;
		}
		return false;
	}

	void AddGold(int iGold)
	{
		ObscuredPrefs.SetInt("mygold", ObscuredPrefs.GetInt("mygold") + iGold);
	}

	void AddPrefs(string strKey, int iCount)
	{
		TPlayerPrefs.SetInt(strKey, TPlayerPrefs.GetInt(strKey, 0) + iCount);
	}

	private void OnBuyDoneExit()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_PopUpManager.objItemBuyDone.SetActive(false);
	}

	#endregion

	#region In-app purchase

	/// <summary>
	/// Result of the store purchase (posted by the Prime31 listener after the server check). Gem
	/// packs give their gems, plus the first-buy bonus the first time (gem_fb_N), and are reported
	/// to the server like the lobby's event sale.
	/// </summary>
	void OnCheckInApp(object InSucess)
	{
		if (!(bool)InSucess)
		{
			m_PopUpManager.BuyFailMessage();
			return;
		}

		int index = System.Array.IndexOf(m_GemPackPrice, SingltonBase<DHGlobal>.Instance.g_ValuePrice);
		if (index < 0)
		{
			return;
		}
		int iGem = m_GemPackGem[index];
		string strFirstBuy = "gem_fb_" + m_GemPackGem[index];
		if (!TPlayerPrefs.GetBool(strFirstBuy, false))
		{
			iGem += m_GemPackBonus[index];
			TPlayerPrefs.SetBool(strFirstBuy, true);
		}
		ObscuredPrefs.SetInt("mygem", ObscuredPrefs.GetInt("mygem") + iGem);
		TPlayerPrefs.Save();

		UpdateUIAsset();
		m_PopUpManager.objItemBuyDone.SetActive(true);
		m_PopUpManager.BuyDoneMessage();

		StartCoroutine("IESendGemBuy");
		StartCoroutine(SingltonBase<DHGlobal>.Instance.IEAddGemToTotalGem(SingltonBase<DHGlobal>.Instance.g_ValuePrice, 0));
	}

	/// <summary>
	/// ITEM_SHOP_MODE report of a gem pack (KRW price), the same fields the lobby sends.
	/// </summary>
	IEnumerator IESendGemBuy()
	{
		yield return new WaitForEndOfFrame();
		WWWForm form = new WWWForm();
		form.AddField("uuid", TPlayerPrefs.GetString("uuid", string.Empty));
		form.AddField("name", TPlayerPrefs.GetString("PlayerName", string.Empty));
		form.AddField("gem_number", SingltonBase<DHGlobal>.Instance.g_ValuePrice);
		form.AddField("storetype", "ANDROID");

		WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.ITEM_SHOP_MODE), form);
		yield return webRequest;

		if (webRequest.error != null)
		{
			Debug.Log("ITEM_SHOP_MODE Error: " + webRequest.error);
		}
		else
		{
			Debug.Log("ITEM_SHOP_MODE:" + webRequest.text);
		}
		webRequest.Dispose();
	}

	#endregion

	#region Free rewards (ads)

	private void OnFreeKey()	{ OnFreeReward("Free_Key_DelayTime", eID.ADS_ITEMSHOP_KEY_REWARD); }
	private void OnFreeGem()	{ OnFreeReward("Free_Gem_DelayTime", eID.ADS_ITEMSHOP_GEM_REWARD); }
	private void OnFreeGold()	{ OnFreeReward("Free_Gold_DelayTime", eID.ADS_ITEMSHOP_GOLD_REWARD); }

	/// <summary>
	/// While the delay runs the button does nothing; otherwise the ad starts and AdManager calls
	/// the matching GiveReward_* when it was watched to the end.
	/// </summary>
	void OnFreeReward(string strDelayKey, eID InReward)
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		if (TPlayerPrefs.GetInt(strDelayKey, 0) > 0)
		{
			return;
		}
		DHNotificationCenter.instance.PostNotification("OnUnityAdStart", InReward);
	}

	public void GiveReward_key()
	{
		tagRewardRow row = DHGlobal.s_ScriptCSVPool.RewardTable[REWARD_ROW];
		AddPrefs("enterkey", row.iEnterkey_Value);
		OnRewardDone("Free_Key_DelayTime", row.iEnterkey_DelayTime, ADS_NUMBER_KEY);
	}

	public void GiveReward_Gem()
	{
		tagRewardRow row = DHGlobal.s_ScriptCSVPool.RewardTable[REWARD_ROW];
		ObscuredPrefs.SetInt("mygem", ObscuredPrefs.GetInt("mygem") + row.iGem_Value);
		OnRewardDone("Free_Gem_DelayTime", row.iGem_DelayTime, ADS_NUMBER_GEM);
	}

	public void GiveReward_Gold()
	{
		tagRewardRow row = DHGlobal.s_ScriptCSVPool.RewardTable[REWARD_ROW];
		AddGold(row.iGold_Value);
		OnRewardDone("Free_Gold_DelayTime", row.iGold_DelayTime, ADS_NUMBER_GOLD);
	}

	void OnRewardDone(string strDelayKey, int iDelayTime, int iAdsNumber)
	{
		TPlayerPrefs.SetInt(strDelayKey, iDelayTime);
		TPlayerPrefs.Save();

		UpdateUIAsset();
		UpdateFreeTime();
		m_PopUpManager.OnGetFreeChargeSucssess();

		StartCoroutine(SingltonBase<DHGlobal>.Instance.OnNetwork_Ads(iAdsNumber));
	}

	#endregion
}
