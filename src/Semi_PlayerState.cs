// Companion controller state.
public enum Semi_PlayerState
{
	SEMIAI_IDLE
}
