// Grade that makes equipment glow. Compared with the saved eItemClass ordinal: SSR is the top
// grade, SSS.
public enum ITEM_GRADE
{
	SSR = 5
}
