// Display character state. The name plus "_STATE" is the coroutine DHState.NextState starts
// (DHPlayerAnimation and DHDisplayEvent declare one for each).
public enum StateAnim
{
	IDLE,
	RUN,
	APPEAR,
	APPEAR_AIR,
	ATTACK_RND,
	ATTACK_SKILL,
	ATTACK_SPSKILL,
	ATTACK_ROLL,
	COUNT_ATTACK,
	DEFENCE,
	HITED,
	SHOUT,
	DIE
}
