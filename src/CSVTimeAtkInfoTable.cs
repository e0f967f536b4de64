/*
 * Builds the time-attack step table from a tab-separated resource in the same way as the sword
 * table. The header line goes into strInfo_Col, and each later line goes into data at its line
 * index. Every cell read is followed by a discarded getTok(0).
 */
using System.Security;
using UnityEngine;

public class CSVTimeAtkInfoTable
{
	public int Info_Row;
	public int Info_Col;
	public string[] strInfo_Col;
	public bool isregister = false;
	private tagPartTimeAtkRow[]	data;

	public CSVTimeAtkInfoTable()
	{
		string Path = "CSV/CSVTimeAtkStep";
		TextAsset asset = (TextAsset)Resources.Load(Path, typeof(TextAsset));
		register(asset.text);
	}
	
	public tagPartTimeAtkRow this[int in_Index]
	{       
		get
		{
			{
				// Uses the same 1-based range; the index is added to the log to find the caller.
				if( in_Index <= 0 ||  data.Length <=in_Index)
				{
					Debug.LogError("CSVTimeAtkInfoTable:"+in_Index);
					Debug.Break();
				}
				
				return data[in_Index];
			}
		}
		
	}
	
	public void register(string in_LoadData)
	{
			bool Already_Info;
			DHCSVParser WarriorInfo = new DHCSVParser('\t');
			WarriorInfo.readTextString(in_LoadData);
			Already_Info =WarriorInfo.getFileRowCol(ref Info_Row, ref Info_Col);
			
			if( false == Already_Info)
			{
				return;
			}
		
		isregister = true;
		data = new tagPartTimeAtkRow[Info_Row];
		strInfo_Col = new string[Info_Col];
		for (int nCol = 0; nCol < Info_Col; nCol++)
		{
			strInfo_Col[nCol] = WarriorInfo.getTok(0);
			WarriorInfo.getTok(0);

		}
		
		
		// Reads four integer cells per row in file order. int.Parse throws on an empty or
		// non-numeric cell, which aborts construction.
		for (int nRow = 1; nRow < Info_Row; nRow++)
		{				
			data[nRow].iSTEP = int.Parse(WarriorInfo.getTok(0));
			WarriorInfo.getTok(0);
			data[nRow].IRewardGem = int.Parse(WarriorInfo.getTok(0));
			WarriorInfo.getTok(0);
			data[nRow].IRewardGold = int.Parse(WarriorInfo.getTok(0));
			WarriorInfo.getTok(0);
			data[nRow].idifficult = int.Parse(WarriorInfo.getTok(0));
			WarriorInfo.getTok(0);

		}
	}
}
