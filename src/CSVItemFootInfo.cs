/*
 * Loads item stat rows from the tab-separated CSV/CSVItemFootInfo resource into tagPartItemRow
 * slots numbered from 1. register records the header names, then reads sixteen columns per line in
 * the struct's field order, mixing int, string and float cells. The constructor loads the asset
 * and register fills the table; the indexer then serves rows 1 to Info_Row - 1.
 */
using UnityEngine;
using System.Globalization;

/// <summary>
/// Shared stat row for equipment tables; the helmet table uses it too. This table parses the
/// f-fields with the invariant culture, so its file uses a dot decimal mark on every device.
/// </summary>
public struct tagPartItemRow
{
	public int iID;
	public int iNeedExp;
	public string strGrade;
	public float fAtk_Speed;
	public float fAtk;
	public float fDef;
	public float fAddHP;
	public float fCriti_Rate;
	public float fCriti_Demage_Ratio;
	public string strUIName;
	public string strNormalName;
	public int iPrice;
	public float fGetBackHP;
	public int iEquip_LimitLv;
	public int iZone;
	public float fMoveSpeed;
} ;

public class CSVItemFootInfo {
	public int Info_Row = 0;
	public int Info_Col = 0;
	public string[] strInfo_Col = null;
	public bool isregister;
	tagPartItemRow[] data = null;
	
	public CSVItemFootInfo() {
		string FilePath = "CSV/CSVItemFootInfo";
		TextAsset TextDataFile = (TextAsset) Resources.Load(FilePath, typeof(TextAsset));
		
		register(TextDataFile.text);
	}
	/// <summary>
	/// An out-of-range index logs the index and pauses the Editor. Row 0 is a default row, with
	/// zero stats and null strings.
	/// </summary>
	public tagPartItemRow this[int in_Index]
	{
		get
		{
			if(in_Index <=0 || data.Length <= in_Index )
			{

				Debug.LogError("CSVItemFootInfo:"+in_Index);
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
				
		// Sized by Info_Row, which counts the header line too. Five file lines give data[0..4],
		// with data[1..4] filled.
		data 		= new tagPartItemRow[Info_Row];
		strInfo_Col = new string[Info_Col];
	
		for (int nCols = 0; nCols < Info_Col;++nCols )
		{
			strInfo_Col[nCols] = csv_reader.getTok(0);
			csv_reader.getTok(0);	
		}

		
		// Sixteen fields cost 32 getTok calls per line, and the second call of each pair is
		// dropped. A column added to the file needs a read pair at the same position here.
		for (int rows = 1; rows < Info_Row;++rows )
        {
			data[rows].iID	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].iNeedExp	= int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].strGrade	= csv_reader.getTok(0);
			csv_reader.getTok(0);
			// A cell such as 0.75 becomes 0.75f. A comma-decimal cell like 0,75 is read with the
			// comma as a thousands separator and yields 75.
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
			// iPrice and the level and zone columns are integers. A decimal point in these cells
			// throws FormatException.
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
