/*
 * Loads per-level warrior stats from a tab-separated resource into an array indexed from 1, with
 * one row for each file line after the header. register reads the header into strInfo_Col, then
 * each row's fixed cells in file order. Each cell read is paired with a discarded getTok(0).
 */
using System.Globalization;
using System.Security;
using UnityEngine;

public class CSV_WarriorInfoTable
{
	public int Info_Row;
	public int Info_Col;
	public string[] strInfo_Col;
	public bool isregister = false;
	private tagPlayerRow[]	data;

	public CSV_WarriorInfoTable()
	{
		string Path = "CSV/CSVWarrioInfo";
		TextAsset asset = (TextAsset)Resources.Load(Path, typeof(TextAsset));
		register(asset.text);
	}
	
	public tagPlayerRow this[int in_Index]
	{       
		get
		{
			{
				// Index 0 is the header position and is never filled. Out-of-range calls log the
				// index and pause the editor but still execute the return, which throws past the
				// end.
				if( in_Index <= 0 ||  data.Length <=in_Index)
				{
					Debug.LogError("CSV_WarriorInfoTable"+in_Index);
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
			
			// When the parser reports no data, the method leaves data null and isregister false,
			// so callers can check isregister before indexing.
			if( false == Already_Info)
			{
				return;
			}
		
		isregister = true;
		data = new tagPlayerRow[Info_Row];
		strInfo_Col = new string[Info_Col];
		for (int nCol = 0; nCol < Info_Col; nCol++)
		{
			strInfo_Col[nCol] = WarriorInfo.getTok(0);
			WarriorInfo.getTok(0);

		}

		// Eleven float fields follow iLevel in each row, in file column order. float.Parse uses
		// the invariant culture, so decimal cells are read the same way whatever the device's
		// number format.
		for (int nRow = 1; nRow < Info_Row; nRow++)
		{
				
			// The first cell is parsed as an integer, so a level written with a decimal point
			// throws FormatException and stops the constructor.
			data[nRow].iLevel = int.Parse(WarriorInfo.getTok(0));
			WarriorInfo.getTok(0);
			data[nRow].fAtk  = float.Parse(WarriorInfo.getTok(0), CultureInfo.InvariantCulture);
			WarriorInfo.getTok(0);
			data[nRow].fDef= float.Parse(WarriorInfo.getTok(0), CultureInfo.InvariantCulture);
			WarriorInfo.getTok(0);
			data[nRow].fHP  = float.Parse(WarriorInfo.getTok(0), CultureInfo.InvariantCulture);
			WarriorInfo.getTok(0);
			data[nRow].fNeed_EXP =float.Parse(WarriorInfo.getTok(0), CultureInfo.InvariantCulture);
			WarriorInfo.getTok(0);
			data[nRow].fCritiDmg = float.Parse(WarriorInfo.getTok(0), CultureInfo.InvariantCulture);
			WarriorInfo.getTok(0);
			data[nRow].fGetBackHP = float.Parse(WarriorInfo.getTok(0), CultureInfo.InvariantCulture);
			WarriorInfo.getTok(0);
			data[nRow].fCritiRatio  = float.Parse(WarriorInfo.getTok(0), CultureInfo.InvariantCulture);
			WarriorInfo.getTok(0);
			data[nRow].fGetBackMP = float.Parse(WarriorInfo.getTok(0), CultureInfo.InvariantCulture);
			WarriorInfo.getTok(0);
			data[nRow].fMP = float.Parse(WarriorInfo.getTok(0), CultureInfo.InvariantCulture);
			WarriorInfo.getTok(0);
			data[nRow].fMoveSpeed = float.Parse(WarriorInfo.getTok(0), CultureInfo.InvariantCulture);
			WarriorInfo.getTok(0);

		}
	}
}
