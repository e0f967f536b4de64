/// <summary>
/// One row of a pet kind table: prefab name under Prefabs/Pets/ and the percent bonuses given to the player.
/// A struct, because the tables fill rows in place (data[row].field = ...).
/// </summary>
public struct tagPetListRow
{
	public int guId;
	public string Ui_Prefabe_Name;
	public float Ability_AtkUp;
	public float Ablilty_DefUp;
	public float Ablilty_HPUp;
}
