/*
 * Reads pairs of icon name and language strings from the tab-separated CSV/CSVCountryCode resource
 * into CSVCountryCodeTb, whose indexer returns rows 1 to Info_Row - 1. Both columns are kept as
 * the strings getTok returns, with no numeric parsing.
 */
using UnityEngine;

public struct tagNationRow
{
	public string icon_name;
	public string unity_languge;
} ;

public class CSVCountryCodeTb {
	public int Info_Row = 0;
	public int Info_Col = 0;
	public string[] strInfo_Col = null;
	public bool isregister;
	tagNationRow[] data = null;
	
	public CSVCountryCodeTb() {
		string FilePath = "CSV/CSVCountryCode";
		TextAsset TextDataFile = (TextAsset) Resources.Load(FilePath, typeof(TextAsset));
		
		register(TextDataFile.text);
	}
	public tagNationRow this[int in_Index]
	{
		get
		{
			if(in_Index <=0 || data.Length <= in_Index )
			{
				Debug.LogError("CSVCountryCode :"+in_Index);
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
				
		data 		= new tagNationRow[Info_Row];
		strInfo_Col = new string[Info_Col];
	
		for (int nCols = 0; nCols < Info_Col;++nCols )
		{
			strInfo_Col[nCols] = csv_reader.getTok(0);
			csv_reader.getTok(0);	
		}

		
		// Rows are stored by line position. With Info_Row = 3, the two data lines go to data[1]
		// and data[2], and data[0] keeps null strings.
		for (int rows = 1; rows < Info_Row;++rows )
        {
			data[rows].icon_name	 = csv_reader.getTok(0);
			csv_reader.getTok(0);
			data[rows].unity_languge	= csv_reader.getTok(0);
			csv_reader.getTok(0);
		
			

		}
		
		
	}
}
