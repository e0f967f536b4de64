/// <summary>
/// One row of the active skill table (read by DHSkill).
/// A struct, because the tables fill rows in place (data[row].field = ...).
/// </summary>
public struct tagActiveSkill
{
	public string strName;
	public float w_damge;
	public int w_cool_time;
	public int w_spend_mp;
	public int w_gold_price;
	public int w_gem_price;
	public int w_limitLv;
}
