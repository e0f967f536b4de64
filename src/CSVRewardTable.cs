/*
 * Loads the CSV/CSVRewardTable resource into tagRewardRow rows of seven integers: a number, three
 * delay times and three values. The delays and values cover Enterkey, Gold and Gem.
 */
using UnityEngine;

public class CSVRewardTable
{
	public int			Info_Row;
	public int			Info_Col;
	public string[]		strInfo_Col;
	
	public bool			isregister = false;
	
	tagRewardRow[]		data;


	public CSVRewardTable()
	{
		string _LoadTableDataFullPath	= "CSV/CSVRewardTable";

		TextAsset _LoadData = Resources.Load(_LoadTableDataFullPath, typeof(TextAsset)) as TextAsset;

		register(_LoadData.text);
		
	}

	public tagRewardRow this[int in_Index]
	{
		get {
			
			if( in_Index <= 0 || data.Length <= in_Index )
			{
				UnityEngine.Debug.LogError("CSVRewardTable");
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

		// From here on the table counts as loaded, even though no row has been parsed yet.
		isregister = true;
		data = new tagRewardRow[Info_Row];
		strInfo_Col = new string[ Info_Col];
		
		for (int i = 0; i < Info_Col;i++ ) 
		{
			strInfo_Col[i] = loaderRow.getTok(0);
			loaderRow.getTok(0);
		}
		
		// The delay columns come first for all three kinds, then the values in the same Enterkey,
		// Gold, Gem order. A row therefore reads m_Num, three delays, then three values.
		for (int i=1; i<Info_Row;++i )
		{
			data[i].m_Num						= int.Parse(loaderRow.getTok(0));		loaderRow.getTok(0);
			
			data[i].iEnterkey_DelayTime			= int.Parse(loaderRow.getTok(0));		loaderRow.getTok(0);
			
			data[i].iGold_DelayTime				= int.Parse(loaderRow.getTok(0));		loaderRow.getTok(0);
			
			data[i].iGem_DelayTime				= int.Parse(loaderRow.getTok(0));		loaderRow.getTok(0);

			data[i].iEnterkey_Value				= int.Parse(loaderRow.getTok(0));		loaderRow.getTok(0);
		
			data[i].iGold_Value					= int.Parse(loaderRow.getTok(0));		loaderRow.getTok(0);

			data[i].iGem_Value					= int.Parse(loaderRow.getTok(0));		loaderRow.getTok(0);
		}
	}
}
