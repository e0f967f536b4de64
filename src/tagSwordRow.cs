/// <summary>
/// One row of the weapon power table, indexed by (int)eWeapon.
/// A struct, because the tables fill rows in place (data[row].field = ...).
/// </summary>
public struct tagSwordRow
{
	public string strName;
	public int AttackAbility;
	public int DefenceAbility;
	public int Need_Dimond;
	public int Need_Gold;
	public int Critical_Ratio;
}
