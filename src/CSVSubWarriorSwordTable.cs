/*
 * Loads the CSV/CSVSubWarriorSwordTableInfo resource into tagSubWarriorSwordRow rows and serves
 * them by row number. Each row is a name followed by eleven integers, SWORDSubW_1 through
 * SWORDSubW_11.
 */
using UnityEngine;

public class CSVSubWarriorSwordTable
{
	public int			Info_Row;
	public int			Info_Col;
	public string[]		strInfo_Col;
	
	public bool			isregister = false;
	
	tagSubWarriorSwordRow[]		data;


	public CSVSubWarriorSwordTable()
	{
		string _LoadTableDataFullPath	= "CSV/CSVSubWarriorSwordTableInfo";

		TextAsset _LoadData = Resources.Load(_LoadTableDataFullPath, typeof(TextAsset)) as TextAsset;

		register(_LoadData.text);

	}

	public tagSubWarriorSwordRow this[int in_Index]
	{
		get {
			
			// Valid row numbers are 1 to data.Length - 1. A request for 0 returns the unfilled
			// header slot, and negative or larger values throw after the log and pause.
			if( in_Index <= 0 || data.Length <= in_Index )
			{
				UnityEngine.Debug.LogError("CSVSubWarriorSwordTable");
				UnityEngine.Debug.Break ();
			}

			
			return data[in_Index];
		}	
	}


	public void register(string in_LoadData)
	{
		DHCSVParser			loaderRow = new DHCSVParser('\t');
		bool ret;
		
		loaderRow.readTextString(in_LoadData);
		ret = loaderRow.getFileRowCol(ref Info_Row, ref Info_Col);
		
		if( false == ret )
		{
			return;
		}

		isregister = true;
		// The array is sized to Info_Row with the header row included, so data[0] is never
		// written.
		data = new tagSubWarriorSwordRow[Info_Row];
		strInfo_Col = new string[ Info_Col];
		
		for (int i = 0; i < Info_Col;i++ ) 
		{
			strInfo_Col[i] = loaderRow.getTok(0);
			loaderRow.getTok(0);
		}
		
		for (int i=1; i<Info_Row;++i )
		{
			// strName is kept as text. The eleven numbers after it go through int.Parse, so a
			// decimal or non-numeric cell in any of them throws and aborts construction.
			data[i].strName			= 	loaderRow.getTok(0);		loaderRow.getTok(0);
			
			data[i].SWORDSubW_1		= 	int.Parse(loaderRow.getTok(0));			loaderRow.getTok(0);
			data[i].SWORDSubW_2		= 	int.Parse(loaderRow.getTok(0));			loaderRow.getTok(0);
			data[i].SWORDSubW_3		= 	int.Parse(loaderRow.getTok(0));			loaderRow.getTok(0);
			data[i].SWORDSubW_4		= 	int.Parse(loaderRow.getTok(0));			loaderRow.getTok(0);
			data[i].SWORDSubW_5		= 	int.Parse(loaderRow.getTok(0));			loaderRow.getTok(0);
			data[i].SWORDSubW_6		= 	int.Parse(loaderRow.getTok(0));			loaderRow.getTok(0);
			data[i].SWORDSubW_7		= 	int.Parse(loaderRow.getTok(0));			loaderRow.getTok(0);
			data[i].SWORDSubW_8		= 	int.Parse(loaderRow.getTok(0));			loaderRow.getTok(0);
			data[i].SWORDSubW_9		= 	int.Parse(loaderRow.getTok(0));			loaderRow.getTok(0);
			data[i].SWORDSubW_10	= 	int.Parse(loaderRow.getTok(0));			loaderRow.getTok(0);
			data[i].SWORDSubW_11	= 	int.Parse(loaderRow.getTok(0));			loaderRow.getTok(0);
			
			
		}
	}
}
