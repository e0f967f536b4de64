/// <summary>
/// One row of the monster table, indexed by (int)MONSTER. Ten hp/def/attack sets, one per chapter column.
/// A struct, because the tables fill rows in place (data[row].field = ...).
/// </summary>
public struct tagMonsterRow
{
	public int monnum;
	public string monname;
	public string monexpl;
	public int rewardcoin;
	public int normal_exp;
	public int hard_exp;
	public int monhp;
	public int monpdef;
	public int monAttackDmg;
	public int monhp2;
	public int monpdef2;
	public int monAttackDmg2;
	public int monhp3;
	public int monpdef3;
	public int monAttackDmg3;
	public int monhp4;
	public int monpdef4;
	public int monAttackDmg4;
	public int monhp5;
	public int monpdef5;
	public int monAttackDmg5;
	public int monhp6;
	public int monpdef6;
	public int monAttackDmg6;
	public int monhp7;
	public int monpdef7;
	public int monAttackDmg7;
	public int monhp8;
	public int monpdef8;
	public int monAttackDmg8;
	public int monhp9;
	public int monpdef9;
	public int monAttackDmg9;
	public int monhp10;
	public int monpdef10;
	public int monAttackDmg10;
}
