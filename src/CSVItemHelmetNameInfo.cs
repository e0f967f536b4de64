/*
 * Picks a language-specific helmet name file, loads it and parses it into one-based rows of iID
 * and content name. The saved language from TPlayerPrefs wins when ON_SETUP is true. Otherwise
 * Application.systemLanguage chooses among the Korean, Russian, Chinese and English files.
 * register then stores the header names and reads two columns per line.
 */
using UnityEngine;

public class CSVItemHelmetNameInfo {
	public int Info_Row = 0;
	public int Info_Col = 0;
	public string[] strInfo_Col = null;
	public bool isregister;
	tagPartItemNameRow[] data = null;
	
	public CSVItemHelmetNameInfo() {
		string FilePath = "Language/CSVItemHelmetInfo_Korean";
		
		if( TPlayerPrefs.GetBool( "ON_SETUP" , false) )
		{
			// A missing language key reads as KR, and CN selects the China file. Values outside
			// the four cases fall to English.
			switch( TPlayerPrefs.GetInt( "language" , (int)eLanguageType.KR) )
			{
			case (int)eLanguageType.KR:
				FilePath = "Language/CSVItemHelmetInfo_Korean";
				break;
			case (int)eLanguageType.US:
				FilePath = "Language/CSVItemHelmetInfo_English";
				break;
			case (int)eLanguageType.RU:
				FilePath = "Language/CSVItemHelmetInfo_Rusian";
				break;
			case (int)eLanguageType.CN:
				FilePath = "Language/CSVItemHelmetInfo_China";
				break;			
			default:
				FilePath = "Language/CSVItemHelmetInfo_English";
				break;
			}			
		}
		else
		{		
			// Only the SystemLanguage values Korean, Russian and Chinese get their own files; any
			// other device language uses English.
			if( Application.systemLanguage == SystemLanguage.Korean)
			{
				FilePath = "Language/CSVItemHelmetInfo_Korean";			
			}
			else if( Application.systemLanguage == SystemLanguage.Russian)
			{
				FilePath = "Language/CSVItemHelmetInfo_Rusian";			
			}
			else if( Application.systemLanguage == SystemLanguage.Chinese)
			{
				FilePath = "Language/CSVItemHelmetInfo_China";			
			}	
			else
			{
				FilePath = "Language/CSVItemHelmetInfo_English";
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
	
	/// <summary>
	/// Parses the same way as CSVItemFootNameInfo: two fields per line, with iID through int.Parse
	/// and the name as returned by getTok.
	/// </summary>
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

		
		for (int rows = 1; rows < Info_Row;++rows )
        {
			data[rows].iID	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].strContentName	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			

		}
		
		
	}
}
