/*
 * Loads a tab-separated list of pet numbers and names from a Pet_Atk resource picked by language,
 * and serves its rows by number. The constructor chooses the path and passes the asset text to
 * register. register fills strInfo_Col from the header row and data from the rows after it, and
 * the indexer reads data.
 */
using UnityEngine;

public class CSVPetNamAtkTable
{
	public int			Info_Row;
	public int			Info_Col;
	public string[]		strInfo_Col;

	public bool			isregister = false;

	tagPetNameRow[]		data;

	public CSVPetNamAtkTable()
	{
		string _Language = "Language/Pet_Atk_English";
		// When ON_SETUP is true, the stored language number decides: 0 Hangle, 1 English, 2
		// Rusian, 3 China, anything else English. Otherwise Application.systemLanguage decides,
		// with English for any language not listed.
		if(TPlayerPrefs.GetBool("ON_SETUP") == true)
		{
			switch( TPlayerPrefs.GetInt("language") )
			{
			case 0: _Language = "Language/Pet_Atk_Hangle"; break;
			case 1: _Language = "Language/Pet_Atk_English"; break;
			case 2: _Language = "Language/Pet_Atk_Rusian"; break;
			case 3: _Language = "Language/Pet_Atk_China"; break;
			default: _Language = "Language/Pet_Atk_English"; break;
			}

		}
		else
		{
			if(Application.systemLanguage == SystemLanguage.Korean)
			{
				_Language = "Language/Pet_Atk_Hangle";
			}
			else if(Application.systemLanguage == SystemLanguage.Russian)
			{
				_Language = "Language/Pet_Atk_Rusian";
			}
			else if(Application.systemLanguage == SystemLanguage.Chinese)
			{
				_Language = "Language/Pet_Atk_China";
			}
			else
			{
				_Language = "Language/Pet_Atk_English";
			}
		}


		TextAsset _LoadData = Resources.Load(_Language, typeof(TextAsset)) as TextAsset;

		register(_LoadData.text);
	}

	public tagPetNameRow this[int in_Index]
	{
		get {
			
			// Valid indices run from 1 to data.Length - 1. After logging and pausing the editor
			// the getter still indexes the array, so 0 returns the unfilled header slot, while
			// negative or too-large values throw IndexOutOfRangeException.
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
		
		for (int i = 0; i < Info_Col;i++ ) 
		{
			strInfo_Col[i] = loaderRow.getTok(0);
			loaderRow.getTok(0);
		}
		
		for (int i=1; i<Info_Row;++i )
		{
			data[i].index = int.Parse(loaderRow.getTok(0));
			loaderRow.getTok(0);
			data[i].strPetName = loaderRow.getTok(0);
			loaderRow.getTok(0);
		}
	}
}
