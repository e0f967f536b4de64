// Boss raid AI state. The name plus "_STATE" is the coroutine DHPlayerAIManager starts.
public enum ePlayAIState
{
	IDLE,
	FOLLOW,
	CHASE_PLAYER,
	CLOSE_TO_ENEMY,
	ATTACK,
	HITED,
	DIE
}
