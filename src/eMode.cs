// World map difficulty.
public enum eMode
{
	NORMAL,
	HARD
}
