/*
 * Loads a tab-separated table from a Unity Resources text asset when constructed and parses it
 * into an array of animation rows. The constructor hands the asset text to register, which fills
 * the column names from the first row and the four fields of each later row; the indexer then
 * reads rows by number.
 */
using UnityEngine;

public class CSVAnimationTable
{
	private const string RESOURCE_NAME = "CSV/CSVAnimationTable";
	
	public int Info_Row;
	public int Info_Col;
	public string[] strInfo_Col;
	
	public bool isregister = false;
	
	tagAnimatoinRow[] data;
	
	public CSVAnimationTable()
	{
		string strFilePath = RESOURCE_NAME;
		TextAsset textScr = (TextAsset)Resources.Load(strFilePath, typeof(TextAsset));
		register(textScr.text);
	}
	
	public tagAnimatoinRow this[int in_Index]
	{
		get
		{
			// Valid indexes run from 1 to data.Length - 1, because register starts filling at row
			// 1 and leaves slot 0 empty; other indexes log an error and pause the editor before
			// the array access.
			if (in_Index <= 0 || data.Length <= in_Index)
			{
				Debug.LogError("CSVAnimationTable");
				Debug.Break();
			}
			return data[in_Index];
		}
	}
	public void register(string in_LoadData)
	{
		bool bResult = false;
		DHCSVParser pClassCsvParser = new DHCSVParser('\t');
		
		pClassCsvParser.readTextString(in_LoadData);
		bResult = pClassCsvParser.getFileRowCol(ref Info_Row, ref Info_Col);
		
		if(!bResult)
			return;
		
		isregister = true;
		
		data = new tagAnimatoinRow[Info_Row];
		
		strInfo_Col = new string[Info_Col];
		
		for(int i = 0; i < Info_Col ; i++ )
		{
			strInfo_Col[i] = pClassCsvParser.getTok(0);
			pClassCsvParser.getTok(0);
		}
		
		for(int i = 1 ; i < Info_Row ; i ++)
		{
			data[i].m_Num					= int.Parse(pClassCsvParser.getTok(0));
			pClassCsvParser.getTok(0);
			data[i].Anim_Warrior				= (pClassCsvParser.getTok(0));
			pClassCsvParser.getTok(0);
			data[i].Anim_Archer				= (pClassCsvParser.getTok(0));
			pClassCsvParser.getTok(0);
			data[i].ExplainSkill			= (pClassCsvParser.getTok(0));
			pClassCsvParser.getTok(0);
		}
	}
}
