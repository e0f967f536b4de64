/*
 * Loads a tab-separated table of pet numbers and names from a Pet_Def resource chosen by language.
 * The constructor resolves the path, Resources.Load fetches the text asset, and register parses it
 * into strInfo_Col and a tagPetNameRow array that the indexer reads.
 */
using UnityEngine;

public class CSVPetNameDefTable
{
	public int			Info_Row;
	public int			Info_Col;
	public string[]		strInfo_Col;
	
	public bool			isregister = false;
	
	tagPetNameRow[]		data;
	
	public CSVPetNameDefTable()
	{
		string _Language = "Language/Pet_Def_English";
		if(TPlayerPrefs.GetBool("ON_SETUP") == true)
		{
			switch( TPlayerPrefs.GetInt("language") )
			{
			case 0: _Language = "Language/Pet_Def_Hangle"; break;
			case 1: _Language = "Language/Pet_Def_English"; break;
			case 2: _Language = "Language/Pet_Def_Rusian"; break;
			case 3: _Language = "Language/Pet_Def_China"; break;
			default: _Language = "Language/Pet_Def_English"; break;
			}
			
		}
		else
		{
			if(Application.systemLanguage == SystemLanguage.Korean)
			{
				_Language = "Language/Pet_Def_Hangle";
			}
			else if(Application.systemLanguage == SystemLanguage.Russian)
			{
				_Language = "Language/Pet_Def_Rusian";
			}
			else if(Application.systemLanguage == SystemLanguage.Chinese)
			{
				_Language = "Language/Pet_Def_China";
			}
			else
			{
				_Language = "Language/Pet_Def_English";
			}
		}
		
		
		// If no text asset exists at the path, the cast yields null and reading .text throws, so
		// construction fails before register runs.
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
		
		// When the parser cannot report a size, register leaves isregister false and data null,
		// and any later indexer call then throws on data.Length.
		if( false == ret )
		{
			return;
		}
		
		isregister = true;
		data = new tagPetNameRow[Info_Row];
		strInfo_Col = new string[ Info_Col];
		
		for (int i = 0; i < Info_Col;i++ ) 
		{
			strInfo_Col[i] = loaderRow.getTok(0);
			loaderRow.getTok(0);
		}
		
		// The first Info_Col tokens were taken as header names, so filling starts at 1. With
		// Info_Row 4, slots 1 to 3 get values and data[0] stays default.
		for (int i=1; i<Info_Row;++i )
		{
			data[i].index = int.Parse(loaderRow.getTok(0));
			loaderRow.getTok(0);
			data[i].strPetName = loaderRow.getTok(0);
			loaderRow.getTok(0);
		}
	}
}
