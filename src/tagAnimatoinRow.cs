/// <summary>
/// One row of the player animation table: clip names per class for one AnimationID (row i is AnimationID i-1).
/// A struct, because the tables fill rows in place (data[row].field = ...).
/// </summary>
public struct tagAnimatoinRow
{
	public int m_Num;
	public string Anim_Warrior;
	public string Anim_Archer;
	public string ExplainSkill;
}
