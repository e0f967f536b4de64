/// <summary>
/// One row of a pet name table, read at the same index as its pet kind table.
/// A struct, because the tables fill rows in place (data[row].field = ...).
/// </summary>
public struct tagPetNameRow
{
	public int index;
	public string strPetName;
}
