// Player controller state. The name plus "_STATE" is the coroutine DHControlBase starts.
public enum PlayerState
{
	START_WORKING
}
