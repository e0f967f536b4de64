/// <summary>
/// Looks up stat numbers for the player and for enemies in tables loaded from CSV and held in
/// DHGlobal.s_ScriptCSVPool. The player getters read one DungeonLevelTable row, chosen by the
/// shared game level. The nine enemy getters return HP, defense and attack for regular monsters,
/// middle bosses and champ bosses, and all of them make the same choice of column. In
/// EXPLORE_FOR_PET mode the saved ExploreLv value picks the column, and chapter and hard mode are
/// ignored. In any other mode the chapter, plus the hard-mode flag for chapters 1 to 5, picks one
/// of ten numbered columns. Nothing is cached in this class, so each call reads the global state
/// and tables as they are at that moment.
/// </summary>
public class DHGameBalance
{
    #region PLAYER
    /// <summary>
    /// Indexes DungeonLevelTable with the singleton's m_iGameLevel on every call, so a change to
    /// m_iGameLevel shows up on the next call. The other player getters below read different fields
    /// of that same row.
    /// </summary>
    public static int GetAtkLv()
    {
        return DHGlobal.s_ScriptCSVPool.DungeonLevelTable[SingltonBase<DHGlobal>.Instance.m_iGameLevel].Lv_Atk;
    }
    /// <summary>
    /// Same row lookup as GetAtkLv, returning the Lv_Def field instead.
    /// </summary>
    public static int GetDefLv()
    {
        return DHGlobal.s_ScriptCSVPool.DungeonLevelTable[SingltonBase<DHGlobal>.Instance.m_iGameLevel].Lv_Def;
    }
    /// <summary>
    /// Same row lookup as GetAtkLv, returning the Lv_Hp field of the current level's row.
    /// </summary>
    public static int GetHpLevel()
    {
        return DHGlobal.s_ScriptCSVPool.DungeonLevelTable[SingltonBase<DHGlobal>.Instance.m_iGameLevel].Lv_Hp;
    }
    /// <summary>
    /// Reads LV_Exp (capital V, unlike the Lv_ fields above) from the current level's row.
    /// </summary>
    public static int GetEXP()
    {
        return DHGlobal.s_ScriptCSVPool.DungeonLevelTable[SingltonBase<DHGlobal>.Instance.m_iGameLevel].LV_Exp;
    }
    /// <summary>
    /// Differs from GetEXP only in the field it reads: LV_Middle_Exp instead of LV_Exp.
    /// </summary>
    public static int GetBossEXP()
    {
        return DHGlobal.s_ScriptCSVPool.DungeonLevelTable[SingltonBase<DHGlobal>.Instance.m_iGameLevel].LV_Middle_Exp;
    }
    #endregion

    #region MONSTER
    /// <summary>
    /// Picks a regular monster's HP from its MonsterTable row. The row index is the numeric value
    /// of InMonterType, so the order of the MONSTER enum must match the row order of the table. The
    /// column is chosen first by mode, then by chapter, then by hard mode, as traced in the steps
    /// below.
    /// </summary>
    public static int GetAddHPByChapter_Monster(int InCurrentChapter, MONSTER InMonterType)
    {
        // The explore-mode check comes first and every branch of its switch returns. In that mode,
        // InCurrentChapter and m_bHardMode therefore never affect the result.
        if (DHGlobal.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
        {
            // Writes the current game level to the Unity console on every explore-mode HP lookup.
            // Of the getters in this class, only this one logs.
            UnityEngine.Debug.Log("DHGlobal.Instance.m_iGameLevel:" + DHGlobal.Instance.m_iGameLevel);
            // The explore level is read from TPlayerPrefs under the key ExploreLv, with 0 passed
            // as the default, so a missing value falls into the lowest tier.
            int explore_lv = TPlayerPrefs.GetInt("ExploreLv", 0);
            // Explore levels share columns in pairs from column 5 upward, except that 0 through 2
            // all share the first tier. For example, ExploreLv 4 yields monhp6 and ExploreLv 9
            // yields monhp9.
            switch (explore_lv)
            {
                case 0:
                case 1:
                case 2: return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monhp5;
                case 3:
                case 4: return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monhp6;
                case 5:
                case 6: return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monhp7;
                case 7:
                case 8: return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monhp8;
                case 9:
                case 10: return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monhp9;
                // Any value outside 0 to 10, negatives included, lands here and gets the top
                // column, monhp10.
                default: return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monhp10;
            }
        }
        // Outside explore mode the chapter picks the column. Hard mode only matters for chapters 1
        // to 5, where it raises the column suffix by five.
        switch (InCurrentChapter)
        {
            case 1:
                // In hard mode, chapter 1 reads monhp6, which is the same column chapter 6 reads
                // in either mode. In normal mode, chapter 1 reads the unnumbered base column
                // monhp.
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monhp6;
                else
                    return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monhp;
            // Chapter 2 follows the same shift: monhp2 in normal mode, monhp7 in hard mode.
            case 2:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monhp7;
                else
                    return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monhp2;
            case 3:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monhp8;
                else
                    return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monhp3;
            case 4:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monhp9;
                else
                    return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monhp4;
            // In hard mode, chapter 5 reaches monhp10, the highest column. This is the same value
            // that chapter 10 and explore levels above 10 return.
            case 5:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monhp10;
                else
                    return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monhp5;
            // From chapter 6 on, the chapter number is the column suffix and m_bHardMode is not
            // checked, so hard and normal play give the same HP.
            case 6:
                return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monhp6;
            case 7:
                return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monhp7;
            case 8:
                return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monhp8;
            case 9:
                return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monhp9;
            case 10:
                return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monhp10;
            // Chapter 0, negative chapters and anything above 10 fall back to the base column
            // monhp, whatever the hard-mode flag. For example, chapter 11 returns the same value
            // as normal chapter 1.
            default:
                return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monhp;
        }
    }
    /// <summary>
    /// Applies the same selection rules as the HP getter to the monpdef columns of the monster's
    /// MonsterTable row. Unlike the HP getter, it writes no log.
    /// </summary>
    public static int GetAddDefByChapter_Monster(int InCurrentChapter, MONSTER InMonterType)
    {
        if (DHGlobal.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
        {
            // ExploreLv is read again on each call rather than kept in this class, so every getter
            // sees the value stored at the time of the call.
            int explore_lv = TPlayerPrefs.GetInt("ExploreLv", 0);
            switch (explore_lv)
            {
                case 0:
                case 1:
                case 2: return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monpdef5;
                case 3:
                case 4: return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monpdef6;
                case 5:
                case 6: return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monpdef7;
                case 7:
                case 8: return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monpdef8;
                case 9:
                case 10: return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monpdef9;
                default: return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monpdef10;
            }
        }
        // Example: chapter 4 with m_bHardMode set returns monpdef9, and with the flag clear it
        // returns monpdef4.
        switch (InCurrentChapter)
        {
            case 1:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monpdef6;
                else
                    return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monpdef;
            case 2:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monpdef7;
                else
                    return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monpdef2;
            case 3:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monpdef8;
                else
                    return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monpdef3;
            case 4:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monpdef9;
                else
                    return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monpdef4;
            case 5:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monpdef10;
                else
                    return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monpdef5;
            // Chapters 6 to 10 read monpdef6 to monpdef10 directly and ignore the hard-mode flag.
            case 6:
                return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monpdef6;
            case 7:
                return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monpdef7;
            case 8:
                return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monpdef8;
            case 9:
                return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monpdef9;
            case 10:
                return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monpdef10;
            // Chapters outside 1 to 10 use the base monpdef column.
            default:
                return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monpdef;
        }
    }
    /// <summary>
    /// The attack counterpart uses the same mode, chapter and hard-mode rules, reading the
    /// monAttackDmg columns of the MonsterTable row.
    /// </summary>
    public static int GetAddAtkByChapter_Monster(int InCurrentChapter, MONSTER InMonterType)
    {
        if (DHGlobal.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
        {
            int explore_lv = TPlayerPrefs.GetInt("ExploreLv", 0);
            // Example: ExploreLv 6 falls in the 5 to 6 tier and returns monAttackDmg7.
            switch (explore_lv)
            {
                case 0:
                case 1:
                case 2: return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monAttackDmg5;
                case 3:
                case 4: return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monAttackDmg6;
                case 5:
                case 6: return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monAttackDmg7;
                case 7:
                case 8: return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monAttackDmg8;
                case 9:
                case 10: return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monAttackDmg9;
                default: return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monAttackDmg10;
            }
        }
        // In normal mode, chapters 1 to 5 use monAttackDmg and monAttackDmg2 through
        // monAttackDmg5. In hard mode the same chapters use monAttackDmg6 through monAttackDmg10.
        switch (InCurrentChapter)
        {
            case 1:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monAttackDmg6;
                else
                    return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monAttackDmg;
            case 2:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monAttackDmg7;
                else
                    return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monAttackDmg2;
            case 3:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monAttackDmg8;
                else
                    return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monAttackDmg3;
            case 4:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monAttackDmg9;
                else
                    return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monAttackDmg4;
            case 5:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monAttackDmg10;
                else
                    return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monAttackDmg5;
            // Because chapters 6 to 10 read their own numbered column directly, hard chapter 1 and
            // chapter 6 yield identical attack.
            case 6:
                return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monAttackDmg6;
            case 7:
                return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monAttackDmg7;
            case 8:
                return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monAttackDmg8;
            case 9:
                return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monAttackDmg9;
            case 10:
                return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monAttackDmg10;
            // An unmatched chapter, such as 0, returns the base monAttackDmg column.
            default:
                return (DHGlobal.s_ScriptCSVPool.MonsterTable[(int)InMonterType]).monAttackDmg;
        }
    }
    #endregion

    #region MIDDLE BOSS
    /// <summary>
    /// Returns middle-boss HP from MiddleBossTable, using the same rules as the regular-monster
    /// getters. The row index is the numeric value of the MIDDLE_BOSS enum. This getter does not
    /// log the game level.
    /// </summary>
    public static int GetAddHPByChapter_MiddleBoss(int InCurrentChapter, MIDDLE_BOSS InMonterType)
    {
        if (DHGlobal.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
        {
            // Example: with ExploreLv saved as 0, or absent so the default 0 is used, this returns
            // monhp5 of the boss row.
            int explore_lv = TPlayerPrefs.GetInt("ExploreLv", 0);
            switch (explore_lv)
            {
                case 0:
                case 1:
                case 2: return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monhp5;
                case 3:
                case 4: return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monhp6;
                case 5:
                case 6: return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monhp7;
                case 7:
                case 8: return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monhp8;
                case 9:
                case 10: return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monhp9;
                default: return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monhp10;
            }
        }
        // Example: chapter 2 returns monhp7 in hard mode and monhp2 otherwise.
        switch (InCurrentChapter)
        {
            case 1:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monhp6;
                else
                    return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monhp;
            case 2:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monhp7;
                else
                    return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monhp2;
            case 3:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monhp8;
                else
                    return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monhp3;
            case 4:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monhp9;
                else
                    return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monhp4;
            case 5:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monhp10;
                else
                    return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monhp5;
            // For chapters 6 to 10, the result does not depend on hard mode.
            case 6:
                return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monhp6;
            case 7:
                return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monhp7;
            case 8:
                return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monhp8;
            case 9:
                return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monhp9;
            case 10:
                return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monhp10;
            // Chapters outside 1 to 10 drop to the base monhp column.
            default:
                return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monhp;
        }
    }
    /// <summary>
    /// Returns middle-boss defense from the monpdef columns of the MiddleBossTable row, under the
    /// shared mode, chapter and hard-mode rules.
    /// </summary>
    public static int GetAddDefByChapter_MiddleBoss(int InCurrentChapter, MIDDLE_BOSS InMonterType)
    {
        if (DHGlobal.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
        {
            int explore_lv = TPlayerPrefs.GetInt("ExploreLv", 0);
            switch (explore_lv)
            {
                case 0:
                case 1:
                case 2: return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monpdef5;
                case 3:
                case 4: return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monpdef6;
                case 5:
                case 6: return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monpdef7;
                case 7:
                case 8: return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monpdef8;
                case 9:
                case 10: return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monpdef9;
                // An ExploreLv above 10 or below 0 gets monpdef10.
                default: return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monpdef10;
            }
        }
        switch (InCurrentChapter)
        {
            case 1:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monpdef6;
                else
                    return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monpdef;
            case 2:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monpdef7;
                else
                    return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monpdef2;
            case 3:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monpdef8;
                else
                    return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monpdef3;
            case 4:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monpdef9;
                else
                    return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monpdef4;
            case 5:
                // Hard chapter 5 and chapter 10 both land on monpdef10.
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monpdef10;
                else
                    return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monpdef5;
            case 6:
                return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monpdef6;
            case 7:
                return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monpdef7;
            case 8:
                return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monpdef8;
            case 9:
                return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monpdef9;
            case 10:
                return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monpdef10;
            // The base monpdef column is the fallback for any other chapter number.
            default:
                return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monpdef;
        }
    }
    /// <summary>
    /// Returns middle-boss attack from the monAttackDmg columns of MiddleBossTable, following the
    /// same rules as the other enemy getters.
    /// </summary>
    public static int GetAddAtkByChapter_MiddleBoss(int InCurrentChapter, MIDDLE_BOSS InMonterType)
    {
        if (DHGlobal.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
        {
            int explore_lv = TPlayerPrefs.GetInt("ExploreLv", 0);
            switch (explore_lv)
            {
                case 0:
                case 1:
                // Explore levels 0 to 2 start at monAttackDmg5, so explore mode never reads the
                // columns below 5.
                case 2: return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monAttackDmg5;
                case 3:
                case 4: return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monAttackDmg6;
                case 5:
                case 6: return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monAttackDmg7;
                case 7:
                case 8: return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monAttackDmg8;
                case 9:
                case 10: return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monAttackDmg9;
                default: return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monAttackDmg10;
            }
        }
        // Example trace: chapter 7 in hard mode skips the flag entirely and returns monAttackDmg7.
        switch (InCurrentChapter)
        {
            case 1:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monAttackDmg6;
                else
                    return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monAttackDmg;
            case 2:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monAttackDmg7;
                else
                    return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monAttackDmg2;
            case 3:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monAttackDmg8;
                else
                    return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monAttackDmg3;
            case 4:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monAttackDmg9;
                else
                    return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monAttackDmg4;
            case 5:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monAttackDmg10;
                else
                    return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monAttackDmg5;
            case 6:
                return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monAttackDmg6;
            case 7:
                return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monAttackDmg7;
            case 8:
                return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monAttackDmg8;
            case 9:
                return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monAttackDmg9;
            case 10:
                return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monAttackDmg10;
            default:
                // Unlisted chapters return the base monAttackDmg column.
                return (DHGlobal.s_ScriptCSVPool.MiddleBossTable[(int)InMonterType]).monAttackDmg;
        }
    }
    #endregion

    #region CHAMP BOSS
    /// <summary>
    /// Returns champion-boss HP from ChampBossTable, indexed by the numeric value of the CHAMP_BOSS
    /// enum. The explore tiers and the chapter mapping match those of the other enemy getters.
    /// </summary>
    public static int GetAddHPByChapter_ChampBoss(int InCurrentChapter, CHAMP_BOSS InMonterType)
    {
        if (DHGlobal.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
        {
            int explore_lv = TPlayerPrefs.GetInt("ExploreLv", 0);
            // Example: ExploreLv 10 is paired with 9 and returns monhp9, while 11 falls to the
            // default and returns monhp10.
            switch (explore_lv)
            {
                case 0:
                case 1:
                case 2: return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monhp5;
                case 3:
                case 4: return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monhp6;
                case 5:
                case 6: return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monhp7;
                case 7:
                case 8: return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monhp8;
                case 9:
                case 10: return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monhp9;
                default: return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monhp10;
            }
        }
        // Example: chapter 3 returns monhp8 in hard mode and monhp3 in normal mode.
        switch (InCurrentChapter)
        {
            case 1:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monhp6;
                else
                    return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monhp;
            case 2:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monhp7;
                else
                    return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monhp2;
            case 3:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monhp8;
                else
                    return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monhp3;
            case 4:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monhp9;
                else
                    return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monhp4;
            case 5:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monhp10;
                else
                    return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monhp5;
            // For chapters 6 to 10, the chapter number alone picks the HP column.
            case 6:
                return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monhp6;
            case 7:
                return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monhp7;
            case 8:
                return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monhp8;
            case 9:
                return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monhp9;
            case 10:
                return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monhp10;
            default:
                // Any chapter outside 1 to 10 reads the base monhp column, even with hard mode
                // set.
                return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monhp;
        }
    }
    /// <summary>
    /// Returns champion-boss defense from the monpdef columns of the ChampBossTable row, using the
    /// shared selection rules.
    /// </summary>
    public static int GetAddDefByChapter_ChampBoss(int InCurrentChapter, CHAMP_BOSS InMonterType)
    {
        if (DHGlobal.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
        {
            int explore_lv = TPlayerPrefs.GetInt("ExploreLv", 0);
            // This uses the same two-level tiers as the other explore lookups, with 0 to 2 mapped
            // to monpdef5 and above 10 mapped to monpdef10.
            switch (explore_lv)
            {
                case 0:
                case 1:
                case 2: return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monpdef5;
                case 3:
                case 4: return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monpdef6;
                case 5:
                case 6: return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monpdef7;
                case 7:
                case 8: return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monpdef8;
                case 9:
                case 10: return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monpdef9;
                default: return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monpdef10;
            }
        }
        // Example: chapter 1 returns monpdef6 in hard mode and monpdef otherwise.
        switch (InCurrentChapter)
        {
            case 1:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monpdef6;
                else
                    return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monpdef;
            case 2:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monpdef7;
                else
                    return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monpdef2;
            case 3:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monpdef8;
                else
                    return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monpdef3;
            case 4:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monpdef9;
                else
                    return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monpdef4;
            case 5:
                if (DHGlobal.Instance.m_bHardMode)
                    return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monpdef10;
                else
                    return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monpdef5;
            case 6:
                return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monpdef6;
            case 7:
                return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monpdef7;
            case 8:
                return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monpdef8;
            case 9:
                return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monpdef9;
            case 10:
                return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monpdef10;
            default:
                // Out-of-range chapters fall back to the base monpdef column.
                return (DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monpdef;
        }
    }
    /// <summary>
    /// Returns champion-boss attack under the same rules, but each monAttackDmg field is passed
    /// through an explicit (int) conversion before it is returned. The ChampBossTable attack fields
    /// may therefore be of a type other than int. If they are floating point, the fraction is
    /// dropped toward zero, so 12.9 becomes 12.
    /// </summary>
    public static int GetAddAtkByChapter_ChampBoss(int InCurrentChapter, CHAMP_BOSS InMonterType)
    {
        if (DHGlobal.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
        {
            int explore_lv = TPlayerPrefs.GetInt("ExploreLv", 0);
            switch (explore_lv)
            {
                case 0:
                case 1:
                // Example: ExploreLv 2 shares the first tier and returns monAttackDmg5, converted
                // to int.
                case 2: return (int)(DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monAttackDmg5;
                case 3:
                case 4: return (int)(DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monAttackDmg6;
                case 5:
                case 6: return (int)(DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monAttackDmg7;
                case 7:
                case 8: return (int)(DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monAttackDmg8;
                case 9:
                case 10: return (int)(DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monAttackDmg9;
                default: return (int)(DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monAttackDmg10;
            }
        }
        // Outside explore mode, a hard-mode chapter from 1 to 5 reads the column five higher than
        // its normal-mode column, again converted with (int).
        switch (InCurrentChapter)
        {
            case 1:
                if (DHGlobal.Instance.m_bHardMode)
                    return (int)(DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monAttackDmg6;
                else
                    return (int)(DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monAttackDmg;
            case 2:
                if (DHGlobal.Instance.m_bHardMode)
                    return (int)(DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monAttackDmg7;
                else
                    return (int)(DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monAttackDmg2;
            case 3:
                if (DHGlobal.Instance.m_bHardMode)
                    return (int)(DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monAttackDmg8;
                else
                    return (int)(DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monAttackDmg3;
            case 4:
                if (DHGlobal.Instance.m_bHardMode)
                    return (int)(DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monAttackDmg9;
                else
                    return (int)(DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monAttackDmg4;
            case 5:
                if (DHGlobal.Instance.m_bHardMode)
                    return (int)(DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monAttackDmg10;
                else
                    return (int)(DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monAttackDmg5;
            case 6:
                // Chapters 6 to 10 ignore m_bHardMode and read their own numbered attack column.
                return (int)(DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monAttackDmg6;
            case 7:
                return (int)(DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monAttackDmg7;
            case 8:
                return (int)(DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monAttackDmg8;
            case 9:
                return (int)(DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monAttackDmg9;
            case 10:
                return (int)(DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monAttackDmg10;
            default:
                // Chapter 0, negatives and values above 10 all return the converted base
                // monAttackDmg column.
                return (int)(DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)InMonterType]).monAttackDmg;
        }
    }
    #endregion
}
