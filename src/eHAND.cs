// Which hand (or combo) a swing is made with.
public enum eHAND
{
	LEFT,
	RIGHT,
	COMBO,
	BACK_TO_FRONT_COMBO
}
