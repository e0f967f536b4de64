// Weapon level. The value is the row of the sword table (row 0 is the header).
public enum eWeapon
{
	LEVEL_01 = 1
}
