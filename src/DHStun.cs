/// <summary>
/// How long a stunned enemy stays stunned, and how long its stun effect lives.
/// </summary>
public static class DHStun
{
	// Nothing states the enemy stun time; 3 seconds, as long as the player's stun effect lives.
	public static float stunTime = 3f;
}
