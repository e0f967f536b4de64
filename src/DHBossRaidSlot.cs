using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The allies picked for the boss raid, in the order they were picked. The lobby takes the first
/// two when the raid starts.
/// </summary>
public class DHBossRaidSlot : MonoBehaviour
{
	// The raid takes exactly two allies (DHBossRaidLobbyManager.OnGotoBossRaid), so the party holds two.
	public const int MAX_PLAYER_AI = 2;

	public List<PLAYER_LIST> Temp_PlayerAI = new List<PLAYER_LIST>();

	public int GetTemp_PlayerAICount()
	{
		return Temp_PlayerAI.Count;
	}

	/// <summary>
	/// Drops the ally if it is in the party, else takes it while there is room. Returns whether the
	/// ally is in the party afterwards, and keeps its bSelected flag the same.
	/// </summary>
	public bool OnSelectPlayerAI(PLAYER_LIST InPlayer)
	{
		if (Temp_PlayerAI.Contains(InPlayer))
		{
			Temp_PlayerAI.Remove(InPlayer);
			InPlayer.bSelected = false;
			return false;
		}
		if (Temp_PlayerAI.Count >= MAX_PLAYER_AI)
			return false;
		Temp_PlayerAI.Add(InPlayer);
		InPlayer.bSelected = true;
		return true;
	}
}
