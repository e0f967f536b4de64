// Result posted with the game-end notifications.
public enum eGameResult
{
	WIN,
	LOSE,
	REVIVAL,
	GOTO_SHOP_POPUP,
	REWARD_GOLD_TWICE,
	EXPLORE_MODE_WIN,
	CRACK_OF_TIME
}
