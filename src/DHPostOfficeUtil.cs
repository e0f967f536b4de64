using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Mail box rewards. A finished mission leaves a mail in the current player's mail box
/// (DHGlobal.g_MailBoxList) holding the reward of its mission table row (the row number is the
/// eMISSION_NAME value, as for the mission texts); receiving a mail grants its reward and removes
/// it from the box.
/// </summary>
public static class DHPostOfficeUtil
{
	// Mission mails stay two days in the box, like the attendance and pushed gear mails.
	private const int MAIL_LIFETIME_SECONDS = 86400 * 2;

	// Item table rows by grade, as the boss-raid rewards roll them: C 1-25, B 26-50, A 51-75, S 76-99.
	private const int ITEM_LV_MIN_A_C	= 1;
	private const int ITEM_LV_MAX_A_C	= 76;
	private const int ITEM_LV_MIN_S		= 76;
	private const int ITEM_LV_MAX_S		= 100;

	private static readonly eParts[] ARMOR_PARTS = { eParts.HELMET, eParts.SHOULDER, eParts.ARMOR, eParts.SHIELD, eParts.FOOT };

	/// <summary>
	/// Sprite of the reward icon, the names the mission lists and item slots use.
	/// </summary>
	public static string GetSprName(ePostRewardType InType)
	{
		switch (InType)
		{
			case ePostRewardType.GOLD:					return "coin";
			case ePostRewardType.GEM:					return "zem";
			case ePostRewardType.HEAL_POTION:			return "heal_potion";
			case ePostRewardType.MANA_POTION:			return "mana_potion";
			case ePostRewardType.GREEN_STONE:			return "greenstone";
			case ePostRewardType.CRACK_OF_MON_STONE:	return "piece_stone";
			case ePostRewardType.WP_A_C:
			case ePostRewardType.WP_S:					return "button_weapon";
			case ePostRewardType.ARMOR_A_C:
			case ePostRewardType.ARMOR_S:				return "iven";
			case ePostRewardType.JOINGAME_KEY:			return "key";
		}
		return "coin";
	}

	/// <summary>
	/// Stores the reward of a finished mission as one mail: the first reward column above zero, in
	/// the order the achievement list shows them (gold, gem, S weapon, S armor, then A-C weapon, A-C
	/// armor, monster stones). Missions without a table row or without a reward leave no mail.
	/// </summary>
	public static void OnStoreRewardMailBox(eMISSION_NAME InMission)
	{
		int nIndex = (int)InMission;
		CSVMissionTables table = DHGlobal.s_ScriptCSVPool.MissionTables;
		if (nIndex <= 0 || nIndex >= table.Info_Row)
		{
			Debug.Log("No mission reward row for " + InMission);
			return;
		}

		tagMissionInfo row = table[nIndex];
		if (row.rd_gold > 0)					AddMail(InMission, ePostRewardType.GOLD, row.rd_gold);
		else if (row.rd_gem > 0)				AddMail(InMission, ePostRewardType.GEM, row.rd_gem);
		else if (row.rd_wp_s > 0)				AddMail(InMission, ePostRewardType.WP_S, row.rd_wp_s);
		else if (row.rd_amror_s > 0)			AddMail(InMission, ePostRewardType.ARMOR_S, row.rd_amror_s);
		else if (row.rd_wp_a_c > 0)				AddMail(InMission, ePostRewardType.WP_A_C, row.rd_wp_a_c);
		else if (row.rd_amror_a_c > 0)			AddMail(InMission, ePostRewardType.ARMOR_A_C, row.rd_amror_a_c);
		else if (row.re_crackOfMonster > 0)		AddMail(InMission, ePostRewardType.CRACK_OF_MON_STONE, row.re_crackOfMonster);
	}

	/// <summary>
	/// Grants the first mail of that mission in the current player's box and removes it. A gem
	/// mail also adds its gems to TPlayerPrefs "temp_gem", which the town reports to the server.
	/// </summary>
	public static void OnGiveRewardPostOffice(eMISSION_NAME InMission)
	{
		MailBoxList box = SingltonBase<DHGlobal>.Instance.g_MailBoxList[(int)DHGlobal.g_CurrentPlayerIndex];
		MailBox_Element mail = null;
		foreach (MailBox_Element element in box.g_MailBoxElementList)
		{
			if (element.MissionName == InMission)
			{
				mail = element;
				break;
			}
		}
		if (mail == null)
			return;

		box.g_MailBoxElementList.Remove(mail);
		mail.m_bReceiveRewardOrNot = true;
		GiveReward(mail.RewardType, mail.iVlaue);
	}

	/// <summary>
	/// Chapter 1 event: clearing chapter 1 stage 9 again after its mission was done mails one A-C
	/// weapon, once per player (TPlayerPrefs "event_wp_chap1_<player index>").
	/// </summary>
	public static void Check_World_Chapt_1_Event()
	{
		string strKey = "event_wp_chap1_" + (int)DHGlobal.g_CurrentPlayerIndex;
		if (TPlayerPrefs.GetBool(strKey, false))
			return;
		TPlayerPrefs.SetBool(strKey, true);
		AddMail(eMISSION_NAME.EVENT_WP_CHAPTER_1_CLEAR, ePostRewardType.WP_A_C, 1);
	}

	private static void AddMail(eMISSION_NAME InMission, ePostRewardType InType, int InValue)
	{
		MailBox_Element mail = new MailBox_Element();
		mail.MissionName = InMission;
		mail.RewardType = InType;
		mail.iVlaue = InValue;
		mail.iStartTime = GetTimeStamp() + MAIL_LIFETIME_SECONDS;
		mail.Msg = string.Empty;
		mail.m_bRewardFromEveryDay = false;
		SingltonBase<DHGlobal>.Instance.g_MailBoxList[(int)DHGlobal.g_CurrentPlayerIndex].g_MailBoxElementList.Add(mail);
	}

	private static void GiveReward(ePostRewardType InType, int InValue)
	{
		switch (InType)
		{
			case ePostRewardType.GOLD:
				ObscuredPrefs.SetInt("mygold", ObscuredPrefs.GetInt("mygold") + InValue);
				break;
			case ePostRewardType.GEM:
				ObscuredPrefs.SetInt("mygem", ObscuredPrefs.GetInt("mygem") + InValue);
				TPlayerPrefs.SetInt("temp_gem", TPlayerPrefs.GetInt("temp_gem", 0) + InValue);
				break;
			case ePostRewardType.HEAL_POTION:
				TPlayerPrefs.SetInt("h_potion", TPlayerPrefs.GetInt("h_potion", 0) + InValue);
				break;
			case ePostRewardType.MANA_POTION:
				TPlayerPrefs.SetInt("m_potion", TPlayerPrefs.GetInt("m_potion", 0) + InValue);
				break;
			case ePostRewardType.GREEN_STONE:
				TPlayerPrefs.SetInt("mystone", TPlayerPrefs.GetInt("mystone", 0) + InValue);
				break;
			case ePostRewardType.CRACK_OF_MON_STONE:
				TPlayerPrefs.SetInt("crackdiamond", TPlayerPrefs.GetInt("crackdiamond", 0) + InValue);
				break;
			case ePostRewardType.JOINGAME_KEY:
				TPlayerPrefs.SetInt("enterkey", TPlayerPrefs.GetInt("enterkey", 0) + InValue);
				DHStaminaTimer.m_bUpdateTime = true;
				break;
			case ePostRewardType.WP_A_C:
				GiveEquipment(InValue, false, false);
				break;
			case ePostRewardType.WP_S:
				GiveEquipment(InValue, false, true);
				break;
			case ePostRewardType.ARMOR_A_C:
				GiveEquipment(InValue, true, false);
				break;
			case ePostRewardType.ARMOR_S:
				GiveEquipment(InValue, true, true);
				break;
		}
	}

	// Puts InCount new items in the bag: a weapon, or a random armor part (helmet, shoulder, body,
	// shield or foot), of a random row within the grade band.
	private static void GiveEquipment(int InCount, bool InArmor, bool InSClass)
	{
		for (int i = 0; i < InCount; i++)
		{
			eParts part = eParts.WEAPON;
			if (InArmor)
				part = ARMOR_PARTS[UnityEngine.Random.Range(0, ARMOR_PARTS.Length)];

			int nItemLv = InSClass ? UnityEngine.Random.Range(ITEM_LV_MIN_S, ITEM_LV_MAX_S)
								   : UnityEngine.Random.Range(ITEM_LV_MIN_A_C, ITEM_LV_MAX_A_C);

			PartsItem item = DHUtility.OnCreateBasicPartsItem(nItemLv, part, true, false);
			DHUtilityItem.AddItemToPlayer(item);
		}
	}

	// Whole seconds since 2015-01-01 local time, the scale the mail box compares iStartTime with.
	private static int GetTimeStamp()
	{
		TimeSpan span = DateTime.Now.ToLocalTime() - new DateTime(2015, 1, 1, 0, 0, 0, 0).ToLocalTime();
		return (int)span.TotalSeconds;
	}
}
