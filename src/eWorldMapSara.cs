// Line index into Language/Tutorial_WorldMap_*.txt: DHTutorial_Worldmap also reads lines 2, 3, 8 and 9 by number, so GET_HEAL_POTION = 8 and GET_FREE_ITEM = 9.
public enum eWorldMapSara
{
    CELEBRATE_LEVEL_UP,
    GOTO_INVENTORY,
    LIMIT_ENTER,
    TOUCH_TO_CONTINUE,
    GOTO_SKILL_SHOP,
    GOTO_ITEMSHOP,
    TAKE_HEAL_POTION,
    GOTO_PREVSTAGE,
    GET_HEAL_POTION,
    GET_FREE_ITEM,
    GOTO_PETSHOP
}
