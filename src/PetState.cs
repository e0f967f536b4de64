// Pet AI state. The name plus "_STATE" is the coroutine PetAIBase.NextState starts.
public enum PetState
{
	NONE,
	IDLE,
	FOLLOW,
	CHASE_PLAYER,
	CLOSE_TO_ENEMY,
	ATTACK,
	HITED,
	CUTE,
	MOVE_BACK,
	PET_DIE,
	PLAYER_DIE,
	SUBWARRIOR_IDLE,
	SUBWARRIOR_IsFollow
}
