/*
 * Loads explore mode step rows from the tab-separated CSV/CSVExploreModeStep resource into
 * tagPartTimeAtkRow slots, read by one-based index. register stores the header names and then
 * three integers per line: step, gem reward and difficulty.
 */
using UnityEngine;


public struct tagPartTimeAtkRow
{
	public int iSTEP;
	public int IRewardGem;
	// Gold reward of a time attack step (CSVTimeAtkStep only; the explore step file has no such column).
	public int IRewardGold;
	public int idifficult;
} ;

public class CSVExploreLVInfoTable {
	public int Info_Row = 0;
	public int Info_Col = 0;
	public string[] strInfo_Col = null;
	public bool isregister;
	tagPartTimeAtkRow[] data = null;
	
	public CSVExploreLVInfoTable() {
		string FilePath = "CSV/CSVExploreModeStep";
		TextAsset TextDataFile = (TextAsset) Resources.Load(FilePath, typeof(TextAsset));
		
		register(TextDataFile.text);
	}
	public tagPartTimeAtkRow this[int in_Index]
	{
		get
		{
			if(in_Index <=0 || data.Length <= in_Index )
			{
				Debug.LogError("CSVExploreModeStep:"+in_Index);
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
				
		// Only three fields per line are read, so IRewardGold stays 0 in every row. The file must
		// hold exactly the step, gem and difficulty columns.
		data 		= new tagPartTimeAtkRow[Info_Row];
		strInfo_Col = new string[Info_Col];
	
		for (int nCols = 0; nCols < Info_Col;++nCols )
		{
			strInfo_Col[nCols] = csv_reader.getTok(0);
			csv_reader.getTok(0);	
		}

		
		for (int rows = 1; rows < Info_Row;++rows )
        {
			data[rows].iSTEP	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].IRewardGem	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			// idifficult is read right after IRewardGem, passing over the struct's IRewardGold
			// slot.
			data[rows].idifficult	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			

		}
		
		
	}
}
