// Equipment part. The value indexes the item atlases (GetAtals: weapon 0, helmet 1, shoulder 2,
// pants 3, shield 4, foot 5, ring 6, necklace 7, wing 8, consumables 9); the shop draws premium armor
// from 1..5, accessories from 6..7 and rewards consumables from 9..11.
public enum eParts
{
	WEAPON,
	HELMET,
	SHOULDER,
	ARMOR,
	SHIELD,
	FOOT,
	RING,
	NECKLARE,
	WING,
	POTION,
	STONE,
	MANA,
	GEM,
	TOTAL,
	NONE
}
