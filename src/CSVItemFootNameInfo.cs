/*
 * Loads localized item names from a tab-separated language resource chosen at construction,
 * storing an iID and content name per line in a one-based array. When the ON_SETUP preference is
 * true, the constructor picks the file from the saved language; otherwise it uses the device
 * language. It then hands the text to register.
 */
using UnityEngine;

public struct tagPartItemNameRow
{
	public int iID;
	public string strContentName;
} ;

public class CSVItemFootNameInfo {
	public int Info_Row = 0;
	public int Info_Col = 0;
	public string[] strInfo_Col = null;
	public bool isregister;
	tagPartItemNameRow[] data = null;
	
	public CSVItemFootNameInfo() {

		// Korean is the starting path. Each branch below overwrites it, so this value only matters
		// if those branches change.
		string FilePath = "Language/CSVItemFootInfo_Korean";
		
		if( TPlayerPrefs.GetBool( "ON_SETUP" , false) )
		{
			// The stored language falls back to KR when the key is absent. Any value other than
			// KR, US, RU or CN loads the English file.
			switch( TPlayerPrefs.GetInt( "language" , (int)eLanguageType.KR) )
			{
			case (int)eLanguageType.KR:
				FilePath = "Language/CSVItemFootInfo_Korean";
				break;
			case (int)eLanguageType.US:
				FilePath = "Language/CSVItemFootInfo_English";
				break;
			case (int)eLanguageType.RU:
				FilePath = "Language/CSVItemFootInfo_Rusian";
				break;
			case (int)eLanguageType.CN:
				FilePath = "Language/CSVItemFootInfo_China";
				break;			
			default:
				FilePath = "Language/CSVItemFootInfo_English";
				break;
			}			
		}
		else
		{		
			// Without ON_SETUP, the device language decides. Korean, Russian and Chinese get their
			// own files, and every other language gets English.
			if( Application.systemLanguage == SystemLanguage.Korean)
			{
				FilePath = "Language/CSVItemFootInfo_Korean";			
			}
			else if( Application.systemLanguage == SystemLanguage.Russian)
			{
				FilePath = "Language/CSVItemFootInfo_Rusian";			
			}
			else if( Application.systemLanguage == SystemLanguage.Chinese)
			{
				FilePath = "Language/CSVItemFootInfo_China";			
			}	
			else
			{
				FilePath = "Language/CSVItemFootInfo_English";
			}
		}
		
		TextAsset TextDataFile = (TextAsset) Resources.Load(FilePath, typeof(TextAsset));
		
		register(TextDataFile.text);
	}
	public tagPartItemNameRow this[int in_Index]
	{
		get
		{
			if(in_Index <=0 || data.Length <= in_Index )
			{				
				Debug.LogError("CSVItemWPInfoName:"+in_Index);
				Debug.Break();
			}
			return data[in_Index];
		}
	}
	
	public void register(string in_LoadData) {
		bool isParserFormat = false;
		
		DHCSVParser csv_reader = new DHCSVParser(System.Convert.ToChar(9));
		csv_reader.readTextString(in_LoadData);
		
		isParserFormat = csv_reader.getFileRowCol(ref Info_Row,ref Info_Col);
		
		if(!isParserFormat)
		{	
			return;
		}
	
		isregister = true;
				
		data 		= new tagPartItemNameRow[Info_Row];
		strInfo_Col = new string[Info_Col];
	
		for (int nCols = 0; nCols < Info_Col;++nCols )
		{
			strInfo_Col[nCols] = csv_reader.getTok(0);
			csv_reader.getTok(0);	
		}

		
		// Slots follow line order, so the entry on the second data line is data[2] regardless of
		// its iID.
		for (int rows = 1; rows < Info_Row;++rows )
        {
			data[rows].iID	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].strContentName	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			

		}
		
		
	}
}
