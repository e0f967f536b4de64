/// <summary>
/// A UI or player event, posted inside a Noti_Player under "PLAYER_NOTIFICATION" and handled by
/// DHEvent.ProcessPlayerEvent (the menu sound manager).
/// </summary>
public class DHPlayerEvent
{
	public enum Type
	{
		BUTTON_PRESS,
		EQUIPMENT_CHANGE_PRESS,
		EQUIPMENT_REINFORCE_PRESS,
		LEVELUP_Pet,
		LEVELUP_PET_DONE,
		BG_SOUND_ON_OFF,
		FX_SOUND_ON_OFF,
		FX_SHOUT_ATTACK,
		WORLDMAP_ARROW,
		DRAG_GRIRD
	}

	public Type m_Type;

	public static DHPlayerEvent Create(Type InType)
	{
		DHPlayerEvent playerEvent = new DHPlayerEvent();
		playerEvent.m_Type = InType;
		return playerEvent;
	}
}
