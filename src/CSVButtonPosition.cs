/*
 * Reads tab-separated button placement rows from CSV/CSVButtonPosition into a one-based array.
 * Each row carries a Pos number and two x, y, z integer triples, all parsed with int.Parse. The
 * constructor loads the asset and register does the parsing; callers index rows 1 to Info_Row - 1.
 */
using UnityEngine;


public struct tagBtnPosInfo
{
	public int	Pos;
	public int	x;
	public int	y;
    public int z;
	public int	x2;
	public int	y2;
    public int z2;
	
} ;

public class CSVButtonPosition {
	public int Info_Row = 0;
	public int Info_Col = 0;
	public string[] strInfo_Col = null;
	public bool isregister;
	tagBtnPosInfo[] data = null;
	
	public CSVButtonPosition() {
		string FilePath = "CSV/CSVButtonPosition";
		TextAsset TextDataFile = (TextAsset) Resources.Load(FilePath, typeof(TextAsset));
		
		register(TextDataFile.text);
	}
	public tagBtnPosInfo this[int in_Index]
	{
		get
		{
			if(in_Index <=0 || data.Length <= in_Index )
			{
				Debug.LogError("CSVButtonPosition"+in_Index);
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
				
		data 		= new tagBtnPosInfo[Info_Row];
		strInfo_Col = new string[Info_Col];
	
		// The header row supplies Info_Col names. With seven columns this loop consumes fourteen
		// tokens, leaving the reader at the first data cell.
		for (int nCols = 0; nCols < Info_Col;++nCols )
		{
			strInfo_Col[nCols] = csv_reader.getTok(0);
			csv_reader.getTok(0);	
		}

		
		// The loop reads exactly seven values per line whatever Info_Col is, so the file must have
		// exactly these columns in this order.
		for (int rows = 1; rows < Info_Row;++rows )
        {
			data[rows].Pos = int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].x = int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].y = int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].z = int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].x2 = int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].y2 = int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			data[rows].z2 = int.Parse(csv_reader.getTok(0));
			csv_reader.getTok(0);
			

		}
		
		
	}
}
