// The two AI companions of a boss raid. ONE and TWO are their indexes in DHGlobal.PlayerLists;
// PLYAER_START, posted with OnPlayerAIDie, starts every AI.
public enum ePlayerAI_UNIQUE
{
	ONE,
	TWO,
	PLYAER_START
}
