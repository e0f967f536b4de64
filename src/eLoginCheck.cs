// Answer of the name check at login.
public enum eLoginCheck
{
	GUEST_MODE,
	YOU_CAN_USE_THIS_ID,
	THIS_ID_ALLEADY_USED
}
