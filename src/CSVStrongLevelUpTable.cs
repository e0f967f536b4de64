/*
 * Loads the CSV/CSVStrongUpTable resource into tagStrongUpRow rows, parsed once at construction.
 * Each row holds an integer m_Num followed by seven attack and defence pairs of floats, one pair
 * each for the W, H, SH, B, FT, SD and WG prefixes.
 */
using UnityEngine;
using System.Globalization;

public class CSVStrongLevelUpTable
{
	public int			Info_Row;
	public int			Info_Col;
	public string[]		strInfo_Col;
	
	public bool			isregister = false;
	
	tagStrongUpRow[]		data;


	public CSVStrongLevelUpTable()
	{
		string _LoadTableDataFullPath	= "CSV/CSVStrongUpTable";

		TextAsset _LoadData = Resources.Load(_LoadTableDataFullPath, typeof(TextAsset)) as TextAsset;

		register(_LoadData.text);

	}

	public tagStrongUpRow this[int in_Index]
	{
		get {
			
			// The index is appended to the log, so a request for 0 logs CSVStrongUpTable0 before
			// the array access still runs.
			if( in_Index <= 0 || data.Length <= in_Index )
			{
				UnityEngine.Debug.LogError("CSVStrongUpTable"+in_Index);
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
		data = new tagStrongUpRow[Info_Row];
		strInfo_Col = new string[ Info_Col];
		
		for (int i = 0; i < Info_Col;i++ ) 
		{
			strInfo_Col[i] = loaderRow.getTok(0);
			loaderRow.getTok(0);
		}
		
		// Each row needs fifteen fields in order: m_Num, then ATK before DEF for W, H, SH, B, FT,
		// SD and WG. Reading is positional, and no name from strInfo_Col is checked.
		for (int i=1; i<Info_Row;++i )
		{
			data[i].m_Num			= 	int.Parse(loaderRow.getTok(0));			loaderRow.getTok(0);
			
			// InvariantCulture on every float keeps a dot as the decimal separator, so 0.3 parses
			// the same on any device locale.
			data[i].W_ATK				= 	float.Parse(loaderRow.getTok(0), CultureInfo.InvariantCulture);		loaderRow.getTok(0);
			data[i].W_DEF				= 	float.Parse(loaderRow.getTok(0), CultureInfo.InvariantCulture);		loaderRow.getTok(0);

			data[i].H_ATK				= 	float.Parse(loaderRow.getTok(0), CultureInfo.InvariantCulture);		loaderRow.getTok(0);
			data[i].H_DEF				= 	float.Parse(loaderRow.getTok(0), CultureInfo.InvariantCulture);		loaderRow.getTok(0);

			data[i].SH_ATK				= 	float.Parse(loaderRow.getTok(0), CultureInfo.InvariantCulture);		loaderRow.getTok(0);
			data[i].SH_DEF				= 	float.Parse(loaderRow.getTok(0), CultureInfo.InvariantCulture);		loaderRow.getTok(0);

			data[i].B_ATK				= 	float.Parse(loaderRow.getTok(0), CultureInfo.InvariantCulture);		loaderRow.getTok(0);
			data[i].B_DEF				= 	float.Parse(loaderRow.getTok(0), CultureInfo.InvariantCulture);		loaderRow.getTok(0);

			data[i].FT_ATK				= 	float.Parse(loaderRow.getTok(0), CultureInfo.InvariantCulture);		loaderRow.getTok(0);
			data[i].FT_DEF				= 	float.Parse(loaderRow.getTok(0), CultureInfo.InvariantCulture);		loaderRow.getTok(0);

			data[i].SD_ATK				= 	float.Parse(loaderRow.getTok(0), CultureInfo.InvariantCulture);		loaderRow.getTok(0);
			data[i].SD_DEF				= 	float.Parse(loaderRow.getTok(0), CultureInfo.InvariantCulture);		loaderRow.getTok(0);
			
			data[i].WG_ATK				= 	float.Parse(loaderRow.getTok(0), CultureInfo.InvariantCulture);		loaderRow.getTok(0);
			data[i].WG_DEF				= 	float.Parse(loaderRow.getTok(0), CultureInfo.InvariantCulture);		loaderRow.getTok(0);
			


		}
	}
}
