/// <summary>
/// One row of the sound table: one effect clip name per column; the cell END ends a list.
/// A struct, because the tables fill rows in place (data[row].field = ...).
/// </summary>
public struct tagSoundRow
{
	public int m_Num;
	public string Snd_Town1;
	public string Snd_SingleBoss_Battle;
	public string Snd_1;
	public string Snd_2;
	public string Snd_3;
}
