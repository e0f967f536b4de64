/*
 * Shows the result of a successful equipment reinforcement and applies the stat gain to the item
 * that was reinforced. OnReInfoceDone picks one of seven equipment parts, and for each part takes
 * one of two sources for the item's attack and defence. When DHReInforce.g_bAttachEquip is set,
 * the source is a set of TPlayerPrefs keys with that part's prefix. Otherwise it is the entry in
 * DHGlobal.Instance.g_Aquired_SlotList chosen by the current player index and slot index. Every
 * branch fills the before labels, adds up the per-level gain from DHReInforce.GetStrongValue, may
 * scale it for a special upgrade, and writes the result back to the same source before filling the
 * after labels. OnSendMessageToEventProcess is separate: it posts a player event through
 * DHNotificationCenter.
 */
using UnityEngine;
using Prime31;

using DungeonDLL;

/// <summary>
/// Popup built on DHPopUpBase. The before-upgrade labels, the sprites, sprNameBase,
/// iCurrentSlot_Index and eCurrentParts all come from the base class, because only the three after
/// labels are declared here.
/// </summary>
public class DHPopup_STGradeDone : DHPopUpBase, ISoundMessage {
	
	/// <summary>
	/// After-upgrade level label. Its value is read from stored data that this class never writes,
	/// so it shows whatever level was saved before the popup opened.
	/// </summary>
	public UILabel txtAfterLv;
	/// <summary>
	/// After-upgrade attack label. It shows the new attack plus the part's "_GY" bonus, formatted
	/// to one decimal place.
	/// </summary>
	public UILabel txtAfterAtk;
	/// <summary>
	/// After-upgrade defence label, built the same way as the attack label but from the defence
	/// value and the part's "_Def_GY" bonus.
	/// </summary>
	public UILabel txtAfterDef;
	
	/// <summary>
	/// The constructor does no setup. Every label is filled later by OnReInfoceDone, so the popup
	/// shows nothing useful until that method runs.
	/// </summary>
	public DHPopup_STGradeDone()
	{
	}

	/// <summary>
	/// Wraps a player event type in a Noti_Player and posts it to every observer of the
	/// "PLAYER_NOTIFICATION" channel, with this popup's gameObject as the sender.
	/// </summary>
	public void OnSendMessageToEventProcess( DHPlayerEvent.Type EventType )
    {
		Noti_Player	noti;
		
		// A new notification object is built on each call, so a listener that keeps it never sees
		// a later call change it.
		noti			= new Noti_Player();
		// The player field holds this popup's own gameObject, so listeners get the popup rather
		// than a character object as the source.
		noti.player		= gameObject;
		// The event object is built by DHPlayerEvent.Create from the type that was passed in.
		// Whether an unknown type is accepted depends on Create.
		noti.playerEvent= DHPlayerEvent.Create( EventType );
		
		// The channel name must match the string that listeners register under exactly, or the
		// notification reaches no one.
		DHNotificationCenter.instance.PostNotification( "PLAYER_NOTIFICATION", noti );
	}

    /// <summary>
    /// Applies and displays one reinforcement result. InParts picks the branch, iLv becomes the
    /// slot index, InIsSpecialUpGrade enables the random bonus multiplier and InOk is shown as-is.
    /// It relies on DHGlobal.Instance.PreviousSelectedLv and CurrentSelectedLv already holding the
    /// levels before and after, because the gain is computed from their difference.
    /// </summary>
    public void OnReInfoceDone(eParts InParts, int iLv, bool InIsSpecialUpGrade, string InOk)
    {
        // InOk is copied straight into uilabel_AtkSpeed before any part-specific work, so this
        // text is set even when InParts matches no case.
        uilabel_AtkSpeed.text = InOk;

        // Reads the level of eCurrentParts at the old slot index. It has to run before the next
        // few lines, because iCurrentSlot_Index is overwritten with iLv just below.
        int iBefore = DHReInforce.GetEquipmentLevel(eCurrentParts, iCurrentSlot_Index, true);

        // The current player index, cast to int. It picks the entry in g_Aquired_SlotList that
        // every non-attached branch reads from and writes to.
        int iRandom = (int)DHGlobal.g_CurrentPlayerIndex;

        // From here on, iLv is the slot index for every g_Aquired_SlotList lookup. The value stays
        // in the field after the method returns.
        iCurrentSlot_Index = iLv;
        // Level shown in the before label. It is filled from PreviousSelectedLv just below.
        int iSelectLv = 0;
        // Base defence and attack for the chosen item. Each branch reads these before computing
        // anything, and they stay zero if InParts matches no case.
        float fDef = 0.0f;
        float fAtk = 0.0f;
        // Set to zero and not read again in this method.
        int iClass = 0;
        // New attack and defence after the gain. Each branch assigns both on every path before
        // they are stored or shown.
        float fAfter_AtkValue = 0.0f;
        float fAfter_DefValue = 0.0f;
        // The gain accumulators must start at zero, because the multi-level loops add into them. A
        // leftover value would be counted in the total.
        float iStrong_Atk = 0;
        float iStrong_Def = 0;

        // The before label shows the level the item had before the upgrade, so a jump from 3 to 5
        // displays "+3" here.
        iSelectLv = DHGlobal.Instance.PreviousSelectedLv;

        // The atlas is chosen by the enum's integer value, so the sprite name set later in each
        // branch has to exist in that part's atlas.
        m_MainSprite.atlas = m_InventoryMananer.GetAtals((int)InParts);

        // The success heading is set for every part, before the switch.
        uilabel_EquipName.text = InvenText.GetList(eTXT.SUCCESS_STRENTH);

        // Each case runs the same steps for its own storage keys and slot list. The default case
        // leaves the stat labels and sprite name unchanged.
        switch (InParts)
        {
            // Helmet: uses keys with the "W_HM_" prefix, or SlotPartItem_Helmet in the slot list.
            case eParts.HELMET:
                // When this is set, the item's stats come from saved TPlayerPrefs values rather
                // than from the acquired-slot list, and the new values are saved back there.
                if (DHReInforce.g_bAttachEquip)
                {
                    // Missing keys return 0.0f, so an item with no saved stats starts from zero
                    // and gains only the per-level amount.
                    fDef = TPlayerPrefs.GetFloat("W_HM_Def", 0.0f);
                    fAtk = TPlayerPrefs.GetFloat("W_HM_Atk", 0.0f);

                    // The before labels add the "_GY" bonus only for display. fAtk and fDef
                    // themselves stay without it, so the bonus is never folded into the stored
                    // value.
                    uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + iSelectLv.ToString();
                    uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+" + string.Format("{0:#0.0}", fAtk + TPlayerPrefs.GetFloat("W_HM_Atk_GY", 0.0f));
                    uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+" + string.Format("{0:#0.0}", fDef + TPlayerPrefs.GetFloat("W_HM_Def_GY", 0.0f));

                    // The stored grade int is cast straight to eItemClass. A missing key gives 0,
                    // which becomes the enum's zero member and is passed to GetStrongValue.
                    eItemClass eClassItem = (eItemClass)TPlayerPrefs.GetInt("W_HM_Grade", 0);

                    // Sprite name saved for the item. If the key is missing it is an empty string,
                    // which selects no sprite in the atlas.
                    m_MainSprite.spriteName = TPlayerPrefs.GetString("W_HM_ItemName", string.Empty);

                    // The level background uses the global reinforce class rather than this item's
                    // eClassItem, so the two can differ.
                    m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(DHGlobal.Instance.g_eItemClassAsReinforce);
                    // A gain applies only when the level went up. Equal or lower levels fall
                    // through to the else branch, which keeps the stats unchanged.
                    if (DHGlobal.Instance.PreviousSelectedLv < DHGlobal.Instance.CurrentSelectedLv)
                    {
                        // Number of levels gained. For example, Previous 3 and Current 6 give temp
                        // = 3.
                        int temp = DHGlobal.Instance.CurrentSelectedLv - DHGlobal.Instance.PreviousSelectedLv;

                        // Takes the loop for multi-level jumps and a single lookup for one level.
                        // Both add up the per-level gains for levels Previous through Current−1.
                        if (temp > 1)
                        {
                            // Runs over levels Previous, Previous+1, …, Current−1. With Previous 3
                            // and temp 3 these are levels 3, 4 and 5.
                            for (int i = 0; i < temp; i++)
                            {
                                // C# reads the left operand of += before evaluating the right
                                // side, so this adds each new value to the old total. Gains of 2,
                                // 3 and 4 give 9.
                                iStrong_Atk += iStrong_Atk = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv + i, true);
                                iStrong_Def += iStrong_Def = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv + i, false);
                            }
                        }
                        else
                        {

                            // A one-level step uses the gain for the previous level alone. This
                            // matches what the loop would produce for temp = 1.
                            iStrong_Atk = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv, true);
                            iStrong_Def = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv, false);

                        }
                        // 대박
                        if (InIsSpecialUpGrade)
                        {
                            // A special upgrade scales each gain by its own Random.Range draw
                            // between 1.1 and 1.4, inclusive. Attack and defence are scaled
                            // separately, so their ratios differ. With fAtk 10, a gain of 4 and a
                            // draw of 1.25, the result is 15.
                            fAfter_AtkValue = (fAtk + (iStrong_Atk * UnityEngine.Random.Range(1.1f, 1.4f)));
                            fAfter_DefValue = (fDef + (iStrong_Def * UnityEngine.Random.Range(1.1f, 1.4f)));
                        }
                        else
                        {
                            // The first log runs before fAfter_AtkValue is assigned. Compare it
                            // with the second log to see the value change.
                            Debug.Log(" 1 After_fAtk:" + fAfter_AtkValue + "Before_fAtk:" + fAtk);
                            // A normal upgrade adds the summed gain unchanged. With fAtk 10 and a
                            // gain of 4, the result is 14.
                            fAfter_AtkValue = (fAtk + (iStrong_Atk));
                            fAfter_DefValue = (fDef + (iStrong_Def));
                            Debug.Log("2 After_fAtk:" + fAfter_AtkValue + "Before_fAtk:" + fAtk);
                        }
                    }
                    else
                    {
                        // With no level gain the stats are carried over unchanged, but they are
                        // still written back below.
                        fAfter_AtkValue = fAtk;
                        fAfter_DefValue = fDef;
                    }
                    // Saves the new stats under the same keys they were read from, so the next
                    // reinforcement starts from these values.
                    TPlayerPrefs.SetFloat("W_HM_Atk", fAfter_AtkValue);
                    TPlayerPrefs.SetFloat("W_HM_Def", fAfter_DefValue);
                    // The after level comes from the saved StrongLV key. This method never writes
                    // that key, so whatever updates it must run before this popup opens.
                    txtAfterLv.text = InvenText.GetList(eTXT.LV) + "+" + TPlayerPrefs.GetInt("W_HM_StrongLV", 0);
                    // Adds the display-only "_GY" bonus to the new value. For example, 14 plus 2.5
                    // shows "+16.5".
                    txtAfterAtk.text = InvenText.GetList(eTXT.ATK) + "+" + string.Format("{0:#0.0}", fAfter_AtkValue + TPlayerPrefs.GetFloat("W_HM_Atk_GY", 0.0f));
                    txtAfterDef.text = InvenText.GetList(eTXT.DEF) + "+" + string.Format("{0:#0.0}", fAfter_DefValue + TPlayerPrefs.GetFloat("W_HM_Def_GY", 0.0f));
                }
                else
                {
                    // Non-attached path: looks up the item by player index and slot index. Either
                    // index out of range throws before any label is filled.
                    fAtk = DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Helmet[iCurrentSlot_Index].Item_Atk;
                    fDef = DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Helmet[iCurrentSlot_Index].Item_Def;

                    // The before labels use the same "_GY" bonus keys as the attached path, so the
                    // bonus comes from TPlayerPrefs whichever source holds the base stats.
                    uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + iSelectLv.ToString();
                    uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+" + string.Format("{0:#0.0}", fAtk + TPlayerPrefs.GetFloat("W_HM_Atk_GY", 0.0f));
                    uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+" + string.Format("{0:#0.0}", fDef + TPlayerPrefs.GetFloat("W_HM_Def_GY", 0.0f));

                    // Here the grade comes from the item itself rather than from a saved int.
                    eItemClass eClassItem = DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Helmet[iCurrentSlot_Index].item_Grade;

                    // The item name is stored in the base-class field sprNameBase as well as
                    // shown, so it is still available after this method returns.
                    sprNameBase = DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Helmet[iCurrentSlot_Index].Item_Name;
                    m_MainSprite.spriteName = sprNameBase;

                    // As in the attached path, the level background follows the global reinforce
                    // class, not the item's own grade.
                    m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(DHGlobal.Instance.g_eItemClassAsReinforce);
                    // Same level comparison as the attached path, so both sources gain the same
                    // amount for the same level jump.
                    if (DHGlobal.Instance.PreviousSelectedLv < DHGlobal.Instance.CurrentSelectedLv)
                    {
                        int temp = DHGlobal.Instance.CurrentSelectedLv - DHGlobal.Instance.PreviousSelectedLv;

                        if (temp > 1)
                        {
                            for (int i = 0; i < temp; i++)
                            {
                                // Adds each level's gain to the total, as in the attached path,
                                // because the left operand is read before the assignment on the
                                // right.
                                iStrong_Atk += iStrong_Atk = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv + i, true);
                                iStrong_Def += iStrong_Def = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv + i, false);
                            }
                        }
                        else
                        {

                            iStrong_Atk = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv, true);
                            iStrong_Def = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv, false);
                        }
                        // 대박
                        if (InIsSpecialUpGrade)
                        {
                            // Same random scaling as the attached path, with a separate draw for
                            // attack and for defence.
                            fAfter_AtkValue = (fAtk + (iStrong_Atk * UnityEngine.Random.Range(1.1f, 1.4f)));
                            fAfter_DefValue = (fDef + (iStrong_Def * UnityEngine.Random.Range(1.1f, 1.4f)));
                        }
                        else
                        {
                            // With no special upgrade, the raw summed gain is added.
                            fAfter_AtkValue = (fAtk + (iStrong_Atk));
                            fAfter_DefValue = (fDef + (iStrong_Def));
                        }
                    }
                    else
                    {
                        // No level gain, so both values stay as they were.
                        fAfter_AtkValue = fAtk;
                        fAfter_DefValue = fDef;
                    }
                    // Writes the result into the shared acquired-slot entry. Any other code that
                    // reads this item through DHGlobal.Instance sees the new stats from now on.
                    DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Helmet[iCurrentSlot_Index].Item_Atk = fAfter_AtkValue;
                    DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Helmet[iCurrentSlot_Index].Item_Def = fAfter_DefValue;

                    // The after level is the item's own Item_StrongLv, which this method reads but
                    // never changes.
                    txtAfterLv.text = InvenText.GetList(eTXT.LV) + "+" + DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Helmet[iCurrentSlot_Index].Item_StrongLv;
                    // Shows the new attack plus the "_GY" bonus from TPlayerPrefs, even on the
                    // slot-list path.
                    txtAfterAtk.text = InvenText.GetList(eTXT.ATK) + "+" + string.Format("{0:#0.0}", fAfter_AtkValue + TPlayerPrefs.GetFloat("W_HM_Atk_GY", 0.0f));
                    txtAfterDef.text = InvenText.GetList(eTXT.DEF) + "+" + string.Format("{0:#0.0}", fAfter_DefValue + TPlayerPrefs.GetFloat("W_HM_Def_GY", 0.0f));

                }
                break;
            // Shoulder: uses keys with the "W_SH_" prefix, or SlotPartItem_Soulder in the slot
            // list. The field is used under that exact name.
            case eParts.SHOULDER:
                if (DHReInforce.g_bAttachEquip)
                {
                    // Reads the saved shoulder stats. A missing key gives 0.0f, so a zero base
                    // means only the gain shows up.
                    fDef = TPlayerPrefs.GetFloat("W_SH_Def", 0.0f);
                    fAtk = TPlayerPrefs.GetFloat("W_SH_Atk", 0.0f);
                    // In this case the grade is read before the labels are filled. The order has
                    // no effect, because the labels don't use the grade.
                    eItemClass eClassItem = (eItemClass)TPlayerPrefs.GetInt("W_SH_Grade", 0);
                    uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + iSelectLv.ToString();
                    uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+" + string.Format("{0:#0.0}", fAtk + TPlayerPrefs.GetFloat("W_SH_Atk_GY", 0.0f));
                    uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+" + string.Format("{0:#0.0}", fDef + TPlayerPrefs.GetFloat("W_SH_Def_GY", 0.0f));

                    // Sprite name saved for the shoulder item. A missing key gives an empty
                    // string, which selects no sprite.
                    m_MainSprite.spriteName = TPlayerPrefs.GetString("W_SH_ItemName", string.Empty);

                    m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(DHGlobal.Instance.g_eItemClassAsReinforce);
                    // Gain applies only when CurrentSelectedLv is greater than PreviousSelectedLv.
                    if (DHGlobal.Instance.PreviousSelectedLv < DHGlobal.Instance.CurrentSelectedLv)
                    {
                        // Levels gained. For example, 0 to 1 gives 1 and takes the single-lookup
                        // branch below.
                        int temp = DHGlobal.Instance.CurrentSelectedLv - DHGlobal.Instance.PreviousSelectedLv;

                        if (temp > 1)
                        {
                            for (int i = 0; i < temp; i++)
                            {
                                // Sums each level's gain, because the old total is read before the
                                // new value is assigned.
                                iStrong_Atk += iStrong_Atk = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv + i, true);
                                iStrong_Def += iStrong_Def = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv + i, false);
                            }
                        }
                        else
                        {
                            // Single-level gain, taken for the level the item had before the
                            // upgrade.
                            iStrong_Atk = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv, true);
                            iStrong_Def = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv, false);

                        }
                        // 대박
                        if (InIsSpecialUpGrade)
                        {
                            // The special multiplier is drawn separately for attack and defence,
                            // each between 1.1 and 1.4.
                            fAfter_AtkValue = (fAtk + (iStrong_Atk * UnityEngine.Random.Range(1.1f, 1.4f)));
                            fAfter_DefValue = (fDef + (iStrong_Def * UnityEngine.Random.Range(1.1f, 1.4f)));
                        }
                        else
                        {
                            // With no special upgrade, the stats rise by exactly the summed gain.
                            fAfter_AtkValue = (fAtk + (iStrong_Atk));
                            fAfter_DefValue = (fDef + (iStrong_Def));
                        }
                    }
                    else
                    {
                        // No level gain, so the existing stats are kept.
                        fAfter_AtkValue = fAtk; fAfter_DefValue = fDef;
                    }
                    // Saves the new shoulder stats under the keys they were read from.
                    TPlayerPrefs.SetFloat("W_SH_Atk", fAfter_AtkValue);
                    TPlayerPrefs.SetFloat("W_SH_Def", fAfter_DefValue);

                    // The after level is read from "W_SH_StrongLV" and is not changed here.
                    txtAfterLv.text = InvenText.GetList(eTXT.LV) + "+" + TPlayerPrefs.GetInt("W_SH_StrongLV", 0);
                    // Display only: the "_GY" bonus is added here and not saved into "W_SH_Atk".
                    txtAfterAtk.text = InvenText.GetList(eTXT.ATK) + "+" + string.Format("{0:#0.0}", fAfter_AtkValue + TPlayerPrefs.GetFloat("W_SH_Atk_GY", 0.0f));
                    txtAfterDef.text = InvenText.GetList(eTXT.DEF) + "+" + string.Format("{0:#0.0}", fAfter_DefValue + TPlayerPrefs.GetFloat("W_SH_Def_GY", 0.0f));
                }
                else
                {
                    // Slot-list path for the shoulder item, using the player index and iLv.
                    fAtk = DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Soulder[iCurrentSlot_Index].Item_Atk;
                    fDef = DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Soulder[iCurrentSlot_Index].Item_Def;
                    // Grade taken from the shoulder item itself.
                    eItemClass eClassItem = DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Soulder[iCurrentSlot_Index].item_Grade;

                    uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + iSelectLv.ToString();
                    uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+" + string.Format("{0:#0.0}", fAtk + TPlayerPrefs.GetFloat("W_SH_Atk_GY", 0.0f));
                    uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+" + string.Format("{0:#0.0}", fDef + TPlayerPrefs.GetFloat("W_SH_Def_GY", 0.0f));

                    // Shoulder item name, kept in sprNameBase and used as the sprite name.
                    sprNameBase = DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Soulder[iCurrentSlot_Index].Item_Name;
                    m_MainSprite.spriteName = sprNameBase;

                    m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(DHGlobal.Instance.g_eItemClassAsReinforce);
                    // Gain applies only when the level went up.
                    if (DHGlobal.Instance.PreviousSelectedLv < DHGlobal.Instance.CurrentSelectedLv)
                    {
                        // Levels gained between the previous and the current selection.
                        int temp = DHGlobal.Instance.CurrentSelectedLv - DHGlobal.Instance.PreviousSelectedLv;

                        if (temp > 1)
                        {
                            for (int i = 0; i < temp; i++)
                            {
                                // Sums each level's gain for levels Previous through Current−1.
                                iStrong_Atk += iStrong_Atk = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv + i, true);
                                iStrong_Def += iStrong_Def = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv + i, false);
                            }
                        }
                        else
                        {
                            // Single-level gain at the previous level.
                            iStrong_Atk = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv, true);
                            iStrong_Def = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv, false);

                        }
                        // 대박
                        if (InIsSpecialUpGrade)
                        {
                            // Random boost between 1.1 and 1.4, drawn separately for attack and
                            // for defence.
                            fAfter_AtkValue = (fAtk + (iStrong_Atk * UnityEngine.Random.Range(1.1f, 1.4f)));
                            fAfter_DefValue = (fDef + (iStrong_Def * UnityEngine.Random.Range(1.1f, 1.4f)));
                        }
                        else
                        {
                            // Plain summed gain.
                            fAfter_AtkValue = (fAtk + (iStrong_Atk));
                            fAfter_DefValue = (fDef + (iStrong_Def));
                        }
                    }
                    else
                    {
                        // Unchanged stats when there is no level gain.
                        fAfter_AtkValue = fAtk;
                        fAfter_DefValue = fDef;
                    }
                    // Writes the new shoulder stats into the shared acquired-slot entry.
                    DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Soulder[iCurrentSlot_Index].Item_Atk = fAfter_AtkValue;
                    DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Soulder[iCurrentSlot_Index].Item_Def = fAfter_DefValue;

                    // After level taken from the item's Item_StrongLv.
                    txtAfterLv.text = InvenText.GetList(eTXT.LV) + "+" + DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Soulder[iCurrentSlot_Index].Item_StrongLv;
                    txtAfterAtk.text = InvenText.GetList(eTXT.ATK) + "+" + string.Format("{0:#0.0}", fAfter_AtkValue + TPlayerPrefs.GetFloat("W_SH_Atk_GY", 0.0f));
                    txtAfterDef.text = InvenText.GetList(eTXT.DEF) + "+" + string.Format("{0:#0.0}", fAfter_DefValue + TPlayerPrefs.GetFloat("W_SH_Def_GY", 0.0f));
                }
                break;
            // Armor: uses keys with the "W_PT_" prefix and SlotPartItem_Pants in the slot list,
            // under those exact names.
            case eParts.ARMOR:
                if (DHReInforce.g_bAttachEquip)
                {
                    // Reads the saved armor stats. A missing key gives zero.
                    fDef = TPlayerPrefs.GetFloat("W_PT_Def", 0.0f);
                    fAtk = TPlayerPrefs.GetFloat("W_PT_Atk", 0.0f);
                    uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + iSelectLv.ToString();
                    uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+" + string.Format("{0:#0.0}", fAtk + TPlayerPrefs.GetFloat("W_PT_Atk_GY", 0.0f));
                    uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+" + string.Format("{0:#0.0}", fDef + TPlayerPrefs.GetFloat("W_PT_Def_GY", 0.0f));
                    // Grade cast from the saved int. A missing key gives enum member 0.
                    eItemClass eClassItem = (eItemClass)TPlayerPrefs.GetInt("W_PT_Grade", 0);
                    // Sprite name saved for the armor item.
                    m_MainSprite.spriteName = TPlayerPrefs.GetString("W_PT_ItemName", string.Empty);

                    m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(DHGlobal.Instance.g_eItemClassAsReinforce);
                    // Gain applies only when the level went up.
                    if (DHGlobal.Instance.PreviousSelectedLv < DHGlobal.Instance.CurrentSelectedLv)
                    {
                        // Levels gained. For example, 2 to 4 gives temp 2, so the loop runs over
                        // levels 2 and 3.
                        int temp = DHGlobal.Instance.CurrentSelectedLv - DHGlobal.Instance.PreviousSelectedLv;
                        if (temp > 1)
                        {
                            for (int i = 0; i < temp; i++)
                            {
                                // Adds each level's gain; gains of 1.5 and 2.0 give 3.5.
                                iStrong_Atk += iStrong_Atk = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv + i, true);
                                iStrong_Def += iStrong_Def = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv + i, false);
                            }
                        }
                        else
                        {

                            // Single-level gain at the previous level.
                            iStrong_Atk = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv, true);
                            iStrong_Def = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv, false);

                        }
                        // 대박
                        if (InIsSpecialUpGrade)
                        {
                            // Each stat gets its own random factor between 1.1 and 1.4.
                            fAfter_AtkValue = (fAtk + (iStrong_Atk * UnityEngine.Random.Range(1.1f, 1.4f)));
                            fAfter_DefValue = (fDef + (iStrong_Def * UnityEngine.Random.Range(1.1f, 1.4f)));
                        }
                        else
                        {
                            // Plain summed gain.
                            fAfter_AtkValue = (fAtk + (iStrong_Atk));
                            fAfter_DefValue = (fDef + (iStrong_Def));
                        }
                    }
                    else
                    {
                        // No gain: the armor stats are kept.
                        fAfter_AtkValue = fAtk; 
						fAfter_DefValue = fDef;
                    }
                    // Saves the armor stats back under "W_PT_" keys.
                    TPlayerPrefs.SetFloat("W_PT_Atk", fAfter_AtkValue);
                    TPlayerPrefs.SetFloat("W_PT_Def", fAfter_DefValue);

                    // After level from "W_PT_StrongLV", which this method doesn't change.
                    txtAfterLv.text = InvenText.GetList(eTXT.LV) + "+" + TPlayerPrefs.GetInt("W_PT_StrongLV", 0);
                    txtAfterAtk.text = InvenText.GetList(eTXT.ATK) + "+" + string.Format("{0:#0.0}", fAfter_AtkValue + TPlayerPrefs.GetFloat("W_PT_Atk_GY", 0.0f));
                    txtAfterDef.text = InvenText.GetList(eTXT.DEF) + "+" + string.Format("{0:#0.0}", fAfter_DefValue + TPlayerPrefs.GetFloat("W_PT_Def_GY", 0.0f));
                }
                else
                {
                    // Slot-list path: the armor stats live in SlotPartItem_Pants.
                    fAtk = DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Pants[iCurrentSlot_Index].Item_Atk;
                    fDef = DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Pants[iCurrentSlot_Index].Item_Def;

                    uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + iSelectLv.ToString();
                    uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+" + string.Format("{0:#0.0}", fAtk + TPlayerPrefs.GetFloat("W_PT_Atk_GY", 0.0f));
                    uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+" + string.Format("{0:#0.0}", fDef + TPlayerPrefs.GetFloat("W_PT_Def_GY", 0.0f));

                    // Grade taken from the armor item.
                    eItemClass eClassItem = DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Pants[iCurrentSlot_Index].item_Grade;

                    // Armor item name, also stored in sprNameBase.
                    sprNameBase = DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Pants[iCurrentSlot_Index].Item_Name;
                    m_MainSprite.spriteName = sprNameBase;

                    m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(DHGlobal.Instance.g_eItemClassAsReinforce);
                    // Gain applies only when the level went up.
                    if (DHGlobal.Instance.PreviousSelectedLv < DHGlobal.Instance.CurrentSelectedLv)
                    {
                        // Levels gained.
                        int temp = DHGlobal.Instance.CurrentSelectedLv - DHGlobal.Instance.PreviousSelectedLv;
                        if (temp > 1)
                        {
                            for (int i = 0; i < temp; i++)
                            {
                                // Sums the per-level gains.
                                iStrong_Atk += iStrong_Atk = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv + i, true);
                                iStrong_Def += iStrong_Def = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv + i, false);
                            }
                        }
                        else
                        {

                            // Single-level gain.
                            iStrong_Atk = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv, true);
                            iStrong_Def = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv, false);

                        }
                        // 대박
                        if (InIsSpecialUpGrade)
                        {
                            // Independent random boost for each stat.
                            fAfter_AtkValue = (fAtk + (iStrong_Atk * UnityEngine.Random.Range(1.1f, 1.4f)));
                            fAfter_DefValue = (fDef + (iStrong_Def * UnityEngine.Random.Range(1.1f, 1.4f)));
                        }
                        else
                        {
                            // Plain summed gain.
                            fAfter_AtkValue = (fAtk + (iStrong_Atk));
                            fAfter_DefValue = (fDef + (iStrong_Def));
                        }
                    }
                    else
                    {
                        // No level gain, so both stats stay as they were.
                        fAfter_AtkValue = fAtk;
                        fAfter_DefValue = fDef;
                    }
                    // Writes the new armor stats back into the shared slot entry.
                    DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Pants[iCurrentSlot_Index].Item_Atk = fAfter_AtkValue;
                    DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Pants[iCurrentSlot_Index].Item_Def = fAfter_DefValue;

                    // After level from the item's Item_StrongLv.
                    txtAfterLv.text = InvenText.GetList(eTXT.LV) + "+" + DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Pants[iCurrentSlot_Index].Item_StrongLv;
                    txtAfterAtk.text = InvenText.GetList(eTXT.ATK) + "+" + string.Format("{0:#0.0}", fAfter_AtkValue + TPlayerPrefs.GetFloat("W_PT_Atk_GY", 0.0f));
                    txtAfterDef.text = InvenText.GetList(eTXT.DEF) + "+" + string.Format("{0:#0.0}", fAfter_DefValue + TPlayerPrefs.GetFloat("W_PT_Def_GY", 0.0f));
                }
                break;
            // Weapon: uses keys with the "W_WP_" prefix, or SlotPartItem_WP in the slot list.
            case eParts.WEAPON:
                if (DHReInforce.g_bAttachEquip)
                {
                    // Reads the saved weapon stats, with zero for a missing key.
                    fDef = TPlayerPrefs.GetFloat("W_WP_Def", 0.0f);
                    fAtk = TPlayerPrefs.GetFloat("W_WP_Atk", 0.0f);

                    // The before labels show the stats before the upgrade plus the "_GY" bonus.
                    uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + iSelectLv.ToString();
                    uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+" + string.Format("{0:#0.0}", fAtk + TPlayerPrefs.GetFloat("W_WP_Atk_GY", 0.0f));
                    uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+" + string.Format("{0:#0.0}", fDef + TPlayerPrefs.GetFloat("W_WP_Def_GY", 0.0f));

                    // Grade cast from the saved int.
                    eItemClass eClassItem = (eItemClass)TPlayerPrefs.GetInt("W_WP_Grade", 0);
                    // Sprite name saved for the weapon.
                    m_MainSprite.spriteName = TPlayerPrefs.GetString("W_WP_ItemName", string.Empty);

                    m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(DHGlobal.Instance.g_eItemClassAsReinforce);
                    // Gain applies only when the level went up.
                    if (DHGlobal.Instance.PreviousSelectedLv < DHGlobal.Instance.CurrentSelectedLv)
                    {
                        // Levels gained.
                        int temp = DHGlobal.Instance.CurrentSelectedLv - DHGlobal.Instance.PreviousSelectedLv;

                        if (temp > 1)
                        {
                            for (int i = 0; i < temp; i++)
                            {
                                // Sums the per-level gains for levels Previous through Current−1.
                                iStrong_Atk += iStrong_Atk = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv + i, true);
                                iStrong_Def += iStrong_Def = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv + i, false);
                            }
                        }
                        else
                        {

                            // Single-level gain.
                            iStrong_Atk = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv, true);
                            iStrong_Def = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv, false);

                        }
                        // 대박
                        if (InIsSpecialUpGrade)
                        {
                            // Separate random boost for each stat, between 1.1 and 1.4.
                            fAfter_AtkValue = (fAtk + (iStrong_Atk * UnityEngine.Random.Range(1.1f, 1.4f)));
                            fAfter_DefValue = (fDef + (iStrong_Def * UnityEngine.Random.Range(1.1f, 1.4f)));
                        }
                        else
                        {
                            // Plain summed gain.
                            fAfter_AtkValue = (fAtk + (iStrong_Atk));
                            fAfter_DefValue = (fDef + (iStrong_Def));
                        }
                    }
                    else
                    {
                        // No gain: the stats are kept.
                        fAfter_AtkValue = fAtk; 
						fAfter_DefValue = fDef;
                    }
                    // Saves the weapon stats back under "W_WP_" keys.
                    TPlayerPrefs.SetFloat("W_WP_Atk", fAfter_AtkValue);
                    TPlayerPrefs.SetFloat("W_WP_Def", fAfter_DefValue);

                    // After level from "W_WP_StrongLV".
                    txtAfterLv.text = InvenText.GetList(eTXT.LV) + "+" + TPlayerPrefs.GetInt("W_WP_StrongLV", 0);
                    txtAfterAtk.text = InvenText.GetList(eTXT.ATK) + "+" + string.Format("{0:#0.0}", fAfter_AtkValue + TPlayerPrefs.GetFloat("W_WP_Atk_GY", 0.0f));
                    txtAfterDef.text = InvenText.GetList(eTXT.DEF) + "+" + string.Format("{0:#0.0}", fAfter_DefValue + TPlayerPrefs.GetFloat("W_WP_Def_GY", 0.0f));
                }
                else
                {
                    // Slot-list path for the weapon, using the player index and iLv.
                    fAtk = DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_WP[iCurrentSlot_Index].Item_Atk;
                    fDef = DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_WP[iCurrentSlot_Index].Item_Def;

                    uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + iSelectLv.ToString();
                    uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+" + string.Format("{0:#0.0}", fAtk + TPlayerPrefs.GetFloat("W_WP_Atk_GY", 0.0f));
                    uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+" + string.Format("{0:#0.0}", fDef + TPlayerPrefs.GetFloat("W_WP_Def_GY", 0.0f));

                    // Grade taken from the weapon item.
                    eItemClass eClassItem = DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_WP[iCurrentSlot_Index].item_Grade;

                    // The weapon name goes into sprNameBase first and is then shown as the sprite.
                    sprNameBase = DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_WP[iCurrentSlot_Index].Item_Name;

                    m_MainSprite.spriteName = sprNameBase;

                    m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(DHGlobal.Instance.g_eItemClassAsReinforce);
                    // Gain applies only when the level went up.
                    if (DHGlobal.Instance.PreviousSelectedLv < DHGlobal.Instance.CurrentSelectedLv)
                    {
                        // Levels gained.
                        int temp = DHGlobal.Instance.CurrentSelectedLv - DHGlobal.Instance.PreviousSelectedLv;

                        if (temp > 1)
                        {
                            for (int i = 0; i < temp; i++)
                            {
                                // Sums the per-level gains.
                                iStrong_Atk += iStrong_Atk = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv + i, true);
                                iStrong_Def += iStrong_Def = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv + i, false);
                            }
                        }
                        else
                        {

                            // Single-level gain at the previous level.
                            iStrong_Atk = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv, true);
                            iStrong_Def = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv, false);

                        }

                        // 대박
                        if (InIsSpecialUpGrade)
                        {
                            // Independent random factor for attack and for defence.
                            fAfter_AtkValue = (fAtk + (iStrong_Atk * UnityEngine.Random.Range(1.1f, 1.4f)));
                            fAfter_DefValue = (fDef + (iStrong_Def * UnityEngine.Random.Range(1.1f, 1.4f)));
                        }
                        else
                        {
                            // Plain summed gain.
                            fAfter_AtkValue = (fAtk + (iStrong_Atk));
                            fAfter_DefValue = (fDef + (iStrong_Def));
                        }
                    }
                    else
                    {
                        // Both assignments sit on one line here and keep the stats unchanged.
                        fAfter_AtkValue = fAtk; fAfter_DefValue = fDef;
                    }
                    // Writes the new weapon stats into the shared slot entry.
                    DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_WP[iCurrentSlot_Index].Item_Atk = fAfter_AtkValue;
                    DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_WP[iCurrentSlot_Index].Item_Def = fAfter_DefValue;

                    // After level from the weapon's Item_StrongLv.
                    txtAfterLv.text = InvenText.GetList(eTXT.LV) + "+" + DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_WP[iCurrentSlot_Index].Item_StrongLv;
                    txtAfterAtk.text = InvenText.GetList(eTXT.ATK) + "+" + string.Format("{0:#0.0}", fAfter_AtkValue + TPlayerPrefs.GetFloat("W_WP_Atk_GY", 0.0f));
                    txtAfterDef.text = InvenText.GetList(eTXT.DEF) + "+" + string.Format("{0:#0.0}", fAfter_DefValue + TPlayerPrefs.GetFloat("W_WP_Def_GY", 0.0f));
                }
                break;
            // Shield: uses keys with the "W_SD_" prefix, or SlotPartItem_Shield in the slot list.
            case eParts.SHIELD:
                if (DHReInforce.g_bAttachEquip)
                {
                    // Reads the saved shield stats.
                    fDef = TPlayerPrefs.GetFloat("W_SD_Def", 0.0f);
                    fAtk = TPlayerPrefs.GetFloat("W_SD_Atk", 0.0f);

                    uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + iSelectLv.ToString();
                    uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+" + string.Format("{0:#0.0}", fAtk + TPlayerPrefs.GetFloat("W_SD_Atk_GY", 0.0f));
                    uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+" + string.Format("{0:#0.0}", fDef + TPlayerPrefs.GetFloat("W_SD_Def_GY", 0.0f));
                    // Grade cast from the saved int.
                    eItemClass eClassItem = (eItemClass)TPlayerPrefs.GetInt("W_SD_Grade", 0);
                    m_MainSprite.spriteName = TPlayerPrefs.GetString("W_SD_ItemName", string.Empty);

                    m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(DHGlobal.Instance.g_eItemClassAsReinforce);
                    // Gain applies only when the level went up.
                    if (DHGlobal.Instance.PreviousSelectedLv < DHGlobal.Instance.CurrentSelectedLv)
                    {
                        int temp = DHGlobal.Instance.CurrentSelectedLv - DHGlobal.Instance.PreviousSelectedLv;

                        if (temp > 1)
                        {
                            for (int i = 0; i < temp; i++)
                            {
                                // Sums each level's gain.
                                iStrong_Atk += iStrong_Atk = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv + i, true);
                                iStrong_Def += iStrong_Def = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv + i, false);
                            }
                        }
                        else
                        {

                            // Single-level gain.
                            iStrong_Atk = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv, true);
                            iStrong_Def = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv, false);

                        }
                        // 대박
                        if (InIsSpecialUpGrade)
                        {
                            // Separate random boost for each stat.
                            fAfter_AtkValue = (fAtk + (iStrong_Atk * UnityEngine.Random.Range(1.1f, 1.4f)));
                            fAfter_DefValue = (fDef + (iStrong_Def * UnityEngine.Random.Range(1.1f, 1.4f)));
                        }
                        else
                        {
                            fAfter_AtkValue = (fAtk + (iStrong_Atk));
                            fAfter_DefValue = (fDef + (iStrong_Def));
                        }
                    }
                    else
                    {
                        fAfter_AtkValue = fAtk; fAfter_DefValue = fDef;
                    }
                    // Saves the shield stats back under "W_SD_" keys.
                    TPlayerPrefs.SetFloat("W_SD_Atk", fAfter_AtkValue);
                    TPlayerPrefs.SetFloat("W_SD_Def", fAfter_DefValue);

                    // After level from "W_SD_StrongLV".
                    txtAfterLv.text = InvenText.GetList(eTXT.LV) + "+" + TPlayerPrefs.GetInt("W_SD_StrongLV", 0);
                    txtAfterAtk.text = InvenText.GetList(eTXT.ATK) + "+" + string.Format("{0:#0.0}", fAfter_AtkValue + TPlayerPrefs.GetFloat("W_SD_Atk_GY", 0.0f));
                    txtAfterDef.text = InvenText.GetList(eTXT.DEF) + "+" + string.Format("{0:#0.0}", fAfter_DefValue + TPlayerPrefs.GetFloat("W_SD_Def_GY", 0.0f));
                }
                else
                {
                    // Slot-list path for the shield item.
                    fAtk = DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Shield[iCurrentSlot_Index].Item_Atk;
                    fDef = DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Shield[iCurrentSlot_Index].Item_Def;
                    uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + iSelectLv.ToString();
                    uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+" + string.Format("{0:#0.0}", fAtk + TPlayerPrefs.GetFloat("W_SD_Atk_GY", 0.0f));
                    uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+" + string.Format("{0:#0.0}", fDef + TPlayerPrefs.GetFloat("W_SD_Def_GY", 0.0f));

                    // Grade and name taken from the shield item. The name is kept in sprNameBase.
                    eItemClass eClassItem = DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Shield[iCurrentSlot_Index].item_Grade;
                    sprNameBase = DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Shield[iCurrentSlot_Index].Item_Name;
                    m_MainSprite.spriteName = sprNameBase;

                    m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(DHGlobal.Instance.g_eItemClassAsReinforce);
                    // Gain applies only when the level went up.
                    if (DHGlobal.Instance.PreviousSelectedLv < DHGlobal.Instance.CurrentSelectedLv)
                    {
                        int temp = DHGlobal.Instance.CurrentSelectedLv - DHGlobal.Instance.PreviousSelectedLv;

                        if (temp > 1)
                        {
                            for (int i = 0; i < temp; i++)
                            {
                                // Sums the per-level gains.
                                iStrong_Atk += iStrong_Atk = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv + i, true);
                                iStrong_Def += iStrong_Def = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv + i, false);
                            }
                        }
                        else
                        {

                            iStrong_Atk = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv, true);
                            iStrong_Def = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv, false);

                        }
                        // 대박
                        if (InIsSpecialUpGrade)
                        {
                            // Independent random factors between 1.1 and 1.4.
                            fAfter_AtkValue = (fAtk + (iStrong_Atk * UnityEngine.Random.Range(1.1f, 1.4f)));
                            fAfter_DefValue = (fDef + (iStrong_Def * UnityEngine.Random.Range(1.1f, 1.4f)));
                        }
                        else
                        {
                            fAfter_AtkValue = (fAtk + (iStrong_Atk));
                            fAfter_DefValue = (fDef + (iStrong_Def));
                        }
                    }
                    else
                    {
                        fAfter_AtkValue = fAtk;
                        fAfter_DefValue = fDef;
                    }
                    // Writes the new shield stats into the shared slot entry.
                    DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Shield[iCurrentSlot_Index].Item_Atk = fAfter_AtkValue;
                    DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Shield[iCurrentSlot_Index].Item_Def = fAfter_DefValue;

                    // After level from the shield's Item_StrongLv.
                    txtAfterLv.text = InvenText.GetList(eTXT.LV) + "+" + DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Shield[iCurrentSlot_Index].Item_StrongLv;
                    txtAfterAtk.text = InvenText.GetList(eTXT.ATK) + "+" + string.Format("{0:#0.0}", fAfter_AtkValue + TPlayerPrefs.GetFloat("W_SD_Atk_GY", 0.0f));
                    txtAfterDef.text = InvenText.GetList(eTXT.DEF) + "+" + string.Format("{0:#0.0}", fAfter_DefValue + TPlayerPrefs.GetFloat("W_SD_Def_GY", 0.0f));
                }
                break;
            // Foot: uses keys with the "W_FT_" prefix, or SlotPartItem_Foot in the slot list.
            case eParts.FOOT:
                if (DHReInforce.g_bAttachEquip)
                {
                    // Reads the saved foot stats, with zero for a missing key.
                    fDef = TPlayerPrefs.GetFloat("W_FT_Def", 0.0f);
                    fAtk = TPlayerPrefs.GetFloat("W_FT_Atk", 0.0f);

                    uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + iSelectLv.ToString();
                    uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+" + string.Format("{0:#0.0}", fAtk + TPlayerPrefs.GetFloat("W_FT_Atk_GY", 0.0f));
                    uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+" + string.Format("{0:#0.0}", fDef + TPlayerPrefs.GetFloat("W_FT_Def_GY", 0.0f));

                    // Grade cast from the saved int. The sprite and level background are set right
                    // after it.
                    eItemClass eClassItem = (eItemClass)TPlayerPrefs.GetInt("W_FT_Grade", 0);
                    m_MainSprite.spriteName = TPlayerPrefs.GetString("W_FT_ItemName", string.Empty);
                    m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(DHGlobal.Instance.g_eItemClassAsReinforce);

                    // Gain applies only when the level went up.
                    if (DHGlobal.Instance.PreviousSelectedLv < DHGlobal.Instance.CurrentSelectedLv)
                    {
                        int temp = DHGlobal.Instance.CurrentSelectedLv - DHGlobal.Instance.PreviousSelectedLv;

                        if (temp > 1)
                        {
                            for (int i = 0; i < temp; i++)
                            {
                                // Sums the per-level gains.
                                iStrong_Atk += iStrong_Atk = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv + i, true);
                                iStrong_Def += iStrong_Def = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv + i, false);
                            }
                        }
                        else
                        {

                            // Single-level gain.
                            iStrong_Atk = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv, true);
                            iStrong_Def = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv, false);

                        }
                        // 대박
                        if (InIsSpecialUpGrade)
                        {
                            // Separate random boost for each stat.
                            fAfter_AtkValue = (fAtk + (iStrong_Atk * UnityEngine.Random.Range(1.1f, 1.4f)));
                            fAfter_DefValue = (fDef + (iStrong_Def * UnityEngine.Random.Range(1.1f, 1.4f)));
                        }
                        else
                        {
                            fAfter_AtkValue = (fAtk + (iStrong_Atk));
                            fAfter_DefValue = (fDef + (iStrong_Def));
                        }
                    }
                    else
                    {
                        fAfter_AtkValue = fAtk; fAfter_DefValue = fDef;
                    }
                    // Saves the foot stats back under "W_FT_" keys.
                    TPlayerPrefs.SetFloat("W_FT_Atk", fAfter_AtkValue);
                    TPlayerPrefs.SetFloat("W_FT_Def", fAfter_DefValue);

                    // After level from "W_FT_StrongLV".
                    txtAfterLv.text = InvenText.GetList(eTXT.LV) + "+" + TPlayerPrefs.GetInt("W_FT_StrongLV", 0);
                    txtAfterAtk.text = InvenText.GetList(eTXT.ATK) + "+" + string.Format("{0:#0.0}", fAfter_AtkValue + TPlayerPrefs.GetFloat("W_FT_Atk_GY", 0.0f));
                    txtAfterDef.text = InvenText.GetList(eTXT.DEF) + "+" + string.Format("{0:#0.0}", fAfter_DefValue + TPlayerPrefs.GetFloat("W_FT_Def_GY", 0.0f));
                }
                else
                {
                    // Slot-list path for the foot item.
                    fAtk = DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Foot[iCurrentSlot_Index].Item_Atk;
                    fDef = DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Foot[iCurrentSlot_Index].Item_Def;

                    uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + iSelectLv.ToString();
                    uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+" + string.Format("{0:#0.0}", fAtk + TPlayerPrefs.GetFloat("W_FT_Atk_GY", 0.0f));
                    uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+" + string.Format("{0:#0.0}", fDef + TPlayerPrefs.GetFloat("W_FT_Def_GY", 0.0f));

                    // Grade taken from the foot item.
                    eItemClass eClassItem = DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Foot[iCurrentSlot_Index].item_Grade;

                    // Foot item name, kept in sprNameBase.
                    sprNameBase = DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Foot[iCurrentSlot_Index].Item_Name;
                    m_MainSprite.spriteName = sprNameBase;

                    m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(DHGlobal.Instance.g_eItemClassAsReinforce);
                    // Gain applies only when the level went up.
                    if (DHGlobal.Instance.PreviousSelectedLv < DHGlobal.Instance.CurrentSelectedLv)
                    {
                        int temp = DHGlobal.Instance.CurrentSelectedLv - DHGlobal.Instance.PreviousSelectedLv;

                        if (temp > 1)
                        {
                            for (int i = 0; i < temp; i++)
                            {
                                // Sums the per-level gains.
                                iStrong_Atk += iStrong_Atk = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv + i, true);
                                iStrong_Def += iStrong_Def = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv + i, false);
                            }
                        }
                        else
                        {

                            iStrong_Atk = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv, true);
                            iStrong_Def = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv, false);

                        }
                        // 대박
                        if (InIsSpecialUpGrade)
                        {
                            // Independent random factors for attack and defence.
                            fAfter_AtkValue = (fAtk + (iStrong_Atk * UnityEngine.Random.Range(1.1f, 1.4f)));
                            fAfter_DefValue = (fDef + (iStrong_Def * UnityEngine.Random.Range(1.1f, 1.4f)));
                        }
                        else
                        {
                            fAfter_AtkValue = (fAtk + (iStrong_Atk));
                            fAfter_DefValue = (fDef + (iStrong_Def));
                        }
                    }
                    else
                    {
                        fAfter_AtkValue = fAtk;
                        fAfter_DefValue = fDef;
                    }
                    // Writes the new foot stats into the shared slot entry.
                    DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Foot[iCurrentSlot_Index].Item_Atk = fAfter_AtkValue;
                    DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Foot[iCurrentSlot_Index].Item_Def = fAfter_DefValue;

                    // After level from the foot item's Item_StrongLv.
                    txtAfterLv.text = InvenText.GetList(eTXT.LV) + "+" + DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Foot[iCurrentSlot_Index].Item_StrongLv;
                    txtAfterAtk.text = InvenText.GetList(eTXT.ATK) + "+" + string.Format("{0:#0.0}", fAfter_AtkValue + TPlayerPrefs.GetFloat("W_FT_Atk_GY", 0.0f));
                    txtAfterDef.text = InvenText.GetList(eTXT.DEF) + "+" + string.Format("{0:#0.0}", fAfter_DefValue + TPlayerPrefs.GetFloat("W_FT_Def_GY", 0.0f));
                }

                break;
            // Wing: uses keys with the "W_WG_" prefix, or SlotPartItem_Wing in the slot list. This
            // is the last handled part.
            case eParts.WING:
                if (DHReInforce.g_bAttachEquip)
                {
                    // Reads the saved wing stats.
                    fDef = TPlayerPrefs.GetFloat("W_WG_Def", 0.0f);
                    fAtk = TPlayerPrefs.GetFloat("W_WG_Atk", 0.0f);

                    uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + iSelectLv.ToString();
                    uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+" + string.Format("{0:#0.0}", fAtk + TPlayerPrefs.GetFloat("W_WG_Atk_GY", 0.0f));
                    uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+" + string.Format("{0:#0.0}", fDef + TPlayerPrefs.GetFloat("W_WG_Def_GY", 0.0f));

                    // Grade cast from the saved int.
                    eItemClass eClassItem = (eItemClass)TPlayerPrefs.GetInt("W_WG_Grade", 0);
                    m_MainSprite.spriteName = TPlayerPrefs.GetString("W_WG_ItemName", string.Empty);

                    m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(DHGlobal.Instance.g_eItemClassAsReinforce);
                    // Gain applies only when the level went up.
                    if (DHGlobal.Instance.PreviousSelectedLv < DHGlobal.Instance.CurrentSelectedLv)
                    {
                        int temp = DHGlobal.Instance.CurrentSelectedLv - DHGlobal.Instance.PreviousSelectedLv;

                        if (temp > 1)
                        {
                            for (int i = 0; i < temp; i++)
                            {
                                // Sums the per-level gains.
                                iStrong_Atk += iStrong_Atk = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv + i, true);
                                iStrong_Def += iStrong_Def = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv + i, false);
                            }
                        }
                        else
                        {
                            iStrong_Atk = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv, true);
                            iStrong_Def = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv, false);
                        }
                        // 대박
                        if (InIsSpecialUpGrade)
                        {
                            // Separate random boost for each stat.
                            fAfter_AtkValue = (fAtk + (iStrong_Atk * UnityEngine.Random.Range(1.1f, 1.4f)));
                            fAfter_DefValue = (fDef + (iStrong_Def * UnityEngine.Random.Range(1.1f, 1.4f)));
                        }
                        else
                        {
                            fAfter_AtkValue = (fAtk + (iStrong_Atk));
                            fAfter_DefValue = (fDef + (iStrong_Def));
                        }
                    }
                    else
                    {
                        fAfter_AtkValue = fAtk; fAfter_DefValue = fDef;
                    }
                    // Saves the wing stats back under "W_WG_" keys.
                    TPlayerPrefs.SetFloat("W_WG_Atk", fAfter_AtkValue);
                    TPlayerPrefs.SetFloat("W_WG_Def", fAfter_DefValue);

                    // After level from "W_WG_StrongLV".
                    txtAfterLv.text = InvenText.GetList(eTXT.LV) + "+" + TPlayerPrefs.GetInt("W_WG_StrongLV", 0);
                    txtAfterAtk.text = InvenText.GetList(eTXT.ATK) + "+" + string.Format("{0:#0.0}", fAfter_AtkValue + TPlayerPrefs.GetFloat("W_WG_Atk_GY", 0.0f));
                    txtAfterDef.text = InvenText.GetList(eTXT.DEF) + "+" + string.Format("{0:#0.0}", fAfter_DefValue + TPlayerPrefs.GetFloat("W_WG_Def_GY", 0.0f));
                }
                else
                {
                    // Slot-list path for the wing item.
                    fAtk = DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Wing[iCurrentSlot_Index].Item_Atk;
                    fDef = DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Wing[iCurrentSlot_Index].Item_Def;

                    uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + iSelectLv.ToString();
                    uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+" + string.Format("{0:#0.0}", fAtk + TPlayerPrefs.GetFloat("W_WG_Atk_GY", 0.0f));
                    uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+" + string.Format("{0:#0.0}", fDef + TPlayerPrefs.GetFloat("W_WG_Def_GY", 0.0f));

                    // Grade taken from the wing item.
                    eItemClass eClassItem = DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Wing[iCurrentSlot_Index].item_Grade;

                    sprNameBase = DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Wing[iCurrentSlot_Index].Item_Name;
                    m_MainSprite.spriteName = sprNameBase;

                    m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(DHGlobal.Instance.g_eItemClassAsReinforce);
                    // Gain applies only when the level went up.
                    if (DHGlobal.Instance.PreviousSelectedLv < DHGlobal.Instance.CurrentSelectedLv)
                    {
                        int temp = DHGlobal.Instance.CurrentSelectedLv - DHGlobal.Instance.PreviousSelectedLv;

                        if (temp > 1)
                        {
                            for (int i = 0; i < temp; i++)
                            {
                                // Sums the per-level gains.
                                iStrong_Atk += iStrong_Atk = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv + i, true);
                                iStrong_Def += iStrong_Def = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv + i, false);
                            }
                        }
                        else
                        {
                            iStrong_Atk = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv, true);
                            iStrong_Def = DHReInforce.GetStrongValue(InParts, eClassItem, DHGlobal.Instance.PreviousSelectedLv, false);

                        }
                        // 대박
                        if (InIsSpecialUpGrade)
                        {
                            // Independent random factors between 1.1 and 1.4.
                            fAfter_AtkValue = (fAtk + (iStrong_Atk * UnityEngine.Random.Range(1.1f, 1.4f)));
                            fAfter_DefValue = (fDef + (iStrong_Def * UnityEngine.Random.Range(1.1f, 1.4f)));
                        }
                        else
                        {
                            fAfter_AtkValue = (fAtk + (iStrong_Atk));
                            fAfter_DefValue = (fDef + (iStrong_Def));
                        }
                    }
                    else
                    {
                        fAfter_AtkValue = fAtk; 
						fAfter_DefValue = fDef;
                    }
                    // Writes the new wing stats into the shared slot entry.
                    DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Wing[iCurrentSlot_Index].Item_Atk = fAfter_AtkValue;
                    DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Wing[iCurrentSlot_Index].Item_Def = fAfter_DefValue;

                    // After level from the wing's Item_StrongLv.
                    txtAfterLv.text = InvenText.GetList(eTXT.LV) + "+" + DHGlobal.Instance.g_Aquired_SlotList[iRandom].SlotPartItem_Wing[iCurrentSlot_Index].Item_StrongLv;
                    txtAfterAtk.text = InvenText.GetList(eTXT.ATK) + "+" + string.Format("{0:#0.0}", fAfter_AtkValue + TPlayerPrefs.GetFloat("W_WG_Atk_GY", 0.0f));
                    txtAfterDef.text = InvenText.GetList(eTXT.DEF) + "+" + string.Format("{0:#0.0}", fAfter_DefValue + TPlayerPrefs.GetFloat("W_WG_Def_GY", 0.0f));
                }
                break;
            // Any other part value changes no stats, storage or after labels. Only the text and
            // atlas set before the switch take effect.
            default:
                break;
        }
    }

}
