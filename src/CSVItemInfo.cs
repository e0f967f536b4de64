/*
 * Loads tab-separated equipment tables from Unity Resources into arrays of rows, one class per
 * table, for six equipment slots. Six classes read stat tables from fixed paths under CSV. The
 * other six read display-name tables from Language, and the file is chosen by a saved language
 * setting or, before setup, by the device language. Each constructor loads a TextAsset and passes
 * its text to register, which runs DHCSVParser over it, stores the header cells in strInfo_Col and
 * fills data from row 1 onward. The indexer then returns rows by their position in the table.
 */
using UnityEngine;
using System.Globalization;

/// <summary>
/// Stat table for the necklace slot; each filled entry of data holds the parsed columns of one
/// table row, addressed by that row's position in the asset.
/// </summary>
public class CSVItemNecklareInfo
{	
	/// <summary>
	/// Row count reported by the parser, header row included, so data gets one slot per table row
	/// and data[0] is never filled.
	/// </summary>
	public int Info_Row;
	/// <summary>
	/// Column count; the header loop in register reads exactly this many cells, while the data loop
	/// reads a fixed set of fields whatever this value is.
	/// </summary>
	public int Info_Col;
	/// <summary>
	/// Header cell texts in column order; assigned only when getFileRowCol succeeds.
	/// </summary>
	public string[]	strInfo_Col;
	/// <summary>
	/// Becomes true only after getFileRowCol returns true; while it is false, data may still be
	/// unassigned.
	/// </summary>
	public bool isregister = false;

	/// <summary>
	/// Row storage indexed like the table, where index i holds table row i; slot 0 corresponds to
	/// the header and keeps default field values.
	/// </summary>
	tagPartItemRow[] data;
	public CSVItemNecklareInfo()
	{
		// Resources paths are relative to a Resources folder and carry no file extension.
		string filePath= "CSV/CSVItemNecklareInfo";
		
		// Resources.Load returns null for a missing asset, and reading ta.text then throws
		// NullReferenceException, so the constructor fails instead of producing an empty table.
		TextAsset ta = (TextAsset)Resources.Load(filePath, typeof(TextAsset));
		
		// Loading happens inside the constructor, so a new instance has already parsed its table
		// when it is returned.
		register(ta.text);		
	}	

	/// <summary>
	/// Readable indexes run from 1 to data.Length - 1; with Info_Row 5, for example, rows 1 to 4
	/// hold parsed items.
	/// </summary>
	public tagPartItemRow this[int in_Index]{

		get{
			
			// Debug.Break pauses the editor player but does not leave the getter, so the array
			// access below still runs: index 0 returns the default row and an index at or past
			// data.Length throws IndexOutOfRangeException.
			if(in_Index <= 0  || data.Length <= in_Index){			
				Debug.LogError("CSVItemNecklareInfo"+in_Index);
				Debug.Break();
			}

			return data[in_Index];
		}

	}		
	
	/// <summary>
	/// Parses one whole table per call; the parser is local, so a second successful call replaces
	/// data and strInfo_Col with newly allocated arrays.
	/// </summary>
	public void register(string in_LoadData)
	{
		
		// Cells are split on the tab character.
		DHCSVParser dp = new DHCSVParser('\t');		
		dp.readTextString(in_LoadData);
		// The parser writes Info_Row and Info_Col through ref; on false the method returns before
		// allocating, leaving any earlier data and strInfo_Col untouched.
		bool bret = dp.getFileRowCol( ref  Info_Row, ref  Info_Col);
		if(!bret)
			return;			
		isregister = true;
		// Sizing by Info_Row puts table row i at data[i]; a table with only a header gives
		// Info_Row 1, the loop below never runs and no index passes the indexer check.
		data = new tagPartItemRow[Info_Row];
		strInfo_Col = new string[Info_Col];
		
		// Each header cell read is followed by a getTok(0) whose result is dropped; every value in
		// this method is read in the same paired way, so the calls must stay in step with the
		// asset's layout.
		for(int i=0;i<Info_Col;++i)
		{
			strInfo_Col[i] = dp.getTok(0);		
			dp.getTok(0);
		}				
		
		// Starts at 1 because row 0 was consumed as the header; fields are read strictly in column
		// order, so adding a column means adding a read and a discard at the matching position.
		for(int i=1;i<Info_Row ;++i)
		{
			// iID comes from the cell, not from i, so an item's ID and its index in data can
			// differ.
			data[i].iID							=	int.Parse(dp.getTok(0));
			dp.getTok(0);			
			// int.Parse and float.Parse throw FormatException on an empty or malformed cell, which
			// aborts loading of the whole table. float.Parse uses the invariant number
			// format.
			data[i].iNeedExp					= int.Parse(dp.getTok(0));
			dp.getTok(0);
			// Grade is kept as raw text with no parsing or validation.
			data[i].strGrade					= dp.getTok(0);
			dp.getTok(0);
			data[i].fAtk_Speed					= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].fAtk						= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].fDef						= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].fAddHP						= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].fCriti_Rate					= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].fCriti_Demage_Ratio			= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			// Both name columns are stored as raw cell text.
			data[i].strUIName					= dp.getTok(0);
			dp.getTok(0);
			data[i].strNormalName				= dp.getTok(0);
			dp.getTok(0);
			// Price, level limit and zone use int.Parse with the current culture, unlike the float
			// fields, which are parsed with the invariant culture.
			data[i].iPrice						= int.Parse(dp.getTok(0));
			dp.getTok(0);
			data[i].fGetBackHP					= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].iEquip_LimitLv				= int.Parse(dp.getTok(0));
			dp.getTok(0);
			data[i].iZone 						= int.Parse(dp.getTok(0));
			dp.getTok(0);
			data[i].fMoveSpeed					= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			// The discard after the last field keeps the token stream aligned for the next row's
			// iID.
			dp.getTok(0);

		}			
	}
}
/// <summary>
/// Display-name table for the necklace slot: each row holds only an ID and a content name, loaded
/// from a language-specific asset.
/// </summary>
public class CSVItemNecklareNameInfo
{	
	public int Info_Row;
	public int Info_Col;
	public string[]	strInfo_Col;
	public bool isregister = false;

	tagPartItemNameRow[] data;
	public CSVItemNecklareNameInfo()
	{
		// Every branch below assigns filePath, so the language checks alone decide which asset is
		// loaded.
		string filePath= "Language/CSVItemNeckInfo_Korean";		
		
		// Once ON_SETUP is true, the saved language index picks the file: 0 Korean, 1 English, 2
		// Russian, 3 Chinese, and any other value English; a stored 7, for example, loads the
		// English asset.
		if (TPlayerPrefs.GetBool("ON_SETUP", false)) {
			switch (TPlayerPrefs.GetInt("language", 0)) {//0 : 한국어  1: 영어 2: 루시아
			case 0://ko
				filePath = "Language/CSVItemNeckInfo_Korean";
				break;
			case 1://en
				filePath = "Language/CSVItemNeckInfo_English";
				break;
			case 2://ru
				filePath = "Language/CSVItemNeckInfo_Rusian";
				break;
			case 3://zh
				filePath = "Language/CSVItemNeckInfo_China";
				break;
			default:
				filePath = "Language/CSVItemNeckInfo_English";
				break;
			}
		} else {
			// Before setup, the device language decides; only Korean, Russian and
			// SystemLanguage.Chinese have their own file, and every other language loads English.
			if (Application.systemLanguage == SystemLanguage.Korean) {//한국어
				filePath = "Language/CSVItemNeckInfo_Korean";
			} else if (Application.systemLanguage == SystemLanguage.Russian) {//러시아어
				filePath = "Language/CSVItemNeckInfo_Rusian";
			} else if (Application.systemLanguage == SystemLanguage.Chinese) {//중국어
				filePath = "Language/CSVItemNeckInfo_China";
			} else {//다른언어 영어로 선택
				filePath = "Language/CSVItemNeckInfo_English";
			}
		}
		
		TextAsset ta = (TextAsset)Resources.Load(filePath, typeof(TextAsset));
		
		// The chosen asset must exist for every language this code can select, or ta.text throws.
		register(ta.text);		
	}	

	public tagPartItemNameRow this[int in_Index]{
		
		get{		
			
			// Same rule as the stat tables: 0 and out-of-range indexes are logged, and the access
			// still runs afterwards.
			if(in_Index <= 0  || data.Length <= in_Index){			
				Debug.LogError("CSVItemNecklareNameInfo:"+in_Index);
				Debug.Break();
			}
			
			return data[in_Index];
		}
		
	}	
	
	
	/// <summary>
	/// Same parse sequence as the stat tables, but each data row yields only two fields, each
	/// followed by a discarded token.
	/// </summary>
	public void register(string in_LoadData)
	{
		
		DHCSVParser dp = new DHCSVParser('\t');		
		dp.readTextString(in_LoadData);
		bool bret = dp.getFileRowCol( ref  Info_Row, ref  Info_Col);
		if(!bret)
			return;			
		isregister = true;
		data = new tagPartItemNameRow[Info_Row];
		strInfo_Col = new string[Info_Col];
		
		for(int i=0;i<Info_Col;++i)
		{
			strInfo_Col[i] = dp.getTok(0);		
			dp.getTok(0);
		}				
		
		for(int i=1;i<Info_Row ;++i)
		{						
			data[i].iID							=	int.Parse(dp.getTok(0));
			dp.getTok(0);
			// The content name is kept as the raw cell text of the selected language file.
			data[i].strContentName				= dp.getTok(0);
			dp.getTok(0);
		}			
	}
}
/// <summary>
/// Stat table for the pants slot, loaded from CSV/CSVItemPantsInfo with the same column sequence as
/// the necklace table.
/// </summary>
public class CSVItemPantsInfo
{
	public int Info_Row;
	public int Info_Col;
	public string[]	strInfo_Col;
	public bool isregister = false;

	tagPartItemRow[] data;
	public CSVItemPantsInfo()
	{
		string filePath= "CSV/CSVItemPantsInfo";
		
		TextAsset ta = (TextAsset)Resources.Load(filePath, typeof(TextAsset));
		
		// Parsing runs during construction, so a malformed cell makes the constructor throw.
		register(ta.text);		
	}	

	public tagPartItemRow this[int in_Index]{
		
		get{
			
			// Index 0 is rejected because data[0] stands for the header row and is never filled.
			if(in_Index <= 0  || data.Length <= in_Index){			
				Debug.LogError("CSVItemPantsInfo"+in_Index);
				Debug.Break();
			}
			
			return data[in_Index];
		}
		
	}		
	
	public void register(string in_LoadData)
	{
		
		DHCSVParser dp = new DHCSVParser('\t');		
		dp.readTextString(in_LoadData);
		// Info_Row counts the header row, so a table with 10 item rows reports 11 and fills
		// data[1] through data[10].
		bool bret = dp.getFileRowCol( ref  Info_Row, ref  Info_Col);
		if(!bret)
			return;			
		isregister = true;
		data = new tagPartItemRow[Info_Row];
		strInfo_Col = new string[Info_Col];
		
		for(int i=0;i<Info_Col;++i)
		{
			strInfo_Col[i] = dp.getTok(0);		
			dp.getTok(0);
		}				
		
		// Rows are read in column order, each value followed by one discarded token, exactly as in
		// the necklace table.
		for(int i=1;i<Info_Row ;++i)
		{
			data[i].iID							=	int.Parse(dp.getTok(0));
			dp.getTok(0);			
			data[i].iNeedExp					= int.Parse(dp.getTok(0));
			dp.getTok(0);
			data[i].strGrade					= dp.getTok(0);
			dp.getTok(0);
			data[i].fAtk_Speed					= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].fAtk						= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].fDef						= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].fAddHP						= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].fCriti_Rate					= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].fCriti_Demage_Ratio			= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].strUIName					= dp.getTok(0);
			dp.getTok(0);
			data[i].strNormalName				= dp.getTok(0);
			dp.getTok(0);
			data[i].iPrice						= int.Parse(dp.getTok(0));
			dp.getTok(0);
			data[i].fGetBackHP					= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].iEquip_LimitLv				= int.Parse(dp.getTok(0));
			dp.getTok(0);
			data[i].iZone 						= int.Parse(dp.getTok(0));
			dp.getTok(0);
			// The final field of each row; its discard must stay so the next row starts at iID.
			data[i].fMoveSpeed					= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);

		}			
	}
}

/// <summary>
/// Display-name table for the pants slot; the asset name differs from the stat table only by its
/// language suffix.
/// </summary>
public class CSVItemPantsNameInfo
{	
	public int Info_Row;
	public int Info_Col;
	public string[]	strInfo_Col;
	public bool isregister = false;
	
	tagPartItemNameRow[] data;
	public CSVItemPantsNameInfo()
	{
		string filePath= "Language/CSVItemPantsInfo_Korean";		
	
		// The saved language index is used only after ON_SETUP has been stored as true; until then
		// the device language applies.
		if (TPlayerPrefs.GetBool("ON_SETUP", false)) {
			switch (TPlayerPrefs.GetInt("language", 0)) {//0 : 한국어  1: 영어 2: 루시아
			case 0://ko
				filePath = "Language/CSVItemPantsInfo_Korean";
				break;
			case 1://en
				filePath = "Language/CSVItemPantsInfo_English";
				break;
			case 2://ru
				filePath = "Language/CSVItemPantsInfo_Rusian";
				break;
			case 3://zh
				filePath = "Language/CSVItemPantsInfo_China";
				break;
			default:
				filePath = "Language/CSVItemPantsInfo_English";
				break;
			}
		} else {
			// Only three device languages have dedicated assets; all others fall through to
			// English.
			if (Application.systemLanguage == SystemLanguage.Korean) {//한국어
				filePath = "Language/CSVItemPantsInfo_Korean";
			} else if (Application.systemLanguage == SystemLanguage.Russian) {//러시아어
				filePath = "Language/CSVItemPantsInfo_Rusian";
			} else if (Application.systemLanguage == SystemLanguage.Chinese) {//중국어
				filePath = "Language/CSVItemPantsInfo_China";
			} else {//다른언어 영어로 선택
				filePath = "Language/CSVItemPantsInfo_English";
			}
		}
		
		TextAsset ta = (TextAsset)Resources.Load(filePath, typeof(TextAsset));
		
		register(ta.text);		
	}	

	public tagPartItemNameRow this[int in_Index]{
		
		get{		
			
			// Out-of-range requests are logged with the class name and the requested index.
			if(in_Index <= 0  || data.Length <= in_Index){			
				Debug.LogError("CSVItemPantsNameInfo:"+in_Index);
				Debug.Break();
			}
			
			return data[in_Index];
		}
		
	}	
	
	
	public void register(string in_LoadData)
	{
		
		DHCSVParser dp = new DHCSVParser('\t');		
		dp.readTextString(in_LoadData);
		// On failure Info_Row and Info_Col keep whatever the parser wrote, and isregister stays
		// false.
		bool bret = dp.getFileRowCol( ref  Info_Row, ref  Info_Col);
		if(!bret)
			return;			
		isregister = true;
		data = new tagPartItemNameRow[Info_Row];
		strInfo_Col = new string[Info_Col];
		
		for(int i=0;i<Info_Col;++i)
		{
			strInfo_Col[i] = dp.getTok(0);		
			dp.getTok(0);
		}				
		
		// Reads an ID and a name per row starting after the header, filling data[1] to
		// data[Info_Row - 1].
		for(int i=1;i<Info_Row ;++i)
		{						
			data[i].iID							=	int.Parse(dp.getTok(0));
			dp.getTok(0);
			data[i].strContentName				= dp.getTok(0);
			dp.getTok(0);
		}			
	}
}
/// <summary>
/// Stat table for the ring slot, with the same layout and loading path pattern as the other stat
/// tables.
/// </summary>
public class CSVItemRingInfo
{	
	public int Info_Row;
	public int Info_Col;
	public string[]	strInfo_Col;
	public bool isregister = false;

	tagPartItemRow[] data;

	public CSVItemRingInfo()
	{
		string filePath= "CSV/CSVItemRingInfo";
		
		TextAsset ta = (TextAsset)Resources.Load(filePath, typeof(TextAsset));
		
		register(ta.text);		
	}	

	public tagPartItemRow this[int in_Index]{
		
		get{
			
			// Valid indexes are 1 to data.Length - 1.
			if(in_Index <= 0  || data.Length <= in_Index){			
				Debug.LogError("CSVItemRingInfo:"+in_Index);
				Debug.Break();
			}
			
			return data[in_Index];
		}
		
	}		
	
	public void register(string in_LoadData)
	{
		
		DHCSVParser dp = new DHCSVParser('\t');		
		dp.readTextString(in_LoadData);
		bool bret = dp.getFileRowCol( ref  Info_Row, ref  Info_Col);
		if(!bret)
			return;			
		isregister = true;
		data = new tagPartItemRow[Info_Row];
		strInfo_Col = new string[Info_Col];
		
		for(int i=0;i<Info_Col;++i)
		{
			strInfo_Col[i] = dp.getTok(0);		
			dp.getTok(0);
		}				

		// Row 0 of the table is the header, read into strInfo_Col above, so item rows start at 1.
		for(int i=1;i<Info_Row ;++i)
		{
			data[i].iID							=	int.Parse(dp.getTok(0));
			dp.getTok(0);			
			data[i].iNeedExp					= int.Parse(dp.getTok(0));
			dp.getTok(0);
			data[i].strGrade					= dp.getTok(0);
			dp.getTok(0);
			data[i].fAtk_Speed					= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].fAtk						= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].fDef						= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].fAddHP						= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].fCriti_Rate					= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].fCriti_Demage_Ratio			= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].strUIName					= dp.getTok(0);
			dp.getTok(0);
			data[i].strNormalName				= dp.getTok(0);
			dp.getTok(0);
			data[i].iPrice						= int.Parse(dp.getTok(0));
			dp.getTok(0);
			data[i].fGetBackHP					= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].iEquip_LimitLv				= int.Parse(dp.getTok(0));
			dp.getTok(0);
			data[i].iZone 						= int.Parse(dp.getTok(0));
			dp.getTok(0);
			data[i].fMoveSpeed					= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);

		}			
	}
}
/// <summary>
/// Display-name table for the ring slot, selected by language in the same way as the other name
/// tables.
/// </summary>
public class CSVItemRingNameInfo
{	
	public int Info_Row;
	public int Info_Col;
	public string[]	strInfo_Col;
	public bool isregister = false;

	tagPartItemNameRow[] data;
	public CSVItemRingNameInfo()
	{
		string filePath= "Language/CSVItemRingInfo_Korean";		
		
		if (TPlayerPrefs.GetBool("ON_SETUP", false)) {
			// Language index 3 selects Chinese; values outside 0 to 3 select English.
			switch (TPlayerPrefs.GetInt("language", 0)) {//0 : 한국어  1: 영어 2: 루시아
			case 0://ko
				filePath = "Language/CSVItemRingInfo_Korean";
				break;
			case 1://en
				filePath = "Language/CSVItemRingInfo_English";
				break;
			case 2://ru
				filePath = "Language/CSVItemRingInfo_Rusian";
				break;
			case 3://zh
				filePath = "Language/CSVItemRingInfo_China";
				break;
			default:
				filePath = "Language/CSVItemRingInfo_English";
				break;
			}
		} else {
			// Device language is checked only when no setup flag has been saved.
			if (Application.systemLanguage == SystemLanguage.Korean) {//한국어
				filePath = "Language/CSVItemRingInfo_Korean";
			} else if (Application.systemLanguage == SystemLanguage.Russian) {//러시아어
				filePath = "Language/CSVItemRingInfo_Rusian";
			} else if (Application.systemLanguage == SystemLanguage.Chinese) {//중국어
				filePath = "Language/CSVItemRingInfo_China";
			} else {//다른언어 영어로 선택
				filePath = "Language/CSVItemRingInfo_English";
			}
		}

		TextAsset ta = (TextAsset)Resources.Load(filePath, typeof(TextAsset));
		
		register(ta.text);		
	}	

	public tagPartItemNameRow this[int in_Index]{
		
		get{		
			
			if(in_Index <= 0  || data.Length <= in_Index){			
				Debug.LogError("CSVItemRingNameInfo:"+in_Index);
				Debug.Break();
			}
			
			return data[in_Index];
		}
		
	}	
	
	
	public void register(string in_LoadData)
	{
		
		DHCSVParser dp = new DHCSVParser('\t');		
		dp.readTextString(in_LoadData);
		bool bret = dp.getFileRowCol( ref  Info_Row, ref  Info_Col);
		if(!bret)
			return;			
		isregister = true;
		data = new tagPartItemNameRow[Info_Row];
		strInfo_Col = new string[Info_Col];
		
		for(int i=0;i<Info_Col;++i)
		{
			strInfo_Col[i] = dp.getTok(0);		
			dp.getTok(0);
		}				
		
		// Each iteration consumes exactly four tokens: ID, discard, name, discard.
		for(int i=1;i<Info_Row ;++i)
		{						
			data[i].iID							=	int.Parse(dp.getTok(0));
			dp.getTok(0);
			data[i].strContentName				= dp.getTok(0);
			dp.getTok(0);
		}			
	}
}
/// <summary>
/// Stat table for the shield slot, read from CSV/CSVItemShieldInfo.
/// </summary>
public class CSVItemShieldInfo
{	
	public int Info_Row;
	public int Info_Col;
	public string[]	strInfo_Col;
	public bool isregister = false;

	tagPartItemRow[] data;

	public CSVItemShieldInfo()
	{
		string filePath= "CSV/CSVItemShieldInfo";
		
		TextAsset ta = (TextAsset)Resources.Load(filePath, typeof(TextAsset));
		
		register(ta.text);		
	}	

	public tagPartItemRow this[int in_Index]{
		
		get{
			
			// An index outside 1 to data.Length - 1 is logged and the editor is paused before the
			// access.
			if(in_Index <= 0  || data.Length <= in_Index){			
				Debug.LogError("CSVItemShieldInfo:"+in_Index);
				Debug.Break();
			}
			
			return data[in_Index];
		}
		
	}		
	
	public void register(string in_LoadData)
	{
		
		DHCSVParser dp = new DHCSVParser('\t');		
		dp.readTextString(in_LoadData);
		bool bret = dp.getFileRowCol( ref  Info_Row, ref  Info_Col);
		if(!bret)
			return;			
		isregister = true;
		data = new tagPartItemRow[Info_Row];
		strInfo_Col = new string[Info_Col];
		
		for(int i=0;i<Info_Col;++i)
		{
			strInfo_Col[i] = dp.getTok(0);		
			dp.getTok(0);
		}				
		
		// Field order here must match the shield asset's column order, since values are taken by
		// position, not by header name.
		for(int i=1;i<Info_Row ;++i)
		{
			data[i].iID							=	int.Parse(dp.getTok(0));
			dp.getTok(0);			
			data[i].iNeedExp					= int.Parse(dp.getTok(0));
			dp.getTok(0);
			data[i].strGrade					= dp.getTok(0);
			dp.getTok(0);
			data[i].fAtk_Speed					= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].fAtk						= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].fDef						= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].fAddHP						= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].fCriti_Rate					= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].fCriti_Demage_Ratio			= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].strUIName					= dp.getTok(0);
			dp.getTok(0);
			data[i].strNormalName				= dp.getTok(0);
			dp.getTok(0);
			data[i].iPrice						= int.Parse(dp.getTok(0));
			dp.getTok(0);
			data[i].fGetBackHP					= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].iEquip_LimitLv				= int.Parse(dp.getTok(0));
			dp.getTok(0);
			data[i].iZone 						= int.Parse(dp.getTok(0));
			dp.getTok(0);
			data[i].fMoveSpeed					= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
		}			
	}
}
/// <summary>
/// Display-name table for the shield slot; its assets use the SD short form in their file names.
/// </summary>
public class CSVItemShieldNameInfo
{	
	public int Info_Row;
	public int Info_Col;
	public string[]	strInfo_Col;
	public bool isregister = false;

	tagPartItemNameRow[] data;

	public CSVItemShieldNameInfo()
	{
		string filePath= "Language/CSVItemSDInfo_Korean";

		// The selection logic matches the other name tables; only the asset base name differs.
		if (TPlayerPrefs.GetBool("ON_SETUP", false)) {
			switch (TPlayerPrefs.GetInt("language", 0)) {//0 : 한국어  1: 영어 2: 루시아
			case 0://ko
				filePath = "Language/CSVItemSDInfo_Korean";
				break;
			case 1://en
				filePath = "Language/CSVItemSDInfo_English";
				break;
			case 2://ru
				filePath = "Language/CSVItemSDInfo_Rusian";
				break;
			case 3://zh
				filePath = "Language/CSVItemSDInfo_China";
				break;
			default:
				filePath = "Language/CSVItemSDInfo_English";
				break;
			}
		} else {
			// Korean, Russian and Chinese device languages each map to their own asset; any other
			// language loads English.
			if (Application.systemLanguage == SystemLanguage.Korean) {//한국어
				filePath = "Language/CSVItemSDInfo_Korean";
			} else if (Application.systemLanguage == SystemLanguage.Russian) {//러시아어
				filePath = "Language/CSVItemSDInfo_Rusian";
			} else if (Application.systemLanguage == SystemLanguage.Chinese) {//중국어
				filePath = "Language/CSVItemSDInfo_China";
			} else {//다른언어 영어로 선택
				filePath = "Language/CSVItemSDInfo_English";
			}
		}

		TextAsset ta = (TextAsset)Resources.Load(filePath, typeof(TextAsset));
		
		register(ta.text);		
	}	

	public tagPartItemNameRow this[int in_Index]{
		
		get{		
			
			if(in_Index <= 0  || data.Length <= in_Index){			
				Debug.LogError("CSVItemSDInfo_Rusian:"+in_Index);
				Debug.Break();
			}
			
			return data[in_Index];
		}
		
	}	
	
	
	public void register(string in_LoadData)
	{
		
		DHCSVParser dp = new DHCSVParser('\t');		
		dp.readTextString(in_LoadData);
		bool bret = dp.getFileRowCol( ref  Info_Row, ref  Info_Col);
		if(!bret)
			return;			
		isregister = true;
		data = new tagPartItemNameRow[Info_Row];
		strInfo_Col = new string[Info_Col];
		
		for(int i=0;i<Info_Col;++i)
		{
			strInfo_Col[i] = dp.getTok(0);		
			dp.getTok(0);
		}				
		
		// Only iID and strContentName are read; any other cells in a row are not consumed by this
		// loop.
		for(int i=1;i<Info_Row ;++i)
		{						
			data[i].iID							=	int.Parse(dp.getTok(0));
			dp.getTok(0);
			data[i].strContentName				= dp.getTok(0);
			dp.getTok(0);
		}			
	}
}

/// <summary>
/// Stat table for the shoulder slot, read from CSV/CSVItemShoulderInfo.
/// </summary>
public class CSVItemShoulderInfo
{	
	public int Info_Row;
	public int Info_Col;
	public string[]	strInfo_Col;
	public bool isregister = false;

	tagPartItemRow[] data;
	public CSVItemShoulderInfo()
	{
		string filePath= "CSV/CSVItemShoulderInfo";
		
		TextAsset ta = (TextAsset)Resources.Load(filePath, typeof(TextAsset));
		
		register(ta.text);		
	}	

	public tagPartItemRow this[int in_Index]{

		get{
			
			// Index 0 and indexes at or past data.Length are logged before the element is read.
			if(in_Index <= 0  || data.Length <= in_Index){			
				Debug.LogError("CSVItemShoulderInfo:"+in_Index);
				Debug.Break();
			}

			return data[in_Index];
		}

	}		
	
	public void register(string in_LoadData)
	{
		
		DHCSVParser dp = new DHCSVParser('\t');		
		dp.readTextString(in_LoadData);
		bool bret = dp.getFileRowCol( ref  Info_Row, ref  Info_Col);
		if(!bret)
			return;			
		isregister = true;
		data = new tagPartItemRow[Info_Row];
		strInfo_Col = new string[Info_Col];
		
		for(int i=0;i<Info_Col;++i)
		{
			strInfo_Col[i] = dp.getTok(0);		
			dp.getTok(0);
		}				
		
		// Loops over the item rows after the header; each row yields fifteen fields in a fixed
		// order.
		for(int i=1;i<Info_Row ;++i)
		{
			data[i].iID							=	int.Parse(dp.getTok(0));
			dp.getTok(0);			
			data[i].iNeedExp					= int.Parse(dp.getTok(0));
			dp.getTok(0);
			data[i].strGrade					= dp.getTok(0);
			dp.getTok(0);
			data[i].fAtk_Speed					= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].fAtk						= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].fDef						= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].fAddHP						= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].fCriti_Rate					= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].fCriti_Demage_Ratio			= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].strUIName					= dp.getTok(0);
			dp.getTok(0);
			data[i].strNormalName				= dp.getTok(0);
			dp.getTok(0);
			data[i].iPrice						= int.Parse(dp.getTok(0));
			dp.getTok(0);
			data[i].fGetBackHP					= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].iEquip_LimitLv				= int.Parse(dp.getTok(0));
			dp.getTok(0);
			data[i].iZone 						= int.Parse(dp.getTok(0));
			dp.getTok(0);
			data[i].fMoveSpeed					= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);

		}			
	}
}
/// <summary>
/// Display-name table for the shoulder slot; its assets use the SH short form in their file names.
/// </summary>
public class CSVItemShoulderNameInfo
{	
	public int Info_Row;
	public int Info_Col;
	public string[]	strInfo_Col;
	public bool isregister = false;

	tagPartItemNameRow[] data;
	public CSVItemShoulderNameInfo()
	{
		string filePath= "Language/CSVItemSHInfo_Korean";		
		
		// With setup done, the stored language value maps to Korean, English, Russian or Chinese;
		// unknown values load English.
		if (TPlayerPrefs.GetBool("ON_SETUP", false)) {
			switch (TPlayerPrefs.GetInt("language", 0)) {//0 : 한국어  1: 영어 2: 루시아
			case 0://ko
				filePath = "Language/CSVItemSHInfo_Korean";
				break;
			case 1://en
				filePath = "Language/CSVItemSHInfo_English";
				break;
			case 2://ru
				filePath = "Language/CSVItemSHInfo_Rusian";
				break;
			case 3://zh
				filePath = "Language/CSVItemSHInfo_China";
				break;
			default:
				filePath = "Language/CSVItemSHInfo_English";
				break;
			}
		} else {
			// Without setup, only the three listed device languages have dedicated files.
			if (Application.systemLanguage == SystemLanguage.Korean) {//한국어
				filePath = "Language/CSVItemSHInfo_Korean";
			} else if (Application.systemLanguage == SystemLanguage.Russian) {//러시아어
				filePath = "Language/CSVItemSHInfo_Rusian";
			} else if (Application.systemLanguage == SystemLanguage.Chinese) {//중국어
				filePath = "Language/CSVItemSHInfo_China";
			} else {//다른언어 영어로 선택
				filePath = "Language/CSVItemSHInfo_English";
			}
		}
		
		TextAsset ta = (TextAsset)Resources.Load(filePath, typeof(TextAsset));
		
		register(ta.text);		
	}	
	
	public tagPartItemNameRow this[int in_Index]{
		
		get{		
			
			if(in_Index <= 0  || data.Length <= in_Index){			
				Debug.LogError("CSVItemShoulderNameInfo:"+in_Index);
				Debug.Break();
			}
			
			return data[in_Index];
		}
		
	}	
	
	
	public void register(string in_LoadData)
	{
		
		DHCSVParser dp = new DHCSVParser('\t');		
		dp.readTextString(in_LoadData);
		bool bret = dp.getFileRowCol( ref  Info_Row, ref  Info_Col);
		if(!bret)
			return;			
		isregister = true;
		data = new tagPartItemNameRow[Info_Row];
		strInfo_Col = new string[Info_Col];
		
		for(int i=0;i<Info_Col;++i)
		{
			strInfo_Col[i] = dp.getTok(0);		
			dp.getTok(0);
		}				
		
		// Reads ID and name from row 1 up to Info_Row - 1.
		for(int i=1;i<Info_Row ;++i)
		{						
			data[i].iID							=	int.Parse(dp.getTok(0));
			dp.getTok(0);
			data[i].strContentName				= dp.getTok(0);
			dp.getTok(0);
		}			
	}
}
/// <summary>
/// Stat table for the weapon slot, read from CSV/CSVItemWPInfo with the shared stat column
/// sequence.
/// </summary>
public class CSVItemWPInfo
{	
	public int Info_Row;
	public int Info_Col;
	public string[]	strInfo_Col;
	public bool isregister = false;

	tagPartItemRow[] data;
	public CSVItemWPInfo()
	{
		string filePath= "CSV/CSVItemWPInfo";
		
		TextAsset ta = (TextAsset)Resources.Load(filePath, typeof(TextAsset));
		// Parsing runs immediately after the load, so a missing asset fails at ta.text before
		// register is reached.
		register(ta.text);		
	}	

	public tagPartItemRow this[int in_Index]{
		
		get{
			
			// Readable rows are 1 to data.Length - 1; with Info_Row 3, for example, only indexes 1
			// and 2 pass the check.
			if(in_Index <= 0  || data.Length <= in_Index){			
				Debug.LogError("CSVItemWPInfo:"+in_Index);
				Debug.Break();
			}
			
			return data[in_Index];
		}
		
	}		
	
	public void register(string in_LoadData)
	{
		
		DHCSVParser dp = new DHCSVParser('\t');		
		dp.readTextString(in_LoadData);
		bool bret = dp.getFileRowCol( ref  Info_Row, ref  Info_Col);
		if(!bret)
			return;			
		isregister = true;
		data = new tagPartItemRow[Info_Row];
		strInfo_Col = new string[Info_Col];
		
		for(int i=0;i<Info_Col;++i)
		{
			strInfo_Col[i] = dp.getTok(0);		
			dp.getTok(0);
		}				
		
		// Same fixed field sequence as the other stat tables, each value followed by a discarded
		// token.
		for(int i=1;i<Info_Row ;++i)
		{
			data[i].iID							=	int.Parse(dp.getTok(0));
			dp.getTok(0);			
			data[i].iNeedExp					= int.Parse(dp.getTok(0));
			dp.getTok(0);
			data[i].strGrade					= dp.getTok(0);
			dp.getTok(0);
			data[i].fAtk_Speed					= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].fAtk						= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].fDef						= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].fAddHP						= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].fCriti_Rate					= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].fCriti_Demage_Ratio			= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].strUIName					= dp.getTok(0);
			dp.getTok(0);
			data[i].strNormalName				= dp.getTok(0);
			dp.getTok(0);
			data[i].iPrice						= int.Parse(dp.getTok(0));
			dp.getTok(0);
			data[i].fGetBackHP					= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);
			data[i].iEquip_LimitLv				= int.Parse(dp.getTok(0));
			dp.getTok(0);
			data[i].iZone 						= int.Parse(dp.getTok(0));
			dp.getTok(0);
			data[i].fMoveSpeed					= float.Parse(dp.getTok(0), CultureInfo.InvariantCulture);
			dp.getTok(0);

		}			
	}
}
/// <summary>
/// Display-name table for the weapon slot, with its asset chosen by language under Language.
/// </summary>
public class CSVItemWPNameInfo
{	
	public int Info_Row;
	public int Info_Col;
	public string[]	strInfo_Col;
	public bool isregister = false;

	tagPartItemNameRow[] data;
	public CSVItemWPNameInfo()
	{
		string filePath= "CSV/CSVItemWPInfo_Korean";		
		
		// The setup flag and the stored language index come from TPlayerPrefs; index 3 is Chinese
		// and anything unlisted is English.
		if (TPlayerPrefs.GetBool("ON_SETUP", false)) {
			switch (TPlayerPrefs.GetInt("language", 0)) {//0 : 한국어  1: 영어 2: 루시아
			case 0://ko
				filePath = "Language/CSVItemWPInfo_Korean";
				break;
			case 1://en
				filePath = "Language/CSVItemWPInfo_English";
				break;
			case 2://ru
				filePath = "Language/CSVItemWPInfo_Rusian";
				break;
			case 3://zh
				filePath = "Language/CSVItemWPInfo_China";
				break;
			default:
				filePath = "Language/CSVItemWPInfo_English";
				break;
			}
		} else {
			// Before setup, Korean, Russian and SystemLanguage.Chinese devices get dedicated
			// files, and all other languages get English.
			if (Application.systemLanguage == SystemLanguage.Korean) {//한국어
				filePath = "Language/CSVItemWPInfo_Korean";
			} else if (Application.systemLanguage == SystemLanguage.Russian) {//러시아어
				filePath = "Language/CSVItemWPInfo_Rusian";
			} else if (Application.systemLanguage == SystemLanguage.Chinese) {//중국어
				filePath = "Language/CSVItemWPInfo_China";
			} else {//다른언어 영어로 선택
				filePath = "Language/CSVItemWPInfo_English";
			}
		}
		
		TextAsset ta = (TextAsset)Resources.Load(filePath, typeof(TextAsset));
		
		register(ta.text);
		// Writes the entire loaded table text to the Unity console each time an instance is
		// constructed.
		Debug.Log ("ta.text:" + ta.text);
	}	

	public tagPartItemNameRow this[int in_Index]{
		
		get{		
			
			// Rejected indexes are logged with their value, and the element access still follows.
			if(in_Index <= 0  || data.Length <= in_Index){			
				Debug.LogError("CSVItemWPInfoName:"+in_Index);
				Debug.Break();
			}
			
			return data[in_Index];
		}
		
	}	
	
	
	public void register(string in_LoadData)
	{
		
		DHCSVParser dp = new DHCSVParser('\t');		
		dp.readTextString(in_LoadData);
		bool bret = dp.getFileRowCol( ref  Info_Row, ref  Info_Col);
		if(!bret)
			return;			
		isregister = true;
		data = new tagPartItemNameRow[Info_Row];
		strInfo_Col = new string[Info_Col];
		
		for(int i=0;i<Info_Col;++i)
		{
			strInfo_Col[i] = dp.getTok(0);		
			dp.getTok(0);
		}				
		
		// Each item row yields an ID and a display name, with data[0] left at default values.
		for(int i=1;i<Info_Row ;++i)
		{						
			data[i].iID							=	int.Parse(dp.getTok(0));
			dp.getTok(0);
			data[i].strContentName				= dp.getTok(0);
			dp.getTok(0);
		}			
	}
}
