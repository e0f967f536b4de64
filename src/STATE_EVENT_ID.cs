// Event passed to DHState.NextState(int) by the display character. Int constants, because
// NextState takes an int.
public static class STATE_EVENT_ID
{
	public const int EVENT_DEAD = 0;
	public const int EVENT_ATTACK1 = 1;
	public const int EVENT_ATTACK2 = 2;
}
