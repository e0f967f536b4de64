/// <summary>
/// One row of the sub warrior sword table (the table class is never constructed).
/// A struct, because the tables fill rows in place (data[row].field = ...).
/// </summary>
public struct tagSubWarriorSwordRow
{
	public string strName;
	public int SWORDSubW_1;
	public int SWORDSubW_2;
	public int SWORDSubW_3;
	public int SWORDSubW_4;
	public int SWORDSubW_5;
	public int SWORDSubW_6;
	public int SWORDSubW_7;
	public int SWORDSubW_8;
	public int SWORDSubW_9;
	public int SWORDSubW_10;
	public int SWORDSubW_11;
}
