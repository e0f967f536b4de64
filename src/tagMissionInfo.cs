/// <summary>
/// One row of the mission table, indexed by mission number. totalCount is the target count (or level).
/// A struct, because the tables fill rows in place (data[row].field = ...).
/// </summary>
public struct tagMissionInfo
{
	public int num;
	public int rd_gold;
	public int rd_gem;
	public int rd_wp_a_c;
	public int rd_wp_s;
	public int rd_amror_a_c;
	public int rd_amror_s;
	public int re_crackOfMonster;
	public int totalCount;
}
