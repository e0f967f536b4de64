/*
 * Pet reinforcement popup exposing gold and stone labels; SendPet logs the given pet's level, and
 * OnSendMessageToEventProcess posts player events.
 */
using System;
using UnityEngine;
using DungeonDLL;

public class DHPopUp_Reinforc_Pet                   : MonoBehaviour, ISoundMessage										//강화 창
{
	public UILabel uiNeedGold;
	public UILabel uiStrongStone;

	void OnDestroy()
	{

	}

	void Start()
	{

	}

	void Update()
	{

	}


	public void SendPet(Pet InSelectedCharacter)
	{
		Debug.Log(" InSelectedCharacter.SubPlayer_LV :" + InSelectedCharacter.LV);
		int nSlevel = InSelectedCharacter.LV;

	}


	/// <summary>
	/// Wraps the event type with this GameObject as sender and posts it under PLAYER_NOTIFICATION.
	/// </summary>
	public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
	{
		Noti_Player noti_player = new Noti_Player();
		noti_player.player = this.gameObject;
		noti_player.playerEvent = DHPlayerEvent.Create(EventType);

		DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", noti_player);
	}
}
