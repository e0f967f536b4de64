/// <summary>
/// One row of the warrior table, indexed by player level.
/// A struct, because the tables fill rows in place (data[row].field = ...).
/// </summary>
public struct tagPlayerRow
{
	public int iLevel;
	public float fAtk;
	public float fDef;
	public float fHP;
	public float fNeed_EXP;
	public float fCritiDmg;
	public float fGetBackHP;
	public float fCritiRatio;
	public float fGetBackMP;
	public float fMP;
	public float fMoveSpeed;
}
