// Weapon model.
public enum WeaponType
{
	SWORD_001
}
