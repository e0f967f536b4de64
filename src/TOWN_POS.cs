// Places in the town the player can be sent to.
public enum TOWN_POS
{
	PORTAL,
	ITEM_SHOP,
	PET_SHOP,
	INVENTORY_SHOP,
	MAIL_BOX,
	MISSOIN,
	GACHAR,
	WORLD_MAP
}
