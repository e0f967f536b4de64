/// <summary>
/// One row of the scene load table (loaded, never read).
/// A struct, because the tables fill rows in place (data[row].field = ...).
/// </summary>
public struct tagLoadScenenRow
{
	/// <summary>
	/// m_Num is the only int field in the row; every other column is held as a string.
	/// </summary>
	public int m_Num;
	/// <summary>
	/// Eight single named fields, lobby through Skill, come before the numbered chapter fields.
	/// </summary>
	public string lobby;
	public string Intro;
	public string town;
	public string Item_shop;
	public string Pet_shop;
	public string Worldmap;
	public string Inventory;
	public string Skill;
	/// <summary>
	/// The chapter fields run from chapter_1_1 to chapter_5_9: five groups of nine fields, 45 in
	/// all, so the field for group C and number N is chapter_C_N, with C in 1..5 and N in 1..9.
	/// </summary>
	public string chapter_1_1;
	public string chapter_1_2;
	public string chapter_1_3;
	public string chapter_1_4;
	public string chapter_1_5;
	public string chapter_1_6;
	public string chapter_1_7;
	public string chapter_1_8;
	public string chapter_1_9;
	public string chapter_2_1;
	public string chapter_2_2;
	public string chapter_2_3;
	public string chapter_2_4;
	public string chapter_2_5;
	public string chapter_2_6;
	public string chapter_2_7;
	public string chapter_2_8;
	public string chapter_2_9;
	public string chapter_3_1;
	public string chapter_3_2;
	public string chapter_3_3;
	public string chapter_3_4;
	public string chapter_3_5;
	public string chapter_3_6;
	public string chapter_3_7;
	public string chapter_3_8;
	public string chapter_3_9;
	public string chapter_4_1;
	public string chapter_4_2;
	public string chapter_4_3;
	public string chapter_4_4;
	public string chapter_4_5;
	public string chapter_4_6;
	public string chapter_4_7;
	public string chapter_4_8;
	public string chapter_4_9;
	/// <summary>
	/// This is the fifth and last group. No field exists past chapter_5_9.
	/// </summary>
	public string chapter_5_1;
	public string chapter_5_2;
	public string chapter_5_3;
	public string chapter_5_4;
	public string chapter_5_5;
	public string chapter_5_6;
	public string chapter_5_7;
	public string chapter_5_8;
	public string chapter_5_9;
}
