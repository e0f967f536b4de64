/// <summary>
/// One row of the strengthen bonus table: attack/defence added per part (grade band + level).
/// A struct, because the tables fill rows in place (data[row].field = ...).
/// </summary>
public struct tagStrongUpRow
{
	public int m_Num;
	public float W_ATK;
	public float W_DEF;
	public float H_ATK;
	public float H_DEF;
	public float SH_ATK;
	public float SH_DEF;
	public float B_ATK;
	public float B_DEF;
	public float FT_ATK;
	public float FT_DEF;
	public float SD_ATK;
	public float SD_DEF;
	public float WG_ATK;
	public float WG_DEF;
}
