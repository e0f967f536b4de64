/*
 * Loads the CSV/CSVSkillActiveTable resource into tagActiveSkill rows, parsed once at
 * construction. Each row holds a name, a damage factor, cool time, MP cost, gold and gem prices,
 * and a level limit.
 */
using UnityEngine;
using System.Globalization;

public class CSVSkillActiveTable
{
	public int			Info_Row;
	public int			Info_Col;
	public string[]		strInfo_Col;
	
	public bool			isregister = false;
	
	tagActiveSkill[]		data;


	public CSVSkillActiveTable()
	{
		string _LoadTableDataFullPath	= "CSV/CSVSkillActiveTable";

		TextAsset _LoadData = Resources.Load(_LoadTableDataFullPath, typeof(TextAsset)) as TextAsset;

		register(_LoadData.text);
	}

	public tagActiveSkill this[int in_Index]
	{
		get {
			
			// The logged message carries the requested index, showing which lookup failed.
			if( in_Index <= 0 || data.Length <= in_Index )
			{
				UnityEngine.Debug.LogError("CSVSkillActiveTable"+in_Index);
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
		data = new tagActiveSkill[Info_Row];
		strInfo_Col = new string[ Info_Col];
		
		for (int i = 0; i < Info_Col;i++ ) 
		{
			strInfo_Col[i] = loaderRow.getTok(0);
			loaderRow.getTok(0);
		}
		
		for (int i=1; i<Info_Row;++i )
		{
			data[i].strName							= loaderRow.getTok(0);		loaderRow.getTok(0);
			// w_damge is the only float column and uses InvariantCulture, so 1.5 parses as one and
			// a half under any device locale. The remaining five numbers must be whole, since they
			// go through int.Parse.
			data[i].w_damge							= float.Parse(loaderRow.getTok(0), CultureInfo.InvariantCulture);		loaderRow.getTok(0);
			data[i].w_cool_time						= int.Parse(loaderRow.getTok(0));		loaderRow.getTok(0);
			data[i].w_spend_mp						= int.Parse(loaderRow.getTok(0));		loaderRow.getTok(0);
			data[i].w_gold_price					= int.Parse(loaderRow.getTok(0));		loaderRow.getTok(0);
			data[i].w_gem_price						= int.Parse(loaderRow.getTok(0));		loaderRow.getTok(0);
			data[i].w_limitLv						= int.Parse(loaderRow.getTok(0));		loaderRow.getTok(0);
		}
	}
}
