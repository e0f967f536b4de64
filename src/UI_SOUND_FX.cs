// Menu sound effect. The value indexes DHUISoundManager.m_AssetPath (buttonSnd, CashRegister,
// Reinforce_equip, Reinforce_subchr, LevelUpDone, ShoutAttack, DOOR_Sci-Fi_MetalSlam_Lock_Reverb,
// BLASTER); END closes the list.
public enum UI_SOUND_FX
{
	UI_BUTTON_PRESS,
	UI_EQUIPMENT_PRESS,
	UI_REINFORCE_PRESS,
	LEVELUP_Pet,
	LEVELUP_PET_DONE,
	UI_SHOUT_ATTACK,
	WORLDMAP_ARROW,
	DRAG_UIGRID,
	END
}
