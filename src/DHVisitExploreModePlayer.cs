/*
 * Loads and shows a named player's character for a visiting view. OnShowPlayer starts a coroutine
 * that posts the name, the stored mem_id and the uuid to the explore-player URL, splits the reply
 * and keeps its first ':'-separated block in Rank. OnShowEquipment turns the item indices in Rank
 * into slot icons, grade frames and parts on the 3D warrior, and OnCheckPet then spawns the
 * matching pet model. Slot taps arrive as named events registered in Start; each handler rereads
 * the levels from Rank and opens a detail popup filled from the CSV item tables. Every tap also
 * posts a button-press notification through the DungeonDLL notification center.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using DungeonDLL;

/// <summary>
/// The GameObject carrying this component must also carry DHRankLoadText, because OnShowEquipment
/// fetches it with GetComponent and the popup labels read from it.
/// </summary>
public class DHVisitExploreModePlayer : MonoBehaviour {
	
	// =========================================================
	// INSPECTOR VARIABLES
	// =========================================================
	public GameObject	m_objPlayer = null;
	public GameObject	m_objUIPlayer = null;
	/// <summary>
	/// Parent for the spawned pet model. OnCheckPet destroys all of its children before it adds a
	/// new one.
	/// </summary>
	public Transform    m_CurrentPet;
	
	public GameObject m_objMainManager = null;
    /// <summary>
    /// Slot icon sprites. Each one is set to the item's UI sprite name, or to "Exit" when that
    /// slot's index in Rank is zero or less.
    /// </summary>
    public UISprite m_sprHelmet;
    public UISprite m_sprShoulder;
    public UISprite m_sprWp;
    public UISprite m_sprShied;
    public UISprite m_sprFoot;
    public UISprite m_sprRing;
    public UISprite m_sprArmor;
    public UISprite m_sprNeck;
	public UISprite m_sprWing;
	
	/// <summary>
	/// Grade frames drawn over the slot icons. They are set through GetSprClassName with true, and
	/// an empty slot gets the frame for class C.
	/// </summary>
	public UISprite m_sprHelmetOfLevel;
    public UISprite m_sprShoulderOfLevel;
    public UISprite m_sprWpOfLevel;
    public UISprite m_sprShiedOfLevel;
    public UISprite m_sprFootOfLevel;
    public UISprite m_sprRingOfLevel;
    public UISprite m_sprArmorOfLevel;
    public UISprite m_sprNeckOfLevel;
	public UISprite m_sprWingOfLevel;

    /// <summary>
    /// Warrior model whose DHPlayerEquiptment component receives the OnChangeParts and
    /// removeCurrentEqument calls made for each slot.
    /// </summary>
    public Transform m_PlayerWarrior;

	public UILabel m_ShowLevel;
    public UILabel m_uiShowDmg;
    public UILabel m_uiShowArmor;
    public UILabel m_uiShowLife;
    /// <summary>
    /// Shows the loading text and the network error text. The error path turns it red, and the
    /// success path does not change its color back.
    /// </summary>
    public UILabel m_uiLoading;

    /// <summary>
    /// Indexed by the integer value of eParts through GetAtals, so the order of this array in the
    /// inspector has to follow the enum's values.
    /// </summary>
    public UIAtlas[] m_uiAtlas;

    public UILabel m_uiZone;
    public UILabel m_uiTitleName;
    public UILabel m_uiName;
    public UILabel m_uiPopupName;
    public UILabel m_uilevel;
    public UILabel m_uiLevelValue;
    public UILabel m_uiAtk;
    public UILabel m_uiAtkValue;
    public UILabel m_uiDef;
    public UILabel m_uiDefValue;
    public UISprite m_sprGrade;
    public UISprite m_sprEquipPhoto;

    public GameObject m_objRankList;
    public GameObject m_objVisitFriend;
    public GameObject m_objUIGridList;

    private PLAYER_LIST myplayer_info;

    /// <summary>
    /// Detail popup for a single slot. OnShowEquipInfo opens it and fills it; OnExitPopup and an
    /// empty slot close it.
    /// </summary>
    public GameObject m_objPopUp;


    private DHRankLoadText m_DHRankLoadText;
		
	public GameObject m_objRankErrorPopup = null;
    public UILabel m_uiRankTitle = null;

    /// <summary>
    /// Colon-separated fields from the first '$' block of the reply. Index 0 is the title name; 1
    /// to 8 are helmet, shoulder, armor, shield, foot, ring, neck and weapon item indices; 9, 10,
    /// 11 and 15 are level, attack, defense and life; 14 is the pet id; and 16 is the wing index.
    /// </summary>
    string[] Rank;
	/// <summary>
	/// Cached item indices for each slot, parsed from Rank. Each one is also used as a row key into
	/// its CSV item table, and a value of zero or less means the slot is empty.
	/// </summary>
	int iHelmelLv;
    int iShoulderLV;
    int iWPLV;
    int ShieldLV;
    int FootLV;
    int iArmorLV;
    int iRingLV;
    int iNectLV;
	int iWingLV;
    /// <summary>
    /// Mirrors the ten registrations in Start, name for name. Any event name added in one of the
    /// two methods has to be added in the other as well.
    /// </summary>
    void OnDestroy()
    {
        LVEventListener.RemoveListener("OnSlot_Ring", this);
        LVEventListener.RemoveListener("OnSlot_Shoulder", this);
        LVEventListener.RemoveListener("OnSlot_Pants", this);
        LVEventListener.RemoveListener("OnSlot_WP", this);
        LVEventListener.RemoveListener("OnSlot_Neck", this);
        LVEventListener.RemoveListener("OnSlot_Helmet", this);
        LVEventListener.RemoveListener("OnSlot_Shield", this);
        LVEventListener.RemoveListener("OnSlot_Foot", this);
      LVEventListener.RemoveListener("OnSlot_Wing", this);
        LVEventListener.RemoveListener("OnExitPopup", this);
    }
    
    /// <summary>
    /// Each event name registered here matches a method of this class with the same name.
    /// OnSlot_Pants opens the ARMOR slot.
    /// </summary>
    void Start () {
        LVEventListener.AddListener("OnSlot_Ring", this);
        LVEventListener.AddListener("OnSlot_Shoulder", this);
        LVEventListener.AddListener("OnSlot_Pants", this);
        LVEventListener.AddListener("OnSlot_WP", this);
        LVEventListener.AddListener("OnSlot_Neck", this);
        LVEventListener.AddListener("OnSlot_Helmet", this);
        LVEventListener.AddListener("OnSlot_Shield", this);
        LVEventListener.AddListener("OnSlot_Foot", this);
        LVEventListener.AddListener("OnSlot_Wing", this);
        LVEventListener.AddListener("OnExitPopup", this);
    }

	/// <summary>
	/// Hides the model, its UI and the popup on every enable, so nothing from an earlier visit is
	/// shown before the next reply arrives.
	/// </summary>
	void OnEnable()
	{
		m_objPlayer.SetActive(false);
		m_objUIPlayer.SetActive(false);
		m_objPopUp.SetActive(false);
		// Parks the model at y 100 until a successful reply moves it to (0, 0, -3).
		m_objPlayer.transform.localPosition = new Vector3(0, 100, 0);
	}
	/// <summary>
	/// Starting the coroutine by its string name lets StopCoroutine("VIsitToPlayer") stop it.
	/// Calling this method twice runs two requests side by side, and both write to the same fields.
	/// </summary>
	public void OnShowPlayer(string strName)
	{
		StartCoroutine("VIsitToPlayer", strName);
	}
	IEnumerator VIsitToPlayer(string name)
	{
		m_objPlayer.SetActive(true);
        yield return new WaitForEndOfFrame();

        string[] strReceveData = null;

		WWWForm form = new WWWForm();
		// The mem_id defaults to 0 and the uuid defaults to an empty string when nothing has been
		// stored under those keys.
		string mem_id = TPlayerPrefs.GetInt("mem_id", 0).ToString();
		string uuid = TPlayerPrefs.GetString("uuid", string.Empty);
		form.AddField("name", name);
		form.AddField("mem_id", mem_id);
		form.AddField("uuid", uuid);
		WWW receive_data = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.LOAD_EXPLORE_SELECTED_PLAYER), form);
        m_uiLoading.enabled = true;

        // Polls for at most about one second while showing "LOADING..", then leaves the loop
        // whether or not the request has finished.
        float fTime = Time.time + 1f;
        while (!receive_data.isDone)
        {
			m_uiLoading.text = "LOADING..";
            if (fTime - Time.time <= 0)
                break;
            yield return null;
        }
        // Yielding a WWW waits until the download completes, so the reply is always complete past
        // this point, even when the polling loop broke off early.
        yield return receive_data;
		
		bool m_bError = false;

		if( string.IsNullOrEmpty( receive_data.error ) == false )
		{
			Debug.Log("---------------------------break---------err------------------");
			m_bError = true;
		}
		
		// A body of zero bytes is treated the same as a transport error.
		if( m_bError || receive_data.size <= 0 )
		{
			// 에러 처리
			m_uiTitleName.text = string.Empty;
			m_uiLoading.color = new Color(1.0f,0.0f,0.0f,1.0f);
			m_uiLoading.enabled = true;
			m_uiLoading.text = "network error try later !";
		}
		else if( receive_data.error != null )
		{
			m_uiTitleName.text = string.Empty;
			m_uiLoading.color = new Color(1.0f,0.0f,0.0f,1.0f);
			m_uiLoading.enabled = true;
			m_uiLoading.text = "network error try later !";

		}
        else if (receive_data != null)
        {
			m_uiTitleName.color = new Color(1.0f,1.0f,1.0f,1.0f);
			// For example, a reply of "Kim:3:0:..$more" gives strReceveData[0] = "Kim:3:0:..", so
			// Rank[0] = "Kim" and Rank[1] = "3". Everything after the first '$' is ignored.
			strReceveData = receive_data.text.Split('$');
			Rank = strReceveData[0].Split(':');
            m_uiLoading.text = "LOADING....";
            m_objPlayer.SetActive(true);

            // Waits briefly and then one more frame after activating the model, before any
            // equipment parts are applied to it.
            yield return new WaitForSeconds( 0.1f );

            yield return new WaitForEndOfFrame();
            m_uiLoading.enabled = false;
            
            // Equipment is applied first and the pet second. Both read Rank, which was set just
            // above.
            OnShowEquipment();
            OnCheckPet();

            yield return new WaitForEndOfFrame();

            m_objUIPlayer.SetActive(true);
            yield return new WaitForEndOfFrame();
            // Brings the model from its parked position forward into view, only after its parts
            // and the UI are in place.
            m_objPlayer.transform.localPosition = new Vector3(0, 0, -3);
        }
        // Runs on every path, error or success, after the reply has been used.
        receive_data.Dispose();
        yield return new WaitForEndOfFrame();
        // The UI root is reset to the origin on every path, including the error paths.
        m_objUIPlayer.transform.localPosition = new Vector3(0, 0, 0);
    }
       

  /// <summary>
  /// Fills the header labels from Rank, then handles each slot in turn. A positive index looks up
  /// that row in the slot's CSV table, sets the icon and grade frame, and usually puts the part on
  /// the warrior. An index of zero or less shows the empty icon and removes the part.
  /// </summary>
  private void OnShowEquipment()
    {
        // Stops if no reply has been parsed yet or it holds fewer than 17 fields. Indices up to 16
        // are read below, so the reply has to carry at least 17 fields.
        if (Rank == null)
            return;
        if (Rank[0] == null)
            return;
        if (Rank.Length < 17)
            return;
		// Fetched once and kept. OnShowEquipInfo also relies on this field, so OnShowEquipment has
		// to run before any popup opens.
		if( m_DHRankLoadText == null )
		{
			m_DHRankLoadText = GetComponent<DHRankLoadText>();
		}
        m_uiTitleName.text      = Rank[0];
		// Each label is built from NGUI markup tags, the localized caption from DHRankLoadText and
		// the raw field. For example, with Rank[9] = "12" the label ends with "   12".
		m_ShowLevel.text 		= "[7e84ff]" + m_DHRankLoadText.GetList(eRankList.LEVEL) + "[ffffff]   " + Rank[9];
        m_uiShowDmg.text        = "[9fd9ff]" + m_DHRankLoadText.GetList(eRankList.ATK) + "\n [ffffff]" + Rank[10];
        m_uiShowArmor.text      = "[9fd9ff]" + m_DHRankLoadText.GetList(eRankList.DEF) + "\n [ffffff]" + Rank[11];
        m_uiShowLife.text       = "[9fd9ff]" + m_DHRankLoadText.GetList(eRankList.HP) + "\n [ffffff]" + Rank[15];

        string tParts = null;
        string nParts = null;

        // int.Parse throws on a field that is not numeric, and such an exception ends the calling
        // coroutine. A value of "3" reads row 3 of ItemHelmet for the sprite names, grade and
        // zone.
        iHelmelLv = int.Parse(Rank[1]);
        if (iHelmelLv > 0)
        {
            tParts = (DHGlobal.s_ScriptCSVPool.ItemHelmet[iHelmelLv].strUIName);
            nParts = DHGlobal.s_ScriptCSVPool.ItemHelmet[iHelmelLv].strNormalName;

            m_sprHelmet.spriteName = tParts;
            string tClass = DHGlobal.s_ScriptCSVPool.ItemHelmet[iHelmelLv].strGrade;
            eItemClass tEcn = DHReInforce.GetEnumClass(tClass);
            m_sprHelmetOfLevel.spriteName = DHReInforce.GetSprClassName(tEcn, true);
            int iClass = (int)tEcn;

            int iZone = DHGlobal.s_ScriptCSVPool.ItemHelmet[iHelmelLv].iZone;
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.HELMET, tParts, nParts, true, iClass, iZone);
        }
        else
        {
            // An empty slot shows the "Exit" sprite with a class C frame, and the part is taken
            // off the warrior.
            m_sprHelmet.spriteName = "Exit";
            string tClass = DHReInforce.GetSprClassName(eItemClass.C, true);
            m_sprHelmetOfLevel.spriteName = tClass;
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.HELMET);
        }

        // Same pattern as the helmet, using Rank[2] and the ItemShoulder table.
        iShoulderLV = int.Parse(Rank[2]);
        if (iShoulderLV > 0)
        {
            tParts = DHGlobal.s_ScriptCSVPool.ItemShoulder[iShoulderLV].strUIName;
            nParts = DHGlobal.s_ScriptCSVPool.ItemShoulder[iShoulderLV].strNormalName;

            m_sprShoulder.spriteName = tParts;
            string tClass = DHGlobal.s_ScriptCSVPool.ItemShoulder[iShoulderLV].strGrade;
            eItemClass tEcn = DHReInforce.GetEnumClass(tClass);
            int iClass = (int)tEcn;

            int iZone = DHGlobal.s_ScriptCSVPool.ItemShoulder[iShoulderLV].iZone;
            m_sprShoulderOfLevel.spriteName = DHReInforce.GetSprClassName(tEcn, true);
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.SHOULDER, tParts, nParts, true, iClass, iZone);
        }
        else
        {
            m_sprShoulder.spriteName = "Exit";
            string tClass = DHReInforce.GetSprClassName(eItemClass.C, true);
            m_sprShoulderOfLevel.spriteName = tClass;
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.SHOULDER);
        }

        // The weapon index comes from Rank[8], not from the next field in order.
        iWPLV = int.Parse(Rank[8]);
        if (iWPLV > 0)
        {
            tParts = DHGlobal.s_ScriptCSVPool.ItemWP[iWPLV].strUIName;
            nParts = DHGlobal.s_ScriptCSVPool.ItemWP[iWPLV].strNormalName;

            m_sprWp.spriteName = tParts;
            string tClass = DHGlobal.s_ScriptCSVPool.ItemWP[iWPLV].strGrade;
            eItemClass tEcn = DHReInforce.GetEnumClass(tClass);
            int iClass = (int)tEcn;
            int iZone = DHGlobal.s_ScriptCSVPool.ItemWP[iWPLV].iZone;
            m_sprWpOfLevel.spriteName = DHReInforce.GetSprClassName(tEcn, true);
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.WEAPON, tParts, nParts, true, iClass, iZone);
        }
        else
        {
            m_sprWp.spriteName = "Exit";
            m_sprWpOfLevel.spriteName = DHReInforce.GetSprClassName(eItemClass.C, true);
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.WEAPON);
        }

        // The shield index is at Rank[4].
        ShieldLV = int.Parse(Rank[4]);
        if (ShieldLV > 0)
        {
            tParts = DHGlobal.s_ScriptCSVPool.ItemShield[ShieldLV].strUIName;
            nParts = DHGlobal.s_ScriptCSVPool.ItemShield[ShieldLV].strNormalName;
            m_sprShied.spriteName = tParts;
            string tClass = DHGlobal.s_ScriptCSVPool.ItemShield[ShieldLV].strGrade;
            eItemClass tEcn = DHReInforce.GetEnumClass(tClass);
            m_sprShiedOfLevel.spriteName = DHReInforce.GetSprClassName(tEcn, true);
            int iClass = (int)tEcn;
            int iZone = DHGlobal.s_ScriptCSVPool.ItemShield[ShieldLV].iZone;
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.SHIELD, tParts, nParts, true, iClass, iZone);
        }
        else
        {
            m_sprShied.spriteName = "Exit";
            m_sprShiedOfLevel.spriteName = DHReInforce.GetSprClassName(eItemClass.C, true);
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.SHIELD);
        }

        // The foot part is passed to the warrior with class 0 and zone 0, not with values read
        // from its row.
        FootLV = int.Parse(Rank[5]);
        if (FootLV > 0)
        {
            tParts = DHGlobal.s_ScriptCSVPool.ItemFootInfo[FootLV].strUIName;
            nParts = DHGlobal.s_ScriptCSVPool.ItemFootInfo[FootLV].strNormalName;
            m_sprFoot.spriteName = tParts;
            eItemClass tEcn = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemFootInfo[FootLV].strGrade);
            m_sprFootOfLevel.spriteName = DHReInforce.GetSprClassName(tEcn, true);
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.FOOT, tParts, nParts, true, 0, 0);
        }
        else
        {
            m_sprFoot.spriteName = "Exit";
            m_sprFootOfLevel.spriteName = DHReInforce.GetSprClassName(eItemClass.C, true);
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.FOOT);
        }


        // The armor slot reads Rank[3] and looks it up in the ItemPants table. Like the foot, it
        // passes class 0 and zone 0.
        iArmorLV = int.Parse(Rank[3]);
        if (iArmorLV > 0)
        {
            tParts = DHGlobal.s_ScriptCSVPool.ItemPants[iArmorLV].strUIName;
            nParts = DHGlobal.s_ScriptCSVPool.ItemPants[iArmorLV].strNormalName;
            m_sprArmor.spriteName = tParts;

            eItemClass tEcn = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemPants[iArmorLV].strGrade);

            m_sprArmorOfLevel.spriteName = DHReInforce.GetSprClassName(tEcn, true);
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.ARMOR, tParts, nParts, true, 0, 0);
        }
        else
        {
            m_sprArmor.spriteName = "Exit";
            m_sprArmorOfLevel.spriteName = DHReInforce.GetSprClassName(eItemClass.C, true);
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.ARMOR);
        }

        // Ring and neck update only the slot icon and frame. No part is changed on the warrior for
        // either one.
        iRingLV = int.Parse(Rank[6]);
        if (iRingLV > 0)
        {
            tParts = DHGlobal.s_ScriptCSVPool.ItemRing[iRingLV].strUIName;
            nParts = DHGlobal.s_ScriptCSVPool.ItemRing[iRingLV].strNormalName;
            m_sprRing.spriteName = tParts;
            eItemClass tEcn = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemRing[iRingLV].strGrade);
            m_sprRingOfLevel.spriteName = DHReInforce.GetSprClassName(tEcn, true);
        }
        else
        {
            m_sprRing.spriteName = "Exit";
            m_sprRingOfLevel.spriteName = DHReInforce.GetSprClassName(eItemClass.C, true);
        }

        iNectLV = int.Parse(Rank[7]);
        if (iNectLV > 0)
        {
            tParts = DHGlobal.s_ScriptCSVPool.ItemNecklare[iNectLV].strUIName;
            nParts = DHGlobal.s_ScriptCSVPool.ItemNecklare[iNectLV].strNormalName;
            m_sprNeck.spriteName = tParts;
            eItemClass tEcn = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemNecklare[iNectLV].strGrade);
            m_sprNeckOfLevel.spriteName = DHReInforce.GetSprClassName(tEcn, true);
        }
        else
        {
            m_sprNeck.spriteName = "Exit";
            m_sprNeckOfLevel.spriteName = DHReInforce.GetSprClassName(eItemClass.C, true);
        }
		
		
		// Rank[16] is the highest index read, which is why 17 fields are required at the top of
		// this method.
		iWingLV = int.Parse(Rank[16]);
        if (iWingLV > 0)
        {
            tParts = DHGlobal.s_ScriptCSVPool.ItemWingInfo[iWingLV].strUIName;
            nParts = DHGlobal.s_ScriptCSVPool.ItemWingInfo[iWingLV].strNormalName;

            m_sprWing.spriteName = tParts;
			
            string tClass = DHGlobal.s_ScriptCSVPool.ItemWingInfo[iWingLV].strGrade;
            eItemClass tEcn = DHReInforce.GetEnumClass(tClass);
			m_sprWingOfLevel.spriteName = DHReInforce.GetSprClassName(tEcn, true);
            int iClass = (int)tEcn;
            int iZone = DHGlobal.s_ScriptCSVPool.ItemWingInfo[iWingLV].iZone;
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.WING, tParts, nParts, true, iClass, iZone);
        }
        else
        {
            m_sprWing.spriteName = "Exit";
			m_sprWingOfLevel.spriteName = DHReInforce.GetSprClassName( eItemClass.C, true );
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.WING);
        }  
	}
	
	void Update () {
	
	}

    /// <summary>
    /// Clears the pet anchor, then spawns the prefab for the pet id in Rank[14]. Ids 1 to 12 each
    /// map to one prefab name; any other id, including 0, leaves the anchor empty.
    /// </summary>
    void OnCheckPet()
    {
        // Destroy takes effect at the end of the frame, so childCount stays the same while this
        // loop runs and every child is reached by its index.
        for (int i = 0; i < m_CurrentPet.childCount; i++)
        {
            Destroy(m_CurrentPet.GetChild(i).gameObject);
        }

        string petName = null;
        // Rank[14] has to exist. When the field is missing, the anchor has still been cleared
        // above.
        if (Rank.Length <= 14)
            return;
        int pet = int.Parse(Rank[14]);
        switch (pet)
        {
            case 1:
                petName = "bear_1";
                break;
            case 2:
                petName = "boar_1";
                break;
            case 3:
                petName = "crocodile_1";
                break;
            case 4:
                petName = "crow_1";
                break;
            case 5:
                petName = "eagle_1";
                break;
            case 6:
                petName = "fox_1";
                break;
            case 7:
                petName = "goat_1";
                break;
            case 8:
                petName = "lion_1";
                break;
            case 9:
                petName = "owl_1";
                break;
            case 10:
                petName = "rino_1";
                break;
            case 11:
                petName = "stag_1";
                break;
            case 12:
                petName = "wolf_1";
                break;
        }
        if (petName != null)
        {
            // The prefab is loaded from the "Pets/" path plus the name picked above, and then
            // parented under the anchor at its local origin.
            GameObject tObj = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Pets/" + petName), Vector3.zero, Quaternion.identity);
            tObj.transform.parent = m_CurrentPet;
            tObj.transform.localPosition = Vector3.zero;
            // Eagle and owl models are lowered by 0.22 and turned 45 degrees about y. Crow models
            // are lowered by 1.2 and turned 35 degrees.
            if (petName.Contains("eagle") || petName.Contains("owl"))
            {
                tObj.transform.localPosition = Vector3.zero;
                tObj.transform.localPosition = new Vector3(0.0f, -0.22f, 0.0f);
                tObj.transform.localRotation = Quaternion.Euler(0.0f, 45.0f, 0.0f);
            }
            else if (petName.Contains("crow"))
            {
                tObj.transform.localPosition = Vector3.zero;
                tObj.transform.localPosition = new Vector3(0.0f, -1.2f, 0.0f);
                tObj.transform.localRotation = Quaternion.Euler(0.0f, 35.0f, 0.0f);
            }
            else
            {
                tObj.transform.localPosition = Vector3.zero;
                tObj.transform.localRotation = Quaternion.identity;
            }
        }
    }

    /// <summary>
    /// Wraps this GameObject and a newly created event of the given type into a Noti_Player, and
    /// posts it under the name "PLAYER_NOTIFICATION".
    /// </summary>
    public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
    {
        Noti_Player data = new Noti_Player();
        data.player = gameObject;
        data.playerEvent = DHPlayerEvent.Create(EventType);
        DungeonDLL.DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION",data);
    }
    /// <summary>
    /// Re-reads every slot level from the current Rank, so a tap uses the most recent reply. It
    /// does nothing before a reply of 17 fields has been parsed.
    /// </summary>
    void resetEquip()
    {
        if (Rank == null)
            return;
        if (Rank.Length < 17)
            return;
        iHelmelLv = int.Parse(Rank[1]);
        iShoulderLV = int.Parse(Rank[2]);
        iWPLV = int.Parse(Rank[8]);
        ShieldLV = int.Parse(Rank[4]);
        FootLV = int.Parse(Rank[5]);
        iArmorLV = int.Parse(Rank[3]);
        iRingLV = int.Parse(Rank[6]);
        iNectLV = int.Parse(Rank[7]);
		iWingLV = int.Parse(Rank[16]);
    }
    /// <summary>
    /// Posts the button press before hiding the popup, the same order the slot handlers use.
    /// </summary>
    void OnExitPopup()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        m_objPopUp.SetActive(false);
    }
    /// <summary>
    /// Each slot handler rereads the levels, posts a button press and then opens the popup for its
    /// slot's current index.
    /// </summary>
    void OnSlot_Ring()
    {
       
        resetEquip();
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        OnShowEquipInfo(iRingLV, eParts.RING);
    }

    void OnSlot_Shoulder()
    {
  
        resetEquip();
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        OnShowEquipInfo(iShoulderLV, eParts.SHOULDER);

    }
    /// <summary>
    /// The pants event opens the ARMOR slot, using iArmorLV parsed from Rank[3].
    /// </summary>
    void OnSlot_Pants()
    {
    
        resetEquip();
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        OnShowEquipInfo(iArmorLV, eParts.ARMOR);
    }

    void OnSlot_WP()
    {
    
        resetEquip();
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        OnShowEquipInfo(iWPLV, eParts.WEAPON);
    }

    void OnSlot_Neck()
    {
        resetEquip();
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        OnShowEquipInfo(iNectLV, eParts.NECKLARE);
    }

    void OnSlot_Helmet()
    {
        resetEquip();
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        OnShowEquipInfo(iHelmelLv, eParts.HELMET);
    }
    /// <summary>
    /// Uses ShieldLV as it was last set by OnShowEquipment or by another handler's resetEquip call.
    /// </summary>
    void OnSlot_Shield()
    {
    
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        OnShowEquipInfo(ShieldLV, eParts.SHIELD);
    }
    void OnSlot_Foot()
    {
    
        resetEquip();
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        OnShowEquipInfo(FootLV, eParts.FOOT);

    }
    void OnSlot_Wing()
    {
    
        resetEquip();
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        OnShowEquipInfo(iWingLV, eParts.WING);
		
    }
    /// <summary>
    /// Fills the popup from the CSV row at Index for the given part, with item and name tables
    /// sharing that index. An index of zero or less closes the popup.
    /// </summary>
    void OnShowEquipInfo(int Index, eParts InPart)
    {
        if (Index <= 0)
        {
            m_objPopUp.SetActive(false);
            return;
        }

        m_objPopUp.SetActive(true);
        // Captions come from m_DHRankLoadText, which OnShowEquipment assigns.
        m_uiPopupName.text = m_DHRankLoadText.GetList(eRankList.MY_EQUIP);
        m_uiAtk.text = m_DHRankLoadText.GetList(eRankList.ATK) + ":";
        m_uiDef.text = m_DHRankLoadText.GetList(eRankList.DEF) + ":";
        m_uilevel.text = m_DHRankLoadText.GetList(eRankList.LEVEL) + ":";

        eItemClass PartsLevel = eItemClass.C;

        // Picks the atlas from the integer value of InPart. GetAtals returns null when that value
        // falls outside m_uiAtlas.
        m_sprEquipPhoto.atlas = GetAtals((int)InPart);
        switch (InPart)
        {
            // For example, a helmet at Index 3 reads ItemHelmet[3] for zone, attack, defense,
            // grade and sprite, and ItemHelmetNameInfo[3] for the name.
            case eParts.HELMET:
                m_uiZone.text = (DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].iZone).ToString();
                m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemHelmetNameInfo[Index].strContentName;
                m_uiAtkValue.text = (DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].fAtk).ToString();
                m_uiDefValue.text = (DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].fDef).ToString();

                PartsLevel = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].strGrade);
                // The popup uses the false variant of the grade sprite, while the slot frames use
                // true.
                m_sprGrade.spriteName = DHReInforce.GetSprClassName(PartsLevel,false);
                m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].strUIName;
                // Shows the grade as the raw string stored in the table, next to the sprite built
                // from the same string.
                m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].strGrade;
                break;

            case eParts.SHOULDER:
                m_uiZone.text = (DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].iZone).ToString();
                m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemShoulderNameInfo[Index].strContentName;
                m_uiAtkValue.text = (DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].fAtk).ToString();
                m_uiDefValue.text = (DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].fDef).ToString();

                PartsLevel = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].strGrade);
                m_sprGrade.spriteName = DHReInforce.GetSprClassName(PartsLevel,false);
                m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].strUIName;
                m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].strGrade;
                break;
            case eParts.ARMOR:
                m_uiZone.text = (DHGlobal.s_ScriptCSVPool.ItemPants[Index].iZone).ToString();
                m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemPantsNameInfo[Index].strContentName;
                m_uiAtkValue.text = (DHGlobal.s_ScriptCSVPool.ItemPants[Index].fAtk).ToString();
                m_uiDefValue.text = (DHGlobal.s_ScriptCSVPool.ItemPants[Index].fDef).ToString();

                PartsLevel = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemPants[Index].strGrade);
                m_sprGrade.spriteName = DHReInforce.GetSprClassName(PartsLevel,false);
                m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemPants[Index].strUIName;
                m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemPants[Index].strGrade;
                break;
            case eParts.NECKLARE:
                m_uiZone.text = (DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].iZone).ToString();
                m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNecklareNameInfo[Index].strContentName;
                m_uiAtkValue.text = (DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].fAtk).ToString();
                m_uiDefValue.text = (DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].fDef).ToString();

                PartsLevel = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].strGrade);
                m_sprGrade.spriteName = DHReInforce.GetSprClassName(PartsLevel,false);
                m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].strUIName;
                m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].strGrade;
                break;
            case eParts.RING:
                m_uiZone.text = (DHGlobal.s_ScriptCSVPool.ItemRing[Index].iZone).ToString();
                m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemRingNameInfo[Index].strContentName;
                m_uiAtkValue.text = (DHGlobal.s_ScriptCSVPool.ItemRing[Index].fAtk).ToString();
                m_uiDefValue.text = (DHGlobal.s_ScriptCSVPool.ItemRing[Index].fDef).ToString();

                PartsLevel = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemRing[Index].strGrade);
                m_sprGrade.spriteName = DHReInforce.GetSprClassName(PartsLevel, false);
                m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemRing[Index].strUIName;
                m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemRing[Index].strGrade;
                break;
            case eParts.SHIELD:
                m_uiZone.text = (DHGlobal.s_ScriptCSVPool.ItemShield[Index].iZone).ToString();
                m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemShieldNameInfo[Index].strContentName;
                m_uiAtkValue.text = (DHGlobal.s_ScriptCSVPool.ItemShield[Index].fAtk).ToString();
                m_uiDefValue.text = (DHGlobal.s_ScriptCSVPool.ItemShield[Index].fDef).ToString();

                PartsLevel = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemShield[Index].strGrade);
                m_sprGrade.spriteName = DHReInforce.GetSprClassName(PartsLevel,false);
                m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemShield[Index].strUIName;
                m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemShield[Index].strGrade;
                break;
            case eParts.WEAPON:
                m_uiZone.text = (DHGlobal.s_ScriptCSVPool.ItemWP[Index].iZone).ToString();
                m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemWPNameInfo[Index].strContentName;
                m_uiAtkValue.text = (DHGlobal.s_ScriptCSVPool.ItemWP[Index].fAtk).ToString();
                m_uiDefValue.text = (DHGlobal.s_ScriptCSVPool.ItemWP[Index].fDef).ToString();

                PartsLevel = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemWP[Index].strGrade);
                m_sprGrade.spriteName = DHReInforce.GetSprClassName(PartsLevel,false);
                m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemWP[Index].strUIName;
                m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemWP[Index].strGrade;
                break;
            case eParts.FOOT:
                m_uiZone.text = (DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].iZone).ToString();
                m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemFootNameInfo[Index].strContentName;
                m_uiAtkValue.text = (DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].fAtk).ToString();
                m_uiDefValue.text = (DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].fDef).ToString();

                PartsLevel = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].strGrade);
                m_sprGrade.spriteName = DHReInforce.GetSprClassName(PartsLevel,false);
                m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].strUIName;
                m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].strGrade;
                break;
            case eParts.WING:
                m_uiZone.text = (DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].iZone).ToString();
                m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemWingNameInfo[Index].strContentName;
                m_uiAtkValue.text = (DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].fAtk).ToString();
                m_uiDefValue.text = (DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].fDef).ToString();

                PartsLevel = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].strGrade);
                m_sprGrade.spriteName = DHReInforce.GetSprClassName(PartsLevel,false);
                m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].strUIName;
                m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].strGrade;
                break;
        }
    }
    /// <summary>
    /// Returns the atlas at position Order, or null when Order is negative or not less than the
    /// array's length.
    /// </summary>
    public UIAtlas GetAtals(int Order)
    {
        if (Order < 0 || Order >= m_uiAtlas.Length)
            return null;
        return m_uiAtlas[Order];
    }
}
