// Element of an item. Saved as its ordinal; a missing pref (0) reads as NORMAL.
public enum WEAPONE_PROPERTY
{
	NORMAL
}
