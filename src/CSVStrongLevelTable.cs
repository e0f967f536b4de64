/*
 * Loads the CSV/CSVStrongTable resource into tagStrongRow rows, read once at construction. Each
 * row holds an m_Num kept as text and seven float values ending in _fEnd, for HM, Body, SH, WP,
 * Shield, Foot and Wing.
 */
using UnityEngine;
using System.Globalization;

public class CSVStrongLevelTable
{
	public int			Info_Row;
	public int			Info_Col;
	public string[]		strInfo_Col;
	
	public bool			isregister = false;
	
	tagStrongRow[]		data;


	public CSVStrongLevelTable()
	{
		string _LoadTableDataFullPath	= "CSV/CSVStrongTable";

		TextAsset _LoadData = Resources.Load(_LoadTableDataFullPath, typeof(TextAsset)) as TextAsset;

		register(_LoadData.text);

	}

	public tagStrongRow this[int in_Index]
	{
		get {
			
			// The log appends the bad index to the table name, so a request for 0 logs
			// CSVStrongTable0.
			if( in_Index <= 0 || data.Length <= in_Index )
			{
				UnityEngine.Debug.LogError("CSVStrongTable"+in_Index);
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
		data = new tagStrongRow[Info_Row];
		strInfo_Col = new string[ Info_Col];
		
		for (int i = 0; i < Info_Col;i++ ) 
		{
			strInfo_Col[i] = loaderRow.getTok(0);
			loaderRow.getTok(0);
		}
		
		for (int i=1; i<Info_Row;++i )
		{
			// m_Num is stored as the token text without int.Parse, so any text is accepted in this
			// column.
			data[i].m_Num			= 	loaderRow.getTok(0);					loaderRow.getTok(0);
			
			// All seven _fEnd columns use InvariantCulture, so 1.25 reads as one and a quarter
			// regardless of device locale. A non-numeric cell throws and stops the load.
			data[i].HM_fEnd			= 	float.Parse(loaderRow.getTok(0), CultureInfo.InvariantCulture);		loaderRow.getTok(0);
			
			data[i].Body_fEnd		= 	float.Parse(loaderRow.getTok(0), CultureInfo.InvariantCulture);		loaderRow.getTok(0);
			
			data[i].SH_fEnd			= 	float.Parse(loaderRow.getTok(0), CultureInfo.InvariantCulture);		loaderRow.getTok(0);
			
			data[i].WP_fEnd			= 	float.Parse(loaderRow.getTok(0), CultureInfo.InvariantCulture);		loaderRow.getTok(0);

			data[i].Shield_fEnd		=	float.Parse(loaderRow.getTok(0), CultureInfo.InvariantCulture);		loaderRow.getTok(0);
			
			data[i].Foot_fEnd		= 	float.Parse(loaderRow.getTok(0), CultureInfo.InvariantCulture);		loaderRow.getTok(0);

			data[i].Wing_fEnd		= 	float.Parse(loaderRow.getTok(0), CultureInfo.InvariantCulture);		loaderRow.getTok(0);






			
		}
	}
}
