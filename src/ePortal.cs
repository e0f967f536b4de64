// Portal a player walks into.
public enum ePortal
{
	FRONT,
	MOVE_TO_BOSS_RAIDE
}
