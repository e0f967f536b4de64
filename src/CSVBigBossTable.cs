/*
 * Loads a tab-separated text resource into an array of nine-field boss rows, which callers read by
 * one-based index. The constructor loads the asset and passes its text to register. register asks
 * the parser for the row and column counts, stores the header cells in strInfo_Col, then fills
 * data from index 1 onward. Index 0 keeps default values.
 */
using UnityEngine;

public struct tagBigBossRow
{
	public int monnum;	//	유닛넘버
	public string monname;	//		한글
	public string monexpl;
	public int monhp;
	public int monpdef;
    public int monAttackDmg;
	public int rewardcoin;
	public int rewardpt;
	public int rewardtemnum;
} ;

public class CSVBigBossTable {
	public int Info_Row = 0;
	public int Info_Col = 0;
	public string[] strInfo_Col = null;
	public bool isregister;
	tagBigBossRow[] data = null;
	
	public CSVBigBossTable() {
		string FilePath = "CSV/CSVBigBossTable";
		TextAsset TextDataFile = (TextAsset) Resources.Load(FilePath, typeof(TextAsset));
		
		register(TextDataFile.text);
	}
    /// <summary>
    /// Valid indices are 1 to Info_Row - 1, the slots register fills. Debug.Break pauses the
    /// Editor, but the array access below still runs.
    /// </summary>
    public tagBigBossRow this[int in_Index]
	{
		get
		{
			if(in_Index <=0 || data.Length <= in_Index )
			{
				Debug.LogError("CSVBigBossTable");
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
				
		// Info_Row includes the header row. With Info_Row = 4, data gets four slots and rows 1 to
		// 3 hold the file's three data lines.
		data 		= new tagBigBossRow[Info_Row];
		strInfo_Col = new string[Info_Col];
	
		for (int nCols = 0; nCols < Info_Col;++nCols )
		{
			strInfo_Col[nCols] = csv_reader.getTok(0);
			csv_reader.getTok(0);	
		}

		
		for (int rows = 1; rows < Info_Row;++rows )
        {
			data[rows].monnum	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].monname	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			data[rows].monexpl	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			data[rows].monhp	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].monpdef	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
            data[rows].monAttackDmg = int.Parse(csv_reader.getTok(0));
            csv_reader.getTok(0);
			data[rows].rewardcoin	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].rewardpt	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].rewardtemnum	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			

		}
		
		
	}
}
