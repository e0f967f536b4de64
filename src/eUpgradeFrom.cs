// Where a reinforce popup was opened from.
public enum eUpgradeFrom
{
	SLOT,
	UIGRID
}
