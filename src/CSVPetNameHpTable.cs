/*
 * Loads a tab-separated table of pet numbers and names from a Pet_HP resource chosen by language,
 * and serves the rows by number through the indexer once register has parsed the asset text.
 */
using UnityEngine;

public class CSVPetNameHpTable
{
	public int			Info_Row;
	public int			Info_Col;
	public string[]		strInfo_Col;
	
	public bool			isregister = false;
	
	tagPetNameRow[]		data;
	
	public CSVPetNameHpTable()
	{
		string _Language = "Language/Pet_HP_English";
		// The stored language number is used only when ON_SETUP is true. Otherwise the device's
		// system language picks the file.
		if(TPlayerPrefs.GetBool("ON_SETUP") == true)
		{
			switch( TPlayerPrefs.GetInt("language") )
			{
			case 0: _Language = "Language/Pet_HP_Hangle"; break;
			case 1: _Language = "Language/Pet_HP_English"; break;
			case 2: _Language = "Language/Pet_HP_Rusian"; break;
			case 3: _Language = "Language/Pet_HP_China"; break;
			default: _Language = "Language/Pet_HP_English"; break;
			}
			
		}
		else
		{
			if(Application.systemLanguage == SystemLanguage.Korean)
			{
				_Language = "Language/Pet_HP_Hangle";
			}
			else if(Application.systemLanguage == SystemLanguage.Russian)
			{
				_Language = "Language/Pet_HP_Rusian";
			}
			else if(Application.systemLanguage == SystemLanguage.Chinese)
			{
				_Language = "Language/Pet_HP_China";
			}
			else
			{
				_Language = "Language/Pet_HP_English";
			}
		}
		
		
		TextAsset _LoadData = Resources.Load(_Language, typeof(TextAsset)) as TextAsset;
		
		register(_LoadData.text);
	}
	
	public tagPetNameRow this[int in_Index]
	{
		get {
			
			if( in_Index <= 0 || data.Length <= in_Index )
			{
				UnityEngine.Debug.LogError("tagPetNameRow:" + in_Index);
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
		data = new tagPetNameRow[Info_Row];
		strInfo_Col = new string[ Info_Col];
		
		// Each header name read is followed by one more getTok(0) whose result is dropped. Every
		// field read below follows the same two-call pattern.
		for (int i = 0; i < Info_Col;i++ ) 
		{
			strInfo_Col[i] = loaderRow.getTok(0);
			loaderRow.getTok(0);
		}
		
		for (int i=1; i<Info_Row;++i )
		{
			// int.Parse uses the current culture and throws on a non-numeric index cell, which
			// aborts the whole load.
			data[i].index = int.Parse(loaderRow.getTok(0));
			loaderRow.getTok(0);
			data[i].strPetName = loaderRow.getTok(0);
			loaderRow.getTok(0);
		}
	}
}
