/*
 * Maps numbered entries to name strings read from the tab-separated CSV/CSVClientNameTable
 * resource, exposed through a one-based indexer. register stores the header names, then reads a
 * number and a name per line into slots 1 to Info_Row - 1.
 */
using UnityEngine;

public struct tagNameInfo
{
	public int	no;	
	public string name;
} ;

public class CSVClientNameTable {
	public int Info_Row = 0;
	public int Info_Col = 0;
	public string[] strInfo_Col = null;
	public bool isregister;
	tagNameInfo[] data = null;
	
	public CSVClientNameTable() {
		string FilePath = "CSV/CSVClientNameTable";
		TextAsset TextDataFile = (TextAsset) Resources.Load(FilePath, typeof(TextAsset));
		
		register(TextDataFile.text);
	}
	/// <summary>
	/// Slot 0 is never filled by register and is rejected here along with indices at or past
	/// data.Length.
	/// </summary>
	public tagNameInfo this[int in_Index]
	{
		get
		{
			if(in_Index <=0 || data.Length <= in_Index )
			{
				Debug.LogError("CSVClientNameTable"+in_Index);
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
				
		data 		= new tagNameInfo[Info_Row];
		strInfo_Col = new string[Info_Col];
	
		for (int nCols = 0; nCols < Info_Col;++nCols )
		{
			strInfo_Col[nCols] = csv_reader.getTok(0);
			csv_reader.getTok(0);	
		}

		
		// Slots follow line order, not the no column. The third data line lands in data[3]
		// whatever its no value is.
		for (int rows = 1; rows < Info_Row;++rows )
        {
			data[rows].no		         = int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].name	= csv_reader.getTok(0);
			csv_reader.getTok(0);
		
			

		}
		
		
	}
}
