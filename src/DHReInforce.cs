/*
 * Works out equipment reinforcement values: grade steps, material costs, stat bonuses, sprite
 * names and colours. It also reads and writes each item's grade, strong level and experience.
 * Every per-part reader and writer takes a bool that picks the store. True means the equipped
 * item, kept in TPlayerPrefs under keys of the form "W_<part>_<field>". False means an inventory
 * item, found in the current player's entry of the DHGlobal slot list by slot index. Readers and
 * writers use the same key prefixes and the same lists, so a value written by SetEquipmentLevel or
 * SetEquipmentClassUp is what GetEquipmentLevel or GetEquipmentClass return next. Costs and
 * bonuses come from the shared DHGlobal singleton and its CSV tables, which must be filled before
 * these methods run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

// 강화에 사용되어지는 결과 값들의 저장을 위해
public class DHReInforce
{
    public static bool g_bAttachEquip;

    /// <summary>
    /// Steps a grade one rank up along C → B → A → S → SS → SSS. It is a pure mapping with no
    /// stored state, so calling it twice steps twice, and callers must persist the result
    /// themselves.
    /// </summary>
    public static eItemClass GetNextGrade(eItemClass InCurrentGrade)
    {
        switch (InCurrentGrade)
        {
            // A promotes to S, not to a rank between them. The ladder's order is C, B, A, S, SS,
            // SSS, which is not the enum's declaration order.
            case eItemClass.A:
                return eItemClass.S;
            case eItemClass.B:
                return eItemClass.A;
            case eItemClass.C:
                return eItemClass.B;
            // S steps to SS. GetStrongValue, GetSprClassName and GetLevelColor have no SS case, so
            // after this promotion they return 0, null and the default gray respectively.
            case eItemClass.S:
                return eItemClass.SS;
            case eItemClass.SS:
                return eItemClass.SSS;
            // SSS maps to itself, so the top grade saturates: GetNextGrade(SSS) is SSS no matter
            // how many times it is applied.
            case eItemClass.SSS:
                return eItemClass.SSS;
            // Any value outside the six ladder grades, such as SKY_BLUE, comes back unchanged
            // rather than being forced onto the ladder.
            default:
                return InCurrentGrade;
        }
    }

    /// <summary>
    /// Steps a grade one rank down. It inverts GetNextGrade for B through SS. Back(Next(SSS)) gives
    /// SS, because Next saturates at SSS while Back always steps down.
    /// </summary>
    public static eItemClass GetBackGrade(eItemClass InCurrentGrade)
    {
        switch (InCurrentGrade)
        {
            case eItemClass.A:
                return eItemClass.B;
            case eItemClass.B:
                return eItemClass.C;
            case eItemClass.S:
                return eItemClass.A;
            case eItemClass.SS:
                return eItemClass.S;
            case eItemClass.SSS:
                return eItemClass.SS;
            // C has no case and lands here, so C is the floor and GetBackGrade(C) returns C.
            // SKY_BLUE and other values also come back untouched.
            default:
                return InCurrentGrade;
        }
    }

    /// <summary>
    /// Returns a random 15%–25% share of the given ability, rounded to one decimal place. For
    /// example, ability 37 with a drawn rate of 0.173 gives 6.401, which becomes "6.4" and then
    /// 6.4f. An ability of 0 always yields 0.
    /// </summary>
    public static float GetAfterAbility(float ablity)
    {
        // Unity's float overload of Random.Range can return either end, so the rate lies in the
        // closed range 0.15 to 0.25. Ability 100 therefore gives a result between 15.0 and 25.0.
        float fRate = UnityEngine.Random.Range(0.15f, 0.25f);
        float fResult = ablity * fRate;

        // The "#0.0" format keeps at least one integer digit and exactly one decimal, so 0.46
        // becomes "0.5". Formatting and parsing both use the current culture, so the decimal
        // separator round-trips consistently.
        string strResult = string.Format("{0:#0.0}", fResult);
        // Parsing the formatted text back to float is what applies the rounding; the returned
        // value carries the one-decimal value, not the raw product.
        float fValue = (float)float.Parse(strResult);
        return fValue;
    }

    /// <summary>
    ///  필요 골드 계산(재료 의 농도에 따른 가격 기준임)
    /// </summary>
    public static int GetReinForceNeedGold()
    {
        // Gold cost is twice the summed Price of every PartsItem in the shared fMountOfExpArr. For
        // example, materials priced 300 and 200 cost (300 + 200) × 2 = 1000 gold. The list is read
        // live, so the result changes whenever another part of the program edits it.
        int iResult = 0;
        // An empty material list skips the loop and returns 0, so no materials means no gold cost.
        if (SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count > 0)
        {
            foreach (PartsItem tempPartsItem in SingltonBase<DHGlobal>.Instance.fMountOfExpArr)
            {
                // Each entry counts separately, so the same item added twice doubles its
                // contribution. The sum is plain int arithmetic with no bound check.
                iResult += tempPartsItem.Price * 2;
            }
        }
        else
        {
            // The assignment inside the return just yields 0. Both branches end with the same
            // value an empty loop would give.
            return iResult = 0;
        }
        return iResult;
    }


    /// <summary>
    /// Green stone cost comes from the same doubled price sum. It is integer-divided by 750 and
    /// then 1 is added, giving a minimum of 1 stone whenever at least one material is selected.
    /// </summary>
    public static int GetReInforceNeedGreenStone()
    {
        // 필요 그린스톤 계산
        int iResult = 0;
        int iReagentsPrice = 0;
        // With no materials this returns 0 rather than 1. The +1 floor applies only after the
        // check passes.
        if (SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count > 0)
        {
            foreach (PartsItem tempPartsItem in SingltonBase<DHGlobal>.Instance.fMountOfExpArr)
            {
                iReagentsPrice += tempPartsItem.Price * 2;
            }
        }
        else
        {
            return iResult = 0;
        }
        // Integer division truncates. A doubled sum of 749 gives 0 + 1 = 1 stone, 1000 gives 1 + 1
        // = 2, and 1500 gives 2 + 1 = 3.
        iResult = iReagentsPrice / 750 + 1;
        return iResult;
    }
    /// <summary>
    /// Table-driven gold cost: takes row level + 1 of ReInfoceLevelInfo and returns the column
    /// named for the grade. Strong level 0 reads row 1, and level 4 reads row 5. The table must
    /// hold a row for every level a caller can pass plus one.
    /// </summary>
    public static int GetReInforceNeedGold(eItemClass InItemClass, int level)
    {
        switch (InItemClass)
        {
            case eItemClass.A:
            {
                // Each case builds its own temp in a braced block, so the same local name can
                // repeat across cases without a redeclaration error.
                tagStringLvRow temp = DHGlobal.s_ScriptCSVPool.ReInfoceLevelInfo[level + 1];
                return temp.fA;
            }

            case eItemClass.B:
            {
                tagStringLvRow temp = DHGlobal.s_ScriptCSVPool.ReInfoceLevelInfo[level + 1];
                return temp.fB;
            }

            case eItemClass.C:
            {
                tagStringLvRow temp = DHGlobal.s_ScriptCSVPool.ReInfoceLevelInfo[level + 1];
                return temp.fC;
            }

            case eItemClass.S:
            {
                tagStringLvRow temp = DHGlobal.s_ScriptCSVPool.ReInfoceLevelInfo[level + 1];
                return temp.fS;
            }

            // SS and SSS have their own columns here (fSS, fSSS), unlike GetStrongValue, which has
            // no rows for them.
            case eItemClass.SS:
            {
                tagStringLvRow temp = DHGlobal.s_ScriptCSVPool.ReInfoceLevelInfo[level + 1];
                return temp.fSS;
            }
            case eItemClass.SSS:
            {
                tagStringLvRow temp = DHGlobal.s_ScriptCSVPool.ReInfoceLevelInfo[level + 1];
                return temp.fSSS;
            }

            // Grades outside the six handled ones, such as SKY_BLUE, are charged at the C column
            // of the same row.
            default:
                return DHGlobal.s_ScriptCSVPool.ReInfoceLevelInfo[level + 1].fC;
        }
    }

    /// <summary>
    /// Green stone counterpart of the graded gold lookup. It reads the same row level + 1 but the
    /// SP_ columns, so both costs for one reinforcement come from the same table row.
    /// </summary>
    public static int GetReInforceNeedGreenStone(eItemClass InItemClass, int level)
    {
        switch (InItemClass)
        {
            case eItemClass.A:
            {
                tagStringLvRow temp = DHGlobal.s_ScriptCSVPool.ReInfoceLevelInfo[level + 1];
                return temp.SP_A;
            }

            case eItemClass.B:
            {
                tagStringLvRow temp = DHGlobal.s_ScriptCSVPool.ReInfoceLevelInfo[level + 1];
                return temp.SP_B;
            }

            case eItemClass.C:
            {
                tagStringLvRow temp = DHGlobal.s_ScriptCSVPool.ReInfoceLevelInfo[level + 1];
                return temp.SP_C;
            }

            case eItemClass.S:
            {
                tagStringLvRow temp = DHGlobal.s_ScriptCSVPool.ReInfoceLevelInfo[level + 1];
                return temp.SP_S;
            }

            case eItemClass.SS:
            {
                tagStringLvRow temp = DHGlobal.s_ScriptCSVPool.ReInfoceLevelInfo[level + 1];
                return temp.SP_SS;
            }
            case eItemClass.SSS:
            {
                tagStringLvRow temp = DHGlobal.s_ScriptCSVPool.ReInfoceLevelInfo[level + 1];
                return temp.SP_SSS;
            }

            // Unlisted grades fall back to the C stone column, matching the gold lookup's
            // fallback.
            default:
                return DHGlobal.s_ScriptCSVPool.ReInfoceLevelInfo[level + 1].SP_C;
        }
    }

    /// <summary>
    /// 현재 장착해 있는 (강화할) 장비의 등급 
    /// </summary>
    /// <param name="InPart"></param>
    /// <param name="InCurrentSlot_Index"></param>
    /// <param name="bAttachedEqup"></param>
    /// <returns></returns>
    public static eItemClass GetEquipmentClass(eParts InPart, int InCurrentSlot_Index, bool bAttachedEqup)
    {
        // When bAttachedEqup is true, the grade comes from the equipped item's "W_<part>_Grade"
        // pref, cast to eItemClass, and a missing key reads as int 0. Otherwise it comes from the
        // item at InCurrentSlot_Index in the part's list of the current player's slot entry. The
        // player index is g_CurrentPlayerIndex cast to int, and both it and the slot index must be
        // within their list bounds.
        int myIndex = (int)DHGlobal.g_CurrentPlayerIndex;

        switch (InPart)
        {
            case eParts.HELMET:
                if(bAttachedEqup)
                {
                    // TPlayerPrefs stores the grade as an int, so the cast relies on the int
                    // written by SetEquipmentClassUp being a valid eItemClass value.
                    return (eItemClass)TPlayerPrefs.GetInt("W_HM_Grade", 0);
                }
                else
                {
                    return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Helmet[InCurrentSlot_Index].item_Grade; // 현재 장착 아이템의 등급 
            }
            // ARMOR pairs with the "W_PT_" keys and the SlotPartItem_Pants list.
            // SetEquipmentClassUp, SetEquipmentLevel and GetEquipmentLevel use the same pairing,
            // so all four stay consistent for this part.
            case eParts.ARMOR:
                if (bAttachedEqup)
                {
                    return (eItemClass)TPlayerPrefs.GetInt("W_PT_Grade", 0); ;
                }
                else
                {
                    return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Pants[InCurrentSlot_Index].item_Grade; // 현재 장착 아이템의 등급 
                }
            case eParts.NECKLARE:
                if (bAttachedEqup)
                {
                    return (eItemClass)TPlayerPrefs.GetInt("W_NK_Grade", 0); ;
                }
                else
                {
                    return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Necklare[InCurrentSlot_Index].item_Grade; // 현재 장착 아이템의 등급 
                }
            case eParts.RING:
                if (bAttachedEqup)
                {
                    return (eItemClass)TPlayerPrefs.GetInt("W_RG_Grade", 0); ;
                }
                else
                {
                    return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Ring[InCurrentSlot_Index].item_Grade; // 현재 장착 아이템의 등급 
                }
            // SHOULDER pairs with "W_SH_" keys and the list named SlotPartItem_Soulder. Any new
            // per-part code must use these exact spellings to reach the same data.
            case eParts.SHOULDER:
                if (bAttachedEqup)
                {
                    return (eItemClass)TPlayerPrefs.GetInt("W_SH_Grade", 0); ;
                }
                else
                {
                    return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Soulder[InCurrentSlot_Index].item_Grade; // 현재 장착 아이템의 등급 
                }
            case eParts.WEAPON:
                if (bAttachedEqup)
                {
                    return (eItemClass)TPlayerPrefs.GetInt("W_WP_Grade", 0); ;
                }
                else
                {
                    return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_WP[InCurrentSlot_Index].item_Grade; // 현재 장착 아이템의 등급 
                }
            case eParts.SHIELD:
                if (bAttachedEqup)
                {
                    return (eItemClass)TPlayerPrefs.GetInt("W_SD_Grade", 0); ;
                }
                else
                {
                    return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Shield[InCurrentSlot_Index].item_Grade; // 현재 장착 아이템의 등급 
                }
            case eParts.FOOT:
                if (bAttachedEqup)
                {
                    return (eItemClass)TPlayerPrefs.GetInt("W_FT_Grade", 0); ;
                }
                else
                {
                    return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Foot[InCurrentSlot_Index].item_Grade; // 현재 장착 아이템의 등급 
                }
            case eParts.WING:
                if (bAttachedEqup)
                {
                    return (eItemClass)TPlayerPrefs.GetInt("W_WG_Grade", 0); ;
                }
                else
                {
                    return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Wing[InCurrentSlot_Index].item_Grade; // 현재 장착 아이템의 등급 
                }
            // Parts outside the nine listed get C without a log entry. GetEquipmentLevel, by
            // contrast, logs and returns -1 for the same input.
            default:
                return eItemClass.C;
        }
    }

    // 장비의 레벨을 얻어 온다. 
    // 현재 장착해 있는 (강화할) 장비의 강화 레벨 
    public static int GetEquipmentLevel(eParts InPart, int iCurrentSlot_Index, bool bAttachedEqup)
    {
        // Level counterpart of GetEquipmentClass. Equipped items read "W_<part>_StrongLV" (0 when
        // absent), and inventory items read Item_StrongLv from the part's list. The value is the
        // strong level that SetEquipmentLevel writes and SetEquipmentClassUp resets to 0.
        int myIndex = (int)DHGlobal.g_CurrentPlayerIndex;
                
        switch (InPart)
        {
            case eParts.HELMET:
                if(bAttachedEqup)
                {
                    // A missing pref yields 0, so an equipped slot never written reads as strong
                    // level 0, the same as a freshly promoted item.
                    return TPlayerPrefs.GetInt("W_HM_StrongLV", 0);
                }
                else
                {
                    return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Helmet[iCurrentSlot_Index].Item_StrongLv;
                }
            case eParts.ARMOR:
                if (bAttachedEqup)
                {
                    return TPlayerPrefs.GetInt("W_PT_StrongLV", 0);
                }
                else
                {
                    return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Pants[iCurrentSlot_Index].Item_StrongLv;
                }
            case eParts.NECKLARE:
                if (bAttachedEqup)
                {
                    return TPlayerPrefs.GetInt("W_NK_StrongLV", 0);
                }
                else
                {
                    return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Necklare[iCurrentSlot_Index].Item_StrongLv;
                }
            case eParts.RING:
                if (bAttachedEqup)
                {
                    return TPlayerPrefs.GetInt("W_RG_StrongLV", 0);
                }
                else
                {
                    return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Ring[iCurrentSlot_Index].Item_StrongLv;
                }
            case eParts.SHOULDER:
                if (bAttachedEqup)
                {
                    return TPlayerPrefs.GetInt("W_SH_StrongLV", 0);
                }
                else
                {
                    return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Soulder[iCurrentSlot_Index].Item_StrongLv;
                }
            case eParts.WEAPON:
                if (bAttachedEqup)
                {
                    return TPlayerPrefs.GetInt("W_WP_StrongLV", 0);
                }
                else
                {
                    return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_WP[iCurrentSlot_Index].Item_StrongLv;
                }
            case eParts.SHIELD:
                if (bAttachedEqup)
                {
                    return TPlayerPrefs.GetInt("W_SD_StrongLV", 0);
                }
                else
                {
                    return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Shield[iCurrentSlot_Index].Item_StrongLv;
                }
            case eParts.FOOT:
                if (bAttachedEqup)
                {
                    return TPlayerPrefs.GetInt("W_FT_StrongLV", 0);
                }
                else
                {
                    return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Foot[iCurrentSlot_Index].Item_StrongLv;
                }
            case eParts.WING:
                if (bAttachedEqup)
                {
                    return TPlayerPrefs.GetInt("W_WG_StrongLV", 0);
                }
                else
                {
                    return SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Wing[iCurrentSlot_Index].Item_StrongLv;
                }
            // An unknown part logs an error and returns -1. If that value reaches
            // GetReInforceNeedGold(class, level), the lookup reads row -1 + 1 = 0.
            default:
                Debug.LogError("잘못 된 값이 들어 왔다");
                return -1;
        }
    }

    // 강화 레벨 갱신 
    public static void SetEquipmentClassUp(eParts InPart, int id, bool bAttachedEqup, eItemClass InNextClass)
    {
        // Applies a grade promotion. The power-up value and strong level both go back to 0, and
        // InNextClass becomes the stored grade. Afterwards GetEquipmentClass returns InNextClass
        // and GetEquipmentLevel returns 0 for the same part and slot.
        int myIndex = (int)DHGlobal.g_CurrentPlayerIndex;

        // Both branches log through LogError, so every call appears in the console as an error
        // whichever store is used.
        if (bAttachedEqup)//true 면
        {
            Debug.LogError("장비 착용 쪽이다");
        }
        else
        {
            Debug.LogError("UIGRID 에 있는 장비다");
        }

        // The switch has no default, so a part outside the nine listed changes nothing and reports
        // nothing beyond the log above.
        switch (InPart)
        {
            case eParts.HELMET:
                if (bAttachedEqup)
                {
                    // The three prefs writes reset "P" and "StrongLV" and set "Grade". These are
                    // the keys that GetEquipmentClass, GetEquipmentLevel and SetEquipmentLevel use
                    // for the equipped helmet.
                    TPlayerPrefs.SetFloat("W_HM_P", 0.0f);
                    TPlayerPrefs.SetInt("W_HM_StrongLV", 0);
                    TPlayerPrefs.SetInt("W_HM_Grade", (int)InNextClass);
                }
                else
                {
                    // Only the helmet branch logs the slot id before writing. The other parts
                    // write silently.
                    Debug.Log("id:"+id);
                    // The inventory branch indexes the list three times. An id outside the helmet
                    // list throws on the first write, before grade or level change.
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Helmet[id].PowerUp = 0.0f;
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Helmet[id].Item_StrongLv = 0;
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Helmet[id].item_Grade = InNextClass;
                }
                break;
            // ARMOR writes the "W_PT_" keys or the Pants list, matching what the getters read for
            // this part.
            case eParts.ARMOR:
                if (bAttachedEqup)
                {
                    TPlayerPrefs.SetFloat("W_PT_P", 0.0f);
                    TPlayerPrefs.SetInt("W_PT_StrongLV", 0);
                    TPlayerPrefs.SetInt("W_PT_Grade", (int)InNextClass);

                }
                else
                {
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Pants[id].PowerUp = 0.0f;
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Pants[id].Item_StrongLv = 0;
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Pants[id].item_Grade = InNextClass;
                }
                break;
            case eParts.NECKLARE:
                if (bAttachedEqup)
                {
                    TPlayerPrefs.SetFloat("W_NK_P", 0.0f);
                    TPlayerPrefs.SetInt("W_NK_StrongLV", 0);
                    TPlayerPrefs.SetInt("W_NK_Grade", (int)InNextClass);

                }
                else
                {
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Necklare[id].PowerUp = 0.0f;
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Necklare[id].Item_StrongLv = 0;
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Necklare[id].item_Grade = InNextClass;
                }
                break;
            case eParts.RING:
                if (bAttachedEqup)
                {
                    TPlayerPrefs.SetFloat("W_RG_P", 0.0f);
                    TPlayerPrefs.SetInt("W_RG_StrongLV", 0);
                    TPlayerPrefs.SetInt("W_RG_Grade", (int)InNextClass);

                }
                else
                {
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Ring[id].PowerUp = 0.0f;
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Ring[id].Item_StrongLv = 0;
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Ring[id].item_Grade = InNextClass;
                }
                break;
            // SHOULDER writes to the SlotPartItem_Soulder list, the same list the getters read.
            case eParts.SHOULDER:
                if (bAttachedEqup)
                {
                    TPlayerPrefs.SetFloat("W_SH_P", 0.0f);
                    TPlayerPrefs.SetInt("W_SH_StrongLV", 0);
                    TPlayerPrefs.SetInt("W_SH_Grade", (int)InNextClass);

                }
                else
                {
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Soulder[id].PowerUp = 0.0f;
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Soulder[id].Item_StrongLv = 0;
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Soulder[id].item_Grade = InNextClass;
                }
                break;
            case eParts.WEAPON:
                if (bAttachedEqup)
                {
                    TPlayerPrefs.SetFloat("W_WP_P", 0.0f);
                    TPlayerPrefs.SetInt("W_WP_StrongLV", 0);
                    TPlayerPrefs.SetInt("W_WP_Grade", (int)InNextClass);

                }
                else
                {
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_WP[id].PowerUp = 0.0f;
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_WP[id].Item_StrongLv = 0;
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_WP[id].item_Grade = InNextClass;
                }
                break;
            case eParts.SHIELD:
                if (bAttachedEqup)
                {
                    TPlayerPrefs.SetFloat("W_SD_P", 0.0f);
                    TPlayerPrefs.SetInt("W_SD_StrongLV", 0);
                    TPlayerPrefs.SetInt("W_SD_Grade", (int)InNextClass);

                }
                else
                {
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Shield[id].PowerUp = 0.0f;
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Shield[id].Item_StrongLv = 0;
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Shield[id].item_Grade = InNextClass;
                }
                break;
            case eParts.FOOT:
                if (bAttachedEqup)
                {
                    TPlayerPrefs.SetFloat("W_FT_P", 0.0f);
                    TPlayerPrefs.SetInt("W_FT_StrongLV", 0);
                    TPlayerPrefs.SetInt("W_FT_Grade", (int)InNextClass);

                }
                else
                {
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Foot[id].PowerUp = 0.0f;
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Foot[id].Item_StrongLv = 0;
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Foot[id].item_Grade = InNextClass;
                }

                break;
            case eParts.WING:
                if (bAttachedEqup)
                {
                    TPlayerPrefs.SetFloat("W_WG_P", 0.0f);
                    TPlayerPrefs.SetInt("W_WG_StrongLV", 0);
                    TPlayerPrefs.SetInt("W_WG_Grade", (int)InNextClass);

                }
                else
                {
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Wing[id].PowerUp = 0.0f;
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Wing[id].Item_StrongLv = 0;
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Wing[id].item_Grade = InNextClass;
                }
                break;
        }
    } // static void SetEquipmentClassUp(eParts InPart, int id, bool bAttachedEqup, eItemClass InNextClass)


    /// <summary>
    /// Stores a new strong level and power-up value without touching the grade. InfExp goes to
    /// "W_&lt;part&gt;_P" or PowerUp, the same slot SetEquipmentClassUp zeroes, and Lv goes where
    /// GetEquipmentLevel reads it.
    /// </summary>
    public static void SetEquipmentLevel(eParts InPart, int id, bool bAttachedEqup, int Lv, float InfExp)
    {
        int myIndex = (int)DHGlobal.g_CurrentPlayerIndex;

        // As in SetEquipmentClassUp, both branches log at error level on every call.
        if (bAttachedEqup)
        {
            Debug.LogError("장비 착용 쪽이다");
        }
        else
        {
            Debug.LogError("UIGRID 에 있는 장비다");
        }

        // There is no default case, so an unlisted part writes nothing.
        switch (InPart)
        {
            case eParts.HELMET:
                if (bAttachedEqup)
                {
                    // The float is written before the level. A failure between the two writes
                    // would leave the new power-up beside the old level.
                    TPlayerPrefs.SetFloat("W_HM_P", InfExp);
                    TPlayerPrefs.SetInt("W_HM_StrongLV", Lv);
                }
                else
                {
                    // Inventory items are updated in place in the shared slot list. Nothing here
                    // saves that list, so persisting it is left to other code.
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Helmet[id].PowerUp = InfExp;
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Helmet[id].Item_StrongLv = Lv;
                }
                break;
            case eParts.ARMOR:
                if (bAttachedEqup)
                {
                    TPlayerPrefs.SetFloat("W_PT_P", InfExp);
                    TPlayerPrefs.SetInt("W_PT_StrongLV", Lv);
                }
                else
                {
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Pants[id].PowerUp = InfExp;
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Pants[id].Item_StrongLv = Lv;
                }
                break;
            case eParts.NECKLARE:
                if (bAttachedEqup)
                {
                    TPlayerPrefs.SetFloat("W_NK_P", InfExp);
                    TPlayerPrefs.SetInt("W_NK_StrongLV", Lv);
                }
                else
                {
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Necklare[id].PowerUp = InfExp;
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Necklare[id].Item_StrongLv = Lv;
                }
                break;
            case eParts.RING:
                if (bAttachedEqup)
                {
                    TPlayerPrefs.SetFloat("W_RG_P", InfExp);
                    TPlayerPrefs.SetInt("W_RG_StrongLV", Lv);
                }
                else
                {
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Ring[id].PowerUp = InfExp;
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Ring[id].Item_StrongLv = Lv;
                }
                break;
            case eParts.SHOULDER:
                if (bAttachedEqup)
                {
                    TPlayerPrefs.SetFloat("W_SH_P", InfExp);
                    TPlayerPrefs.SetInt("W_SH_StrongLV", Lv);
                }
                else
                {
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Soulder[id].PowerUp = InfExp;
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Soulder[id].Item_StrongLv = Lv;
                }
                break;
            case eParts.WEAPON:
                if (bAttachedEqup)
                {
                    TPlayerPrefs.SetFloat("W_WP_P", InfExp);
                    TPlayerPrefs.SetInt("W_WP_StrongLV", Lv);
                }
                else
                {
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_WP[id].PowerUp = InfExp;
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_WP[id].Item_StrongLv = Lv;
                }
                break;
            case eParts.SHIELD:
                if (bAttachedEqup)
                {
                    TPlayerPrefs.SetFloat("W_SD_P", InfExp);
                    TPlayerPrefs.SetInt("W_SD_StrongLV", Lv);
                }
                else
                {
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Shield[id].PowerUp = InfExp;
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Shield[id].Item_StrongLv = Lv;
                }
                break;
            case eParts.FOOT:
                if (bAttachedEqup)
                {
                    TPlayerPrefs.SetFloat("W_FT_P", InfExp);
                    TPlayerPrefs.SetInt("W_FT_StrongLV", Lv);
                }
                else
                {
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Foot[id].PowerUp = InfExp;
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Foot[id].Item_StrongLv = Lv;
                }
                break;
            case eParts.WING:
                if (bAttachedEqup)
                {
                    TPlayerPrefs.SetFloat("W_WG_P", InfExp);
                    TPlayerPrefs.SetInt("W_WG_StrongLV", Lv);
                }
                else
                {
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Wing[id].PowerUp = InfExp;
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Wing[id].Item_StrongLv = Lv;
                }
                break;
        }
    }

    static Dictionary<string, int> gaa;
    static Dictionary<string, int> gab;
    static Dictionary<string, int> gac;

    /// <summary>
    /// Returns 20% of the experience DHStrongExp.GetStringNeedExp reports for the singleton's
    /// CurrentSelectedLv, this part and this class. Callers cast the result to int, which
    /// truncates. A need of 503 gives 100.6, which adds 100.
    /// </summary>
    static float GetLevelCount(eItemClass InClass, eParts Inpart)
    {
        // The need is computed three times: twice for the two log lines and once for the return.
        // Any side effect in GetStringNeedExp would therefore run three times per call.
        Debug.Log("GEtLevelCount-20% 더해 지기전의 값:" + DHStrongExp.GetStringNeedExp(SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, Inpart, InClass));
        Debug.Log("GEtLevelCount-20% 더해 진 값:" + DHStrongExp.GetStringNeedExp(SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, Inpart, InClass)*0.2f);
        return DHStrongExp.GetStringNeedExp(SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, Inpart, InClass) * 0.2f;
    }


    // 강화 레벨 변경 
    // 주의 :  강화 레벨과 강화 경험치는 다르다. 
    public static void SetNeedExpUpdate(eParts InPart, int slotIndex, eItemClass InClass, int InLv, bool bAttachedEqup)
    {
        // Adds the 20% bonus from GetLevelCount to the stored experience when the singleton's
        // selected level has risen. The equipped store uses "W_<part>_Exp" and the inventory store
        // uses iNeedExp. Strong level is a separate value from this experience and is set
        // elsewhere.
        int myIndex = (int)DHGlobal.g_CurrentPlayerIndex;

        // Every call logs at error level, whichever store is used.
        if (bAttachedEqup)
        {
            Debug.LogError("장비 착용 쪽이다");
        }
        else
        {
            Debug.LogError("UIGRID 에 있는 장비다");
        }

        // 주의 : tempExp 의 default 값을 변경하면 start off 수치는 틀어진다. 
        int iLv = 1;
        int tempExp = 1;

        // Each case first loads iLv: the equipped item's "Index" pref or the inventory item's
        // strong level. It then applies the experience update under the same level guard.
        switch (InPart)
        {
            case eParts.HELMET:
                if (bAttachedEqup)
                {
                    // For equipped items iLv holds the "W_HM_Index" pref, not a level. A value of
                    // 0 or below logs an error, but execution continues and the experience is
                    // still updated.
                    iLv = TPlayerPrefs.GetInt("W_HM_Index", 0);
                    if (iLv <= 0)
                    {
                        Debug.LogError("this is bug 0 이하면 착용 하지 않고 있는 것이다.");
                    }
                    // The update runs only when PreviousSelectedLv < CurrentSelectedLv. Equal or
                    // lower selections leave the experience untouched, so calling again without a
                    // level increase adds nothing.
                    if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                    {
                        // Example: stored W_HM_Exp of 240 and a need of 500 give 240 + (int)(500 ×
                        // 0.2) = 340, which is written back.
                        tempExp = TPlayerPrefs.GetInt("W_HM_Exp", 0) + (int)GetLevelCount(InClass, InPart);
                        TPlayerPrefs.SetInt("W_HM_Exp", tempExp);
                    }
                }
                else
                {
                    // The inventory path reads the current strong level into iLv before any
                    // change.
                    iLv = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Helmet[slotIndex].Item_StrongLv;
                    if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                    {
                        tempExp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Helmet[slotIndex].iNeedExp + (int)GetLevelCount(InClass, InPart);
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Helmet[slotIndex].iNeedExp = tempExp;
                        // In the helmet inventory case InLv is also stored as the item's strong
                        // level. The other parts in this method update only iNeedExp and leave
                        // Item_StrongLv as it was.
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Helmet[slotIndex].Item_StrongLv = InLv;
                    }
                }
                break;
            case eParts.ARMOR:
                if (bAttachedEqup)
                {
                    // ARMOR reads "W_PT_Index" and "W_PT_Exp", the same prefix the other per-part
                    // methods use for this part.
                    iLv = TPlayerPrefs.GetInt("W_PT_Index", 0);
                    if (iLv <= 0)
                    {
                        Debug.LogError("this is bug 0 이하면 착용 하지 않고 있는 것이다.");
                    }
                    if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                    {
                        tempExp = TPlayerPrefs.GetInt("W_PT_Exp", 0) + (int)GetLevelCount(InClass, InPart);
                        TPlayerPrefs.SetInt("W_PT_Exp", tempExp);
                    }
                }
                else
                {
                    iLv = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Pants[slotIndex].Item_StrongLv;
                    if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                    {
                        // The sum is read, added and written back in separate steps on the shared
                        // slot list, so a concurrent change between read and write would be
                        // overwritten.
                        tempExp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Pants[slotIndex].iNeedExp + (int)GetLevelCount(InClass, InPart);
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Pants[slotIndex].iNeedExp = tempExp;
                    }
                }
                break;
            case eParts.NECKLARE:
                if (bAttachedEqup)
                {
                    iLv = TPlayerPrefs.GetInt("W_NK_Index", 0);
                    if (iLv <= 0)
                    {
                        Debug.LogError("this is bug 0 이하면 착용 하지 않고 있는 것이다.");
                    }
                    if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                    {
                        tempExp = TPlayerPrefs.GetInt("W_NK_Exp", 0) + (int)GetLevelCount(InClass, InPart);
                        TPlayerPrefs.SetInt("W_NK_Exp", tempExp);
                    }
                }
                else
                {
                    iLv = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Necklare[slotIndex].Item_StrongLv;
                    if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                    {
                        tempExp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Necklare[slotIndex].iNeedExp + (int)GetLevelCount(InClass, InPart);
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Necklare[slotIndex].iNeedExp = tempExp;
                    }
                }
                break;
            case eParts.RING:
                if (bAttachedEqup)
                {
                    iLv = TPlayerPrefs.GetInt("W_RG_Index", 0);
                    if (iLv <= 0)
                    {
                        Debug.LogError("this is bug 0 이하면 착용 하지 않고 있는 것이다.");
                    }
                    if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                    {
                        tempExp = TPlayerPrefs.GetInt("W_RG_Exp", 0) + (int)GetLevelCount(InClass, InPart);
                        TPlayerPrefs.SetInt("W_RG_Exp", tempExp);
                    }
                }
                else
                {
                    iLv = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Ring[slotIndex].Item_StrongLv;
                    if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                    {
                        tempExp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Ring[slotIndex].iNeedExp + (int)GetLevelCount(InClass, InPart);
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Ring[slotIndex].iNeedExp = tempExp;
                    }
                }
                break;
            case eParts.SHOULDER:
                if (bAttachedEqup)
                {
                    iLv = TPlayerPrefs.GetInt("W_SH_Index", 0);
                    if (iLv <= 0)
                    {
                        Debug.LogError("this is bug 0 이하면 착용 하지 않고 있는 것이다.");
                    }
                    if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                    {
                        tempExp = TPlayerPrefs.GetInt("W_SH_Exp", 0) + (int)GetLevelCount(InClass, InPart);
                        TPlayerPrefs.SetInt("W_SH_Exp", tempExp);
                    }
                }
                else
                {
                    // SHOULDER works on the SlotPartItem_Soulder list, like the other methods.
                    iLv = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Soulder[slotIndex].Item_StrongLv;
                    if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                    {
                        tempExp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Soulder[slotIndex].iNeedExp + (int)GetLevelCount(InClass, InPart);
                        // The shoulder case logs iNeedExp before and after the write, so the
                        // console shows both values for each shoulder update.
                        Debug.Log("1exp:" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Soulder[slotIndex].iNeedExp);
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Soulder[slotIndex].iNeedExp = tempExp;
                        Debug.Log("2exp:" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Soulder[slotIndex].iNeedExp);
                    }
                }
                break;
            case eParts.WEAPON:
                if (bAttachedEqup)
                {
                    iLv = TPlayerPrefs.GetInt("W_WP_Index", 0);
                    if (iLv <= 0)
                    {
                        Debug.LogError("this is bug 0 이하면 착용 하지 않고 있는 것이다.");
                    }
                    if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                    {
                        tempExp = TPlayerPrefs.GetInt("W_WP_Exp", 0) + (int)GetLevelCount(InClass, InPart);
                        TPlayerPrefs.SetInt("W_WP_Exp", tempExp);
                    }
                }
                else
                {
                    iLv = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_WP[slotIndex].Item_StrongLv;
                    if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                    {
                        tempExp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_WP[slotIndex].iNeedExp + (int)GetLevelCount(InClass, InPart);
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_WP[slotIndex].iNeedExp = tempExp;
                    }
                }
                break;
            case eParts.SHIELD:
                if (bAttachedEqup)
                {
                    iLv = TPlayerPrefs.GetInt("W_SD_Index", 0);
                    if (iLv <= 0)
                    {
                        Debug.LogError("this is bug 0 이하면 착용 하지 않고 있는 것이다.");
                    }
                    if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                    {
                        tempExp = TPlayerPrefs.GetInt("W_SD_Exp", 0) + (int)GetLevelCount(InClass, InPart);
                        TPlayerPrefs.SetInt("W_SD_Exp", tempExp);
                    }
                }
                else
                {
                    iLv = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Shield[slotIndex].Item_StrongLv;
                    if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                    {
                        tempExp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Shield[slotIndex].iNeedExp + (int)GetLevelCount(InClass, InPart);
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Shield[slotIndex].iNeedExp = tempExp;
                    }
                }
                break;
            case eParts.FOOT:
                if (bAttachedEqup)
                {
                    iLv = TPlayerPrefs.GetInt("W_FT_Index", 0);
                    if (iLv <= 0)
                    {
                        Debug.LogError("this is bug 0 이하면 착용 하지 않고 있는 것이다.");
                    }
                    if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                    {
                        tempExp = TPlayerPrefs.GetInt("W_FT_Exp", 0) + (int)GetLevelCount(InClass, InPart);
                        TPlayerPrefs.SetInt("W_FT_Exp", tempExp);
                    }
                }
                else
                {
                    iLv = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Foot[slotIndex].Item_StrongLv;
                    if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                    {
                        tempExp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Foot[slotIndex].iNeedExp + (int)GetLevelCount(InClass, InPart);
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Foot[slotIndex].iNeedExp = tempExp;
                    }
                }
                break;
            case eParts.WING:
                if (bAttachedEqup)
                {
                    iLv = TPlayerPrefs.GetInt("W_WG_Index", 0);
                    if (iLv <= 0)
                    {
                        Debug.LogError("this is bug 0 이하면 착용 하지 않고 있는 것이다.");
                    }
                    if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                    {
                        tempExp = TPlayerPrefs.GetInt("W_WG_Exp", 0) + (int)GetLevelCount(InClass, InPart);
                        TPlayerPrefs.SetInt("W_WG_Exp", tempExp);
                    }
                }
                else
                {
                    iLv = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Wing[slotIndex].Item_StrongLv;
                    if (SingltonBase<DHGlobal>.Instance.PreviousSelectedLv < SingltonBase<DHGlobal>.Instance.CurrentSelectedLv)
                    {
                        tempExp = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Wing[slotIndex].iNeedExp + (int)GetLevelCount(InClass, InPart);
                        SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[myIndex].SlotPartItem_Wing[slotIndex].iNeedExp = tempExp;
                    }
                }
                break;
        }
    } // static void SetNeedExpUpdate(eParts InPart, int slotIndex, eItemClass InClass, int InLv, bool bAttachedEqup)

    /// <summary>
    /// Always returns -1.0f, whatever the part or level. Unlike the rest of the class, this is an
    /// instance method, so it needs a DHReInforce object.
    /// </summary>
    public float GetUpGrade_Level(eParts InParts, int iLv)
    {
        return -1.0f;
    }

    /// <summary>
    /// Always returns -1.0f, whatever the part or level, and also requires an instance.
    /// </summary>
    public float GetUpGrade_Atk(eParts InParts, int iLv)
    {
        return -1.0f;
    }

    /// <summary>
    /// Always returns -1.0f, whatever the part or level, and also requires an instance.
    /// </summary>
    public float GetUpGrade_Def(eParts InParts, int iLv)
    {
        return -1.0f;
    }

    // 아이템 등급 ==> 아이템 강화치로의 형변환( String형 )  => 스크립크 CSV의 이중 구조 Dictionary<,>에 key를 의미
    public static string GetStrClass(eItemClass IneItemClass)
    {
        // Converts a grade to the string key used in the CSV dictionaries. For the six ladder
        // grades it round-trips with GetEnumClass, so GetEnumClass(GetStrClass(g)) == g.
        switch (IneItemClass)
        {
            case eItemClass.A:
                return "A";
            case eItemClass.B:
                return "B";
            case eItemClass.C:
                return "C";
            case eItemClass.S:
                return "S";
            case eItemClass.SS:
                return "SS";
            case eItemClass.SSS:
                return "SSS";
            // SKY_BLUE and any other value map to "C", so that key cannot be told apart from a
            // real C grade.
            default:
                return "C";
        }
    }

    // 아이템 강화치 ==> 아이템 등급으로의 형변환
    public static eItemClass GetEnumClass(string strGrade)
    {
        // Parses a grade key back to the enum with case-sensitive matching. "a", "" and null all
        // fall to the default.
        switch (strGrade)
        {
            case "C":
                return eItemClass.C;
            case "B":
                return eItemClass.B;
            case "A":
                return eItemClass.A;
            case "S":
                return eItemClass.S;
            case "SS":
                return eItemClass.SS;
            case "SSS":
                return eItemClass.SSS;
            // An unrecognised string yields C, the same as GetStrClass's fallback, so bad input is
            // treated as the lowest grade rather than rejected.
            default:
                return eItemClass.C;
        }
    }

    // 아이템 강화 보너스 
    public static float GetStrongValue(eParts InParts, eItemClass InClass, int Lv, bool InAtk_Def)
    {
        // * * 강화 레벨에 +1을 해준다. * * //
        Lv++;

        // * * 배열 초과 되지 않게 막아둔다. * * // => 가끔식 이상한 정보가 호출되는 경우도 있고..
        if (Lv > 6)
        {
            // Lv was incremented just above, so strong level 0 reads offset 1. After the increment
            // Lv is capped at 6, so inputs of 5 and higher all read the same row. There is no
            // lower bound: an input of -1 becomes offset 0.
            Debug.LogError("overflow array over");
            Lv = 6;
        }

        // 아이템 파츠별, 장착한 하나의 아이템의 등급 별, 강화레벨별 강화치를 보여준다
        switch (InParts)
        {
            // Rows are grouped by grade: C at Lv, B at Lv + 5, A at Lv + 10, S at Lv + 15. For
            // example, an S weapon at strong level 2 gives Lv 3, row 18, and its W_ATK or W_DEF
            // column. InAtk_Def true selects the ATK column and false selects DEF.
            case eParts.WEAPON:
                switch (InClass)
                {
                    case eItemClass.S:
                        if (InAtk_Def) return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 15].W_ATK;
                        else return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 15].W_DEF;
                    case eItemClass.A:
                        if (InAtk_Def) return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 10].W_ATK;
                        else return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 10].W_DEF;
                    case eItemClass.B:
                        if (InAtk_Def) return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 5].W_ATK;
                        else return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 5].W_DEF;
                    // C reads offset Lv directly. With the cap, C at level 5 reads row 6, the same
                    // row B reads at level 0.
                    case eItemClass.C:
                        if (InAtk_Def) return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv].W_ATK;
                        else return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv].W_DEF;
                    // SS, SSS and SKY_BLUE have no rows in this table and return a bonus of 0.
                    default:
                        return 0.0f;
                }

            // HELMET uses the H_ columns with the same grade offsets as the weapon block.
            case eParts.HELMET:
                switch (InClass)
                {
                    case eItemClass.S:
                        if (InAtk_Def) return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 15].H_ATK;
                        else return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 15].H_DEF;
                    case eItemClass.A:
                        if (InAtk_Def) return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 10].H_ATK;
                        else return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 10].H_DEF;
                    case eItemClass.B:
                        if (InAtk_Def) return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 5].H_ATK;
                        else return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 5].H_DEF;
                    case eItemClass.C:
                        if (InAtk_Def) return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv].H_ATK;
                        else return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv].H_DEF;
                    default:
                        return 0.0f;
                }
            // ARMOR reads the B_ATK and B_DEF columns with the same grade offsets.
            case eParts.ARMOR:
                switch (InClass)
                {
                    case eItemClass.S:
                        if (InAtk_Def) return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 15].B_ATK;
                        else return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 15].B_DEF;
                    case eItemClass.A:
                        if (InAtk_Def) return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 10].B_ATK;
                        else return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 10].B_DEF;
                    case eItemClass.B:
                        if (InAtk_Def) return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 5].B_ATK;
                        else return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 5].B_DEF;
                    case eItemClass.C:
                        if (InAtk_Def) return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv].B_ATK;
                        else return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv].B_DEF;
                    default:
                        return 0.0f;
                }

            // SHOULDER reads the SH_ columns.
            case eParts.SHOULDER:
                switch (InClass)
                {
                    case eItemClass.S:
                        if (InAtk_Def) return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 15].SH_ATK;
                        else return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 15].SH_DEF;
                    case eItemClass.A:
                        if (InAtk_Def) return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 10].SH_ATK;
                        else return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 10].SH_DEF;
                    case eItemClass.B:
                        if (InAtk_Def) return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 5].SH_ATK;
                        else return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 5].SH_DEF;
                    case eItemClass.C:
                        if (InAtk_Def) return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv].SH_ATK;
                        else return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv].SH_DEF;
                    default:
                        return 0.0f;
                }

            // SHIELD reads the SD_ columns.
            case eParts.SHIELD:
                switch (InClass)
                {
                    case eItemClass.S:
                        if (InAtk_Def) return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 15].SD_ATK;
                        else return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 15].SD_DEF;
                    case eItemClass.A:
                        if (InAtk_Def) return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 10].SD_ATK;
                        else return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 10].SD_DEF;
                    case eItemClass.B:
                        if (InAtk_Def) return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 5].SD_ATK;
                        else return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 5].SD_DEF;
                    case eItemClass.C:
                        if (InAtk_Def) return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv].SD_ATK;
                        else return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv].SD_DEF;
                    default:
                        return 0.0f;
                }
            // FOOT reads the FT_ columns.
            case eParts.FOOT:
                switch (InClass)
                {
                    case eItemClass.S:
                        if (InAtk_Def) return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 15].FT_ATK;
                        else return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 15].FT_DEF;
                    case eItemClass.A:
                        if (InAtk_Def) return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 10].FT_ATK;
                        else return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 10].FT_DEF;
                    case eItemClass.B:
                        if (InAtk_Def) return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 5].FT_ATK;
                        else return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 5].FT_DEF;
                    case eItemClass.C:
                        if (InAtk_Def) return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv].FT_ATK;
                        else return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv].FT_DEF;
                    default:
                        return 0.0f;
                }
            // WING reads the WG_ columns.
            case eParts.WING:
                switch (InClass)
                {
                    case eItemClass.S:
                        if (InAtk_Def) return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 15].WG_ATK;
                        else return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 15].WG_DEF;
                    case eItemClass.A:
                        if (InAtk_Def) return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 10].WG_ATK;
                        else return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 10].WG_DEF;
                    case eItemClass.B:
                        if (InAtk_Def) return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 5].WG_ATK;
                        else return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv + 5].WG_DEF;
                    case eItemClass.C:
                        if (InAtk_Def) return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv].WG_ATK;
                        else return DHGlobal.s_ScriptCSVPool.StrongLevelUpTable[Lv].WG_DEF;
                    default:
                        return 0.0f;
                }
            // NECKLARE and RING have no case in this switch. They arrive here, log "overflow" and
            // receive a bonus of 0, as do any unlisted parts.
            default:
                Debug.LogError("overflow");
                return 0.0f;
        }
    } // public static float GetStrongValue(eParts InParts, eItemClass InClass, int Lv, bool InAtk_Def) 

    /// <summary>
    /// Maps a grade key string to its sprite name for C, B, A and S. "SS", "SSS" and anything
    /// unrecognised all get the C sprite, and matching is case-sensitive.
    /// </summary>
    public static string GetSprLevelName(string strName)
    {
        switch (strName)
        {
            case "C":
                return "ClassC";
            case "B":
                return "ClassB";
            case "A":
                return "ClassA";
            case "S":
                return "ClassS";
            default:
                return "ClassC";
        }
    }

    /// <summary>
    /// Returns the sprite name for a grade. With isSlotImge set it adds the "Slot_" prefix used for
    /// slot frames, for example B gives "Slot_ClassB" or "ClassB". SS, SSS and SKY_BLUE return
    /// null, so callers must handle a null name.
    /// </summary>
    public static string GetSprClassName(eItemClass InCUrrentClass = eItemClass.C, bool isSlotImge = false)
    {
        switch (InCUrrentClass)
        {
            case eItemClass.C:
                if (isSlotImge) return "Slot_ClassC";
                else return "ClassC";
            case eItemClass.B:
                if (isSlotImge) return "Slot_ClassB";
                else return "ClassB";
            case eItemClass.A:
                if (isSlotImge) return "Slot_ClassA";
                else return "ClassA";
            case eItemClass.S:
                if (isSlotImge) return "Slot_ClassS";
                else return "ClassS";

            // Unlike GetSprLevelName, the fallback here is null, not "ClassC", so the two sprite
            // helpers differ on unknown grades.
            default:
                return null;
        }
    }

    /// <summary>
    /// Formats a float with one decimal and at least one integer digit, using the current culture's
    /// separator. For example, 3.14159 gives "3.1", 0.46 gives "0.5" and 12 gives "12.0". This is
    /// the same pattern GetAfterAbility uses for rounding.
    /// </summary>
    public static string GetLimitDot(float Value)
    {
        string strResult = string.Format("{0:#0.0}", Value);
        return strResult;
    }


    /// <summary>
    /// 아이템 등급에 맞는 이름 색깔 변경
    /// </summary>
    /// <param name="InCUrrentClass"></param>
    /// <returns></returns>

    public static Color GetLevelColor(eItemClass InCUrrentClass = eItemClass.C)
    {
        // Picks the text colour for a grade. Unity's Color takes 0–1 components, so 8-bit values
        // are divided by 255. For example, 153/255 = 0.6 gives the C gray, and every colour is
        // fully opaque.
        switch (InCUrrentClass)
        {
            case eItemClass.C:
                return new Color(153.0f / 255.0f, 153.0f / 255.0f, 153.0f / 255.0f, 1);
            case eItemClass.B:
                // B uses 125/255 ≈ 0.49 green with full blue.
                return new Color(0.0f, 125.0f / 255.0f, 1.0f, 1);
            case eItemClass.A:
                return new Color(242.0f / 255.0f, 227.0f / 255.0f, 0.0f, 1);
            case eItemClass.S:
                return new Color(232.0f / 255.0f, 123.0f / 255.0f, 0, 1);
            // SKY_BLUE has a colour here even though the grade ladder never produces it.
            case eItemClass.SKY_BLUE:
                return new Color(138.0f / 255.0f, 236.0f / 255.0f, 1.0f, 1);
            // SS, SSS and unlisted values share the C gray, so they cannot be told apart by
            // colour.
            default:
                return new Color(153.0f / 255.0f, 153.0f / 255.0f, 153.0f / 255.0f, 1);
        }
    }

    /// <summary>
    /// 머리 장비의 리스트 인덱스위치를 얻어 온다. 
    /// </summary>
    /// <param name="helmetName"></param>
    /// <returns></returns>
    public static int GetIndexHelmet(string helmetName)
    {
        // Before looking at the argument, this checks whether the equipped helmet's
        // "W_HM_ItemName" pref is absent, empty or the string "0". In that case it returns 0
        // whatever helmetName is.
        if(TPlayerPrefs.GetString("W_HM_ItemName", string.Empty) == "0" ||
            string.IsNullOrEmpty(TPlayerPrefs.GetString("W_HM_ItemName", string.Empty)))
        {
            return 0;
        }

        // Each "helmet_N" name for N from 1 through 23 maps to N. Matching is exact and
        // case-sensitive, so "Helmet_3" or "helmet_03" does not match.
        switch (helmetName)
        {
            case "helmet_1": return 1;
            case "helmet_2": return 2;
            case "helmet_3": return 3;
            case "helmet_4": return 4;
            case "helmet_5": return 5;
            case "helmet_6": return 6;
            case "helmet_7": return 7;
            case "helmet_8": return 8;
            case "helmet_9": return 9;
            case "helmet_10": return 10;
            case "helmet_11": return 11;
            case "helmet_12": return 12;
            case "helmet_13": return 13;
            case "helmet_14": return 14;
            case "helmet_15": return 15;
            case "helmet_16": return 16;
            case "helmet_17": return 17;
            case "helmet_18": return 18;
            case "helmet_19": return 19;
            case "helmet_20": return 20;
            case "helmet_21": return 21;
            case "helmet_22": return 22;
            case "helmet_23": return 23;
            // Any other name returns 0, the same value as the no-helmet check above. So 0 means
            // either nothing equipped or an unknown name, and callers cannot tell which.
            default:
                return 0;
        }
    } // public static int GetIndexHelmet(string helmetName)
} // public class DHReInforce 
