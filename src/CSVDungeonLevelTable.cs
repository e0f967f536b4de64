/*
 * Loads per-dungeon level stats from the tab-separated CSV/CSVDungeonLevelTable resource. Each row
 * is six integers: a dungeon number followed by attack, defense, hp, exp and middle exp values.
 * register reads the header into strInfo_Col and the rows into a one-based data array, read
 * through the indexer.
 */
using UnityEngine;

public struct tagDungeonRow
{
	public int dungeonnum;
	public int Lv_Atk;
	public int Lv_Def;
	public int Lv_Hp;
	public int LV_Exp;
	public int LV_Middle_Exp;
} ;

public class CSVDungeonLevelTable {
	public int Info_Row = 0;
	public int Info_Col = 0;
	public string[] strInfo_Col = null;
	public bool isregister;
	tagDungeonRow[] data = null;
	
	public CSVDungeonLevelTable() {
		string FilePath = "CSV/CSVDungeonLevelTable";
		TextAsset TextDataFile = (TextAsset) Resources.Load(FilePath, typeof(TextAsset));
		
		register(TextDataFile.text);
	}
	public tagDungeonRow this[int in_Index]
	{
		get
		{
			if(in_Index <=0 || data.Length <= in_Index )
			{
				Debug.LogError("CSVDungeonLevelTable");
                Debug.Break();
			}
			return data[in_Index];
		}
	}
	
	/// <summary>
	/// Calling this again with other text reallocates both arrays and overwrites Info_Row and
	/// Info_Col.
	/// </summary>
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
				
		data 		= new tagDungeonRow[Info_Row];
		strInfo_Col = new string[Info_Col];
	
		for (int nCols = 0; nCols < Info_Col;++nCols )
		{
			strInfo_Col[nCols] = csv_reader.getTok(0);
			csv_reader.getTok(0);	
		}

		
		for (int rows = 1; rows < Info_Row;++rows )
        {
			// The slot index comes from line order, not dungeonnum. A non-numeric cell throws
			// FormatException and leaves later slots unfilled.
			data[rows].dungeonnum	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].Lv_Atk	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].Lv_Def	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].Lv_Hp	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].LV_Exp	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].LV_Middle_Exp	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			

		}
		
		
	}
}
