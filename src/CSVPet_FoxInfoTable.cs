/*
 * Loads the CSV/CSVFoxInfo resource into tagPetInfo rows. Each row holds level, attack, defence,
 * HP, critical, sell gold and two upgrade costs, parsed once by register when the object is
 * constructed.
 */
using UnityEngine;
using System.Globalization;

public class CSVPet_FoxInfoTable
{
	public int			Info_Row;
	public int			Info_Col;
	public string[]		strInfo_Col;

	public bool			isregister = false;

	tagPetInfo[]		data;

	public CSVPet_FoxInfoTable()
	{
		string _LoadTableDataFullPath	= "CSV/CSVFoxInfo";

		TextAsset _LoadData = Resources.Load(_LoadTableDataFullPath, typeof(TextAsset)) as TextAsset;

		register(_LoadData.text);

	}

	public tagPetInfo this[int in_Index]
	{
		get {

			if( in_Index <= 0 || data.Length <= in_Index )
			{
				UnityEngine.Debug.LogError("CSVPet_FoxInfoTable");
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
		// data has one slot per file row, header included, so a file with 51 rows gives indices 1
		// to 50 for stat rows.
		data = new tagPetInfo[Info_Row];
		strInfo_Col = new string[ Info_Col];
		
		for (int i = 0; i < Info_Col;i++ ) 
		{
			strInfo_Col[i] = loaderRow.getTok(0);
			loaderRow.getTok(0);
		}
		
		// Columns must appear in exactly this order: Lv, Atk, Def, Hp, Critical, Sell_Gold,
		// Up_NeedGold, Up_NeedST. Reading is purely positional, and strInfo_Col is never
		// consulted.
		for (int i=1; i<Info_Row;++i )
		{
			data[i].Lv			= int.Parse(loaderRow.getTok(0));	loaderRow.getTok(0);
			
			data[i].Atk			= int.Parse(loaderRow.getTok(0));	loaderRow.getTok(0);
			
			data[i].Def			= int.Parse(loaderRow.getTok(0));	loaderRow.getTok(0);
			
			data[i].Hp			= int.Parse(loaderRow.getTok(0));	loaderRow.getTok(0);

			data[i].Critical	= float.Parse(loaderRow.getTok(0), CultureInfo.InvariantCulture);	loaderRow.getTok(0);

			data[i].Sell_Gold	= int.Parse(loaderRow.getTok(0));	loaderRow.getTok(0);
			
			data[i].Up_NeedGold	= int.Parse(loaderRow.getTok(0));	loaderRow.getTok(0);
			
			data[i].Up_NeedST	= int.Parse(loaderRow.getTok(0));	loaderRow.getTok(0);
		}
	}
}
