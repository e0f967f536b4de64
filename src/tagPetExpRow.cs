/// <summary>
/// One row of the pet experience table, indexed by pet level.
/// A struct, because the tables fill rows in place (data[row].field = ...).
/// </summary>
public struct tagPetExpRow
{
	public int iLevel;
	public int fNeedExp;
}
