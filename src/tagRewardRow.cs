/// <summary>
/// One row of the reward table (loaded, never read).
/// A struct, because the tables fill rows in place (data[row].field = ...).
/// </summary>
public struct tagRewardRow
{
	public int m_Num;
	public int iEnterkey_DelayTime;
	public int iGold_DelayTime;
	public int iGem_DelayTime;
	public int iEnterkey_Value;
	public int iGold_Value;
	public int iGem_Value;
}
