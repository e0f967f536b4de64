// What a mail box gift gives. Saved as its ordinal.
public enum ePostRewardType
{
	GOLD,
	GEM,
	GREEN_STONE,
	HEAL_POTION,
	MANA_POTION,
	JOINGAME_KEY,
	CRACK_OF_MON_STONE,
	WP_A_C,
	WP_S,
	ARMOR_A_C,
	ARMOR_S
}
