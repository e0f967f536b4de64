using System;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The player's mana. The total comes from the level row of the warrior table (fMP); each skill
/// costs the MP of its learned level in the active skill table.
/// </summary>
public static class DHMP
{
	// Kept above zero before the first Initialize, because the UI divides by it.
	public static float fTotalMP			= 100f;
	public static float fCurrentMP			= 100f;

	public static float fSpent_Tremor		= 0f;
	public static float fSpent_WhirlWind	= 0f;
	public static float fSpent_ShieldDash	= 0f;
	public static float fSpent_PowerMoveUP	= 0f;

	/// <summary>
	/// Reads the total and the skill costs for the current level; current MP is kept, but never
	/// above the total.
	/// </summary>
	public static void Initialize()
	{
		int nPlayerLv = ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
		CSV_WarriorInfoTable table = DHGlobal.s_ScriptCSVPool.WarriorInfoTable;
		nPlayerLv = Math.Min(Math.Max(nPlayerLv, 1), table.Info_Row - 1);

		fTotalMP = table[nPlayerLv].fMP;

		fSpent_Tremor		= GetSpent(eSKILL.ACTIVE_SKILL_1_LAND_TREMOR, "act_skill_1");
		fSpent_WhirlWind	= GetSpent(eSKILL.ACTIVE_SKILL_2_WHIRLWIND, "act_skill_2");
		fSpent_ShieldDash	= GetSpent(eSKILL.ACTIVE_SKILL_3_SD_STUN, "act_skill_3");
		fSpent_PowerMoveUP	= GetSpent(eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL, "act_skill_4");

		if (fCurrentMP > fTotalMP)
			fCurrentMP = fTotalMP;
	}

	/// <summary>
	/// Re-reads everything and fills the mana up.
	/// </summary>
	public static void ResetMP()
	{
		Initialize();
		fCurrentMP = fTotalMP;
	}

	// A skill not learned yet (level 0) is priced at its first level.
	private static float GetSpent(eSKILL InSkill, string InKey)
	{
		int nLv = ObscuredPrefs.GetInt(InKey);
		return DHSkill.GetMP(InSkill, nLv - 1);
	}
}
