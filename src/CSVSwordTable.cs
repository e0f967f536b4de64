/*
 * Parses a tab-separated text resource into an array of sword rows and returns rows by index. The
 * constructor loads the asset and hands its text to register, which reads the header line into
 * column names and each later line into the row matching its line position.
 */
using System.Security;
using UnityEngine;

public class CSVSwordTable
{
    public int Info_Row;
    public int Info_Col;
    public string[] strInfo_Col;
    public bool isregister = false;
    private tagSwordRow[] data;

    public CSVSwordTable()
    {
        string Path = "CSV/CSVSwordTableInfo";
        TextAsset asset = (TextAsset)Resources.Load(Path, typeof(TextAsset));
        register(asset.text);
    }

    /// <summary>
    /// Valid indices are 1 to data.Length - 1. Outside that range it logs and pauses the editor but
    /// still reaches the return, so 0 yields the never-filled slot and a too-large index throws.
    /// </summary>
    public tagSwordRow this[int in_Index]
    {
        get
        {
            {
                if (in_Index <= 0 || data.Length <= in_Index)
                {
                    Debug.LogError("CSVSwordTable");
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
        Already_Info = WarriorInfo.getFileRowCol(ref Info_Row, ref Info_Col);
        
        if (false == Already_Info)
        {
            return;
        }
        
        isregister = true;
        data = new tagSwordRow[Info_Row];
        strInfo_Col = new string[Info_Col];

        for (int nCol = 0; nCol < Info_Col; nCol++)
        {
            strInfo_Col[nCol] = WarriorInfo.getTok(0);
            WarriorInfo.getTok(0);
        }

        // Starts at 1 because row 0 is the header, so Info_Row 4 fills data[1] to data[3]. Exactly
        // six cells are read per row in this order, whatever Info_Col says. Each read is paired
        // with a discarded getTok(0), so a new column needs both calls.
        for (int nRow = 1; nRow < Info_Row; nRow++)
        {
            data[nRow].strName = WarriorInfo.getTok(0);
            WarriorInfo.getTok(0);
            data[nRow].AttackAbility = int.Parse(WarriorInfo.getTok(0));
            WarriorInfo.getTok(0);
            data[nRow].DefenceAbility = int.Parse(WarriorInfo.getTok(0));
            WarriorInfo.getTok(0);
            data[nRow].Need_Dimond = int.Parse(WarriorInfo.getTok(0));
            WarriorInfo.getTok(0);
            data[nRow].Need_Gold = int.Parse(WarriorInfo.getTok(0));
            WarriorInfo.getTok(0);
            data[nRow].Critical_Ratio = int.Parse(WarriorInfo.getTok(0));
            WarriorInfo.getTok(0);

        }
    }
}
