/*
 * Loads another player's time-attack record from the server by name and shows it as a 3D figure
 * wearing that record's equipment, with an optional pet, stat labels, slot icons and a detail
 * popup for each slot. OnShowPlayer starts the VIsitToPlayer coroutine. That coroutine posts the
 * name with the stored member id and uuid, waits for the reply, splits it into the Rank fields,
 * and then calls OnShowEquipment and OnCheckPet. The slot indices parsed from Rank are kept in
 * fields. The slot handlers, registered by name with LVEventListener in Start, pass those indices
 * to OnShowEquipInfo. OnEnable hides the figure, the UI and the popup, so each visit stays hidden
 * until its reply has been applied.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using DungeonDLL;

/// <summary>
/// Holds the last loaded record in Rank and the slot indices parsed from it. All displayed state is
/// rebuilt from Rank, so a new successful visit overwrites what the previous one set.
/// </summary>
public class DHVisitTimeAttackPlayer : MonoBehaviour {
	public GameObject			m_objPlayer;
	public GameObject			m_objUIPlayer;

	/// <summary>
	/// Parent of the pet model. OnCheckPet destroys its children before adding a new one, so pets
	/// from earlier visits are removed by the end of that frame.
	/// </summary>
	public Transform		m_CurrentPet;
	
	public GameObject			m_objMainManager;

	/// <summary>
	/// Slot icons. Each gets the item's UI sprite name, or "Exit" when the slot index is 0 or less.
	/// </summary>
	public UISprite				m_sprHelmet							= null;
	public UISprite				m_sprShoulder						= null;
	public UISprite				m_sprWp								= null;
	public UISprite				m_sprShied							= null;
	public UISprite				m_sprFoot							= null;
	public UISprite				m_sprRing							= null;
	public UISprite				m_sprArmor							= null;
	public UISprite				m_sprNeck							= null;
	public UISprite				m_sprWing							= null;

	/// <summary>
	/// Grade frames drawn with each slot icon, set from the item's grade. An empty slot gets the
	/// class C frame.
	/// </summary>
	public UISprite				m_sprHelmetOfLevel					= null;
	public UISprite				m_sprShoulderOfLevel				= null;
	public UISprite				m_sprWpOfLevel						= null;
	public UISprite				m_sprShiedOfLevel					= null;
	public UISprite				m_sprFootOfLevel					= null;
	public UISprite				m_sprRingOfLevel					= null;
	public UISprite				m_sprArmorOfLevel					= null;
	public UISprite				m_sprNeckOfLevel					= null;
	public UISprite				m_sprWingOfLevel					= null;

	public Transform			m_PlayerWarrior						= null;

	public UILabel				m_ShowLevel							= null;
	public UILabel				m_uiShowDmg							= null;
	public UILabel				m_uiShowArmor						= null;
	public UILabel				m_uiShowLife						= null;
	public UILabel				m_uiLoading							= null;

	/// <summary>
	/// Indexed through GetAtals by the integer value of eParts, so its order must follow that enum
	/// for the popup photo to use the right atlas.
	/// </summary>
	public UIAtlas[]			m_uiAtlas							= null;

	public UILabel				m_uiZone							= null;
	public UILabel				m_uiTitleName						= null;
	public UILabel				m_uiName							= null;
	public UILabel				m_uiPopupName						= null;
	public UILabel				m_uilevel							= null;
	public UILabel				m_uiLevelValue						= null;
	public UILabel				m_uiAtk								= null;
	public UILabel				m_uiAtkValue						= null;
	public UILabel				m_uiDef								= null;
	public UILabel				m_uiDefValue						= null;
	public UISprite				m_sprGrade							= null;
	public UISprite				m_sprEquipPhoto						= null;
	public GameObject			m_objRankList 						= null;
	public GameObject			m_objVisitFriend					= null;
	public GameObject			m_objUIGridList						= null;
	private PLAYER_LIST			myplayer_info;
	public GameObject			m_objPopUp							= null;
	/// <summary>
	/// Looked up on this GameObject by OnShowEquipment. OnShowEquipInfo uses it without a lookup of
	/// its own, so it relies on OnShowEquipment having run first.
	/// </summary>
	DHRankLoadText				m_DHRankLoadText					= null;

	public GameObject			m_objRankErrorPopup					= null;
	public UILabel				m_uiRankTitle						= null;

	/// <summary>
	/// Fields of the first '$' segment of the reply, split on ':'. Index 0 is the title name.
	/// Indices 1 to 8 are slot indices for helmet, shoulder, pants, shield, foot, ring, neck and
	/// weapon. Indices 9 to 11 are level, damage and armor, 14 is the pet, 15 is life and 16 is the
	/// wing.
	/// </summary>
	string[]					Rank								= null;

	/// <summary>
	/// Slot indices into the item tables of DHGlobal.s_ScriptCSVPool, where 0 or less means the
	/// slot is empty. They are set by OnShowEquipment and set again by resetEquip before most
	/// popups.
	/// </summary>
	int							iHelmelLv							= 0;
	int							iShoulderLV							= 0;
	int							iWPLV								= 0;
	int							ShieldLV							= 0;
	int							FootLV								= 0;
	int							iArmorLV							= 0;
	int							iRingLV								= 0;
	int							iNectLV								= 0;
	int							iWingLV								= 0;

	/// <summary>
	/// Removes each of the ten names Start added. The two lists must be kept in step when a slot
	/// handler is added or removed.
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
	void Start () {
		// Each name matches a handler method of this class. "OnSlot_Pants" is the one that shows
		// the ARMOR part.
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
		
	void OnEnable()
	{
		// Hiding the figure and moving it to y = 100 keeps a previous model out of view.
		// VIsitToPlayer later places it at (0, 0, -3) after a successful load.
		m_objPlayer.SetActive(false);
		m_objUIPlayer.SetActive(false);
		m_objPopUp.SetActive(false);
		m_objPlayer.transform.localPosition = new Vector3(0, 100, 0);
	}

	public void OnShowPlayer( string strName )
	{
		// Started by its string name, so StopCoroutine("VIsitToPlayer") can stop it. A second call
		// while one is running starts another load alongside it.
		StartCoroutine("VIsitToPlayer", strName);
	}

	IEnumerator VIsitToPlayer( string name )
	{
		m_objPlayer.SetActive(true);

		yield return new WaitForEndOfFrame();

		string[] strReceveData = null;
		WWWForm form = new WWWForm();
		// The stored member id and uuid are read with defaults of 0 and an empty string. They are
		// sent with the name as the form fields "name", "mem_id" and "uuid".
		string mem_id = TPlayerPrefs.GetInt("mem_id", 0).ToString();
		string uuid = TPlayerPrefs.GetString("uuid", string.Empty);
		form.AddField("name",name);
		form.AddField("mem_id",mem_id);
		form.AddField("uuid",uuid);
		WWW receive_data = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.LOAD_TIMEATTACK_PLAYER), form);
		m_uiLoading.enabled = true;

		// The loop shows "LOADING.." for at most about one second. For example, if it starts at
		// Time.time 5.0, it ends by 6.0 even if the reply is not done. The yield on receive_data
		// below then waits for completion without touching the label.
		float fTime = Time.time + 1.0f;
		while (!receive_data.isDone && (fTime - Time.time) > 0.0f )
		{
			m_uiLoading.text = "LOADING..";
			yield return null;
		}

		yield return receive_data;

		bool m_bError	= false;

		// Any non-empty error, or a reply of size 0 or less, takes the first branch, which clears
		// the title and shows the red network message.
		if (!string.IsNullOrEmpty(receive_data.error))
		{
			Debug.Log("---------------------------break---------err------------------");
			m_bError	= true;
		}
		
		if (m_bError || receive_data.size <= 0)
		{
			m_uiTitleName.text			= string.Empty;
			m_uiLoading.color			= new Color(1, 0, 0, 1);
			m_uiLoading.enabled			= true;
			m_uiLoading.text			= "network error try later !";
		}
		else if (receive_data.error != null)
		{
			// Reached only when error is non-null but empty, because the first test already took
			// any non-empty error. It shows the same message.
			m_uiTitleName.text			= string.Empty;
			m_uiLoading.color			= new Color(1, 0, 0, 1);
			m_uiLoading.enabled			= true;
			m_uiLoading.text			= "network error try later !";
		}
		else
		{
			m_uiTitleName.color		= new Color(1, 1, 1, 1);
			// Only the first '$' segment is used, and its ':' fields become Rank. For example, a
			// reply "Name:3:0:...$rest" gives Rank[0] = "Name" and Rank[1] = "3", the helmet
			// index.
			strReceveData			= receive_data.text.Split('$');
			Rank					= strReceveData[0].Split(':');

			m_uiLoading.text					= "LOADING....";
			m_objPlayer.SetActive(true);
			
			// A short delay and an end-of-frame wait let the activated figure settle before its
			// parts are changed.
			yield return new WaitForSeconds(0.1F);

			yield return new WaitForEndOfFrame();
			
			m_uiLoading.enabled					= false;
			
			// Equipment is applied before the pet. OnCheckPet reads the same Rank and returns
			// early when it has fewer than 15 fields.
			OnShowEquipment();

			OnCheckPet();

			yield return new WaitForEndOfFrame();
			
			m_objUIPlayer.SetActive(true);

			yield return new WaitForEndOfFrame();
			
			// The figure moves from y = 100 to (0, 0, -3) only after the player UI is active, so
			// it appears already dressed.
			m_objPlayer.transform.localPosition	= new Vector3(0,0,-3);
		}
		

		// Runs on the success and the error paths alike. The UI root is then reset to the origin
		// on both.
		receive_data.Dispose();
		
		yield return new WaitForEndOfFrame();
		
		m_objUIPlayer.transform.localPosition = new Vector3(0,0,0);
	}

	private void OnShowEquipment()
	{
		// Guards against a reply with fewer than the 17 fields read below (indices up to 16).
		if (Rank==null || Rank[0]==null)
			return;

		// With fewer than 17 fields nothing here changes, so the icons and the model keep the
		// previous visit's state.
		if (Rank.Length<17)
			return;

		if (m_DHRankLoadText == null)
		{
			// Fetched once and cached in the field for later calls and for OnShowEquipInfo.
			m_DHRankLoadText = GetComponent<DHRankLoadText>();
		}
		m_uiTitleName.text								= Rank[0];
		// The labels use NGUI bracket color codes: the localized caption in one color, then
		// [ffffff] for the value. For example, level caption "Lv" and Rank[9] "42" give
		// "[7e84ff]Lv[ffffff]   42".
		m_ShowLevel.text								= "[7e84ff]" + m_DHRankLoadText.GetList(eRankList.LEVEL) + "[ffffff]   " + Rank[9];//Level = 9
		m_uiShowDmg.text								= "[9fd9ff]" + m_DHRankLoadText.GetList(eRankList.ATK) + "\n [ffffff]" + Rank[10];//dmg =10
		m_uiShowArmor.text								= "[9fd9ff]" + m_DHRankLoadText.GetList(eRankList.DEF) + "\n [ffffff]" + Rank[11];//Armor=11
		m_uiShowLife.text								= "[9fd9ff]" + m_DHRankLoadText.GetList(eRankList.HP) + "\n [ffffff]" + Rank[15];//Life=15
		string	strItem									= null;
		string	strNormal								= null;
		// Each slot follows the same pattern: it parses its Rank field, and if the value is above
		// 0 it looks up that index in the slot's item table for the UI sprite, normal name, grade
		// and zone. DHReInforce.GetEnumClass turns the grade string into an eItemClass, and its
		// int value is passed as iGrade. If a field is not an integer, int.Parse throws and the
		// slots after it are not updated.
		iHelmelLv										= int.Parse(Rank[1]);
		if (iHelmelLv > 0 )
		{
			strItem										= DHGlobal.s_ScriptCSVPool.ItemHelmet[iHelmelLv].strUIName;
			strNormal									= DHGlobal.s_ScriptCSVPool.ItemHelmet[iHelmelLv].strNormalName;
			m_sprHelmet.spriteName						= strItem;
			string strGradeName							= DHGlobal.s_ScriptCSVPool.ItemHelmet[iHelmelLv].strGrade;
			eItemClass eClass							= DHReInforce.GetEnumClass(strGradeName);
			m_sprHelmetOfLevel.spriteName				= DHReInforce.GetSprClassName(eClass);
			int				iGrade						= (int)eClass;
			int iZone = DHGlobal.s_ScriptCSVPool.ItemHelmet[iHelmelLv].iZone;
			m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.HELMET, strItem, strNormal, true, iGrade, iZone);
		}
		else
		{
			// An empty slot shows the "Exit" sprite with the class C frame, and its part is
			// removed from the model so an item from a previous visit does not remain on it.
			m_sprHelmet.spriteName						= "Exit";
			string strNameTemp							= DHReInforce.GetSprClassName(eItemClass.C);
			m_sprHelmetOfLevel.spriteName				= strNameTemp;
			m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.HELMET);
		}

		iShoulderLV										= int.Parse(Rank[2]);
		if (iShoulderLV > 0)
		{
			strItem										= DHGlobal.s_ScriptCSVPool.ItemShoulder[iShoulderLV].strUIName;
			strNormal									= DHGlobal.s_ScriptCSVPool.ItemShoulder[iShoulderLV].strNormalName;
			m_sprShoulder.spriteName					= strItem;
			string strGradeName							= DHGlobal.s_ScriptCSVPool.ItemShoulder[iShoulderLV].strGrade;
			eItemClass eClass							= DHReInforce.GetEnumClass(strGradeName);
			int				iGrade						= (int)eClass;
			int iZone = DHGlobal.s_ScriptCSVPool.ItemShoulder[iShoulderLV].iZone;
			m_sprShoulderOfLevel.spriteName				= DHReInforce.GetSprClassName(eClass);
			m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.SHOULDER, strItem, strNormal, true, iGrade, iZone);
		}
		else
		{
			m_sprShoulder.spriteName					= "Exit";
			string strNameTemp							= DHReInforce.GetSprClassName(eItemClass.C);
			m_sprShoulderOfLevel.spriteName				= strNameTemp;
			m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.SHOULDER);
		}
		
		// The weapon index comes from field 8, not 3, because Rank's field order differs from the
		// order in which slots are handled here.
		iWPLV											= int.Parse(Rank[8]);
		if (iWPLV > 0)
		{
			strItem										= DHGlobal.s_ScriptCSVPool.ItemWP[iWPLV].strUIName;
			strNormal									= DHGlobal.s_ScriptCSVPool.ItemWP[iWPLV].strNormalName;
			m_sprWp.spriteName							= strItem;
			string strGradeName							= DHGlobal.s_ScriptCSVPool.ItemWP[iWPLV].strGrade;
			eItemClass eClass							= DHReInforce.GetEnumClass(strGradeName);
			int				iGrade						= (int)eClass;
			int iZone = DHGlobal.s_ScriptCSVPool.ItemWP[iWPLV].iZone;
			m_sprWpOfLevel.spriteName					= DHReInforce.GetSprClassName(eClass);
			m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.WEAPON, strItem, strNormal,true, iGrade, iZone );
		}
		else
		{
			m_sprWp.spriteName							= "Exit";
			string strNameTemp							= DHReInforce.GetSprClassName(eItemClass.C);
			m_sprWpOfLevel.spriteName					= strNameTemp;
			m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.WEAPON);
		}

		
		ShieldLV										= int.Parse(Rank[4]);
		if (ShieldLV > 0)
		{
			strItem										= DHGlobal.s_ScriptCSVPool.ItemShield[ShieldLV].strUIName;
			strNormal									= DHGlobal.s_ScriptCSVPool.ItemShield[ShieldLV].strNormalName;
			m_sprShied.spriteName						= strItem;
			string strGradeName							= DHGlobal.s_ScriptCSVPool.ItemShield[ShieldLV].strGrade;			
			eItemClass eClass							= DHReInforce.GetEnumClass(strGradeName);
			m_sprShiedOfLevel.spriteName				= DHReInforce.GetSprClassName(eClass);
			int				iGrade						= (int)eClass;
			int iZone = DHGlobal.s_ScriptCSVPool.ItemShield[ShieldLV].iZone;
			m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.SHIELD, strItem, strNormal, true, iGrade, iZone );
		}
		else
		{
			m_sprShied.spriteName						= "Exit";
			string strNameTemp							= DHReInforce.GetSprClassName(eItemClass.C);
			m_sprShiedOfLevel.spriteName				= strNameTemp;
			m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.SHIELD);
		}
	
		// Foot, pants and wing pass 0 for grade and zone to OnChangeParts. Helmet, shoulder,
		// weapon and shield pass their table values instead.
		FootLV											= int.Parse(Rank[5]);
		if (FootLV > 0)
		{
			strItem										= DHGlobal.s_ScriptCSVPool.ItemFootInfo[FootLV].strUIName;
			strNormal									= DHGlobal.s_ScriptCSVPool.ItemFootInfo[FootLV].strNormalName;
			m_sprFoot.spriteName						= strItem;			
			eItemClass eClass							= DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemFootInfo[FootLV].strGrade);
			m_sprFootOfLevel.spriteName					= DHReInforce.GetSprClassName(eClass);
			m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.FOOT,strItem, strNormal,true, 0, 0);
		}
		else
		{
			m_sprFoot.spriteName						= "Exit";
			string strNameTemp							= DHReInforce.GetSprClassName(eItemClass.C);
			m_sprFootOfLevel.spriteName					= strNameTemp;
			m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.FOOT);
		}
	
		iArmorLV										= int.Parse(Rank[3]);
		if (iArmorLV > 0)
		{
			strItem										= DHGlobal.s_ScriptCSVPool.ItemPants[iArmorLV].strUIName;
			strNormal									= DHGlobal.s_ScriptCSVPool.ItemPants[iArmorLV].strNormalName;
			m_sprArmor.spriteName						= strItem;			
			eItemClass eClass							= DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemPants[iArmorLV].strGrade);
			m_sprArmorOfLevel.spriteName				= DHReInforce.GetSprClassName(eClass);
			m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.ARMOR, strItem, strNormal, true, 0, 0);
		}
		else
		{
			m_sprArmor.spriteName						= "Exit";
			string strNameTemp							= DHReInforce.GetSprClassName(eItemClass.C);
			m_sprArmorOfLevel.spriteName				= strNameTemp;
			m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.ARMOR);
		}
		
		// Ring and necklace only update their icons and frames. They make no call on the model,
		// either to add or to remove a part.
		iRingLV											= int.Parse(Rank[6]);
		if (iRingLV > 0)
		{
			strItem										= DHGlobal.s_ScriptCSVPool.ItemRing[iRingLV].strUIName;
			strNormal									= DHGlobal.s_ScriptCSVPool.ItemRing[iRingLV].strNormalName;
			m_sprRing.spriteName						= strItem;			
			eItemClass eClass							= DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemRing[iRingLV].strGrade);
			m_sprRingOfLevel.spriteName					= DHReInforce.GetSprClassName(eClass);
		}
		else
		{
			m_sprRing.spriteName						= "Exit";
			string strNameTemp							= DHReInforce.GetSprClassName(eItemClass.C);
			m_sprRingOfLevel.spriteName					= strNameTemp;
		}
		
		iNectLV											= int.Parse(Rank[7]);
		if (iNectLV > 0)
		{		
			strItem										= DHGlobal.s_ScriptCSVPool.ItemNecklare[iNectLV].strUIName;
			strNormal									= DHGlobal.s_ScriptCSVPool.ItemNecklare[iNectLV].strNormalName;
			m_sprNeck.spriteName						= strItem;
			eItemClass eClass							= DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemNecklare[iNectLV].strGrade);
			m_sprNeckOfLevel.spriteName					= DHReInforce.GetSprClassName(eClass);
		}
		else
		{
			m_sprNeck.spriteName						= "Exit";
			string strNameTemp							= DHReInforce.GetSprClassName(eItemClass.C);
			m_sprNeckOfLevel.spriteName					= strNameTemp;
		}

		// The wing comes from field 16, the last field the length check requires.
		iWingLV											= int.Parse(Rank[16]);
		if (iWingLV > 0)
		{			
			strItem										= DHGlobal.s_ScriptCSVPool.ItemWingInfo[iWingLV].strUIName;
			strNormal									= DHGlobal.s_ScriptCSVPool.ItemWingInfo[iWingLV].strNormalName;
			m_sprWing.spriteName						= strItem;
			eItemClass eClass							= DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemWingInfo[iWingLV].strGrade);
			m_sprWingOfLevel.spriteName					= DHReInforce.GetSprClassName(eClass);
			m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.WING, strItem, strNormal,true, 0, 0);
		}
		else
		{
			m_sprWing.spriteName						= "Exit";
			string strNameTemp							= DHReInforce.GetSprClassName(eItemClass.C);
			m_sprWingOfLevel.spriteName					= strNameTemp;
			m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.WING);		
		}
	}

	void Update () {
	}

	private void OnCheckPet()
	{
		// Destroy takes effect at the end of the frame, so removing children while iterating over
		// them does not skip any. The old pet is cleared even when the reply has no pet field.
		foreach (Transform t in m_CurrentPet)
		{
			if( t != null )
			{
				GameObject.Destroy(t.gameObject);
			}
		}

		string strAssetPath = null;

		// With fewer than 15 fields the pet stays cleared and no new one is spawned.
		if (Rank.Length < 15 ) {

			return;
		}

		// Only the twelve ePetClass values listed map to a prefab name. Any other value leaves
		// strAssetPath null, and no pet is spawned.
		int iPetLv = int.Parse (Rank[14] );

		switch(iPetLv ) {
		case (int)ePetClass.GRAY_BEAR 	: strAssetPath = "bear_1";			break;
		case (int)ePetClass.GRAY_BOAR	: strAssetPath = "boar_1";			break;
		case (int)ePetClass.CROCODILE	: strAssetPath = "crocodile_1";		break;
		case (int)ePetClass.BLACK_CROW	: strAssetPath = "crow_1";			break;
		case (int)ePetClass.GRAY_EAGLE	: strAssetPath = "eagle_1";			break;
		case (int)ePetClass.FOX			: strAssetPath = "fox_1";			break;
		case (int)ePetClass.GRAY_GOAT	: strAssetPath = "goat_1";			break;
		case (int)ePetClass.GRAY_LION	: strAssetPath = "lion_1";			break;
		case (int)ePetClass.OWL			: strAssetPath = "owl_1";			break;
		case (int)ePetClass.RINO		: strAssetPath = "rino_1";			break;
		case (int)ePetClass.ROE_DEER	: strAssetPath = "stag_1";			break;
		case (int)ePetClass.WHITE_WOLF	: strAssetPath = "wolf_1";			break;
		}

		if (strAssetPath != null) 
		{
			// The prefab is loaded from "Pets/" plus the asset name through PNGResourceLoader,
			// spawned at the origin, and then parented under m_CurrentPet.
			GameObject instPet = (GameObject)GameObject.Instantiate( PNGResourceLoader.GetPrefab("Pets/"+strAssetPath), Vector3.zero, Quaternion.identity);
			instPet.transform.parent = m_CurrentPet;
			instPet.transform.localPosition = Vector3.zero;
			// Eagle and owl sit 0.22 below the anchor, turned 45 degrees. The crow sits 1.2 below,
			// turned 35 degrees. All others sit at the anchor, unrotated. The tests match
			// substrings of the asset name, so any new name containing "eagle", "owl" or "crow"
			// would take these offsets.
			if (strAssetPath.Contains( "eagle" ) || strAssetPath.Contains( "owl" ) )
			{
				instPet.transform.localPosition = Vector3.zero;
				instPet.transform.localPosition = new Vector3(0f, -0.22f, 0f );
				instPet.transform.localRotation = Quaternion.Euler( 0, 45, 0 );
			}
			else if (strAssetPath.Contains( "crow" ))
			{
				instPet.transform.localPosition = Vector3.zero;
				instPet.transform.localPosition = new Vector3(0f, -1.2f, 0f );
				instPet.transform.localRotation = Quaternion.Euler( 0, 35, 0 );
			}
			else
			{
				instPet.transform.localPosition = Vector3.zero;
				instPet.transform.localRotation = Quaternion.identity;
			}
		}
	}

	public void OnSendMessageToEventProcess( DHPlayerEvent.Type EventType)
	{
		// Posts a PLAYER_NOTIFICATION through DHNotificationCenter that carries this GameObject
		// and a new event of the given type.
		Noti_Player	noti_player			= new Noti_Player();
		noti_player.player				= this.gameObject;
		noti_player.playerEvent			= DHPlayerEvent.Create(EventType);
		DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", noti_player);
	}

	/// <summary>
	/// Parses the slot indices again from the last loaded Rank, so the popup uses the record
	/// currently shown. It returns without change when no record of 17 fields has been loaded.
	/// </summary>
	void resetEquip()
	{
		if (Rank == null)
		{
			return;
		}
		if (Rank.Length < 17)
		{
			return;
		}

		// Uses the same field indices as OnShowEquipment, so both keep the same mapping from Rank
		// to slot.
		iHelmelLv										= int.Parse(Rank[1]);
		iShoulderLV										= int.Parse(Rank[2]);
		iWPLV											= int.Parse(Rank[8]);
		ShieldLV										= int.Parse(Rank[4]);
		FootLV											= int.Parse(Rank[5]);
		iArmorLV										= int.Parse(Rank[3]);
		iRingLV											= int.Parse(Rank[6]);
		iNectLV											= int.Parse(Rank[7]);
		iWingLV											= int.Parse(Rank[16]);
		Debug.Log("iWingLV:" + iWingLV);
	}

	void OnExitPopup()
	{
		// Closing the popup also posts BUTTON_PRESS, just as opening one does.
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_objPopUp.SetActive(false);
	}

	void OnSlot_Ring()
	{
		// Each slot handler refreshes the indices from Rank, posts BUTTON_PRESS and then opens the
		// popup for its part. An index of 0 or less closes the popup instead.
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

	void OnSlot_Shield()
	{
		// Unlike the other slot handlers, this one does not call resetEquip. It shows ShieldLV as
		// OnShowEquipment or an earlier resetEquip left it.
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

	void OnShowEquipInfo( int Index, eParts InPart)
	{
		// An empty slot hides the popup, so tapping an empty slot also closes a popup left open by
		// another slot.
		if (Index <= 0)
		{
			m_objPopUp.SetActive(false);
			return;
		}
		m_objPopUp.SetActive(true);
		// The captions come from m_DHRankLoadText, which is assigned only in OnShowEquipment, so
		// the popup depends on a record having been shown first.
		m_uiPopupName.text				= m_DHRankLoadText.GetList(eRankList.MY_EQUIP);
		m_uiAtk.text					= m_DHRankLoadText.GetList(eRankList.ATK)+":";
		m_uiDef.text					= m_DHRankLoadText.GetList(eRankList.DEF)+":";
		m_uilevel.text					= m_DHRankLoadText.GetList(eRankList.LEVEL)+":";

		eItemClass						eClassName								= eItemClass.C;

		// The photo atlas is chosen by using the part's enum value as an index into m_uiAtlas. A
		// value outside the array gives a null atlas.
		m_sprEquipPhoto.atlas			= GetAtals((int)InPart);

		// Each case reads the same columns from its part's table and takes the display name from
		// the matching NameInfo table at the same index. The grade string is shown as text in the
		// level field and as a sprite through GetSprClassName with false. A part with no case
		// leaves the labels from the previous popup.
		switch (InPart)
		{
		case eParts.HELMET:			
			m_uiZone.text				= DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].iZone.ToString();
			m_uiName.text				= DHGlobal.s_ScriptCSVPool.ItemHelmetNameInfo[Index].strContentName;
			m_uiAtkValue.text			= DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].fAtk.ToString();
			m_uiDefValue.text			= DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].fDef.ToString();
			eClassName					= DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].strGrade);
			m_sprGrade.spriteName		= DHReInforce.GetSprClassName(eClassName, false);
			m_sprEquipPhoto.spriteName	= DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].strUIName;
			m_uiLevelValue.text			= DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].strGrade;
			break;
		case eParts.SHOULDER:
			m_uiZone.text				= DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].iZone.ToString();
			m_uiName.text				= DHGlobal.s_ScriptCSVPool.ItemShoulderNameInfo[Index].strContentName;
			m_uiAtkValue.text			= DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].fAtk.ToString();
			m_uiDefValue.text			= DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].fDef.ToString();
			eClassName					= DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].strGrade);
			m_sprGrade.spriteName		= DHReInforce.GetSprClassName(eClassName, false);
			m_sprEquipPhoto.spriteName	= DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].strUIName;
			m_uiLevelValue.text			= DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].strGrade;
			break;
		case eParts.ARMOR:
			m_uiZone.text				= DHGlobal.s_ScriptCSVPool.ItemPants[Index].iZone.ToString();
			m_uiName.text				= DHGlobal.s_ScriptCSVPool.ItemPantsNameInfo[Index].strContentName;
			m_uiAtkValue.text			= DHGlobal.s_ScriptCSVPool.ItemPants[Index].fAtk.ToString();
			m_uiDefValue.text			= DHGlobal.s_ScriptCSVPool.ItemPants[Index].fDef.ToString();
			eClassName					= DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemPants[Index].strGrade);
			m_sprGrade.spriteName		= DHReInforce.GetSprClassName(eClassName, false);
			m_sprEquipPhoto.spriteName	= DHGlobal.s_ScriptCSVPool.ItemPants[Index].strUIName;
			m_uiLevelValue.text			= DHGlobal.s_ScriptCSVPool.ItemPants[Index].strGrade;
			break;
		case eParts.NECKLARE:
			m_uiZone.text				= DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].iZone.ToString();
			m_uiName.text				= DHGlobal.s_ScriptCSVPool.ItemNecklareNameInfo[Index].strContentName;
			m_uiAtkValue.text			= DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].fAtk.ToString();
			m_uiDefValue.text			= DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].fDef.ToString();
			eClassName					= DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].strGrade);
			m_sprGrade.spriteName		= DHReInforce.GetSprClassName(eClassName, false);
			m_sprEquipPhoto.spriteName	= DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].strUIName;
			m_uiLevelValue.text			= DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].strGrade;
			break;
		case eParts.RING:
			m_uiZone.text				= DHGlobal.s_ScriptCSVPool.ItemRing[Index].iZone.ToString();
			m_uiName.text				= DHGlobal.s_ScriptCSVPool.ItemRingNameInfo[Index].strContentName;
			m_uiAtkValue.text			= DHGlobal.s_ScriptCSVPool.ItemRing[Index].fAtk.ToString();
			m_uiDefValue.text			= DHGlobal.s_ScriptCSVPool.ItemRing[Index].fDef.ToString();
			eClassName					= DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemRing[Index].strGrade);
			m_sprGrade.spriteName		= DHReInforce.GetSprClassName(eClassName, false);
			m_sprEquipPhoto.spriteName	= DHGlobal.s_ScriptCSVPool.ItemRing[Index].strUIName;
			m_uiLevelValue.text			= DHGlobal.s_ScriptCSVPool.ItemRing[Index].strGrade;
			break;
		case eParts.SHIELD:
			m_uiZone.text				= DHGlobal.s_ScriptCSVPool.ItemShield[Index].iZone.ToString();
			m_uiName.text				= DHGlobal.s_ScriptCSVPool.ItemShieldNameInfo[Index].strContentName;
			m_uiAtkValue.text			= DHGlobal.s_ScriptCSVPool.ItemShield[Index].fAtk.ToString();
			m_uiDefValue.text			= DHGlobal.s_ScriptCSVPool.ItemShield[Index].fDef.ToString();
			eClassName					= DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemShield[Index].strGrade);
			m_sprGrade.spriteName		= DHReInforce.GetSprClassName(eClassName, false);
			m_sprEquipPhoto.spriteName	= DHGlobal.s_ScriptCSVPool.ItemShield[Index].strUIName;
			m_uiLevelValue.text			= DHGlobal.s_ScriptCSVPool.ItemShield[Index].strGrade;
			break;
		case eParts.WEAPON:
			m_uiZone.text				= DHGlobal.s_ScriptCSVPool.ItemWP[Index].iZone.ToString();
			m_uiName.text				= DHGlobal.s_ScriptCSVPool.ItemWPNameInfo[Index].strContentName;
			m_uiAtkValue.text			= DHGlobal.s_ScriptCSVPool.ItemWP[Index].fAtk.ToString();
			m_uiDefValue.text			= DHGlobal.s_ScriptCSVPool.ItemWP[Index].fDef.ToString();
			eClassName					= DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemWP[Index].strGrade);
			m_sprGrade.spriteName		= DHReInforce.GetSprClassName(eClassName, false);
			m_sprEquipPhoto.spriteName	= DHGlobal.s_ScriptCSVPool.ItemWP[Index].strUIName;
			m_uiLevelValue.text			= DHGlobal.s_ScriptCSVPool.ItemWP[Index].strGrade;
			break;
		case eParts.FOOT:
			m_uiZone.text				= DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].iZone.ToString();
			m_uiName.text				= DHGlobal.s_ScriptCSVPool.ItemFootNameInfo[Index].strContentName;
			m_uiAtkValue.text			= DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].fAtk.ToString();
			m_uiDefValue.text			= DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].fDef.ToString();
			eClassName					= DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].strGrade);
			m_sprGrade.spriteName		= DHReInforce.GetSprClassName(eClassName, false);
			m_sprEquipPhoto.spriteName	= DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].strUIName;
			m_uiLevelValue.text			= DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].strGrade;
			break;
		case eParts.WING:
			m_uiZone.text				= DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].iZone.ToString();
			m_uiName.text				= DHGlobal.s_ScriptCSVPool.ItemWingNameInfo[Index].strContentName;
			m_uiAtkValue.text			= DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].fAtk.ToString();
			m_uiDefValue.text			= DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].fDef.ToString();
			eClassName					= DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].strGrade);
			m_sprGrade.spriteName		= DHReInforce.GetSprClassName(eClassName, false);
			m_sprEquipPhoto.spriteName	= DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].strUIName;
			m_uiLevelValue.text			= DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].strGrade;
			break;
		}
	}

	/// <summary>
	/// Returns null instead of throwing for an index outside m_uiAtlas, for example Order -1 or
	/// Order equal to the array length.
	/// </summary>
	public UIAtlas GetAtals( int Order)
	{
		if (Order < 0 || Order >= m_uiAtlas.Length)
		{
			return null;
		}
		return m_uiAtlas[Order];
	}
}
