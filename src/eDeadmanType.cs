// Kind of deadman enemy.
public enum eDeadmanType
{
	LONG_DISTANCE_ATTACK
}
