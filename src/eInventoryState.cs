// Which inventory popup is open.
public enum eInventoryState
{
	NONE,
	REINFORCE_POPUP_FROM_SLOT_LIST,
	REINFORCE_POPU_FROM_UIGRID_LIST,
	SELECTED_SELL_LIST
}
