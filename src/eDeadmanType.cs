// Kind of deadman enemy: a deadman whose prefab sets none fights by hand.
public enum eDeadmanType
{
	LONG_DISTANCE_ATTACK = 1
}
