/*
 * Runs the smithy screen, where the player picks one of nine equipment slots, pays gold (and one
 * stone above level 10) and rolls a random percentage bonus for that item's attack or defense. All
 * item data and currency are stored in TPlayerPrefs and ObscuredPrefs under per-part keys (HM, SH,
 * WP, PT, NK, SD, RG, FT, WG), and m_ePartsSelected decides which key set each method reads. Input
 * arrives as named events registered in Start: an OnSlot_ handler fills the target widgets through
 * the matching OnRefresh_ method, and Ok_StartStrong checks the costs and starts IEStartUpgrade,
 * which pays and starts OnCalcuateRnd to roll fFinalPercent and show a before/after preview.
 * Ok_StartApply writes that percentage into the item's stored bonus, while Cancel_Strong only
 * closes the preview. The per-part try count rises with each roll and feeds the price through
 * GetFinalPrice.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using CodeStage.AntiCheat.ObscuredTypes;
using DungeonDLL;

public class DHSmithyManager : MonoBehaviour
{
    public GameObject m_objTownManager;

    /// <summary>
    /// Before and after values in the result popup, filled by OnCalcuateRnd from the selected
    /// part's stat.
    /// </summary>
    public UILabel m_uiResultBefore;
    public UILabel m_uiResultAfter;
    
    /// <summary>
    /// Set to "armor" or "damage" by OnCalcuateRnd to mark which stat the preview covers.
    /// </summary>
    public UISprite m_sprAtkDef;
    public UILabel m_uiGearResultTitle;

    public UILabel m_uiApply;
    public UILabel m_Cancel;

    public UISprite m_TargetResult;
    public UISprite m_TargetResultBG;
    /// <summary>
    /// Atlases indexed by slot, as read through GetAtals: 0 weapon, 1 helmet, 2 shoulder, 3 armor
    /// (PT keys), 4 shield, 5 foot, 6 ring, 7 necklace, 8 wing. Ok_StartStrong and the OnRefresh_
    /// methods use the same index for each part, so reordering this array means changing both.
    /// </summary>
    public UIAtlas[] m_uiAtlas;

    public GameObject m_objSmithy_Result;

    //===============================================================
    DHTownUIManager m_DHTownUIManager;

    //===============================================================
    public UISprite m_sprHelmet;
    public UISprite m_sprShoulder;
    public UISprite m_sprWp;
    public UISprite m_sprSheild;
    public UISprite m_sprNeck;
    public UISprite m_sprArmor;
    public UISprite m_sprRing;
    public UISprite m_sprFoot;
    public UISprite m_sprWing;

    public UISprite m_sprHelmet_LvBG;
    public UISprite m_sprShoulder_LvBG;
    public UISprite m_sprWp_LvBG;
    public UISprite m_sprSheild_LvBG;
    public UISprite m_sprNeck_LvBG;
    public UISprite m_sprArmor_LvBG;
    public UISprite m_sprRing_LvBG;
    public UISprite m_sprFoot_LvBG;
    public UISprite m_sprWing_LvBG;

    /// <summary>
    /// Target slot sprite whose spriteName doubles as the selection flag: "Exit" means nothing
    /// upgradeable is chosen, and Ok_StartStrong refuses to start while it holds that name.
    /// OnEnable, OnGotoSmith and the empty-slot branch of each OnRefresh_ method set it.
    /// </summary>
    public UISprite m_sprTargetEquip;
    public UISprite m_sprTargetEquop_LVBG;

    public UILabel m_uiTargetGold;
    public UILabel m_uiTagegetStone;
    /// <summary>
    /// Part that the price, roll, preview and apply code act on. Each OnRefresh_ method overwrites
    /// it, and Start resets it to NONE after its nine refresh calls, so no switch matches until a
    /// slot is picked.
    /// </summary>
    private eParts m_ePartsSelected;

    /// <summary>
    /// Last price computed by UpdateWorkingPrice, the one its label shows.
    /// </summary>
    private float fFinalPrice;
    /// <summary>
    /// Price checked against gold in Ok_StartStrong and paid in IEStartUpgrade.
    /// </summary>
    private int iUpgradePrice;
    /// <summary>
    /// Shows why Ok_StartStrong refused to start; OnEnable and each OnSlot_ handler clear it.
    /// </summary>
    public UILabel m_uiResultMes;

    public UILabel m_uiSelectEuqipTItle;
    public UILabel m_uiUpgradeStartTitle;
    public UILabel m_uiStartUPgrade;

    public UILabel m_uiCurrentAtk;
    public UILabel m_uiCurrentDef;

    /// <summary>
    /// Effect object shown from the start of IEStartUpgrade until OnCalcuateRnd finishes.
    /// </summary>
    public GameObject m_objFxStart;

    public UILabel m_CurrentStone;

    //===============================================================
    private float fFinalPercent = 1.0f;
    /// <summary>
    /// Player level, loaded from ObscuredPrefs in Start and again in GetDefaultGold; above 10 a
    /// roll also costs one stone and the stone label shows "x 1".
    /// </summary>
    private int myLv = 1;
    /// <summary>
    /// Ten sampled roll values from the last OnCalcuateRnd, stored boxed as ints; cleared and
    /// refilled on each roll and created if null.
    /// </summary>
    public ArrayList m_RndBoxArrList10;
    //============================================================
    int iCurrentPrice = 50;

    /// <summary>
    /// Puts the target slot back to its empty state each time the object is enabled: the "Exit"
    /// sprite name marks no target, the effect is hidden, the message is cleared and the cost
    /// labels show a dash. The selected part and stored values are left as they were.
    /// </summary>
    void OnEnable()
    { 
        m_sprTargetEquip.enabled = false;

        m_sprTargetEquop_LVBG.spriteName = "ClassC";
        m_sprTargetEquip.spriteName = "Exit";

        m_objFxStart.SetActive(false);
        m_uiResultMes.text = string.Empty;
        if (myLv <= 10)
        {
            m_uiTagegetStone.text = "x  -";
        }
        else
        {
            m_uiTagegetStone.text = "x  -";
        }
        m_uiTargetGold.text = "x  -";
    }
   

    void Start()
    {
        // Registers this component under fourteen event names, each matching a method of this
        // class; OnDestroy removes the same names, so any name added here needs a matching removal
        // there.
        LVEventListener.AddListener("OnGotoSmith", this);
        LVEventListener.AddListener("EXIT_StartStrong", this);

        LVEventListener.AddListener("OnSlot_Ring", this);
        LVEventListener.AddListener("OnSlot_Pants", this);
        LVEventListener.AddListener("OnSlot_Neck", this);
        LVEventListener.AddListener("OnSlot_Foot", this);
        LVEventListener.AddListener("OnSlot_Wing", this);
        LVEventListener.AddListener("OnSlot_Shoulder", this);
        LVEventListener.AddListener("OnSlot_WP", this);
        LVEventListener.AddListener("OnSlot_Helmet", this);
        LVEventListener.AddListener("OnSlot_Shield", this);
        LVEventListener.AddListener("Ok_StartStrong", this);
        LVEventListener.AddListener("Ok_StartApply", this);
        LVEventListener.AddListener("Cancel_Strong", this);
          
        
        // Fills the nine slot widgets from the stored items. Each call also sets m_ePartsSelected
        // and the shared stat and price labels, and these calls run before myLv is read below, so
        // the stone label they set uses the field's initial level 1.
        OnRefresh_HM_Warrior(m_sprHelmet, m_sprHelmet_LvBG);
        OnRefresh_SH_Warrior(m_sprShoulder, m_sprShoulder_LvBG);
        OnRefresh_WP_Warrior(m_sprWp, m_sprWp_LvBG);
        OnRefresh_PT_Warrior(m_sprArmor, m_sprArmor_LvBG);
        OnRefresh_NK_Warrior(m_sprNeck, m_sprNeck_LvBG);
        OnRefresh_SD_Warrior(m_sprSheild, m_sprSheild_LvBG);
        OnRefresh_RG_Warrior(m_sprRing, m_sprRing_LvBG);
        OnRefresh_FT_Warrior(m_sprFoot, m_sprFoot_LvBG);
        OnRefresh_WG_Warrior(m_sprWing, m_sprWing_LvBG);
        
        
        // Clears the selection that the refresh calls above left at WING.
        m_ePartsSelected = eParts.NONE;
        m_DHTownUIManager = GetComponent<DHTownUIManager>();
        // Falls back to a DHTownLoadText on this same object when the UI manager has no text
        // source yet; every label text below is read from it.
        if (m_DHTownUIManager.m_LoadTextBase == null)
            m_DHTownUIManager.m_LoadTextBase = GetComponent<DHTownLoadText>();

        m_uiUpgradeStartTitle.text = m_DHTownUIManager.m_LoadTextBase.GetList(eTownTxt.STRENGTH_TITLE); 
        m_uiSelectEuqipTItle.text   = m_DHTownUIManager.m_LoadTextBase.GetList(eTownTxt.SELECT_EQUIPMENT);
        m_uiStartUPgrade.text = m_DHTownUIManager.m_LoadTextBase.GetList(eTownTxt.START_UPGRADE);
        m_uiResultMes.text = string.Empty;
        m_uiGearResultTitle.text = m_DHTownUIManager.m_LoadTextBase.GetList(eTownTxt.SUCCES_GEAR_UPGRADE_TITLE); 
        m_uiApply.text = m_DHTownUIManager.m_LoadTextBase.GetList(eTownTxt.APPLY); 
        m_Cancel.text = m_DHTownUIManager.m_LoadTextBase.GetList(eTownTxt.REMOVE); 

        // The level key carries the current player index as a suffix, so each player slot keeps
        // its own level; GetDefaultGold reads the same key.
        myLv = ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
        // Sets the base price from the level; GetDefaultGold also rewrites myLv and iCurrentPrice
        // itself.
        iCurrentPrice = GetDefaultGold();

        // With the part at NONE no case matches, so the gold label shows fFinalPrice as it stands
        // (0 on the first Start).
        UpdateWorkingPrice();
        UpdateMyAsset();

        if (m_RndBoxArrList10 == null)
            m_RndBoxArrList10 = new ArrayList();
    }

    /// <summary>
    /// Price of the next roll from the level-based base price and the part's try count: base plus
    /// floor(base × 1.12) per try. With base 80 and two tries, 80 × 1.12 = 89.6, floored to 89, so
    /// 80 + 89 × 2 = 258. A count of zero gives just the base.
    /// </summary>
    private int GetFinalPrice(int iSelectedPartsCount)
    {
        return  iCurrentPrice + Mathf.FloorToInt((iCurrentPrice + (iCurrentPrice * 0.12f)))* iSelectedPartsCount;
    }

    /// <summary>
    /// Recomputes the gold label for the selected part from its stored try count and sets the stone
    /// label by level. Called after each roll, apply and cancel so the label follows the raised try
    /// count.
    /// </summary>
    private void UpdateWorkingPrice()
    {
        switch (m_ePartsSelected)
        {
            case eParts.HELMET:
                fFinalPrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_HM_GY", 0));
				break;
            case eParts.SHOULDER:
                fFinalPrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_SH_GY", 0)); 
                break;
            case eParts.SHIELD:
                fFinalPrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_SD_GY", 0)); 
                break;
            case eParts.ARMOR:
                fFinalPrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_PT_GY", 0));
                break;
            case eParts.FOOT:
                fFinalPrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_FT_GY", 0));
                break;
            case eParts.WING:
                fFinalPrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_WG_GY", 0));
                break;
            case eParts.NECKLARE:
                fFinalPrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_NK_GY", 0));
                break;
            case eParts.RING:
                fFinalPrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_RG_GY", 0));
                break;
            case eParts.WEAPON:
                fFinalPrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_WP_GY", 0)); 
                break;
        }	
		
        m_uiTargetGold.text = "x " + (int)fFinalPrice;
        // The stone cost appears only above level 10, matching the stone check in Ok_StartStrong
        // and the deduction in IEStartUpgrade.
        if (myLv <= 10)
        {
            m_uiTagegetStone.text = "x  -";
        }
        else
        {
            m_uiTagegetStone.text = "x 1";
        }
    }

    /// <summary>
    /// 메모리로부터 현재 가지고 있는 골드를 갱신시킨다.
    /// </summary>
    private void UpdateMyAsset()
    {
        // Asks the player object to refresh its asset display; the stone count is read here
        // directly from TPlayerPrefs.
        DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.UPDATEA_MYASSET);
        m_CurrentStone.text = "x " + TPlayerPrefs.GetInt("mystone", 0).ToString();
    }

    /// <summary>
    /// Start-button handler: it checks that a target is chosen, computes this part's price into
    /// iUpgradePrice, loads the result popup's item sprite and grade frame, then checks gold and
    /// stones before starting IEStartUpgrade. Each refusal plays a sound, shows a message and
    /// returns before anything is spent.
    /// </summary>
    void Ok_StartStrong()
    {
        if (m_sprTargetEquip.spriteName == "Exit")
        {
            m_DHTownUIManager.OnEventSound(this.gameObject, eID.SND_LEVEL_UP);
            m_uiResultMes.text = m_DHTownUIManager.m_LoadTextBase.GetList(eTownTxt.MSG_NEED_TARGET);
            return;
        }

        // Gold is kept in ObscuredPrefs and stones in TPlayerPrefs; IEStartUpgrade reads and
        // writes the same keys.
        int iGold = ObscuredPrefs.GetInt("mygold");
        int myupgrade_stone = TPlayerPrefs.GetInt("mystone", 0);
        int iTryCount = 0;
        // Each case reads the part's try count twice, once for the price and once for iTryCount,
        // and uses the same atlas index as the matching OnRefresh_ method. The grade frame is
        // built with false, as the OnSlot_ handlers do for the target frame.
        switch (m_ePartsSelected)
        {
            case eParts.HELMET:
                iUpgradePrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_HM_GY", 0));
                iTryCount = TPlayerPrefs.GetInt("CN_HM_GY", 0);
                m_TargetResult.atlas = GetAtals(1);
                m_TargetResult.spriteName = TPlayerPrefs.GetString("W_HM_ItemName", string.Empty);
                m_TargetResultBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_HM_Grade", 0), false);
                break;
            case eParts.SHOULDER:
                iUpgradePrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_SH_GY", 0));
                iTryCount = TPlayerPrefs.GetInt("CN_SH_GY", 0);
                m_TargetResult.atlas = GetAtals(2);
                m_TargetResult.spriteName = TPlayerPrefs.GetString("W_SH_ItemName", string.Empty);
                m_TargetResultBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_SH_Grade", 0), false);
                break;
            case eParts.SHIELD:
                iUpgradePrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_SD_GY", 0));
                iTryCount = TPlayerPrefs.GetInt("CN_SD_GY", 0);

                m_TargetResult.atlas = GetAtals(4);
                m_TargetResult.spriteName = TPlayerPrefs.GetString("W_SD_ItemName", string.Empty);
                m_TargetResultBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_SD_Grade", 0), false);
                break;
            case eParts.ARMOR:
                iUpgradePrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_PT_GY", 0));
                iTryCount = TPlayerPrefs.GetInt("CN_PT_GY", 0);

                m_TargetResult.atlas = GetAtals(3);
                m_TargetResult.spriteName = TPlayerPrefs.GetString("W_PT_ItemName", string.Empty);
                m_TargetResultBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_PT_Grade", 0), false);
                break;
            case eParts.FOOT:
                iUpgradePrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_FT_GY", 0));
                iTryCount = TPlayerPrefs.GetInt("CN_FT_GY", 0);

                m_TargetResult.atlas = GetAtals(5);
                m_TargetResult.spriteName = TPlayerPrefs.GetString("W_FT_ItemName", string.Empty);
                m_TargetResultBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_FT_Grade", 0), false);
                break;
            case eParts.WING:
                iUpgradePrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_WG_GY", 0));
                iTryCount = TPlayerPrefs.GetInt("CN_WG_GY", 0);

                m_TargetResult.atlas = GetAtals(8);
                m_TargetResult.spriteName = TPlayerPrefs.GetString("W_WG_ItemName", string.Empty);
                m_TargetResultBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_WG_Grade", 0), false);
                break;
            case eParts.NECKLARE:
                iUpgradePrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_NK_GY", 0));
                iTryCount = TPlayerPrefs.GetInt("CN_NK_GY", 0);

                m_TargetResult.atlas = GetAtals(7);
                m_TargetResult.spriteName = TPlayerPrefs.GetString("W_NK_ItemName", string.Empty);
                m_TargetResultBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_NK_Grade", 0), false);
                break;
            case eParts.RING:
                iUpgradePrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_RG_GY", 0));
                iTryCount = TPlayerPrefs.GetInt("CN_RG_GY", 0);

                m_TargetResult.atlas = GetAtals(6);
                m_TargetResult.spriteName = TPlayerPrefs.GetString("W_RG_ItemName", string.Empty);
                m_TargetResultBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_RG_Grade", 0), false);
                break;
            case eParts.WEAPON:
                iUpgradePrice = GetFinalPrice(TPlayerPrefs.GetInt("CN_WP_GY", 0));
                iTryCount = TPlayerPrefs.GetInt("CN_WP_GY", 0);

                m_TargetResult.atlas = GetAtals(0);
                m_TargetResult.spriteName = TPlayerPrefs.GetString("W_WP_ItemName", string.Empty);
                m_TargetResultBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_WP_Grade", 0), false);
                break;
        }

        // Gold is checked before stones, so a player short of both sees only the gold message.
        if (iUpgradePrice > iGold)
        {    
            m_DHTownUIManager.OnEventSound(this.gameObject, eID.SND_LEVEL_UP);
            m_uiResultMes.text = m_DHTownUIManager.m_LoadTextBase.GetList(eTownTxt.NEED_GOLD); 
            return;
        }
        else if(myLv > 10 && myupgrade_stone <=0)
        {
            // Stones are required only above level 10; at or below it any stone count passes.
            m_DHTownUIManager.OnEventSound(this.gameObject, eID.SND_LEVEL_UP);
            m_uiResultMes.text = m_DHTownUIManager.m_LoadTextBase.GetList(eTownTxt.NEED_UPGRADE_STONE); 
            return;

        }
        else
        {
            // A non-positive price is replaced with 50 and logged, so the roll still costs 50
            // gold.
            if(iUpgradePrice <= 0)
            {
                iUpgradePrice = 50;
                Debug.LogError("nPrice = 0; bug up");
            }
      
            m_DHTownUIManager.OnEventSound(this.gameObject, eID.BUTTON_PRESS);
            // A stored count of 0 is passed as 1, so the first roll takes the first cap branch in
            // OnCalcuateRnd.
            if (iTryCount <= 0) iTryCount = 1;
            StartCoroutine("IEStartUpgrade", iTryCount);
        }
    }
  
    /// <summary>
    /// Plays the start effect, waits half a second, then starts the roll and pays for it in the
    /// same frame. OnCalcuateRnd yields to the end of the frame first, so the gold and stone
    /// deduction below completes before it rolls, raises the try count and shows the preview.
    /// </summary>
    IEnumerator IEStartUpgrade(int Count)
    {
        m_objFxStart.SetActive(true);
        m_DHTownUIManager.OnEventSound(this.gameObject, eID.SND_LEVEL_UP);  
        yield return new WaitForSeconds(0.5f);

        m_DHTownUIManager.OnEventSound(this.gameObject, eID.BUTTON_PRESS);
        // Started by name with the same try count; this coroutine does not wait for it to finish.
        StartCoroutine("OnCalcuateRnd", Count);

        // Balances are read again here, after the delay, instead of reusing the values checked in
        // Ok_StartStrong.
        int mygold = ObscuredPrefs.GetInt("mygold");
        int myupgrade_stone = TPlayerPrefs.GetInt("mystone", 0);

        // The price checked in Ok_StartStrong is the one paid.
        mygold = mygold - iUpgradePrice;
        ObscuredPrefs.SetInt("mygold", mygold);

        // Mirrors the level rule in Ok_StartStrong: one stone is taken only above level 10.
        if(myLv > 10)
        {
            myupgrade_stone = myupgrade_stone - 1;
            TPlayerPrefs.SetInt("mystone", myupgrade_stone);           
        }
        // This refresh runs before OnCalcuateRnd raises the try count, so the label shows the old
        // price until that coroutine calls UpdateWorkingPrice at its end.
        UpdateWorkingPrice();
        UpdateMyAsset();
    }

    /// <summary>
    /// Rolls the upgrade percentage into fFinalPercent, raises the selected part's try count and
    /// fills the before/after popup. The roll has two stages: a value Final in 0..100 is picked
    /// from a pool of random numbers and capped for early tries, then a tier lookup turns Final
    /// into a percentage range.
    /// </summary>
    IEnumerator OnCalcuateRnd(int ieCount)
    {
        if (m_RndBoxArrList10 == null)
            m_RndBoxArrList10 = new ArrayList();

        // Only the first 100 entries are filled, each with Random.Range(0, 101), which is 0 to 100
        // inclusive; entries 100 and 101 stay 0.
        int[] m_RndArrBox = new int[102];
        for (int i = 0; i < 100; i++)
        {
            m_RndArrBox[i] = UnityEngine.Random.Range(0, 101);
        }
        yield return new WaitForEndOfFrame();
        m_RndBoxArrList10.Clear();

        // Each of the ten samples indexes the pool with 0..100, so index 100 yields 0 about once
        // in 101 draws.
        for (int i = 0; i < 10; i++)
        {
            m_RndBoxArrList10.Add(m_RndArrBox[UnityEngine.Random.Range(0, 101)]);
        }
        // The loop keeps only its last draw, so irnd ends as one uniform index from 0 to 9.
        int irnd = 1;
        for (int i = 0; i < 10; i++)
        {
            irnd = UnityEngine.Random.Range(0, 10);
        }
		
        // irnd is 0..9 and the list holds exactly ten entries here, so the unboxing cast reads one
        // sampled value.
        int Final = (int)m_RndBoxArrList10[irnd];   
        // Caps for the first three tries; integer Random.Range excludes its upper bound. With
        // count 1 and Final 80 the first branch rerolls it to 1..74. With count 2 and Final 75 no
        // branch applies (75 is not above 82 or 92), so 75 stays. Counts above 3 are never capped.
        if (ieCount <= 1 && Final > 72)
        {
            Final = UnityEngine.Random.Range(1, 75);
        }
        else if (ieCount <= 2 && Final > 82)
        {
            Final = UnityEngine.Random.Range(1, 80);
        }
        else if (ieCount <= 3 && Final > 92)  
        {
            Final = UnityEngine.Random.Range(1, 80);
        }

        yield return new WaitForEndOfFrame();
        // Reset so that a Final of 0, which matches no tier below, leaves the bonus at 1 percent.
        fFinalPercent = 1;

        Debug.Log("Final>>>>>" + Final);
        // Three passes, each overwriting fFinalPercent, so only the last draw counts. Tiers: 1–60
        // gives 1–10, 61–80 gives 10–20, 81–92 gives 20–29, 93–97 gives 30–40, above 97 gives
        // 40–50. For Final 75 the result is one draw from 10..20.
        for (int i = 0; i < 3; i++)
        {
            if (Final > 0 && Final <= 60)
            {
                fFinalPercent = UnityEngine.Random.Range(1, 11);
            }

            else if (Final > 60 && Final <= 80)
            {
                fFinalPercent = UnityEngine.Random.Range(10, 21);
            }

            else if (Final > 80 && Final <= 92)
            {
                fFinalPercent = UnityEngine.Random.Range(20, 30);
            }

            else if (Final > 92 && Final <= 97)
            {
                fFinalPercent = UnityEngine.Random.Range(30, 41);
            }

            else if (Final > 97)
            {
                fFinalPercent = UnityEngine.Random.Range(40, 51);
            }
            Debug.Log("caculate result:" + fFinalPercent);
        }
        Debug.Log("final result:" + fFinalPercent);
        {
            // Every case raises and saves the part's try count before building the preview, so the
            // next price already includes this roll whether the result is applied or cancelled.
            int itrycount = 1;
            switch (m_ePartsSelected)
            {
                case eParts.HELMET:
                    itrycount = TPlayerPrefs.GetInt("CN_HM_GY", 0) + 1;
                    TPlayerPrefs.SetInt("CN_HM_GY", itrycount);

                    m_sprAtkDef.spriteName = "armor";
                    m_uiResultBefore.text = (TPlayerPrefs.GetFloat("W_HM_Def", 0) + TPlayerPrefs.GetFloat("W_HM_Def_GY", 0)).ToString();
                    // Before is base plus stored bonus; after is base + base × pct / 100, where
                    // RoundToInt(p × 0.01 / 0.01) gives p back as a whole number. With base
                    // defense 40 and 15 percent: 40 + 40 × 15 × 0.01 = 46. The new bonus replaces
                    // the stored one instead of adding to it, so after can be lower than before.
                    m_uiResultAfter.text = ((TPlayerPrefs.GetFloat("W_HM_Def", 0) + (TPlayerPrefs.GetFloat("W_HM_Def", 0) * Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f))).ToString();
                    break;
                case eParts.SHOULDER:
                    itrycount = TPlayerPrefs.GetInt("CN_SH_GY", 0) + 1;
                    TPlayerPrefs.SetInt("CN_SH_GY", itrycount);

                    m_sprAtkDef.spriteName = "armor";
                    m_uiResultBefore.text = (TPlayerPrefs.GetFloat("W_SH_Def", 0) + TPlayerPrefs.GetFloat("W_SH_Def_GY", 0)).ToString();
                    m_uiResultAfter.text = ((TPlayerPrefs.GetFloat("W_SH_Def", 0) + (TPlayerPrefs.GetFloat("W_SH_Def", 0) * Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f))).ToString();
                    break;
                case eParts.SHIELD:
                    itrycount = TPlayerPrefs.GetInt("CN_SD_GY", 0) + 1;
                    TPlayerPrefs.SetInt("CN_SD_GY", itrycount);

                    m_sprAtkDef.spriteName = "armor";
                    m_uiResultBefore.text = (TPlayerPrefs.GetFloat("W_SD_Def", 0) + TPlayerPrefs.GetFloat("W_SD_Def_GY", 0)).ToString();
                    m_uiResultAfter.text = ((TPlayerPrefs.GetFloat("W_SD_Def", 0) + (TPlayerPrefs.GetFloat("W_SD_Def", 0) * Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f))).ToString();
                    break;
                case eParts.ARMOR:
                    itrycount = TPlayerPrefs.GetInt("CN_PT_GY", 0) + 1;
                    TPlayerPrefs.SetInt("CN_PT_GY", itrycount);

                    m_sprAtkDef.spriteName = "armor";
                    m_uiResultBefore.text = (TPlayerPrefs.GetFloat("W_PT_Def", 0) + TPlayerPrefs.GetFloat("W_PT_Def_GY", 0)).ToString();
                    m_uiResultAfter.text = ((TPlayerPrefs.GetFloat("W_PT_Def", 0) + (TPlayerPrefs.GetFloat("W_PT_Def", 0) * Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f))).ToString();
                    break;
                case eParts.FOOT:
                    itrycount = TPlayerPrefs.GetInt("CN_FT_GY", 0) + 1;
                    TPlayerPrefs.SetInt("CN_FT_GY", itrycount);

                    m_sprAtkDef.spriteName = "armor";
                    m_uiResultBefore.text = (TPlayerPrefs.GetFloat("W_FT_Def", 0) + TPlayerPrefs.GetFloat("W_FT_Def_GY", 0)).ToString();
                    m_uiResultAfter.text = ((TPlayerPrefs.GetFloat("W_FT_Def", 0) + TPlayerPrefs.GetFloat("W_FT_Def", 0) * Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f)).ToString();
                    break;
                case eParts.NECKLARE:
                    itrycount = TPlayerPrefs.GetInt("CN_NK_GY", 0) + 1;
                    TPlayerPrefs.SetInt("CN_NK_GY", itrycount);
                    m_sprAtkDef.spriteName = "armor";
                    m_uiResultBefore.text = (TPlayerPrefs.GetFloat("W_NK_Def", 0) + TPlayerPrefs.GetFloat("W_NK_Def_GY", 0)).ToString();
                    m_uiResultAfter.text = ((TPlayerPrefs.GetFloat("W_NK_Def", 0) + (TPlayerPrefs.GetFloat("W_NK_Def", 0) * Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f))).ToString();
                    break;
                case eParts.RING:
                    itrycount = TPlayerPrefs.GetInt("CN_RG_GY", 0) + 1;
                    TPlayerPrefs.SetInt("CN_RG_GY", itrycount);

                    // Ring and wing preview attack only when it is strictly larger than defense;
                    // on a tie, defense is shown.
                    if (TPlayerPrefs.GetFloat("W_RG_Atk", 0) > TPlayerPrefs.GetFloat("W_RG_Def", 0))
                    {
                        m_sprAtkDef.spriteName = "damage";
                        m_uiResultBefore.text = (TPlayerPrefs.GetFloat("W_RG_Atk", 0) + TPlayerPrefs.GetFloat("W_RG_Atk_GY", 0)).ToString();
                        m_uiResultAfter.text = ((TPlayerPrefs.GetFloat("W_RG_Atk", 0) + (TPlayerPrefs.GetFloat("W_RG_Atk", 0) * Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f))).ToString();
                    }
                    else
                    {
                        m_sprAtkDef.spriteName = "armor";
                        m_uiResultBefore.text = (TPlayerPrefs.GetFloat("W_RG_Def", 0) + TPlayerPrefs.GetFloat("W_RG_Def_GY", 0)).ToString();
                        m_uiResultAfter.text = ((TPlayerPrefs.GetFloat("W_RG_Def", 0) + (TPlayerPrefs.GetFloat("W_RG_Def", 0) * Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f))).ToString();
                    }
                    break;
                case eParts.WEAPON:
                    itrycount = TPlayerPrefs.GetInt("CN_WP_GY", 0) + 1;
                    TPlayerPrefs.SetInt("CN_WP_GY", itrycount);
                    // The weapon preview always uses attack.
                    m_sprAtkDef.spriteName = "damage";
                    m_uiResultBefore.text = (TPlayerPrefs.GetFloat("W_WP_Atk", 0) + TPlayerPrefs.GetFloat("W_WP_Atk_GY", 0)).ToString();
                    m_uiResultAfter.text = ((TPlayerPrefs.GetFloat("W_WP_Atk", 0) + (TPlayerPrefs.GetFloat("W_WP_Atk", 0) * Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f))).ToString();
                    break;
                case eParts.WING:
                    itrycount = TPlayerPrefs.GetInt("CN_WG_GY", 0) + 1;
                    TPlayerPrefs.SetInt("CN_WG_GY", itrycount);

                    if (TPlayerPrefs.GetFloat("W_WG_Atk", 0) > TPlayerPrefs.GetFloat("W_WG_Def", 0))
                    {
                        m_sprAtkDef.spriteName = "damage";
                        m_uiResultBefore.text = (TPlayerPrefs.GetFloat("W_WG_Atk", 0) + TPlayerPrefs.GetFloat("W_WG_Atk_GY", 0)).ToString();
                        m_uiResultAfter.text = ((TPlayerPrefs.GetFloat("W_WG_Atk", 0) + (TPlayerPrefs.GetFloat("W_WG_Atk", 0) * Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f))).ToString();
                    }
                    else
                    {
                        m_sprAtkDef.spriteName = "armor";
                        m_uiResultBefore.text = (TPlayerPrefs.GetFloat("W_WG_Def", 0) + TPlayerPrefs.GetFloat("W_WG_Def_GY", 0)).ToString();
                        m_uiResultAfter.text = ((TPlayerPrefs.GetFloat("W_WG_Def", 0) + (TPlayerPrefs.GetFloat("W_WG_Def", 0) * Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f))).ToString();
                    }
                    break;
            }
        }
        // Shows the result popup, which stays up until Ok_StartApply, Cancel_Strong or
        // EXIT_StartStrong hides it.
        m_objSmithy_Result.SetActive(true);
        m_objFxStart.SetActive(false);
        // Refreshes the gold label with the raised try count.
        UpdateWorkingPrice();
    }

    /// <summary>
    /// Maps the stored level to the base price: under 10 → 50, 10–14 → 80, 15–19 → 120, 20–29 →
    /// 180, 30–34 → 300, 35 and up → 600. It also rewrites myLv and iCurrentPrice; a negative level
    /// matches no band and returns the previous base.
    /// </summary>
    private int GetDefaultGold()
    {
        myLv = ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
        if (myLv >= 0 && myLv < 10)
        {
            iCurrentPrice = 50;
        }
        else if (myLv >= 10 && myLv < 15)
        {
            iCurrentPrice = 80;
        }
        else if (myLv >= 15 && myLv < 20)
        {
            iCurrentPrice = 120;
        }
        else if (myLv >= 20 && myLv < 30)
        {
            iCurrentPrice = 180;
        }
        else if (myLv >= 30 && myLv < 35)
        {
            iCurrentPrice = 300;
        }
        else if (myLv >= 35)
        {
            iCurrentPrice = 600;
        }

        return iCurrentPrice;
    }

    /// <summary>
    /// Returns the atlas for a slot index, or null when the index is outside m_uiAtlas.
    /// </summary>
    public UIAtlas GetAtals(int Order)
    {
        if (Order < 0 || Order >= m_uiAtlas.Length) return null;

        return m_uiAtlas[Order];
    }
    
    /// <summary>
    /// When g_bInsideGachar is set, it clears the other location flags, sends the open-popup
    /// message to the UI manager and the player, hides the result and resets the target slot as
    /// OnEnable does, also blanking the stat labels. Otherwise it turns on auto navigation toward
    /// the gacha position and leaves the popup closed.
    /// </summary>
    void OnGotoSmith()  
    {
        if (SingltonBase<DHGlobal>.Instance.g_bInsideGachar == true) 
        {
            SingltonBase<DHGlobal>.Instance.g_gInsideWorldmap = false;
            SingltonBase<DHGlobal>.Instance.g_bInsidePetStore = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideMailBox = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideMode = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideMission = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideItemShop = false;

            DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.OPEN_GACHA_POPUP);
            DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.OPEN_GACHA_POPUP);
 
            m_objSmithy_Result.SetActive(false);
            m_sprTargetEquip.enabled = false;

            m_sprTargetEquop_LVBG.spriteName = "ClassC";
            m_sprTargetEquip.spriteName = "Exit";

            m_objFxStart.SetActive(false);
            m_uiResultMes.text = string.Empty;
            Debug.Log("==========================OnEnable==========================");
            if (myLv <= 10)
            {
                m_uiTagegetStone.text = "x  -";
            }
            else
            {
                m_uiTagegetStone.text = "x  -";
            }
            m_uiTargetGold.text = "x  -";
            m_uiCurrentAtk.text = string.Empty;
            m_uiCurrentDef.text = string.Empty;
        }
        else
        {
            SingltonBase<DHGlobal>.Instance.g_bAutoGotoTarget = true;
            SingltonBase<DHGlobal>.Instance.m_eTownPos = TOWN_POS.GACHAR;

            // Passes the gacha point's transform from the town manager as the navigation target.
            DHNotificationCenter.instance.PostNotification("OnUseNavTown",
                                                            m_objTownManager.GetComponent<DHTownManager>().m_GacharPoint.transform);
        }
    }

    /// <summary>
    /// Closes the popup and the result view without touching the selection or any stored value.
    /// </summary>
    void EXIT_StartStrong()
    {
        m_DHTownUIManager.OnEventSound(this.gameObject, eID.BUTTON_PRESS);
        DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.CLOSE_GACHA_POPUP);
        m_objSmithy_Result.SetActive(false);

    }

    /// <summary>
    /// Shows the helmet in the given sprite pair and makes it the selected part. With a stored
    /// W_HM_Index above 0, the attack and defense labels show base plus bonus, the try count is
    /// raised to at least 1 and saved, and the price label uses it. Otherwise the sprite becomes
    /// "Exit", which blocks Ok_StartStrong, and the frame falls back to class C. The other
    /// OnRefresh_ methods follow the same steps with their own key prefix and atlas index.
    /// </summary>
    public void OnRefresh_HM_Warrior(UISprite sprMain, UISprite sprBG,bool InbBgType= true)
    {
        m_uiCurrentAtk.text = "0";
        m_uiCurrentDef.text = "0";
        if (myLv <= 10)
        {
            m_uiTagegetStone.text = "x  -";
        }
        else
        {
            m_uiTagegetStone.text = "x 1";
        }
        m_ePartsSelected = eParts.HELMET;
        sprMain.atlas = GetAtals(1);
        if (TPlayerPrefs.GetInt("W_HM_Index", 0) > 0)
        {
            m_uiCurrentAtk.text = (TPlayerPrefs.GetFloat("W_HM_Atk", 0) + TPlayerPrefs.GetFloat("W_HM_Atk_GY", 0)).ToString();
            m_uiCurrentDef.text = (TPlayerPrefs.GetFloat("W_HM_Def", 0) + TPlayerPrefs.GetFloat("W_HM_Def_GY", 0)).ToString();

            if (TPlayerPrefs.GetInt("CN_HM_GY", 0) <= 0)
            {
                // Saving 1 here keeps GetFinalPrice from seeing a zero count for a shown item, so
                // with base 80 the first price is 80 + 89 = 169.
                TPlayerPrefs.SetInt("CN_HM_GY", 1);
            }

            m_uiTargetGold.text = "x " + GetFinalPrice(TPlayerPrefs.GetInt("CN_HM_GY", 0));

            sprMain.spriteName = TPlayerPrefs.GetString("W_HM_ItemName", string.Empty);
            sprBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_HM_Grade", 0), InbBgType);
           
        }
        else
        {
            // Empty slot: the price shows a dash and the sprite name becomes the "Exit" marker.
            m_uiTargetGold.text = "x -";
            sprMain.spriteName = "Exit";
            sprBG.spriteName = DHReInforce.GetSprClassName(eItemClass.C, InbBgType);
            
        }
    }

    /// <summary>
    /// Shoulder variant, with SH keys and atlas 2.
    /// </summary>
    public void OnRefresh_SH_Warrior(UISprite sprMain, UISprite sprBG,bool InbBgType=true)
    {
        m_uiCurrentAtk.text = "0";
        m_uiCurrentDef.text = "0";
        if (myLv <= 10)
        {
            m_uiTagegetStone.text = "x  -";
        }
        else
        {
            m_uiTagegetStone.text = "x 1";
        }
        m_ePartsSelected = eParts.SHOULDER;
        sprMain.atlas = GetAtals(2);
        if (TPlayerPrefs.GetInt("W_SH_Index", 0) > 0)
        {
            m_uiCurrentAtk.text = (TPlayerPrefs.GetFloat("W_SH_Atk", 0) + TPlayerPrefs.GetFloat("W_SH_Atk_GY", 0)).ToString();
            m_uiCurrentDef.text = (TPlayerPrefs.GetFloat("W_SH_Def", 0) + TPlayerPrefs.GetFloat("W_SH_Def_GY", 0)).ToString();

            if (TPlayerPrefs.GetInt("CN_SH_GY", 0) <= 0)
            {
                TPlayerPrefs.SetInt("CN_SH_GY", 1);
            }

            m_uiTargetGold.text = "x " + GetFinalPrice(TPlayerPrefs.GetInt("CN_SH_GY", 0));

            sprMain.spriteName = TPlayerPrefs.GetString("W_SH_ItemName", string.Empty);
            sprBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_SH_Grade", 0), InbBgType);
            
        }
        else
        {
            m_uiTargetGold.text = "x -";
            sprMain.spriteName = "Exit";
            sprBG.spriteName = DHReInforce.GetSprClassName(eItemClass.C, InbBgType);
        }
    }

    /// <summary>
    /// Weapon variant, with WP keys and atlas 0; it sets the part and atlas before the labels,
    /// which gives the same result because nothing in between reads them.
    /// </summary>
    public void OnRefresh_WP_Warrior(UISprite sprMain, UISprite sprBG,bool InbBgType=true)
    {
        m_ePartsSelected = eParts.WEAPON;
        sprMain.atlas = GetAtals(0);

        m_uiCurrentAtk.text = "0";
        m_uiCurrentDef.text = "0";
        if (myLv <= 10)
        {
            m_uiTagegetStone.text = "x  -";
        }
        else
        {
            m_uiTagegetStone.text = "x 1";
        }
		
		 if (TPlayerPrefs.GetInt("W_WP_Index", 0) > 0)
        {
            m_uiCurrentAtk.text = (TPlayerPrefs.GetFloat("W_WP_Atk", 0) + TPlayerPrefs.GetFloat("W_WP_Atk_GY", 0)).ToString();
            m_uiCurrentDef.text = (TPlayerPrefs.GetFloat("W_WP_Def", 0) + TPlayerPrefs.GetFloat("W_WP_Def_GY", 0)).ToString();

            if (TPlayerPrefs.GetInt("CN_WP_GY", 0) <= 0)
            {
                TPlayerPrefs.SetInt("CN_WP_GY", 1);
            }

            m_uiTargetGold.text = "x " + GetFinalPrice(TPlayerPrefs.GetInt("CN_WP_GY", 0));

            sprMain.spriteName = TPlayerPrefs.GetString("W_WP_ItemName", string.Empty);
            sprBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_WP_Grade", 0), InbBgType);
        }
        else
        {
            sprMain.spriteName = "Exit";
            sprBG.spriteName = DHReInforce.GetSprClassName(eItemClass.C, InbBgType);
            m_uiTargetGold.text = "x -";
        }
    }

    /// <summary>
    /// Armor variant with PT keys and atlas 3; OnSlot_Pants is the handler that calls it for the
    /// target.
    /// </summary>
    public void OnRefresh_PT_Warrior(UISprite sprMain, UISprite sprBG,bool InbBgType=true)
    {
        m_ePartsSelected = eParts.ARMOR;
        m_uiCurrentAtk.text = "0";
        m_uiCurrentDef.text = "0";
        if (myLv <= 10)
        {
            m_uiTagegetStone.text = "x  -";
        }
        else
        {
            m_uiTagegetStone.text = "x 1";
        }
        sprMain.atlas = GetAtals(3);
        
        if (TPlayerPrefs.GetInt("W_PT_Index", 0) > 0)
        {
            m_uiCurrentAtk.text = (TPlayerPrefs.GetFloat("W_PT_Atk", 0) + TPlayerPrefs.GetFloat("W_PT_Atk_GY", 0)).ToString();
            m_uiCurrentDef.text = (TPlayerPrefs.GetFloat("W_PT_Def", 0) + TPlayerPrefs.GetFloat("W_PT_Def_GY", 0)).ToString();

            if (TPlayerPrefs.GetInt("CN_PT_GY", 0) <= 0)
            {
                TPlayerPrefs.SetInt("CN_PT_GY", 1);
            }

            m_uiTargetGold.text = "x " + GetFinalPrice(TPlayerPrefs.GetInt("CN_PT_GY", 0));

            sprMain.spriteName = TPlayerPrefs.GetString("W_PT_ItemName", string.Empty);
            sprBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_PT_Grade", 0), InbBgType);

        }
        else
        {
            m_uiTargetGold.text = "x -";
            sprMain.spriteName = "Exit";
            sprBG.spriteName = DHReInforce.GetSprClassName(eItemClass.C, InbBgType);
           
        }
    }

    /// <summary>
    /// Necklace variant, with NK keys and atlas 7.
    /// </summary>
    public void OnRefresh_NK_Warrior(UISprite sprMain, UISprite sprBG, bool InbBgType = true)
    {
        m_ePartsSelected = eParts.NECKLARE;

        m_uiCurrentAtk.text = "0";
        m_uiCurrentDef.text = "0";
        if (myLv <= 10)
        {
            m_uiTagegetStone.text = "x  -";
        }
        else
        {
            m_uiTagegetStone.text = "x 1";
        }
        sprMain.atlas = GetAtals(7);

        if (TPlayerPrefs.GetInt("W_NK_Index", 0) > 0)
        {
            m_uiCurrentAtk.text = (TPlayerPrefs.GetFloat("W_NK_Atk", 0) + TPlayerPrefs.GetFloat("W_NK_Atk_GY", 0)).ToString();
            m_uiCurrentDef.text = (TPlayerPrefs.GetFloat("W_NK_Def", 0) + TPlayerPrefs.GetFloat("W_NK_Def_GY", 0)).ToString();

            if (TPlayerPrefs.GetInt("CN_NK_GY", 0) <= 0)
            {
                TPlayerPrefs.SetInt("CN_NK_GY", 1);
            }

            m_uiTargetGold.text = "x " + GetFinalPrice(TPlayerPrefs.GetInt("CN_NK_GY", 0));
            sprMain.spriteName = TPlayerPrefs.GetString("W_NK_ItemName", string.Empty);
            sprBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_NK_Grade", 0), InbBgType);
           
        }
        else
        {
            m_uiTargetGold.text = "x -";
            sprMain.spriteName = "Exit";
            sprBG.spriteName = DHReInforce.GetSprClassName(eItemClass.C, InbBgType);
        }
    }

    /// <summary>
    /// Shield variant, with SD keys and atlas 4.
    /// </summary>
    public void OnRefresh_SD_Warrior(UISprite sprMain, UISprite sprBG, bool InbBgType = true)
    {
        m_ePartsSelected = eParts.SHIELD;
        m_uiCurrentAtk.text = "0";
        m_uiCurrentDef.text = "0";
        if (myLv <= 10)
        {
            m_uiTagegetStone.text = "x  -";
        }
        else
        {
            m_uiTagegetStone.text = "x 1";
        }
        sprMain.atlas = GetAtals(4);

        if (TPlayerPrefs.GetInt("W_SD_Index", 0) > 0)
        {
            m_uiCurrentAtk.text = (TPlayerPrefs.GetFloat("W_SD_Atk", 0) + TPlayerPrefs.GetFloat("W_SD_Atk_GY", 0)).ToString();
            m_uiCurrentDef.text = (TPlayerPrefs.GetFloat("W_SD_Def", 0) + TPlayerPrefs.GetFloat("W_SD_Def_GY", 0)).ToString();

            if (TPlayerPrefs.GetInt("CN_SD_GY", 0) <= 0)
            {
                TPlayerPrefs.SetInt("CN_SD_GY", 1);
            }

            m_uiTargetGold.text = "x " + GetFinalPrice(TPlayerPrefs.GetInt("CN_SD_GY", 0));

            sprMain.spriteName = TPlayerPrefs.GetString("W_SD_ItemName", string.Empty);
            sprBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_SD_Grade", 0), InbBgType);
           
        }
        else
        {
            m_uiTargetGold.text = "x -";
            sprMain.spriteName = "Exit";
            sprBG.spriteName = DHReInforce.GetSprClassName(eItemClass.C, InbBgType);
        }
    }

    /// <summary>
    /// Ring variant, with RG keys and atlas 6.
    /// </summary>
    public void OnRefresh_RG_Warrior(UISprite sprMain, UISprite sprBG, bool InbBgType = true)
    {
        m_ePartsSelected = eParts.RING;
        m_uiCurrentAtk.text = "0";
        m_uiCurrentDef.text = "0";
        if (myLv <= 10)
        {
            m_uiTagegetStone.text = "x  -";
        }
        else
        {
            m_uiTagegetStone.text = "x 1";
        }
        sprMain.atlas = GetAtals(6);

        if (TPlayerPrefs.GetInt("W_RG_Index", 0) > 0)
        {
            m_uiCurrentAtk.text = (TPlayerPrefs.GetFloat("W_RG_Atk", 0) + TPlayerPrefs.GetFloat("W_RG_Atk_GY", 0)).ToString();
            m_uiCurrentDef.text = (TPlayerPrefs.GetFloat("W_RG_Def", 0) + TPlayerPrefs.GetFloat("W_RG_Def_GY", 0)).ToString();

            if (TPlayerPrefs.GetInt("CN_RG_GY", 0) <= 0)
            {
                TPlayerPrefs.SetInt("CN_RG_GY", 1);
            }

            m_uiTargetGold.text = "x " + GetFinalPrice(TPlayerPrefs.GetInt("CN_RG_GY", 0));

            sprMain.spriteName = TPlayerPrefs.GetString("W_RG_ItemName", string.Empty);
            sprBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_RG_Grade", 0), InbBgType);
        }
        else
        {
            m_uiTargetGold.text = "x -";
            sprMain.spriteName = "Exit";
            sprBG.spriteName = DHReInforce.GetSprClassName(eItemClass.C, InbBgType);
        }
    }

    /// <summary>
    /// Foot variant, with FT keys and atlas 5.
    /// </summary>
    public void OnRefresh_FT_Warrior(UISprite sprMain, UISprite sprBG, bool InbBgType = true)
    {
        m_ePartsSelected = eParts.FOOT;
        m_uiCurrentAtk.text = "0";
        m_uiCurrentDef.text = "0";
        if (myLv <= 10)
        {
            m_uiTagegetStone.text = "x  -";
        }
        else
        {
            m_uiTagegetStone.text = "x 1";
        }
        sprMain.atlas = GetAtals(5);

        if (TPlayerPrefs.GetInt("W_FT_Index", 0) > 0)
        {
            m_uiCurrentAtk.text = (TPlayerPrefs.GetFloat("W_FT_Atk", 0) + TPlayerPrefs.GetFloat("W_FT_Atk_GY", 0)).ToString();
            m_uiCurrentDef.text = (TPlayerPrefs.GetFloat("W_FT_Def", 0) + TPlayerPrefs.GetFloat("W_FT_Def_GY", 0)).ToString();

            if (TPlayerPrefs.GetInt("CN_FT_GY", 0) <= 0)
            {
                TPlayerPrefs.SetInt("CN_FT_GY", 1);
            }

            m_uiTargetGold.text = "x " + GetFinalPrice(TPlayerPrefs.GetInt("CN_FT_GY", 0));

            sprMain.spriteName = TPlayerPrefs.GetString("W_FT_ItemName", string.Empty);
            sprBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_FT_Grade", 0), InbBgType);
           
        }
        else
        {
            m_uiTargetGold.text = "x -";
            sprMain.spriteName = "Exit";
            sprBG.spriteName = DHReInforce.GetSprClassName(eItemClass.C, InbBgType);
          
        }
    }

    /// <summary>
    /// Wing variant, with WG keys and atlas 8.
    /// </summary>
    public void OnRefresh_WG_Warrior(UISprite sprMain, UISprite sprBG, bool InbBgType = true)
    {
        m_ePartsSelected = eParts.WING;
        m_uiCurrentAtk.text = "0";
        m_uiCurrentDef.text = "0";
        if (myLv <= 10)
        {
            m_uiTagegetStone.text = "x  -";
        }
        else
        {
            m_uiTagegetStone.text = "x 1";
        }
        sprMain.atlas = GetAtals(8);

        if (TPlayerPrefs.GetInt("W_WG_Index", 0) > 0)
        {
            m_uiCurrentAtk.text = (TPlayerPrefs.GetFloat("W_WG_Atk", 0) + TPlayerPrefs.GetFloat("W_WG_Atk_GY", 0)).ToString();
            m_uiCurrentDef.text = (TPlayerPrefs.GetFloat("W_WG_Def", 0) + TPlayerPrefs.GetFloat("W_WG_Def_GY", 0)).ToString();

            if (TPlayerPrefs.GetInt("CN_WG_GY", 0) <= 0)
            {
                TPlayerPrefs.SetInt("CN_WG_GY", 1);
            }

            m_uiTargetGold.text = "x " + GetFinalPrice(TPlayerPrefs.GetInt("CN_WG_GY", 0));

            sprMain.spriteName = TPlayerPrefs.GetString("W_WG_ItemName", string.Empty);
            sprBG.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_WG_Grade", 0), InbBgType);
           
        }
        else
        {
            m_uiTargetGold.text = "x -";
            sprMain.spriteName = "Exit";
            sprBG.spriteName = DHReInforce.GetSprClassName(eItemClass.C,InbBgType);
        }
    }

    /// <summary>
    /// Commits the percentage last rolled by OnCalcuateRnd: for the selected part it stores base ×
    /// pct / 100 as the part's _GY bonus, replacing any earlier bonus, and shows base plus bonus.
    /// With base 40 and fFinalPercent 15 the stored bonus becomes 6. It relies on fFinalPercent
    /// still holding that roll, and spends nothing, since payment was taken in IEStartUpgrade.
    /// </summary>
    void Ok_StartApply()
    {
        m_DHTownUIManager.OnEventSound(this.gameObject, eID.WORLDMAP_POPUP_OPEN);
        float fDefApply = 1;

        switch (m_ePartsSelected)
        {
            case eParts.HELMET:
                fDefApply = TPlayerPrefs.GetFloat("W_HM_Def", 0) * Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f;
                TPlayerPrefs.SetFloat("W_HM_Def_GY", fDefApply);
                m_uiCurrentDef.text = (TPlayerPrefs.GetFloat("W_HM_Def", 0) + TPlayerPrefs.GetFloat("W_HM_Def_GY", 0)).ToString();
                break;
            case eParts.SHOULDER:
                fDefApply = TPlayerPrefs.GetFloat("W_SH_Def", 0) * Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f;
                TPlayerPrefs.SetFloat("W_SH_Def_GY", fDefApply);
                m_uiCurrentDef.text = (TPlayerPrefs.GetFloat("W_SH_Def", 0) + TPlayerPrefs.GetFloat("W_SH_Def_GY", 0)).ToString();
                break;
            case eParts.WING:
                // Wing applies to defense only when defense is strictly larger than attack; on a
                // tie the bonus goes to attack.
                if (TPlayerPrefs.GetFloat("W_WG_Def", 0) > TPlayerPrefs.GetFloat("W_WG_Atk", 0))
                {
                    fDefApply = TPlayerPrefs.GetFloat("W_WG_Def", 0) * Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f;
                    TPlayerPrefs.SetFloat("W_WG_Def_GY", fDefApply);
                    m_uiCurrentDef.text = (TPlayerPrefs.GetFloat("W_WG_Def", 0) + TPlayerPrefs.GetFloat("W_WG_Def_GY", 0)).ToString();
                }
                else
                {
                    fDefApply = TPlayerPrefs.GetFloat("W_WG_Atk", 0) * Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f;
                    TPlayerPrefs.SetFloat("W_WG_Atk_GY", fDefApply);
                    m_uiCurrentDef.text = (TPlayerPrefs.GetFloat("W_WG_Atk", 0) + TPlayerPrefs.GetFloat("W_WG_Atk_GY", 0)).ToString();
                }
                break;
            case eParts.SHIELD:
                fDefApply = TPlayerPrefs.GetFloat("W_SD_Def", 0) * Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f;
                TPlayerPrefs.SetFloat("W_SD_Def_GY", fDefApply);
                m_uiCurrentDef.text = (TPlayerPrefs.GetFloat("W_SD_Def", 0) + TPlayerPrefs.GetFloat("W_SD_Def_GY", 0)).ToString();
                break;
            case eParts.ARMOR:
                fDefApply = TPlayerPrefs.GetFloat("W_PT_Def", 0) * Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f;
                TPlayerPrefs.SetFloat("W_PT_Def_GY", fDefApply);
                m_uiCurrentDef.text = (TPlayerPrefs.GetFloat("W_PT_Def", 0) + TPlayerPrefs.GetFloat("W_PT_Def_GY", 0)).ToString();
                break;
            case eParts.FOOT:
                fDefApply = TPlayerPrefs.GetFloat("W_FT_Def", 0) * Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f;
                TPlayerPrefs.SetFloat("W_FT_Def_GY", fDefApply);
                m_uiCurrentDef.text = (TPlayerPrefs.GetFloat("W_FT_Def", 0) + TPlayerPrefs.GetFloat("W_FT_Def_GY", 0)).ToString();
                break;
            case eParts.NECKLARE:
                fDefApply = TPlayerPrefs.GetFloat("W_NK_Def", 0) * Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f;
                TPlayerPrefs.SetFloat("W_NK_Def_GY", fDefApply);
                m_uiCurrentDef.text = (TPlayerPrefs.GetFloat("W_NK_Def", 0) + TPlayerPrefs.GetFloat("W_NK_Def_GY", 0)).ToString();
                break;
            // The ring applies the same percentage to both its defense and its attack bonus.
            case eParts.RING:
                fDefApply = TPlayerPrefs.GetFloat("W_RG_Def", 0) * Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f;
                TPlayerPrefs.SetFloat("W_RG_Def_GY", fDefApply);
                m_uiCurrentDef.text = (TPlayerPrefs.GetFloat("W_RG_Def", 0) + TPlayerPrefs.GetFloat("W_RG_Def_GY", 0)).ToString();
                // fDefApply is reused here for the attack bonus.
                fDefApply = TPlayerPrefs.GetFloat("W_RG_Atk", 0) * Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f;
                TPlayerPrefs.SetFloat("W_RG_Atk_GY", fDefApply);
                m_uiCurrentAtk.text = (TPlayerPrefs.GetFloat("W_RG_Atk", 0) + TPlayerPrefs.GetFloat("W_RG_Atk_GY", 0)).ToString();
                break;
            case eParts.WEAPON:
                fDefApply = TPlayerPrefs.GetFloat("W_WP_Atk", 0) * Mathf.RoundToInt(fFinalPercent * 0.01f / 0.01f) * 0.01f;
                TPlayerPrefs.SetFloat("W_WP_Atk_GY", fDefApply);
                m_uiCurrentAtk.text = (TPlayerPrefs.GetFloat("W_WP_Atk", 0) + TPlayerPrefs.GetFloat("W_WP_Atk_GY", 0)).ToString();
                break;
        }

        m_DHTownUIManager.OnEventSound(this.gameObject, eID.BUTTON_PRESS);
        // Hides the result popup and recomputes the price label for the raised try count.
        m_objSmithy_Result.SetActive(false);
        UpdateWorkingPrice();
    }

    /// <summary>
    /// Discards the roll: hides the popup and refreshes the price. Gold, stones and the raised try
    /// count stay spent, and fFinalPercent keeps the roll until the next one.
    /// </summary>
    void Cancel_Strong()
    {
        m_DHTownUIManager.OnEventSound(this.gameObject, eID.BUTTON_PRESS);
        m_objSmithy_Result.SetActive(false);
        UpdateWorkingPrice();
    }

    /// <summary>
    /// Each slot handler clears the message, shows the target sprite and refreshes the target pair
    /// with InbBgType false, where the slot list filled in Start uses the default true.
    /// </summary>
    void OnSlot_Ring()
    {
        m_uiResultMes.text = string.Empty;
        m_sprTargetEquip.enabled = true;
        m_DHTownUIManager.OnEventSound(this.gameObject, eID.BUTTON_PRESS);
        OnRefresh_RG_Warrior(m_sprTargetEquip, m_sprTargetEquop_LVBG, false);
    }

    /// <summary>
    /// The pants event selects ARMOR, which reads the PT keys.
    /// </summary>
    void OnSlot_Pants()
    {
        m_uiResultMes.text = string.Empty;
        m_sprTargetEquip.enabled = true;
        m_DHTownUIManager.OnEventSound(this.gameObject, eID.BUTTON_PRESS);
        OnRefresh_PT_Warrior(m_sprTargetEquip, m_sprTargetEquop_LVBG, false);
    }

    void OnSlot_Neck()
    {
        m_uiResultMes.text = string.Empty; 
        m_sprTargetEquip.enabled = true;
        m_DHTownUIManager.OnEventSound(this.gameObject, eID.BUTTON_PRESS);
        OnRefresh_NK_Warrior(m_sprTargetEquip, m_sprTargetEquop_LVBG, false);
    }

    void OnSlot_Foot()
    {
        m_uiResultMes.text = string.Empty;
        m_sprTargetEquip.enabled = true;
        m_DHTownUIManager.OnEventSound(this.gameObject, eID.BUTTON_PRESS);
        OnRefresh_FT_Warrior(m_sprTargetEquip, m_sprTargetEquop_LVBG,false);
    }

    void OnSlot_Wing()
    {
        m_uiResultMes.text = string.Empty;
        m_sprTargetEquip.enabled = true;
        m_DHTownUIManager.OnEventSound(this.gameObject, eID.BUTTON_PRESS);
        OnRefresh_WG_Warrior(m_sprTargetEquip, m_sprTargetEquop_LVBG, false);
    }

    void OnSlot_Shoulder()
    {
        m_uiResultMes.text = string.Empty;
        m_sprTargetEquip.enabled = true;
        m_DHTownUIManager.OnEventSound(this.gameObject, eID.BUTTON_PRESS);
        OnRefresh_SH_Warrior(m_sprTargetEquip, m_sprTargetEquop_LVBG, false);
    }

    void OnSlot_WP()
    {
        m_uiResultMes.text = string.Empty;
        m_sprTargetEquip.enabled = true;
        m_DHTownUIManager.OnEventSound(this.gameObject, eID.BUTTON_PRESS);
        OnRefresh_WP_Warrior(m_sprTargetEquip, m_sprTargetEquop_LVBG,false);
    }

    void OnSlot_Helmet()
    {
        m_uiResultMes.text = string.Empty;
        m_sprTargetEquip.enabled = true;
        m_DHTownUIManager.OnEventSound(this.gameObject, eID.BUTTON_PRESS);
        OnRefresh_HM_Warrior(m_sprTargetEquip, m_sprTargetEquop_LVBG,false);
    }

    void OnSlot_Shield()
    {
        m_uiResultMes.text = string.Empty;
        m_sprTargetEquip.enabled = true;
        m_DHTownUIManager.OnEventSound(this.gameObject, eID.BUTTON_PRESS);
        OnRefresh_SD_Warrior(m_sprTargetEquip, m_sprTargetEquop_LVBG, false);
    }

    /// <summary>
    /// Removes the fourteen registrations made in Start.
    /// </summary>
    void OnDestroy()
    {
        LVEventListener.RemoveListener("OnGotoSmith", this);
        LVEventListener.RemoveListener("EXIT_StartStrong", this);
        LVEventListener.RemoveListener("OnSlot_Ring", this);
        LVEventListener.RemoveListener("OnSlot_Pants", this);
        LVEventListener.RemoveListener("OnSlot_Neck", this);
        LVEventListener.RemoveListener("OnSlot_Foot", this);
        LVEventListener.RemoveListener("OnSlot_Wing", this);
        LVEventListener.RemoveListener("OnSlot_Shoulder", this);
        LVEventListener.RemoveListener("OnSlot_WP", this);
        LVEventListener.RemoveListener("OnSlot_Helmet", this);
        LVEventListener.RemoveListener("OnSlot_Shield", this);
        LVEventListener.RemoveListener("Ok_StartStrong", this);
        LVEventListener.RemoveListener("Ok_StartApply", this);
        LVEventListener.RemoveListener("Cancel_Strong", this);
    }
}
