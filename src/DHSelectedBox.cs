/*
 * When a collider enters this trigger, waits half a second, then uses the collider's name to pick
 * one of three player classes. For that class it posts the selected-player and player-animation
 * notifications and stores it under the CurrentPlayer preference key. Any other name does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DungeonDLL;

public class DHSelectedBox : MonoBehaviour
{

	static private Dictionary<string, int> drx;

	// Use this for initialization
	void Start()
	{


	}

	// Update is called once per frame
	void Update()
	{

	}


	void OnTriggerEnter(Collider col)
	{

		// The name is read at entry time and handed to a separate coroutine, so each entry starts
		// its own delayed selection, and several quick entries each post their own notifications.
		StartCoroutine(SendMessge(col.name));





	}

	IEnumerator SendMessge(string name)
	{
		yield return new WaitForSeconds(0.5f);

		switch (name)
		{

			case "CWarok":
				{
					DHNotificationCenter.instance.PostNotification("OnSelectedPlayer", eID.WARLOCK);
					DHNotificationCenter.instance.PostNotification("OnAnimPlayer", eID.WARLOCK);

					TPlayerPrefs.Set_EID("CurrentPlayer", eID.WARLOCK);
				}
				break;
			case "CWarrior":
				{
					DHNotificationCenter.instance.PostNotification("OnSelectedPlayer", eID.WARRIOR);
					DHNotificationCenter.instance.PostNotification("OnAnimPlayer", eID.WARRIOR);

					TPlayerPrefs.Set_EID("CurrentPlayer", eID.WARRIOR);
				}
				break;
			case "CArcher":
				{
					DHNotificationCenter.instance.PostNotification("OnSelectedPlayer", eID.ARCHER);
					DHNotificationCenter.instance.PostNotification("OnAnimPlayer", eID.ARCHER);

					TPlayerPrefs.Set_EID("CurrentPlayer", eID.ARCHER);
				}
				break;
			default:

				break;

		}

	}


	void OnTriggerStay(Collider col)
	{


	}

	void OnTriggerExit(Collider other)
	{

	}
}
