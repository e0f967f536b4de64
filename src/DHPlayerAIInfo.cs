using System;

/// <summary>
/// Stats of a client-made boss-raid ally (an entry of DHGlobal.PlayerLists): the warrior table
/// row of its level plus the attack, defence and added HP of each gear row it wears (a gear level
/// is its item table row; 0 means none).
/// </summary>
public static class DHPlayerAIInfo
{
	public static float GetClientPlayerAI_Damage(int InIndex)
	{
		float fAtk, fDef, fHP;
		GetStats(InIndex, out fAtk, out fDef, out fHP);
		return fAtk;
	}

	public static float GetClietPlayerAI_Armor(int InIndex)
	{
		float fAtk, fDef, fHP;
		GetStats(InIndex, out fAtk, out fDef, out fHP);
		return fDef;
	}

	public static float GetClientPlayerAI_HP(int InIndex)
	{
		float fAtk, fDef, fHP;
		GetStats(InIndex, out fAtk, out fDef, out fHP);
		return fHP;
	}

	private static void GetStats(int InIndex, out float OutAtk, out float OutDef, out float OutHP)
	{
		PLAYER_LIST player = SingltonBase<DHGlobal>.Instance.PlayerLists[InIndex];
		DHCSVDataPool pool = DHGlobal.s_ScriptCSVPool;

		int nLv = Math.Min(Math.Max(player.PlayerLv, 1), pool.WarriorInfoTable.Info_Row - 1);
		OutAtk = pool.WarriorInfoTable[nLv].fAtk;
		OutDef = pool.WarriorInfoTable[nLv].fDef;
		OutHP = pool.WarriorInfoTable[nLv].fHP;

		int nRow;
		if ((nRow = GetRow(player.HelmetLV, pool.ItemHelmet.Info_Row)) > 0)		AddPart(pool.ItemHelmet[nRow], ref OutAtk, ref OutDef, ref OutHP);
		if ((nRow = GetRow(player.ShoulderLV, pool.ItemShoulder.Info_Row)) > 0)	AddPart(pool.ItemShoulder[nRow], ref OutAtk, ref OutDef, ref OutHP);
		if ((nRow = GetRow(player.ArmorLV, pool.ItemPants.Info_Row)) > 0)		AddPart(pool.ItemPants[nRow], ref OutAtk, ref OutDef, ref OutHP);
		if ((nRow = GetRow(player.WPLV, pool.ItemWP.Info_Row)) > 0)				AddPart(pool.ItemWP[nRow], ref OutAtk, ref OutDef, ref OutHP);
		if ((nRow = GetRow(player.ShieldLV, pool.ItemShield.Info_Row)) > 0)		AddPart(pool.ItemShield[nRow], ref OutAtk, ref OutDef, ref OutHP);
		if ((nRow = GetRow(player.FootLV, pool.ItemFootInfo.Info_Row)) > 0)		AddPart(pool.ItemFootInfo[nRow], ref OutAtk, ref OutDef, ref OutHP);
		if ((nRow = GetRow(player.RingLV, pool.ItemRing.Info_Row)) > 0)			AddPart(pool.ItemRing[nRow], ref OutAtk, ref OutDef, ref OutHP);
		if ((nRow = GetRow(player.NectLV, pool.ItemNecklare.Info_Row)) > 0)		AddPart(pool.ItemNecklare[nRow], ref OutAtk, ref OutDef, ref OutHP);
	}

	// Gear levels above the table's last row read the last row.
	private static int GetRow(int InLv, int InInfoRow)
	{
		if (InLv <= 0)
			return 0;
		return Math.Min(InLv, InInfoRow - 1);
	}

	private static void AddPart(tagPartItemRow InRow, ref float Atk, ref float Def, ref float HP)
	{
		Atk += InRow.fAtk;
		Def += InRow.fDef;
		HP += InRow.fAddHP;
	}
}
