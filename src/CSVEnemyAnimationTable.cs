/*
 * Loads a table of enemy animation strings from the tab-separated CSV/CSVEnemyAnimationTable
 * resource. Each row has a number, m_Num, followed by one string column per enemy type. The
 * constructor passes the asset text to register, which records header names in strInfo_Col and
 * fills data from slot 1 in declaration order. The struct's field order, the file's column order
 * and the read sequence must therefore all match. Rows are fetched through the one-based indexer.
 */
using UnityEngine;

/// <summary>
/// Twenty-three columns: m_Num, then twelve regular enemies, five middle bosses and five champion
/// bosses.
/// </summary>
public struct tagEnemyAnimatoinRow
{
	public int m_Num;
	public string SKELETON_WARRIOR;	//	애니메이션에 데이터에 변동이 있으면 숫자만 바꿔주면 된다.
	public string SMALL_BOMB;
	public string GORDO;
	public string GOBLIN_WARRIOR02;
	public string SKELETON_ARCHER;
	public string KOBOLD_WARRIOR;
	public string DEAD_MAN;
	public string GOAT;
	public string BAT;
	public string SPIDER;
	public string INFERNAL_DOG;
	public string MASK_MONSTER;
	public string MIDDLE_BOSS_GORDO;
	public string MIDDLE_BOSS_SKELETON;
	public string MIDDLE_BOSS_DEADMAN;
	public string MIDDLE_BOSS_GOAT;
	public string MIDDLE_BOSS_MASK;
	public string CHAMP_BOSS_DEADMAN;
	public string CHAMP_BOSS_BUTCHER;
	public string CHAMP_BOSS_BIG_BAT;
	public string CHAMP_BOSS_ARACHNID;
	public string CHAMP_BOSS_WIRINOM;
} ;

public class CSVEnemyAnimationTable {
	public int Info_Row = 0;
	public int Info_Col = 0;
	public string[] strInfo_Col = null;
	public bool isregister;
	tagEnemyAnimatoinRow[] data = null;
	
	public CSVEnemyAnimationTable() {
		string FilePath = "CSV/CSVEnemyAnimationTable";
		TextAsset TextDataFile = (TextAsset) Resources.Load(FilePath, typeof(TextAsset));
		
		register(TextDataFile.text);
	}
	/// <summary>
	/// Indices 1 to Info_Row - 1 are filled. Index 0 holds a row with m_Num 0 and null strings.
	/// </summary>
	public tagEnemyAnimatoinRow this[int in_Index]
	{
		get
		{
			if(in_Index <=0 || data.Length <= in_Index )
			{
				Debug.LogError("CSVEnemyAnimationTable");
                Debug.Break();
			}
			return data[in_Index];
		}
	}
	
	public void register(string in_LoadData) {
		bool isParserFormat = false;
		
		DHCSVParser csv_reader = new DHCSVParser(System.Convert.ToChar(9));
		csv_reader.readTextString(in_LoadData);
		
		isParserFormat = csv_reader.getFileRowCol(ref Info_Row,ref Info_Col);
		
		if(!isParserFormat)
		{	
			return;
		}
		
		isregister = true;
				
		data 		= new tagEnemyAnimatoinRow[Info_Row];
		strInfo_Col = new string[Info_Col];
	
		for (int nCols = 0; nCols < Info_Col;++nCols )
		{
			strInfo_Col[nCols] = csv_reader.getTok(0);
			csv_reader.getTok(0);	
		}

		
		// Each line uses 46 getTok calls, two per column. Adding an enemy means a struct field
		// plus a read pair placed at the matching column position.
		for (int rows = 1; rows < Info_Row;++rows )
        {
			// Only m_Num is converted, and a non-integer here throws FormatException. Every other
			// cell is stored as the string getTok returns.
			data[rows].m_Num	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].SKELETON_WARRIOR	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			data[rows].SMALL_BOMB	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			data[rows].GORDO	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			data[rows].GOBLIN_WARRIOR02	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			data[rows].SKELETON_ARCHER	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			data[rows].KOBOLD_WARRIOR	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			data[rows].DEAD_MAN	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			data[rows].GOAT	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			data[rows].BAT	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			data[rows].SPIDER	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			data[rows].INFERNAL_DOG	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			data[rows].MASK_MONSTER	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			// The middle boss columns follow the twelve regular enemies, and the champion block
			// starts at CHAMP_BOSS_DEADMAN.
			data[rows].MIDDLE_BOSS_GORDO	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			data[rows].MIDDLE_BOSS_SKELETON	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			data[rows].MIDDLE_BOSS_DEADMAN	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			data[rows].MIDDLE_BOSS_GOAT	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			data[rows].MIDDLE_BOSS_MASK	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			data[rows].CHAMP_BOSS_DEADMAN	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			data[rows].CHAMP_BOSS_BUTCHER	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			data[rows].CHAMP_BOSS_BIG_BAT	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			data[rows].CHAMP_BOSS_ARACHNID	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			data[rows].CHAMP_BOSS_WIRINOM	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			

		}
		
		
	}
}
