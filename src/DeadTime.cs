using UnityEngine;

/// <summary>
/// Removes its object (an effect such as the stun stars) deadTime seconds after it starts running.
/// </summary>
public class DeadTime : MonoBehaviour
{
	// Every spawner sets its own time; nothing states a default, so an unset effect lives 1 second.
	public float deadTime = 1f;

	void Update()
	{
		deadTime -= Time.deltaTime;
		if (deadTime <= 0f)
		{
			Destroy(gameObject);
		}
	}
}
