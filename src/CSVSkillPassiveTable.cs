/*
 * Loads the CSV/CSVSkillPassiveTable resource into tagPassiveSkill rows, parsed once when the
 * object is built. Each row holds a name, seven float bonus columns, two integer price columns and
 * two integer limit columns.
 */
using UnityEngine;
using System.Globalization;

public class CSVSkillPassiveTable
{
	public int			Info_Row;
	public int			Info_Col;
	public string[]		strInfo_Col;
	
	public bool			isregister = false;
	
	tagPassiveSkill[]	data;


	public CSVSkillPassiveTable()
	{
		string _LoadTableDataFullPath	= "CSV/CSVSkillPassiveTable";

		TextAsset _LoadData = Resources.Load(_LoadTableDataFullPath, typeof(TextAsset)) as TextAsset;

		register(_LoadData.text);
	}

	public tagPassiveSkill this[int in_Index]
	{
		get {
			
			if( in_Index <= 0 || data.Length <= in_Index )
			{
				UnityEngine.Debug.LogError("CSVSkillPassiveTable");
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
		// There is one slot per file row, header included, so data.Length equals Info_Row and
		// data[0] is never filled.
		data = new tagPassiveSkill[Info_Row];
		strInfo_Col = new string[ Info_Col];
		
		for (int i = 0; i < Info_Col;i++ ) 
		{
			strInfo_Col[i] = loaderRow.getTok(0);
			loaderRow.getTok(0);
		}
		
		for (int i=1; i<Info_Row;++i )
		{
			data[i].strName							= loaderRow.getTok(0);			loaderRow.getTok(0);

			// The seven w_psv_ values from atkup to armor use InvariantCulture, so fractions such
			// as 0.05 parse the same whatever the device's decimal separator.
			data[i].w_psv_atkup						= float.Parse(loaderRow.getTok(0), CultureInfo.InvariantCulture);		loaderRow.getTok(0);
			data[i].w_psv_criti_ratio				= float.Parse(loaderRow.getTok(0), CultureInfo.InvariantCulture);		loaderRow.getTok(0);
			data[i].w_psv_criti_dmg					= float.Parse(loaderRow.getTok(0), CultureInfo.InvariantCulture);		loaderRow.getTok(0);
			data[i].w_psv_mpup						= float.Parse(loaderRow.getTok(0), CultureInfo.InvariantCulture);		loaderRow.getTok(0);
			data[i].w_psv_speedup					= float.Parse(loaderRow.getTok(0), CultureInfo.InvariantCulture);		loaderRow.getTok(0);
			data[i].w_psv_hpup						= float.Parse(loaderRow.getTok(0), CultureInfo.InvariantCulture);		loaderRow.getTok(0);
			data[i].w_psv_armor						= float.Parse(loaderRow.getTok(0), CultureInfo.InvariantCulture);		loaderRow.getTok(0);
			// From here the columns are whole numbers: w_psv_gold, w_psv_gem, w_psv_limit1 and
			// w_psv_linit2 go through culture-dependent int.Parse and throw on a fraction.
			data[i].w_psv_gold						= int.Parse(loaderRow.getTok(0));		loaderRow.getTok(0);
			data[i].w_psv_gem						= int.Parse(loaderRow.getTok(0));		loaderRow.getTok(0);
			data[i].w_psv_limit1					= int.Parse(loaderRow.getTok(0));		loaderRow.getTok(0);
			data[i].w_psv_linit2 					= int.Parse(loaderRow.getTok(0));		loaderRow.getTok(0);

			
		}
	}
}
