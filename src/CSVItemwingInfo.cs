/*
 * Loads tab-separated data tables from Unity Resources text assets into arrays of row records,
 * covering wing item stats, localized wing names, scene-load entries, middle-boss and monster
 * stats, mission rewards, pet animation names, pet experience levels and three pet list tables.
 * Every class follows one pattern: its constructor loads a TextAsset and hands the text to
 * register. For the wing-name table the path depends on a saved setting or the device language;
 * every other class uses a fixed path. register asks DHCSVParser for the row and column counts,
 * reads the header names, then fills rows 1 onward field by field in a fixed column order. Lookups
 * go through an int indexer that accepts 1 to Info_Row - 1, because slot 0 stands for the header
 * line and is never filled. No class reads another's state, so each can be built on its own.
 */
using UnityEngine;
using System.Globalization;

/// <summary>
/// Holds the wing item table, with one record per data row carrying IDs, experience, grade, combat
/// stats, names, price, level limit, zone and move speed.
/// </summary>
public class CSVItemWingInfo
{
    /// <summary>
    /// Row count reported by the parser. The loops below read a header plus Info_Row - 1 records,
    /// so the count includes the header line; with Info_Row = 4 there are three records, at indexes
    /// 1, 2 and 3.
    /// </summary>
    public int Info_Row;
    public int Info_Col;
    /// <summary>
    /// Header cell text, one entry per column, taken from the first Info_Col kept tokens.
    /// </summary>
    public string[] strInfo_Col;
    /// <summary>
    /// Set once the parser returns counts, before any row is parsed, so it stays true even if a
    /// later Parse call throws partway through the table.
    /// </summary>
    public bool isregister = false;

    /// <summary>
    /// Indexed by file row number. Slot 0 stays at its default value because the header occupies
    /// that row.
    /// </summary>
    tagPartItemRow[] data;

    /// <summary>
    /// Loading and parsing both happen during construction, so the table is ready, or has thrown,
    /// as soon as the object exists.
    /// </summary>
    public CSVItemWingInfo()
    {
        string Resource_Path = "CSV/CSVItemWingInfo";

        // If no TextAsset exists at this path, the cast yields null and reading txt.text throws a
        // NullReferenceException before register runs.
        TextAsset txt = (TextAsset)Resources.Load(Resource_Path, typeof(TextAsset));

        register(txt.text);
    }

    /// <summary>
    /// Returns the record for a file row number, in the range 1 to data.Length - 1.
    /// </summary>
    public tagPartItemRow this[int in_Index]
    {
        get
        {
            // Index 0 is flagged along with out-of-range values because slot 0 never receives
            // parsed data.
            if (in_Index <= 0 || data.Length <= in_Index)
            {
                Debug.LogError("CSVItemWingInfo:" + in_Index);
                // Debug.Break pauses the editor player. Execution still continues to the array
                // access below.
                Debug.Break();
            }
            // After the check, an index of 0 returns the unfilled default record, and an index at
            // or beyond data.Length throws IndexOutOfRangeException.
            return data[in_Index];
        }
    }

    /// <summary>
    /// Parses tab-separated text into strInfo_Col and data. The column order it reads must match
    /// the file exactly, because fields are assigned by position rather than by header name.
    /// </summary>
    public void register(string in_LoadData)
    {
        bool result;
        // The tab character passed here is the separator the parser splits on.
        DHCSVParser LoadParser = new DHCSVParser('\t');
        LoadParser.readTextString(in_LoadData);

        // When this returns false, register leaves data and strInfo_Col unassigned, so any later
        // indexer call fails on data.Length.
        result = LoadParser.getFileRowCol(ref Info_Row, ref Info_Col);

        if (result == false)
            return;

        isregister = true;

        // The array is sized to the full row count, header included, so file row n lands in
        // data[n].
        data = new tagPartItemRow[Info_Row];
        strInfo_Col = new string[Info_Col];

        // Tokens come in pairs: the first of each pair is kept and the second is read and dropped.
        // Every field below follows the same two-call rhythm, so removing or adding one call
        // shifts every later value into the wrong field.
        for (int i = 0; i < Info_Col; ++i)
        {
            strInfo_Col[i] = LoadParser.getTok(0);
            LoadParser.getTok(0);
        }

        // Starts at 1 because the header line was consumed by the loop above.
        for (int i = 1; i < Info_Row; ++i)
        {
            // int.Parse throws FormatException on an empty or non-numeric cell, which stops
            // loading at that row.
            data[i].iID = (int.Parse(LoadParser.getTok(0)));
            LoadParser.getTok(0);
            data[i].iNeedExp = (int.Parse(LoadParser.getTok(0)));
            LoadParser.getTok(0);
            data[i].strGrade = (LoadParser.getTok(0));
            LoadParser.getTok(0);
            // The invariant culture makes "1.5" parse as one and a half even on devices whose
            // locale uses a comma as the decimal mark.
            data[i].fAtk_Speed = (float.Parse(LoadParser.getTok(0), CultureInfo.InvariantCulture));
            LoadParser.getTok(0);
            data[i].fAtk = (float.Parse(LoadParser.getTok(0), CultureInfo.InvariantCulture));
            LoadParser.getTok(0);
            data[i].fDef = (float.Parse(LoadParser.getTok(0), CultureInfo.InvariantCulture));
            LoadParser.getTok(0);
            data[i].fAddHP = (float.Parse(LoadParser.getTok(0), CultureInfo.InvariantCulture));
            LoadParser.getTok(0);
            data[i].fCriti_Rate = (float.Parse(LoadParser.getTok(0), CultureInfo.InvariantCulture));
            LoadParser.getTok(0);
            data[i].fCriti_Demage_Ratio = (float.Parse(LoadParser.getTok(0), CultureInfo.InvariantCulture));
            LoadParser.getTok(0);
            data[i].strUIName = (LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].strNormalName = (LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].iPrice = (int.Parse(LoadParser.getTok(0)));
            LoadParser.getTok(0);
            data[i].fGetBackHP = (float.Parse(LoadParser.getTok(0), CultureInfo.InvariantCulture));
            LoadParser.getTok(0);
            data[i].iEquip_LimitLv = (int.Parse(LoadParser.getTok(0)));
            LoadParser.getTok(0);
            data[i].iZone = (int.Parse(LoadParser.getTok(0)));
            LoadParser.getTok(0);
            data[i].fMoveSpeed = (float.Parse(LoadParser.getTok(0), CultureInfo.InvariantCulture));
            LoadParser.getTok(0);

        }
    }
}

/// <summary>
/// Holds localized wing item names, one ID and display name per row. The language chosen decides
/// which text asset is loaded.
/// </summary>
public class CSVItemWingNameInfo
{
    public int Info_Row;
    public int Info_Col;
    public string[] strInfo_Col;
    public bool isregister = false;

    tagPartItemNameRow[] data;

    /// <summary>
    /// Picks a language-specific resource path, then loads and registers it as the other tables do.
    /// </summary>
    public CSVItemWingNameInfo()
    {
        // Every branch below overwrites this value, so it only matters if those branches change.
        string Resource_Path = "Language/CSVItemWingNameInfo_Korean";

        // Once ON_SETUP has been saved as true, the stored language index takes priority over the
        // device language.
        if (TPlayerPrefs.GetBool("ON_SETUP", false))
        {
            // The stored int is compared against e_GameResourceLanguage values. For example, a
            // stored value equal to (int)e_GameResourceLanguage.China selects the China asset.
            switch (TPlayerPrefs.GetInt("language", 0))
            {
                case (int)e_GameResourceLanguage.Korean: Resource_Path = "Language/CSVItemWingNameInfo_Korean"; break;
                case (int)e_GameResourceLanguage.english: Resource_Path = "Language/CSVItemWingNameInfo_English"; break;
                // These path strings must match the asset names under Resources exactly, or the
                // load below returns null.
                case (int)e_GameResourceLanguage.Russian: Resource_Path = "Language/CSVItemWingNameInfo_Rusian"; break;
                case (int)e_GameResourceLanguage.China: Resource_Path = "Language/CSVItemWingNameInfo_China"; break;
                // Any stored value outside the listed cases falls back to the English asset.
                default: Resource_Path = "Language/CSVItemWingNameInfo_English"; break;
            }
        }
        else
        {
            // Without a saved setting, only Korean, Russian and Chinese device languages get their
            // own asset. Every other system language gets English.
            if (Application.systemLanguage == SystemLanguage.Korean) { Resource_Path = "Language/CSVItemWingNameInfo_Korean"; }
            else if (Application.systemLanguage == SystemLanguage.Russian) { Resource_Path = "Language/CSVItemWingNameInfo_Rusian"; }
            else if (Application.systemLanguage == SystemLanguage.Chinese) { Resource_Path = "Language/CSVItemWingNameInfo_China"; }
            else { Resource_Path = "Language/CSVItemWingNameInfo_English"; }
        }

        TextAsset txt = (TextAsset)Resources.Load(Resource_Path, typeof(TextAsset));

        register(txt.text);
    }

    /// <summary>
    /// Same range rule as the other tables: valid indexes run from 1 to data.Length - 1.
    /// </summary>
    public tagPartItemNameRow this[int in_Index]
    {
        get
        {
            if (in_Index <= 0 || data.Length <= in_Index)
            {
                Debug.LogError("CSVItemShoulderNameInfo:" + in_Index);
                Debug.Break();
            }
            return data[in_Index];
        }
    }

    /// <summary>
    /// Unlike the other register methods, this one logs an error when the parser cannot return
    /// counts.
    /// </summary>
    public void register(string in_LoadData)
    {
        bool result;
        DHCSVParser LoadParser = new DHCSVParser('\t');
        LoadParser.readTextString(in_LoadData);

        result = LoadParser.getFileRowCol(ref Info_Row, ref Info_Col);

        if (result == false)
        {
            Debug.LogError("register false");
            return;
        }

        isregister = true;

        data = new tagPartItemNameRow[Info_Row];
        strInfo_Col = new string[Info_Col];

        for (int i = 0; i < Info_Col; ++i)
        {
            strInfo_Col[i] = LoadParser.getTok(0);
            LoadParser.getTok(0);
        }

        // Each record reads two value tokens, the ID and the display name, with a dropped token
        // after each.
        for (int i = 1; i < Info_Row; ++i)
        {
            data[i].iID = (int.Parse(LoadParser.getTok(0)));
            LoadParser.getTok(0);
            data[i].strContentName = (LoadParser.getTok(0));
            LoadParser.getTok(0);
        }
    }
}

/// <summary>
/// Holds scene-load entries. Each record has a number plus string fields for lobby, intro, town,
/// shops, world map, inventory, skill, and chapters 1 to 5 with stages 1 to 9 each.
/// </summary>
public class CSVLoadSceneTable
{
    public int Info_Row;
    public int Info_Col;
    public string[] strInfo_Col;
    public bool isregister = false;

    tagLoadScenenRow[] data;

    /// <summary>
    /// Loads the scene-load table from its fixed resource path at construction.
    /// </summary>
    public CSVLoadSceneTable()
    {
        string Resource_Path = "CSV/CSVSceneLoadTable";

        TextAsset txt = (TextAsset)Resources.Load(Resource_Path, typeof(TextAsset));

        register(txt.text);
    }

    /// <summary>
    /// The error message here does not include the index, unlike some other tables.
    /// </summary>
    public tagLoadScenenRow this[int in_Index]
    {
        get
        {
            if (in_Index <= 0 || data.Length <= in_Index)
            {
                Debug.LogError("CSVSceneLoadTable");
                Debug.Break();
            }
            return data[in_Index];
        }
    }

    public void register(string in_LoadData)
    {
        bool result;
        DHCSVParser LoadParser = new DHCSVParser('\t');
        LoadParser.readTextString(in_LoadData);

        result = LoadParser.getFileRowCol(ref Info_Row, ref Info_Col);

        if (result == false)
            return;

        isregister = true;

        data = new tagLoadScenenRow[Info_Row];
        strInfo_Col = new string[Info_Col];

        for (int i = 0; i < Info_Col; ++i)
        {
            strInfo_Col[i] = LoadParser.getTok(0);
            LoadParser.getTok(0);
        }

        // Each record reads 54 values: the number, 8 screen fields, then 45 chapter fields ordered
        // chapter by chapter and stage by stage. The file must list its columns in that same
        // order.
        for (int i = 1; i < Info_Row; ++i)
        {
            // Only the first column is numeric. Every later field is kept as the raw token string.
            data[i].m_Num = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].lobby = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].Intro = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].town = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].Item_shop = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].Pet_shop = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].Worldmap = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].Inventory = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].Skill = LoadParser.getTok(0);
            LoadParser.getTok(0);
            // Chapter fields run chapter_1_1 through chapter_1_9 before chapter 2 begins, so each
            // chapter takes nine consecutive columns.
            data[i].chapter_1_1 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_1_2 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_1_3 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_1_4 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_1_5 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_1_6 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_1_7 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_1_8 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_1_9 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_2_1 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_2_2 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_2_3 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_2_4 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_2_5 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_2_6 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_2_7 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_2_8 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_2_9 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_3_1 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_3_2 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_3_3 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_3_4 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_3_5 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_3_6 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_3_7 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_3_8 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_3_9 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_4_1 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_4_2 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_4_3 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_4_4 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_4_5 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_4_6 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_4_7 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_4_8 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_4_9 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_5_1 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_5_2 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_5_3 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_5_4 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_5_5 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_5_6 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_5_7 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_5_8 = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].chapter_5_9 = LoadParser.getTok(0);
            LoadParser.getTok(0);
        }
    }
}

/// <summary>
/// Holds middle-boss records: number, name, description, reward coin, normal and hard experience,
/// then ten sets of HP, physical defense and attack damage.
/// </summary>
public class CSVMiddleBossTable
{
	public int Info_Row;
    public int Info_Col;
    public string[] strInfo_Col;
    public bool isregister = false;
	
    tagMiddleBossRow[] data;
	
	/// <summary>
	/// Loads the middle-boss table from its fixed resource path during construction.
	/// </summary>
	public CSVMiddleBossTable()
    {
        string Resource_Path = "CSV/CSVMiddleBossTable";

        TextAsset txt = (TextAsset)Resources.Load(Resource_Path, typeof(TextAsset));

        register(txt.text);
    }

	/// <summary>
	/// Rejects index 0 and anything at or past data.Length, logging the table name only.
	/// </summary>
	public tagMiddleBossRow this [int in_Index]
    {
        get
        { 
			if(in_Index <= 0 || data.Length <= in_Index)
			{
				Debug.LogError("CSVMiddleBossTable");
				Debug.Break();
			}
            return data[in_Index];
        }
    }

	/// <summary>
	/// Uses the same column layout as CSVMonsterTable but stores into tagMiddleBossRow records.
	/// </summary>
	public void register(string in_LoadData)
    {
        bool result;
        DHCSVParser LoadParser = new DHCSVParser('\t');
        LoadParser.readTextString(in_LoadData);

        result = LoadParser.getFileRowCol(ref Info_Row, ref Info_Col);

        if (result == false)
            return;

        isregister = true;

        data = new tagMiddleBossRow[Info_Row];
        strInfo_Col = new string[Info_Col];

        for (int i = 0; i < Info_Col; ++i)
        {
            strInfo_Col[i] = LoadParser.getTok(0);
            LoadParser.getTok(0);
        }

        // Each record reads 36 values: six header fields, then ten triples. The first triple has
        // no numeric suffix and the rest are numbered 2 to 10.
        for (int i = 1; i < Info_Row; ++i)
        {
            // Every numeric column here goes through int.Parse, so a cell such as "1.5" throws
            // FormatException.
            data[i].monnum = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monname = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].monexpl = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].rewardcoin = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].normal_exp = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].hard_exp = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            // From here the columns repeat in the order HP, defense, attack, ten times. A column
            // missing from the file shifts every later stat into the wrong slot.
            data[i].monhp = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monpdef = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monAttackDmg = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monhp2 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monpdef2 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monAttackDmg2 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monhp3 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monpdef3 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monAttackDmg3 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monhp4 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monpdef4 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monAttackDmg4 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monhp5 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monpdef5 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monAttackDmg5 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monhp6 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monpdef6 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monAttackDmg6 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monhp7 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monpdef7 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monAttackDmg7 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monhp8 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monpdef8 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monAttackDmg8 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monhp9 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monpdef9 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monAttackDmg9 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monhp10 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monpdef10 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monAttackDmg10 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
		}
	}
}

/// <summary>
/// Holds mission records: number, gold and gem rewards, four weapon and armor reward fields, a
/// monster-related count and a total count.
/// </summary>
public class CSVMissionTables
{
	public int Info_Row;
    public int Info_Col;
    public string[] strInfo_Col;
    public bool isregister = false;
	
    tagMissionInfo[] data;
	
	/// <summary>
	/// Loads the mission table from its fixed resource path during construction.
	/// </summary>
	public CSVMissionTables()
    {
        string Resource_Path = "CSV/CSVMissionTable";

        TextAsset txt = (TextAsset)Resources.Load(Resource_Path, typeof(TextAsset));

        register(txt.text);
    }

	/// <summary>
	/// On a bad index the log includes both the index and data.Length, which helps tell an
	/// off-by-one apart from a short file.
	/// </summary>
	public tagMissionInfo this [int in_Index]
    {
        get
        { 
			if(in_Index <= 0 || data.Length <= in_Index)
			{
				Debug.LogError ("CSVMissionTable"+in_Index+"data.Length:"+data.Length);
				Debug.Break();
			}
            return data[in_Index];
        }
    }

	/// <summary>
	/// Parses nine integer columns per record. The parsing steps match the other tables.
	/// </summary>
	public void register(string in_LoadData)
    {
        bool result;
        DHCSVParser LoadParser = new DHCSVParser('\t');
        LoadParser.readTextString(in_LoadData);

        result = LoadParser.getFileRowCol(ref Info_Row, ref Info_Col);

        if (result == false)
            return;

        isregister = true;

        data = new tagMissionInfo[Info_Row];
        strInfo_Col = new string[Info_Col];

        for (int i = 0; i < Info_Col; ++i)
        {
            strInfo_Col[i] = LoadParser.getTok(0);
            LoadParser.getTok(0);
        }

        // All nine fields are integers, so an empty cell in any column throws during loading.
        for (int i = 1; i < Info_Row; ++i)
        {
            data[i].num = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].rd_gold = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].rd_gem = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].rd_wp_a_c = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].rd_wp_s = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].rd_amror_a_c = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].rd_amror_s = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].re_crackOfMonster = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].totalCount = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
		}
	}
}

/// <summary>
/// Holds regular monster records, with the same 36-column layout as CSVMiddleBossTable stored as
/// tagMonsterRow.
/// </summary>
public class CSVMonsterTable
{
	public int Info_Row;
    public int Info_Col;
    public string[] strInfo_Col;
    public bool isregister = false;
	
    tagMonsterRow[] data;
	
	/// <summary>
	/// Loads the monster table from its fixed resource path during construction.
	/// </summary>
	public CSVMonsterTable()
    {
        string Resource_Path = "CSV/CSVMonsterTable";

        TextAsset txt = (TextAsset)Resources.Load(Resource_Path, typeof(TextAsset));

        register(txt.text);
    }

	/// <summary>
	/// Returns a copy or reference according to tagMonsterRow's kind. Index 0 and out-of-range
	/// values are logged first.
	/// </summary>
	public tagMonsterRow this [int in_Index]
    {
        get
        { 
			if(in_Index <= 0 || data.Length <= in_Index)
			{
				Debug.LogError("CSVMonsterTable");
				Debug.Break();
			}
            return data[in_Index];
        }
    }

	/// <summary>
	/// The parsing steps match CSVMiddleBossTable. Only the resource path and the record type
	/// differ.
	/// </summary>
	public void register(string in_LoadData)
    {
        bool result;
        DHCSVParser LoadParser = new DHCSVParser('\t');
        LoadParser.readTextString(in_LoadData);

        result = LoadParser.getFileRowCol(ref Info_Row, ref Info_Col);

        if (result == false)
            return;

        isregister = true;

        data = new tagMonsterRow[Info_Row];
        strInfo_Col = new string[Info_Col];

        for (int i = 0; i < Info_Col; ++i)
        {
            strInfo_Col[i] = LoadParser.getTok(0);
            LoadParser.getTok(0);
        }

        // The same field sequence as the middle-boss loop. A column change in one file does not
        // carry over to the other table's code.
        for (int i = 1; i < Info_Row; ++i)
        {
            data[i].monnum = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monname = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].monexpl = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].rewardcoin = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].normal_exp = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].hard_exp = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monhp = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monpdef = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monAttackDmg = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monhp2 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monpdef2 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monAttackDmg2 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monhp3 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monpdef3 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monAttackDmg3 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monhp4 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monpdef4 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monAttackDmg4 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monhp5 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monpdef5 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monAttackDmg5 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monhp6 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monpdef6 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monAttackDmg6 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monhp7 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monpdef7 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monAttackDmg7 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monhp8 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monpdef8 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monAttackDmg8 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monhp9 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monpdef9 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monAttackDmg9 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monhp10 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monpdef10 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].monAttackDmg10 = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
        }
	}
}

/// <summary>
/// Holds pet animation names. Each record has a number followed by one string per pet kind and one
/// for the player AI.
/// </summary>
public class CSVPetAnimationTable
{
	public int Info_Row;
    public int Info_Col;
    public string[] strInfo_Col;
    public bool isregister = false;
	
    tagPetAnimatoinRow[] data;
	
	/// <summary>
	/// Loads the pet animation table from its fixed resource path during construction.
	/// </summary>
	public CSVPetAnimationTable()
    {
        string Resource_Path = "CSV/CSVPetAnimationTable";

        TextAsset txt = (TextAsset)Resources.Load(Resource_Path, typeof(TextAsset));

        register(txt.text);
    }

	/// <summary>
	/// Valid indexes run from 1 to data.Length - 1. Slot 0 is never filled.
	/// </summary>
	public tagPetAnimatoinRow this [int in_Index]
    {
        get
        { 
			if(in_Index <= 0 || data.Length <= in_Index)
			{
				Debug.LogError("CSVPetAnimationTable");
				Debug.Break();
			}
            return data[in_Index];
        }
    }

	/// <summary>
	/// Reads 14 values per record: one integer, then 13 strings.
	/// </summary>
	public void register(string in_LoadData)
    {
        bool result;
        DHCSVParser LoadParser = new DHCSVParser('\t');
        LoadParser.readTextString(in_LoadData);

        result = LoadParser.getFileRowCol(ref Info_Row, ref Info_Col);

        if (result == false)
            return;

        isregister = true;

        data = new tagPetAnimatoinRow[Info_Row];
        strInfo_Col = new string[Info_Col];

        for (int i = 0; i < Info_Col; ++i)
        {
            strInfo_Col[i] = LoadParser.getTok(0);
            LoadParser.getTok(0);
        }

        // Only m_Num is parsed as a number. The animal columns and PlayerAiAnimation keep the raw
        // token text, including empty strings.
        for (int i = 1; i < Info_Row; ++i)
        {
            data[i].m_Num = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].Bear = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].Fox = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].Wolf = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].Crocodile = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].Lion = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].Rhinoceros = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].Crow = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].Eagle = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].Owl = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].Goat = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].Boar = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].Stag = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].PlayerAiAnimation = LoadParser.getTok(0);
            LoadParser.getTok(0);
		}
	}
}

/// <summary>
/// Holds pet level and required-experience pairs, one per data row.
/// </summary>
public class CSVPetExpTable
{
	public int Info_Row;
    public int Info_Col;
    public string[] strInfo_Col;
    public bool isregister = false;
	
    tagPetExpRow[] data;
	
	/// <summary>
	/// Loads the pet experience table from its fixed resource path during construction.
	/// </summary>
	public CSVPetExpTable()
    {
        string Resource_Path = "CSV/CSVPetExpTable";

        TextAsset txt = (TextAsset)Resources.Load(Resource_Path, typeof(TextAsset));

        register(txt.text);
    }

	/// <summary>
	/// An index here is a file row number, which is not necessarily the iLevel value stored in that
	/// row.
	/// </summary>
	public tagPetExpRow this [int in_Index]
    {
        get
        { 
			if(in_Index <= 0 || data.Length <= in_Index)
			{
				Debug.LogError("CSVPetExpTable");
				Debug.Break();
			}
            return data[in_Index];
        }
    }

	/// <summary>
	/// Reads two integer values per record.
	/// </summary>
	public void register(string in_LoadData)
    {
        bool result;
        DHCSVParser LoadParser = new DHCSVParser('\t');
        LoadParser.readTextString(in_LoadData);

        result = LoadParser.getFileRowCol(ref Info_Row, ref Info_Col);

        if (result == false)
            return;

        isregister = true;

        data = new tagPetExpRow[Info_Row];
        strInfo_Col = new string[Info_Col];

        for (int i = 0; i < Info_Col; ++i)
        {
            strInfo_Col[i] = LoadParser.getTok(0);
            LoadParser.getTok(0);
        }

        // Both columns go through int.Parse with the current culture, so each cell must be a plain
        // integer.
        for (int i = 1; i < Info_Row; ++i)
        {
            data[i].iLevel = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].fNeedExp = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
		}
	}
}

/// <summary>
/// Holds a pet list loaded from the attack-variant asset. Each record has an ID, a UI prefab name
/// and three multiplier-style stat values.
/// </summary>
public class CSVPetListTB_Atk_Info
{
	public int Info_Row;
    public int Info_Col;
    public string[] strInfo_Col;
    public bool isregister = false;
	
    tagPetListRow[] data;
	
	/// <summary>
	/// Loads the attack-variant pet list from its fixed resource path during construction.
	/// </summary>
	public CSVPetListTB_Atk_Info()
    {
        string Resource_Path = "CSV/CSVPetListTable_atk";

        TextAsset txt = (TextAsset)Resources.Load(Resource_Path, typeof(TextAsset));

        register(txt.text);
    }

	/// <summary>
	/// The log text is shared by all three pet list classes, so the message alone does not say
	/// which table failed.
	/// </summary>
	public tagPetListRow this [int in_Index]
    {
        get
        { 
			if(in_Index <= 0 || data.Length <= in_Index)
			{
				Debug.LogError("CSVPetListTable"+in_Index);
				Debug.Break();
			}
            return data[in_Index];
        }
    }

	/// <summary>
	/// Reads five values per record: an integer ID, a string name and three floats.
	/// </summary>
	public void register(string in_LoadData)
    {
        bool result;
        DHCSVParser LoadParser = new DHCSVParser('\t');
        LoadParser.readTextString(in_LoadData);

        result = LoadParser.getFileRowCol(ref Info_Row, ref Info_Col);

        if (result == false)
            return;

        isregister = true;

        data = new tagPetListRow[Info_Row];
        strInfo_Col = new string[Info_Col];

        for (int i = 0; i < Info_Col; ++i)
        {
            strInfo_Col[i] = LoadParser.getTok(0);
            LoadParser.getTok(0);
        }

        // The three stat columns are parsed with float.Parse under the invariant culture.
        for (int i = 1; i < Info_Row; ++i)
        {
            // guId uses int.Parse with the current culture, while the three stat columns after it
            // are read as floats.
            data[i].guId = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].Ui_Prefabe_Name = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].Ability_AtkUp = float.Parse(LoadParser.getTok(0), CultureInfo.InvariantCulture);
            LoadParser.getTok(0);
            data[i].Ablilty_DefUp = float.Parse(LoadParser.getTok(0), CultureInfo.InvariantCulture);
            LoadParser.getTok(0);
            data[i].Ablilty_HPUp = float.Parse(LoadParser.getTok(0), CultureInfo.InvariantCulture);
            LoadParser.getTok(0);
		}
	}
}
/// <summary>
/// The same layout and parsing as CSVPetListTB_Atk_Info, loaded from the defense-variant asset into
/// tagPetListRow records.
/// </summary>
public class CSVPetListTB_Def_Info
{
	public int Info_Row;
    public int Info_Col;
    public string[] strInfo_Col;
    public bool isregister = false;
	
    tagPetListRow[] data;
	
	/// <summary>
	/// Only the resource path sets this class apart from the other two pet list loaders.
	/// </summary>
	public CSVPetListTB_Def_Info()
    {
        string Resource_Path = "CSV/CSVPetListTable_def";

        TextAsset txt = (TextAsset)Resources.Load(Resource_Path, typeof(TextAsset));

        register(txt.text);
    }

	/// <summary>
	/// Rejects index 0 and out-of-range values the same way as the other pet list tables.
	/// </summary>
	public tagPetListRow this [int in_Index]
    {
        get
        { 
			if(in_Index <= 0 || data.Length <= in_Index)
			{
				Debug.LogError("CSVPetListTable"+in_Index);
				Debug.Break();
			}
            return data[in_Index];
        }
    }

	/// <summary>
	/// A change to the column order must be made in all three pet list register methods, because
	/// each reads the same fields independently.
	/// </summary>
	public void register(string in_LoadData)
    {
        bool result;
        DHCSVParser LoadParser = new DHCSVParser('\t');
        LoadParser.readTextString(in_LoadData);

        result = LoadParser.getFileRowCol(ref Info_Row, ref Info_Col);

        if (result == false)
            return;

        isregister = true;

        data = new tagPetListRow[Info_Row];
        strInfo_Col = new string[Info_Col];

        for (int i = 0; i < Info_Col; ++i)
        {
            strInfo_Col[i] = LoadParser.getTok(0);
            LoadParser.getTok(0);
        }

        for (int i = 1; i < Info_Row; ++i)
        {
            data[i].guId = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].Ui_Prefabe_Name = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].Ability_AtkUp = float.Parse(LoadParser.getTok(0), CultureInfo.InvariantCulture);
            LoadParser.getTok(0);
            data[i].Ablilty_DefUp = float.Parse(LoadParser.getTok(0), CultureInfo.InvariantCulture);
            LoadParser.getTok(0);
            data[i].Ablilty_HPUp = float.Parse(LoadParser.getTok(0), CultureInfo.InvariantCulture);
            LoadParser.getTok(0);
		}
	}
}
/// <summary>
/// The same layout and parsing as the other pet list classes, loaded from the HP-variant asset.
/// </summary>
public class CSVPetListTB_Hp_Info
{
	public int Info_Row;
    public int Info_Col;
    public string[] strInfo_Col;
    public bool isregister = false;
	
    tagPetListRow[] data;
	
	/// <summary>
	/// Loads the HP-variant pet list from its fixed resource path during construction.
	/// </summary>
	public CSVPetListTB_Hp_Info()
    {
        string Resource_Path = "CSV/CSVPetListTable_hp";

        TextAsset txt = (TextAsset)Resources.Load(Resource_Path, typeof(TextAsset));

        register(txt.text);
    }

	public tagPetListRow this [int in_Index]
    {
        get
        { 
			if(in_Index <= 0 || data.Length <= in_Index)
			{
				Debug.LogError("CSVPetListTable"+in_Index);
				Debug.Break();
			}
            return data[in_Index];
        }
    }

	/// <summary>
	/// The parsing steps are the same as CSVPetListTB_Atk_Info.register: header names first, then
	/// five values per record from row 1 onward.
	/// </summary>
	public void register(string in_LoadData)
    {
        bool result;
        DHCSVParser LoadParser = new DHCSVParser('\t');
        LoadParser.readTextString(in_LoadData);

        result = LoadParser.getFileRowCol(ref Info_Row, ref Info_Col);

        if (result == false)
            return;

        isregister = true;

        data = new tagPetListRow[Info_Row];
        strInfo_Col = new string[Info_Col];

        for (int i = 0; i < Info_Col; ++i)
        {
            strInfo_Col[i] = LoadParser.getTok(0);
            LoadParser.getTok(0);
        }

        for (int i = 1; i < Info_Row; ++i)
        {
            data[i].guId = int.Parse(LoadParser.getTok(0));
            LoadParser.getTok(0);
            data[i].Ui_Prefabe_Name = LoadParser.getTok(0);
            LoadParser.getTok(0);
            data[i].Ability_AtkUp = float.Parse(LoadParser.getTok(0), CultureInfo.InvariantCulture);
            LoadParser.getTok(0);
            data[i].Ablilty_DefUp = float.Parse(LoadParser.getTok(0), CultureInfo.InvariantCulture);
            LoadParser.getTok(0);
            data[i].Ablilty_HPUp = float.Parse(LoadParser.getTok(0), CultureInfo.InvariantCulture);
            LoadParser.getTok(0);
		}
	}
}
