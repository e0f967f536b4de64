/*
 * Loads the CSV/CSVItemReInforceLevelTable resource into tagStringLvRow rows. Each row keeps a
 * Grade text followed by two groups of six integers, fC through fSSS and SP_C through SP_SSS. Each
 * group runs through the letters C, B, A, S, SS, SSS.
 */
using UnityEngine;

public class CSVReInfoceLevelInfo
{
	public int			Info_Row;
	public int			Info_Col;
	public string[]		strInfo_Col;
	
	public bool			isregister = false;
	
	tagStringLvRow[]		data;


	public CSVReInfoceLevelInfo()
	{
		string _LoadTableDataFullPath	= "CSV/CSVItemReInforceLevelTable";

		TextAsset _LoadData = Resources.Load(_LoadTableDataFullPath, typeof(TextAsset)) as TextAsset;

		register(_LoadData.text);
		
	}

	public tagStringLvRow this[int in_Index]
	{
		get {
			
			// Index 0 passes into the array access and returns the unfilled header slot, while
			// negative or too-large values throw after the log and pause.
			if( in_Index <= 0 || data.Length <= in_Index )
			{
				UnityEngine.Debug.LogError("CSVItemReInforceLevelTable");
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
		data = new tagStringLvRow[Info_Row];
		strInfo_Col = new string[ Info_Col];
		
		for (int i = 0; i < Info_Col;i++ ) 
		{
			strInfo_Col[i] = loaderRow.getTok(0);
			loaderRow.getTok(0);
		}
		
		for (int i=1; i<Info_Row;++i )
		{
			// Grade is kept as raw text. The twelve numbers after it go through int.Parse, so a
			// decimal such as 1.5 in any of those columns throws FormatException.
			data[i].Grade		= loaderRow.getTok(0);			loaderRow.getTok(0);
			
			data[i].fC			= int.Parse(loaderRow.getTok(0));		loaderRow.getTok(0);
			
			data[i].fB			= int.Parse(loaderRow.getTok(0));		loaderRow.getTok(0);
			
			data[i].fA			= int.Parse(loaderRow.getTok(0));		loaderRow.getTok(0);

			data[i].fS			= int.Parse(loaderRow.getTok(0));		loaderRow.getTok(0);
		
			data[i].fSS			= int.Parse(loaderRow.getTok(0));		loaderRow.getTok(0);

			data[i].fSSS		= int.Parse(loaderRow.getTok(0));		loaderRow.getTok(0);

			// The SP_ group repeats the six grade letters in the same order as the f group above.
			data[i].SP_C			= int.Parse(loaderRow.getTok(0));		loaderRow.getTok(0);
			
			data[i].SP_B			= int.Parse(loaderRow.getTok(0));		loaderRow.getTok(0);
			
			data[i].SP_A			= int.Parse(loaderRow.getTok(0));		loaderRow.getTok(0);
			
			data[i].SP_S			= int.Parse(loaderRow.getTok(0));		loaderRow.getTok(0);
			
			data[i].SP_SS			= int.Parse(loaderRow.getTok(0));		loaderRow.getTok(0);
			
			data[i].SP_SSS			= int.Parse(loaderRow.getTok(0));		loaderRow.getTok(0);
			
		}
	}
}
