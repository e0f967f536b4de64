/*
 * Fills a sell-confirmation panel with the summed price of the current player's acquired slot
 * items. OnShowUI reads the stored "sell_type" flag and chooses between two sums over nine part
 * lists: one adds every item, and the other adds only items whose bCheck is set. Each calculation
 * resets TotalPrice and reads the lists from the DHGlobal singleton at the index held in
 * DHGlobal.g_CurrentPlayerIndex. It then writes the sum both to TotalPrice and to the "tempsell"
 * preference, so the price label and that stored value match after each OnShowUI call.
 */
#region
using UnityEngine;
#endregion

public class DHAllSlotItemSell : MonoBehaviour {
    public UILabel m_uiContent;
    public UILabel m_uiTitle;
    public UILabel m_uiOK;
    public UILabel m_uiPrice;
    /// <summary>
    /// Sum produced by the most recent calculation. It is shown as the price label and mirrored to
    /// "tempsell", and it is reset to zero at the start of each calculation.
    /// </summary>
    int TotalPrice;
    private void OnEnable()
    {
	
    }

	// Use this for initialization
	private void Start () {

	}

    /// <summary>
    /// Adds the Price of every item in the Helmet, Foot, Wing, Necklare, Pants, Ring, Shield,
    /// Soulder and WP lists, whatever its bCheck is. For example, helmets priced 100 and 50 plus
    /// one ring at 30 give 180. Empty lists add nothing, so with no items the total is 0.
    /// </summary>
    void OnCalcualteAll()
    {
        // The static player index is cast to int and used to index g_Aquired_SlotList for every
        // list below. An index outside that collection throws before anything is stored.
        int playerIndex = (int)DHGlobal.g_CurrentPlayerIndex;
        // TotalPrice is a field kept between calls, so without this reset a second OnShowUI would
        // add onto the previous total.
        TotalPrice = 0;

        // Each count is read once before its loop. Every part list is then summed in turn into the
        // same running total.
        int newEquiptCountHelmet = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Helmet.Count;
        for (int i = 0; i < newEquiptCountHelmet; ++i)
        {        
            TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Helmet[i].Price;
        }

        int newEquiptCountFoot = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Foot.Count;
        for (int i = 0; i < newEquiptCountFoot; ++i)
        {
            TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Foot[i].Price;
        }



        int newEquiptCountWing = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Wing.Count;
        for (int i = 0; i < newEquiptCountWing; ++i)
        {
            TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Wing[i].Price;
        }

        int newEquiptCountNecklare = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Necklare.Count;
        for (int i = 0; i < newEquiptCountNecklare; ++i)
        {
        TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Necklare[i].Price;
        }

        int newEquiptCountPants = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Pants.Count;
        for (int i = 0; i < newEquiptCountPants; ++i)
        {
            TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Pants[i].Price;
        }

        int newEquiptCountRing = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Ring.Count;
        for (int i = 0; i < newEquiptCountRing; ++i)
        {
            TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Ring[i].Price;
        }

        int newEquiptCountShield = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Shield.Count;
        for (int i = 0; i < newEquiptCountShield; ++i)
        {
            TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Shield[i].Price;
        }

        int newEquiptCountSoulder = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Soulder.Count;
        for (int i = 0; i < newEquiptCountSoulder; ++i)
        {
            TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Soulder[i].Price;
        }

        int newEquiptCountWP = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_WP.Count;
        for (int i = 0; i < newEquiptCountWP; ++i)
        {
            TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_WP[i].Price;
        }

        // Stores the finished total under "tempsell" for code that reads it through TPlayerPrefs.
        // This happens only after all nine lists are summed.
        TPlayerPrefs.SetInt("tempsell", TotalPrice);
    }

    /// <summary>
    /// Walks the same nine part lists as OnCalcualteAll, but an item's Price counts only when its
    /// bCheck flag is true. For example, helmets at 100 (checked) and 50 (unchecked) plus a checked
    /// ring at 30 give 130. With nothing checked, the total is 0.
    /// </summary>
    void OnCalcualteSelected()
    {
        int playerIndex = (int)DHGlobal.g_CurrentPlayerIndex;
        TotalPrice = 0;

        int newEquiptCountHelmet = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Helmet.Count;
        for (int i = 0; i < newEquiptCountHelmet; ++i)
        {
            // Unchecked items are skipped, so they leave the running total unchanged.
            if (SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Helmet[i].bCheck)
            {
                TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Helmet[i].Price;
            }
        }

        int newEquiptCountFoot = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Foot.Count;
        for (int i = 0; i < newEquiptCountFoot; ++i)
        {
            if (SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Foot[i].bCheck)
            {
                TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Foot[i].Price;
            }
        }

        int newEquiptCountWing = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Wing.Count;
        for (int i = 0; i < newEquiptCountWing; ++i)
        {
            if (SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Wing[i].bCheck)
            {
                TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Wing[i].Price;
            }
        }

        int newEquiptCountNecklare = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Necklare.Count;
        for (int i = 0; i < newEquiptCountNecklare; ++i)
        {
            if (SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Necklare[i].bCheck)
            {
                TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Necklare[i].Price;
            }
        }

        int newEquiptCountPants = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Pants.Count;
        for (int i = 0; i < newEquiptCountPants; ++i)
        {
            if (SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Pants[i].bCheck)
            {
                TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Pants[i].Price;
            }
        }

        int newEquiptCountRing = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Ring.Count;
        for (int i = 0; i < newEquiptCountRing; ++i)
        {
            if (SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Ring[i].bCheck)
            {
                TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Ring[i].Price;
            }
        }

        int newEquiptCountShield = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Shield.Count;
        for (int i = 0; i < newEquiptCountShield; ++i)
        {
            if (SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Shield[i].bCheck)
            {
                TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Shield[i].Price;
            }
        }

        int newEquiptCountSoulder = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Soulder.Count;
        for (int i = 0; i < newEquiptCountSoulder; ++i)
        {
            if (SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Soulder[i].bCheck)
            {
                TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Soulder[i].Price;
            }
        }

        int newEquiptCountWP = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_WP.Count;
        for (int i = 0; i < newEquiptCountWP; ++i)
        {
            if (SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_WP[i].bCheck)
            {
                TotalPrice += SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_WP[i].Price;
            }
        }
        // Uses the same key as the every-item path, so the stored value comes from whichever
        // calculation ran last.
        TPlayerPrefs.SetInt("tempsell", TotalPrice);
    }

	// Update is called once per frame
	private void Update () {
	}

    /// <summary>
    /// Recomputes the total before writing the labels, so m_uiPrice reflects the current lists and
    /// the current "sell_type" flag.
    /// </summary>
    public void OnShowUI(string InTitle, string InContent, string InOk, string InTotal, int type = 1)
    {
        // A false "sell_type" selects the every-item total, and true selects only checked items.
        if (!TPlayerPrefs.GetBool("sell_type"))
        {
            OnCalcualteAll();
        }
        else
        {
            OnCalcualteSelected();
        }
        // The title, content and OK labels take the caller's strings unchanged. Only the price
        // label is derived here.
        m_uiContent.text = InContent;
        m_uiTitle.text = InTitle;
        m_uiOK.text = InOk;
        // This must run after the calculation above, because moving it earlier would show the
        // previous call's total.
        m_uiPrice.text = TotalPrice.ToString();

    }
}
