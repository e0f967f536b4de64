using System;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Skill numbers read from the skill tables. Every level argument is a 0-based index: level 1 of a
/// skill reads index 0. Indexes outside the table are clamped to its first or last level.
/// CSV/CSVSkillActiveTable holds five rows per active skill, in the order land tremor, whirlwind,
/// shield stun, forward roll, so skill k at index i is row k * 5 + i + 1.
/// CSV/CSVSkillPassiveTable holds one row per passive level (12 rows); each passive reads its own
/// ratio column, and the gold and gem prices of a row are shared by all passives.
/// Prices are positive amounts; the hacking check treats a price of 0 or less as tampered.
/// </summary>
public static class DHSkill
{
	public const int ACTIVE_MAX_LV	= 5;
	public const int PASSIVE_MAX_LV	= 12;

	public static float GetDamage(eSKILL InSkill, int InLv)
	{
		return GetActiveRow(InSkill, InLv).w_damge;
	}

	public static int GetCoolTime(eSKILL InSkill, int InLv)
	{
		return GetActiveRow(InSkill, InLv).w_cool_time;
	}

	public static int GetMP(eSKILL InSkill, int InLv)
	{
		return GetActiveRow(InSkill, InLv).w_spend_mp;
	}

	public static int GetNeedGoldActive(eSKILL InSkill, int InLv)
	{
		return GetActiveRow(InSkill, InLv).w_gold_price;
	}

	public static int GetNeedGemActive(eSKILL InSkill, int InLv)
	{
		return GetActiveRow(InSkill, InLv).w_gem_price;
	}

	public static int GetLimitLvActive(eSKILL InSkill, int InLv)
	{
		return GetActiveRow(InSkill, InLv).w_limitLv;
	}

	/// <summary>
	/// The passive's bonus in percent at that level, e.g. 5 for +5% attack.
	/// </summary>
	public static float GetAddRatio(eSKILL InSkill, int InLv)
	{
		tagPassiveSkill row = GetPassiveRow(InLv);
		switch (InSkill)
		{
			case eSKILL.PASSIVE_ATK_UP:				return row.w_psv_atkup;
			case eSKILL.PASSIVE_CRITICAL_RATIO_UP:	return row.w_psv_criti_ratio;
			case eSKILL.PASSIVE_CRITICAL_DMG_UP:	return row.w_psv_criti_dmg;
			case eSKILL.PASSIVE_MP_UP:				return row.w_psv_mpup;
			case eSKILL.PASSIVE_MOVE_SPEED_UP:		return row.w_psv_speedup;
			case eSKILL.PASSIVE_HP_UP:				return row.w_psv_hpup;
			case eSKILL.PASSIVE_ARMOR_UP:			return row.w_psv_armor;
		}
		return 0f;
	}

	public static int GetNeedGoldPassive(eSKILL InSkill, int InLv)
	{
		return GetPassiveRow(InLv).w_psv_gold;
	}

	public static int GetNeedGemPassive(eSKILL InSkill, int InLv)
	{
		return GetPassiveRow(InLv).w_psv_gem;
	}

	/// <summary>
	/// The skill screen groups the passives under an attack and an armor title: the attack group
	/// (attack, critical ratio, critical damage) reads the first limit column, the others the second.
	/// </summary>
	public static int GetLimitLvPassive(eSKILL InSkill, int InLv)
	{
		tagPassiveSkill row = GetPassiveRow(InLv);
		switch (InSkill)
		{
			case eSKILL.PASSIVE_ATK_UP:
			case eSKILL.PASSIVE_CRITICAL_RATIO_UP:
			case eSKILL.PASSIVE_CRITICAL_DMG_UP:
				return row.w_psv_limit1;
		}
		return row.w_psv_linit2;
	}

	/// <summary>
	/// True when an active skill the player already has can go up a level at the current player
	/// level, so the world map and inventory show the "new skill" mark.
	/// </summary>
	public static bool GetOpenSkillCheck()
	{
		int nPlayerLv = ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);

		if (CanLearnNext(eSKILL.ACTIVE_SKILL_1_LAND_TREMOR, ObscuredPrefs.GetInt("act_skill_1"), nPlayerLv)) return true;
		if (CanLearnNext(eSKILL.ACTIVE_SKILL_2_WHIRLWIND, ObscuredPrefs.GetInt("act_skill_2"), nPlayerLv)) return true;
		if (CanLearnNext(eSKILL.ACTIVE_SKILL_3_SD_STUN, ObscuredPrefs.GetInt("act_skill_3"), nPlayerLv)) return true;
		if (CanLearnNext(eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL, ObscuredPrefs.GetInt("act_skill_4"), nPlayerLv)) return true;
		return false;
	}

	// A stored level of 0 means the skill is not unlocked yet; the next level's index equals the
	// stored level.
	private static bool CanLearnNext(eSKILL InSkill, int InStoredLv, int InPlayerLv)
	{
		if (InStoredLv <= 0 || InStoredLv >= ACTIVE_MAX_LV)
			return false;
		return GetLimitLvActive(InSkill, InStoredLv) <= InPlayerLv;
	}

	private static tagActiveSkill GetActiveRow(eSKILL InSkill, int InLv)
	{
		int nSkill = 0;
		switch (InSkill)
		{
			case eSKILL.ACTIVE_SKILL_1_LAND_TREMOR:		nSkill = 0; break;
			case eSKILL.ACTIVE_SKILL_2_WHIRLWIND:		nSkill = 1; break;
			case eSKILL.ACTIVE_SKILL_3_SD_STUN:			nSkill = 2; break;
			case eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL:	nSkill = 3; break;
		}
		int nRow = nSkill * ACTIVE_MAX_LV + Math.Min(Math.Max(InLv, 0), ACTIVE_MAX_LV - 1) + 1;
		CSVSkillActiveTable table = DHGlobal.s_ScriptCSVPool.SkillActiveTable;
		if (nRow > table.Info_Row - 1)
			nRow = table.Info_Row - 1;
		return table[nRow];
	}

	private static tagPassiveSkill GetPassiveRow(int InLv)
	{
		int nRow = Math.Min(Math.Max(InLv, 0), PASSIVE_MAX_LV - 1) + 1;
		CSVSkillPassiveTable table = DHGlobal.s_ScriptCSVPool.SkillPassiveTable;
		if (nRow > table.Info_Row - 1)
			nRow = table.Info_Row - 1;
		return table[nRow];
	}
}
