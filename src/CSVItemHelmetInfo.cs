/*
 * Loads helmet stat rows from the tab-separated CSV/CSVItemHelmetInfo resource using the shared
 * tagPartItemRow layout. The constructor passes the asset text to register, which keeps the header
 * names in strInfo_Col. It then parses sixteen mixed int, string and float columns per line into
 * data slots 1 to Info_Row - 1, the range the indexer accepts.
 */
using UnityEngine;
using System.Globalization;

public class CSVItemHelmetInfo {
	public int Info_Row = 0;
	public int Info_Col = 0;
	public string[] strInfo_Col = null;
	public bool isregister;
	tagPartItemRow[] data = null;
	
	public CSVItemHelmetInfo() {
		string FilePath = "CSV/CSVItemHelmetInfo";
		TextAsset TextDataFile = (TextAsset) Resources.Load(FilePath, typeof(TextAsset));
		
		register(TextDataFile.text);
	}
	public tagPartItemRow this[int in_Index]
	{
		get
		{
			// Both the bad index and the table length are logged. If register failed, data is null
			// and data.Length itself throws here.
			if(in_Index <=0 || data.Length <= in_Index )
			{

				Debug.LogError("in_Index"+in_Index);
				Debug.LogError("CSVItemHelmetInfo"+data.Length);
				Debug.Break();
			}
			return data[in_Index];
		}
	}
	
	public void register(string in_LoadData) {
		bool isParserFormat = false;
		
		DHCSVParser csv_reader = new DHCSVParser(System.Convert.ToChar(9));
		csv_reader.readTextString(in_LoadData);
		
		// A false result leaves isregister false and skips all allocation.
		isParserFormat = csv_reader.getFileRowCol(ref Info_Row,ref Info_Col);
		
		if(!isParserFormat)
		{	
			return;
		}
		
		isregister = true;
				
		data 		= new tagPartItemRow[Info_Row];
		strInfo_Col = new string[Info_Col];
	
		for (int nCols = 0; nCols < Info_Col;++nCols )
		{
			strInfo_Col[nCols] = csv_reader.getTok(0);
			csv_reader.getTok(0);	
		}

		
		// This must stay in the same order as tagPartItemRow's column layout. float.Parse uses
		// the invariant culture.
		for (int rows = 1; rows < Info_Row;++rows )
        {
			// Every field is a token read followed by a dropped getTok, making 32 calls per line
			// for the sixteen fields.
			data[rows].iID	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].iNeedExp	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].strGrade	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			// The float columns are fAtk_Speed, fAtk, fDef, fAddHP, both critical fields,
			// fGetBackHP and fMoveSpeed. The rest are int, except the grade and the two name
			// strings.
			data[rows].fAtk_Speed	= float.Parse(csv_reader.getTok(0), CultureInfo.InvariantCulture);
			csv_reader.getTok(0);
			data[rows].fAtk	= float.Parse(csv_reader.getTok(0), CultureInfo.InvariantCulture);
			csv_reader.getTok(0);
			data[rows].fDef	= float.Parse(csv_reader.getTok(0), CultureInfo.InvariantCulture);
			csv_reader.getTok(0);
			data[rows].fAddHP	= float.Parse(csv_reader.getTok(0), CultureInfo.InvariantCulture);
			csv_reader.getTok(0);
			data[rows].fCriti_Rate	= float.Parse(csv_reader.getTok(0), CultureInfo.InvariantCulture);
			csv_reader.getTok(0);
			data[rows].fCriti_Demage_Ratio	= float.Parse(csv_reader.getTok(0), CultureInfo.InvariantCulture);
			csv_reader.getTok(0);
			data[rows].strUIName	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			data[rows].strNormalName	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			data[rows].iPrice	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].fGetBackHP	= float.Parse(csv_reader.getTok(0), CultureInfo.InvariantCulture);
			csv_reader.getTok(0);
			data[rows].iEquip_LimitLv	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].iZone	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].fMoveSpeed	= float.Parse(csv_reader.getTok(0), CultureInfo.InvariantCulture);
			csv_reader.getTok(0);
			

		}
		
		
	}
}
