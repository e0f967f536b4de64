// What a boss or companion is busy with.
public enum SubWarriorFocusState
{
	IDLE_STATE,
	FOLLOW_STATE,
	ATTACKING_STATE,
	ENEMY_DISTANCE,
	LATE_UPDATE
}
