/// <summary>
/// One row of the strengthen experience table: experience needed per part (grade band + level).
/// A struct, because the tables fill rows in place (data[row].field = ...).
/// </summary>
public struct tagStrongRow
{
	public string m_Num;
	public float HM_fEnd;
	public float Body_fEnd;
	public float SH_fEnd;
	public float WP_fEnd;
	public float Shield_fEnd;
	public float Foot_fEnd;
	public float Wing_fEnd;
}
