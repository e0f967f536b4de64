/*
 * Loads champion boss rows from the tab-separated CSV/CSVChampBossTable resource. Each row holds
 * an identity and reward block followed by ten hit point, defense and attack tiers. The
 * constructor reads the asset and calls register, which records the header names and allocates one
 * slot per file row. It then fills slots 1 onward in the struct's field order, and slot 0 keeps
 * default values. Rows are read through the indexer.
 */
using UnityEngine;

/// <summary>
/// Thirty-six fields in all: six leading values, then ten tiers of three. The first tier has no
/// suffix and the others are suffixed 2 to 10.
/// </summary>
public struct tagChampBossRow
{
	public int monnum;	//	유닛넘버
	public string monname;	//		한글
	public string monexpl;
	public int rewardcoin;
	public int normal_exp;
	public int hard_exp;
	public int monhp;
	public int monpdef;
    /// <summary>
    /// Declared float, but register fills every monAttackDmg field through int.Parse and widens the
    /// result. The file's cells must therefore be whole numbers; a value such as 1.5 throws
    /// FormatException.
    /// </summary>
    public float monAttackDmg;
	public int monhp2;
	public int monpdef2	;
    public float monAttackDmg2;
	public int monhp3;
	public int monpdef3	;
    public float monAttackDmg3;
	public int monhp4;
	public int monpdef4	;
    public float monAttackDmg4;
	public int monhp5;
	public int monpdef5	;
    public float monAttackDmg5;
	public int monhp6;
	public int monpdef6	;
    public float monAttackDmg6;
	public int monhp7;
	public int monpdef7	;
    public float monAttackDmg7;
	public int monhp8;
	public int monpdef8	;
    public float monAttackDmg8;
	public int monhp9;
	public int monpdef9	;
    public float monAttackDmg9;
	public int monhp10;
	public int monpdef10;
    public float monAttackDmg10;
} ;

public class CSVChampBossTable {
	public int Info_Row = 0;
	public int Info_Col = 0;
	public string[] strInfo_Col = null;
	public bool isregister;
	tagChampBossRow[] data = null;
	
	public CSVChampBossTable() {
		string FilePath = "CSV/CSVChampBossTable";
		TextAsset TextDataFile = (TextAsset) Resources.Load(FilePath, typeof(TextAsset));
		
		register(TextDataFile.text);
	}
	/// <summary>
	/// Accepts 1 to Info_Row - 1. An index outside that range logs an error and pauses the Editor,
	/// then indexes the array anyway.
	/// </summary>
	public tagChampBossRow this[int in_Index]
	{
		get
		{
			if(in_Index <=0 || data.Length <= in_Index )
			{
				Debug.LogError("CSVChampBossTable");
                Debug.Break();
			}
			return data[in_Index];
		}
	}
	
	public void register(string in_LoadData) {
		bool isParserFormat = false;
		
		DHCSVParser csv_reader = new DHCSVParser(System.Convert.ToChar(9));
		csv_reader.readTextString(in_LoadData);
		
		// getFileRowCol fills Info_Row and Info_Col through ref and reports whether the text
		// matched the parser's format. On false the table stays unregistered, with data null.
		isParserFormat = csv_reader.getFileRowCol(ref Info_Row,ref Info_Col);
		
		if(!isParserFormat)
		{	
			return;
		}
		
		isregister = true;
				
		data 		= new tagChampBossRow[Info_Row];
		strInfo_Col = new string[Info_Col];
	
		// One header name is stored per column. Every stored token is followed by a getTok whose
		// result is dropped, and the data loop keeps the same pairing.
		for (int nCols = 0; nCols < Info_Col;++nCols )
		{
			strInfo_Col[nCols] = csv_reader.getTok(0);
			csv_reader.getTok(0);	
		}

		
		// Each line costs 72 getTok calls, two per field for 36 fields. A file with more or fewer
		// columns misaligns every later row.
		for (int rows = 1; rows < Info_Row;++rows )
        {
			data[rows].monnum	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].monname	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			data[rows].monexpl	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			data[rows].rewardcoin	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].normal_exp	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].hard_exp	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			// The ten tiers begin here, each read as hp, then defense, then attack. A new tier
			// needs three struct fields and three read pairs appended after tier 10.
			data[rows].monhp	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].monpdef	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
            data[rows].monAttackDmg = int.Parse(csv_reader.getTok(0));
            csv_reader.getTok(0);
			data[rows].monhp2	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].monpdef2	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
            data[rows].monAttackDmg2 = int.Parse(csv_reader.getTok(0));
            csv_reader.getTok(0);
			data[rows].monhp3	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].monpdef3	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
            data[rows].monAttackDmg3 = int.Parse(csv_reader.getTok(0));
            csv_reader.getTok(0);
			data[rows].monhp4	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].monpdef4	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
            data[rows].monAttackDmg4 = int.Parse(csv_reader.getTok(0));
            csv_reader.getTok(0);
			data[rows].monhp5	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].monpdef5	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
            data[rows].monAttackDmg5 = int.Parse(csv_reader.getTok(0));
            csv_reader.getTok(0);
			data[rows].monhp6	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].monpdef6	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
            data[rows].monAttackDmg6 = int.Parse(csv_reader.getTok(0));
            csv_reader.getTok(0);
			data[rows].monhp7	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].monpdef7	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
            data[rows].monAttackDmg7 = int.Parse(csv_reader.getTok(0));
            csv_reader.getTok(0);
			data[rows].monhp8	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].monpdef8	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
            data[rows].monAttackDmg8 = int.Parse(csv_reader.getTok(0));
            csv_reader.getTok(0);
			data[rows].monhp9	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].monpdef9	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
            data[rows].monAttackDmg9 = int.Parse(csv_reader.getTok(0));
            csv_reader.getTok(0);
			data[rows].monhp10	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].monpdef10	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
            data[rows].monAttackDmg10 = int.Parse(csv_reader.getTok(0));
            csv_reader.getTok(0);
			

		}
		
		
	}
}
