/*
 * Loads the CSV/CSVSoundTable resource into tagSoundRow rows. Each row is a number and five sound
 * text cells (Snd_Town1, Snd_SingleBoss_Battle, Snd_1 to Snd_3), kept as the raw text read from
 * the file.
 */
using UnityEngine;

public class CSVSoundTableInfo
{
	public int			Info_Row;
	public int			Info_Col;
	public string[]		strInfo_Col;
	
	public bool			isregister = false;
	
	tagSoundRow[]		data;


	public CSVSoundTableInfo()
	{
		string _LoadTableDataFullPath	= "CSV/CSVSoundTable";

		TextAsset _LoadData = Resources.Load(_LoadTableDataFullPath, typeof(TextAsset)) as TextAsset;

		register(_LoadData.text);
		
	}

	public tagSoundRow this[int in_Index]
	{
		get {
			
			if( in_Index <= 0 || data.Length <= in_Index )
			{
				UnityEngine.Debug.LogError("CSVSoundTableInfo");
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
		data = new tagSoundRow[Info_Row];
		strInfo_Col = new string[ Info_Col];
		
		for (int i = 0; i < Info_Col;i++ ) 
		{
			strInfo_Col[i] = loaderRow.getTok(0);
			loaderRow.getTok(0);
		}
		
		for (int i=1; i<Info_Row;++i )
		{
			data[i].m_Num				= int.Parse(loaderRow.getTok(0));		loaderRow.getTok(0);
			
			// Only m_Num is parsed. The sound cells are stored as the text getTok returns, with no
			// check that a matching asset exists.
			data[i].Snd_Town1			= loaderRow.getTok(0);	loaderRow.getTok(0);

			data[i].Snd_SingleBoss_Battle			= loaderRow.getTok(0);	loaderRow.getTok(0);

			data[i].Snd_1				= loaderRow.getTok(0);	loaderRow.getTok(0);

			data[i].Snd_2				= loaderRow.getTok(0);	loaderRow.getTok(0);
			
			data[i].Snd_3				= loaderRow.getTok(0);	loaderRow.getTok(0);
		}
	}
}
