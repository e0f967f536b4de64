/// <summary>
/// One row of the pet animation table: clip names per pet kind (rows 1..6 = PetAnimatoin) and the AI player clips (rows 1..12).
/// A struct, because the tables fill rows in place (data[row].field = ...).
/// </summary>
public struct tagPetAnimatoinRow
{
	public int m_Num;
	public string Bear;
	public string Fox;
	public string Wolf;
	public string Crocodile;
	public string Lion;
	public string Rhinoceros;
	public string Crow;
	public string Eagle;
	public string Owl;
	public string Goat;
	public string Boar;
	public string Stag;
	public string PlayerAiAnimation;
}
