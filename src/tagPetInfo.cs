/// <summary>
/// One row of a pet level table, indexed by pet level.
/// A struct, because the tables fill rows in place (data[row].field = ...).
/// </summary>
public struct tagPetInfo
{
	public int Lv;
	public int Atk;
	public int Def;
	public int Hp;
	public float Critical;
	public int Sell_Gold;
	public int Up_NeedGold;
	public int Up_NeedST;
}
