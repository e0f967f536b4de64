/*
 * Builds a one-based array of boss raid rows from the tab-separated CSV/CSVBossRaidTable text
 * resource. register parses the header names into strInfo_Col, then reads eight columns per line
 * in struct order. Only gamePlayLv and HeroScore are converted to numbers; the other six are kept
 * as the strings getTok returns.
 */
using UnityEngine;

public struct tagBossRaidRow
{
	public string BossSceneName;
	public string hangle;	//	몬스터 한글명
	public string english;
	public int gamePlayLv;	//	게임상 등장하는 레벨
	public string strReward;	//	랭킹 보상
	public string strRewardLv	;	//	보상에 해당하는 레벨
	public int HeroScore;
    public string sprBoss;
} ;

public class CSVBossRaidTable {
	public int Info_Row = 0;
	public int Info_Col = 0;
	public string[] strInfo_Col = null;
	public bool isregister;
	tagBossRaidRow[] data = null;
	
	public CSVBossRaidTable() {
		string FilePath = "CSV/CSVBossRaidTable";
		TextAsset TextDataFile = (TextAsset) Resources.Load(FilePath, typeof(TextAsset));
		
		register(TextDataFile.text);
	}
	public tagBossRaidRow this[int in_Index]
	{
		get
		{
			if(in_Index <=0 || data.Length <= in_Index )
			{
				Debug.LogError("CSVBossRaidTable"+in_Index);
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
            // On a format failure isregister stays false and data stays null, so any indexer call
            // fails at data.Length.
            Debug.LogError("register false");
			return;
		}
		
		isregister = true;
				
		data 		= new tagBossRaidRow[Info_Row];
		strInfo_Col = new string[Info_Col];
	
		for (int nCols = 0; nCols < Info_Col;++nCols )
		{
			strInfo_Col[nCols] = csv_reader.getTok(0);
			csv_reader.getTok(0);	
		}

		
		// Each field takes two getTok calls, and the second result is discarded. Skipping or
		// adding one call shifts every later cell into the wrong field.
		for (int rows = 1; rows < Info_Row;++rows )
        {
            data[rows].BossSceneName = csv_reader.getTok(0);
            csv_reader.getTok(0);
			data[rows].hangle	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			data[rows].english	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			// int.Parse throws FormatException on an empty or non-numeric cell. That ends the load
			// partway, with isregister already true.
			data[rows].gamePlayLv	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].strReward	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			data[rows].strRewardLv	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			data[rows].HeroScore	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].sprBoss	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			

		}
		
		
	}
}
