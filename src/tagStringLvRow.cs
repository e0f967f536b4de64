/// <summary>
/// One row of the reinforce cost table, indexed by reinforce level + 1: gold (f*) and green stone (SP_*) per grade.
/// A struct, because the tables fill rows in place (data[row].field = ...).
/// </summary>
public struct tagStringLvRow
{
	public string Grade;
	public int fC;
	public int fB;
	public int fA;
	public int fS;
	public int fSS;
	public int fSSS;
	public int SP_C;
	public int SP_B;
	public int SP_A;
	public int SP_S;
	public int SP_SS;
	public int SP_SSS;
}
