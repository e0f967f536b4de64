/*
 * Fills a friend-visit screen with one ranked player's name, stats, equipment and pet, each time
 * the object is enabled. It reads the player chosen by DHRankmanager.SelectedIndex from the
 * DHGlobal singleton's PlayerLists. Each equipment slot with a level above zero is looked up in
 * its item table in DHGlobal.s_ScriptCSVPool. That entry sets the slot icon and grade frame and,
 * for most slots, swaps the matching part on the model through DHPlayerEquiptment. The pet step
 * then clears the pet holder and spawns the pet prefab for the player's pet value, so
 * OnShowEquipment must run first: it is the one that makes sure the rank manager reference is set.
 */
using UnityEngine;

public class DHVisitFriendManager : MonoBehaviour {
    /// <summary>
    /// Parent transform for the spawned pet model; all of its children are destroyed on every
    /// enable, so nothing else should be parented here.
    /// </summary>
    public Transform m_CurrentPet;
    


	// Use this for initialization
	void Start () {

        // Unity calls OnEnable before Start on the first activation, so this cached lookup is not
        // there yet at that point; OnShowEquipment fetches it itself when it is still null.
        m_DHRankmanager = m_objMainManager.GetComponent<DHRankmanager>();


	}

    void OnEnable()
    {
        // Must stay before OnCheckPet: it fills m_DHRankmanager if Start has not run yet, and
        // OnCheckPet reads SelectedIndex from it without a null check.
        OnShowEquipment();
        OnCheckPet();
    }

    #region show sprite
    /// <summary>
    /// Object that carries both the DHRankmanager and the DHRankLoadText components this screen
    /// reads from.
    /// </summary>
    public GameObject m_objMainManager;


    /// <summary>
    /// Icon sprites, one per equipment slot; an empty slot gets the sprite named "Exit".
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
    /// Grade frame sprites, one per slot, set from the item's grade, or from eItemClass.C when the
    /// slot is empty.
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



    private DHRankmanager m_DHRankmanager;
    /// <summary>
    /// Preview model whose DHPlayerEquiptment component receives the part changes and removals for
    /// the shown player.
    /// </summary>
    public Transform m_PlayerWarrior;

    /// <summary>
    /// Rebuilds the whole equipment panel for the selected player. Every slot is set on both
    /// branches, so the icons and model parts left over from the previously shown player are always
    /// replaced.
    /// </summary>
    void OnShowEquipment()
    {
        // Both lookups are lazy so this method works even when called from OnEnable before Start
        // has cached anything.
        if (m_DHRankmanager == null)
        {
            m_DHRankmanager = m_objMainManager.GetComponent<DHRankmanager>();
        }

        if (m_DHRankLoadText == null)
        {
            m_DHRankLoadText = m_objMainManager.GetComponent<DHRankLoadText>();
        }
       
        



        // Index into DHGlobal PlayerLists; every read below uses this same entry, so the selection
        // must already be made in DHRankmanager before this object is enabled.
        int PlayerNumber = m_DHRankmanager.SelectedIndex;

        m_uiName.text = SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].strPlayerName;
     
        // NGUI colour tags: the localized caption from DHRankLoadText is shown in one colour, then
        // the tag switches to white for the level value on the same line.
        m_ShowLevel.text = "[7e84ff]" + m_DHRankLoadText.GetList(eRankList.LEVEL) + "[ffffff]   " +
        SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].PlayerLv;

        // Attack, defence and HP labels share one layout: coloured caption, then a line break and
        // the white value under it.
        m_uiShowDmg.text = "[9fd9ff]" + m_DHRankLoadText.GetList(eRankList.ATK) + "\n [ffffff]" +
        SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].atk_score;

        m_uiShowArmor.text = "[9fd9ff]" + m_DHRankLoadText.GetList(eRankList.DEF) + "\n [ffffff]" +
        SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].def_score;

        m_uiShowLife.text = "[9fd9ff]" + m_DHRankLoadText.GetList(eRankList.HP) + "\n [ffffff]" + SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].fHP;






        // Reused by every slot below; each equipped branch overwrites both names before using
        // them, so no value leaks from one slot to the next.
        string strUIName = null;
        string strNormalName = null;

        if (SingltonBase<DHGlobal>.Instance.PlayerLists.Count <= 0)
            return;



        // A level of zero or less means the slot is empty. Any higher level is used directly as
        // the key into the slot's item table, e.g. HelmetLV 3 reads ItemHelmet[3] for its icon
        // name, model name, grade and zone.
        if (SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].HelmetLV > 0)
        {


            strUIName = DHGlobal.s_ScriptCSVPool.ItemHelmet[SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].HelmetLV].strUIName;
            strNormalName = DHGlobal.s_ScriptCSVPool.ItemHelmet[SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].HelmetLV].strNormalName;


            m_sprHelmet.spriteName = strUIName;


            //------Begin------ enum

            //Change Enum

            string Grade;
            Grade = DHGlobal.s_ScriptCSVPool.ItemHelmet[SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].HelmetLV].strGrade;

            eItemClass GradeEnum;


            // The grade string from the table row becomes an eItemClass. That value picks the
            // frame sprite and, cast to int, is passed to the model.
            GradeEnum = DHReInforce.GetEnumClass(Grade);


            //Set Sprite          
            m_sprHelmetOfLevel.spriteName = DHReInforce.GetSprClassName(GradeEnum, true);



            //Change Show


            int ilGradeEnum;
            ilGradeEnum = (int)GradeEnum;


            int ZoneNumber;

            ZoneNumber = DHGlobal.s_ScriptCSVPool.ItemHelmet[SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].HelmetLV].iZone;

            // Swaps the helmet on the preview model using the UI and model names, the grade number
            // and the zone value taken from the same table row.
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.HELMET, strUIName, strNormalName, true, ilGradeEnum, ZoneNumber);
            //------End------ enum
        }


        else
        {
            // Empty slot: shows the "Exit" icon, a class-C frame, and removes any helmet the model
            // still wears from an earlier player.
            m_sprHelmet.spriteName = "Exit";
            string GradeEnumToSprite;
            GradeEnumToSprite = DHReInforce.GetSprClassName(eItemClass.C, true);

            m_sprHelmetOfLevel.spriteName = GradeEnumToSprite;



            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.HELMET);

        }





        // Shoulder slot follows the same steps as the helmet, reading from ItemShoulder keyed by
        // ShoulderLV.
        if (SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].ShoulderLV > 0)
        {


            strUIName = DHGlobal.s_ScriptCSVPool.ItemShoulder[SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].ShoulderLV].strUIName;
            strNormalName = DHGlobal.s_ScriptCSVPool.ItemShoulder[SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].ShoulderLV].strNormalName;
            m_sprShoulder.spriteName = strUIName;


            //------Start------ enum
            string Grade;
            Grade = DHGlobal.s_ScriptCSVPool.ItemShoulder[SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].ShoulderLV].strGrade;
            eItemClass GradeEnum;

            GradeEnum = DHReInforce.GetEnumClass(Grade);



            int ilGradeEnum;
            ilGradeEnum = (int)GradeEnum;

            int ZoneNumber;
            ZoneNumber = DHGlobal.s_ScriptCSVPool.ItemShoulder[SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].ShoulderLV].iZone;





            //enumtosprite
            m_sprShoulderOfLevel.spriteName = DHReInforce.GetSprClassName(GradeEnum, true);



            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.SHOULDER, strUIName, strNormalName, true, ilGradeEnum, ZoneNumber);
            //------End------ enum


        }



        else
        {
            m_sprShoulder.spriteName = "Exit";
            var GradeEnumToSprite = DHReInforce.GetSprClassName(eItemClass.C, true);

            m_sprShoulderOfLevel.spriteName = GradeEnumToSprite;


            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.SHOULDER);

        }





        // Weapon slot, keyed by WPLV into ItemWP; it also passes the row's grade number and zone
        // to the model.
        if (SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].WPLV > 0)
        {
            strUIName = DHGlobal.s_ScriptCSVPool.ItemWP[SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].WPLV].strUIName;
            strNormalName = DHGlobal.s_ScriptCSVPool.ItemWP[SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].WPLV].strNormalName;
            m_sprWp.spriteName = strUIName;


            //------Start------ enum

            string Grade;
            Grade = DHGlobal.s_ScriptCSVPool.ItemWP[SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].WPLV].strGrade;
            eItemClass GradeEnum;

            GradeEnum = DHReInforce.GetEnumClass(Grade);





            int ilGradeEnum;
            ilGradeEnum = (int)GradeEnum;

            int ZoneNumber;
            ZoneNumber = DHGlobal.s_ScriptCSVPool.ItemWP[SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].WPLV].iZone;


            //Change Sprite
            m_sprWpOfLevel.spriteName = DHReInforce.GetSprClassName(GradeEnum, true);


            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.WEAPON, strUIName, strNormalName, true, ilGradeEnum, ZoneNumber);
            //------End------ enum


        }


        else
        {
            m_sprWp.spriteName = "Exit";
            m_sprWpOfLevel.spriteName = DHReInforce.GetSprClassName(eItemClass.C, true);

            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.WEAPON);

        }





        // Shield slot, keyed by ShieldLV into ItemShield; the UI fields for it are the ones named
        // m_sprShied.
        if (SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].ShieldLV > 0)
        {
            strUIName = DHGlobal.s_ScriptCSVPool.ItemShield[SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].ShieldLV].strUIName;
            strNormalName = DHGlobal.s_ScriptCSVPool.ItemShield[SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].ShieldLV].strNormalName;
            m_sprShied.spriteName = strUIName;

            //------Start------ enum
            string Grade;
            Grade = DHGlobal.s_ScriptCSVPool.ItemShield[SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].ShieldLV].strGrade;
            eItemClass GradeEnum;

            GradeEnum = DHReInforce.GetEnumClass(Grade);

            m_sprShiedOfLevel.spriteName = DHReInforce.GetSprClassName(GradeEnum, true);



            int ilGradeEnum;
            ilGradeEnum = (int)GradeEnum;

            int ZoneNumber;
            ZoneNumber = DHGlobal.s_ScriptCSVPool.ItemShield[SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].ShieldLV].iZone;

            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.SHIELD, strUIName, strNormalName, true, ilGradeEnum, ZoneNumber);
            //------End------ enum


        }


        else
        {
            m_sprShied.spriteName = "Exit";
            m_sprShiedOfLevel.spriteName = DHReInforce.GetSprClassName(eItemClass.C, true);


            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.SHIELD);

        }







        if (SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].FootLV > 0)
        {
            strUIName = DHGlobal.s_ScriptCSVPool.ItemFootInfo[SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].FootLV].strUIName;
            strNormalName = DHGlobal.s_ScriptCSVPool.ItemFootInfo[SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].FootLV].strNormalName;
            m_sprFoot.spriteName = strUIName;







            //------Start------ enum
            string Grade;
            Grade = DHGlobal.s_ScriptCSVPool.ItemFootInfo[SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].FootLV].strGrade;

            eItemClass GradeEnum;





            GradeEnum = DHReInforce.GetEnumClass(Grade);



            // For foot, wing and armor, the grade only drives the frame sprite; OnChangeParts gets
            // zero for both the grade number and the zone, not the row's values.
            int ZoneNumber = 0;
            int GradeEnumnumber = 0;
            //------End------ enum





            m_sprFootOfLevel.spriteName = DHReInforce.GetSprClassName(GradeEnum, true);






            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.FOOT, strUIName, strNormalName, true, GradeEnumnumber, ZoneNumber);
        }


        else
        {
            m_sprFoot.spriteName = "Exit";

            m_sprFootOfLevel.spriteName = DHReInforce.GetSprClassName(eItemClass.C, true);

            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.FOOT);
        }





        // Wing slot, keyed by WingLV into ItemWingInfo, with the same zero grade and zone passed
        // to the model as the foot slot.
        if (SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].WingLV > 0)
        {
            strUIName = DHGlobal.s_ScriptCSVPool.ItemWingInfo[SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].WingLV].strUIName;
            strNormalName = DHGlobal.s_ScriptCSVPool.ItemWingInfo[SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].WingLV].strNormalName;
            m_sprWing.spriteName = strUIName;




            //------Start------ enum
            string Grade;
            Grade = DHGlobal.s_ScriptCSVPool.ItemWingInfo[SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].WingLV].strGrade;

            eItemClass GradeEnum;





            GradeEnum = DHReInforce.GetEnumClass(Grade);



            int ZoneNumber = 0;
            int GradeEnumnumber = 0;
            //------End------ enum


            m_sprWingOfLevel.spriteName = DHReInforce.GetSprClassName(GradeEnum, true);

            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.WING, strUIName, strNormalName, true, GradeEnumnumber, ZoneNumber);
        }


        else
        {
            m_sprWing.spriteName = "Exit";
            m_sprWingOfLevel.spriteName = DHReInforce.GetSprClassName(eItemClass.C, true);


            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.WING);
        }



        // The armor level is looked up in the ItemPants table, and the result is applied to the
        // ARMOR part of the model.
        if (SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].ArmorLV > 0)
        {
            strUIName = DHGlobal.s_ScriptCSVPool.ItemPants[SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].ArmorLV].strUIName;
            strNormalName = DHGlobal.s_ScriptCSVPool.ItemPants[SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].ArmorLV].strNormalName;
            m_sprArmor.spriteName = strUIName;



            //------Start------ enum
            string Grade;
            Grade = DHGlobal.s_ScriptCSVPool.ItemPants[SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].ArmorLV].strGrade;

            eItemClass GradeEnum;





            GradeEnum = DHReInforce.GetEnumClass(Grade);



            int ZoneNumber = 0;
            int GradeEnumnumber = 0;
            //------End------ enum

            m_sprArmorOfLevel.spriteName = DHReInforce.GetSprClassName(GradeEnum, true);



            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.ARMOR, strUIName, strNormalName, true, GradeEnumnumber, ZoneNumber);
        }
        else
        {
            m_sprArmor.spriteName = "Exit";

            m_sprArmorOfLevel.spriteName = DHReInforce.GetSprClassName(eItemClass.C, true);


            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.ARMOR);
        }



        // Ring and necklace only update their icon and frame sprites; neither branch calls
        // DHPlayerEquiptment, so the model is not changed for these slots.
        if (SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].RingLV > 0)
        {
            strUIName = DHGlobal.s_ScriptCSVPool.ItemRing[SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].RingLV].strUIName;
            strNormalName = DHGlobal.s_ScriptCSVPool.ItemRing[SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].RingLV].strNormalName;

            m_sprRing.spriteName = strUIName;




            string Grade;
            Grade = DHGlobal.s_ScriptCSVPool.ItemRing[SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].RingLV].strGrade;

            eItemClass GradeEnum;





            GradeEnum = DHReInforce.GetEnumClass(Grade);



            m_sprRingOfLevel.spriteName = DHReInforce.GetSprClassName(GradeEnum, true);





        }
        else
        {
            m_sprRing.spriteName = "Exit";

            m_sprRingOfLevel.spriteName = DHReInforce.GetSprClassName(eItemClass.C, true);
        }





        // Necklace level is read from NectLV and looked up in ItemNecklare.
        if (SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].NectLV > 0)
        {
            strUIName = DHGlobal.s_ScriptCSVPool.ItemNecklare[SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].NectLV].strUIName;
            strNormalName = DHGlobal.s_ScriptCSVPool.ItemNecklare[SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].NectLV].strNormalName;

            m_sprNeck.spriteName = strUIName;



            //Grade

            string Grade;
            Grade = DHGlobal.s_ScriptCSVPool.ItemNecklare[SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].NectLV].strGrade;

            eItemClass GradeEnum;





            GradeEnum = DHReInforce.GetEnumClass(Grade);



            m_sprNeckOfLevel.spriteName = DHReInforce.GetSprClassName(GradeEnum, true);

        }
        else
        {
            // Same empty-slot look as the other slots: "Exit" icon and class-C frame.
            m_sprNeck.spriteName = "Exit";

           

            m_sprNeckOfLevel.spriteName = DHReInforce.GetSprClassName(eItemClass.C, true);
        }



    }
    #endregion //show sprite

    // Update is called once per frame
    void Update() {

	}


    /// <summary>
    /// Replaces the pet under m_CurrentPet with the selected player's pet. Old children are removed
    /// first, then a prefab is loaded by name and placed at a pose chosen by pet kind.
    /// </summary>
    void OnCheckPet()
    {
        // Unity defers Destroy until the end of the frame, so destroying children while iterating
        // the parent transform does not disturb the loop.
        foreach (Transform array in m_CurrentPet)
        {
            if (array != null)
            {
                Destroy(array.gameObject);
            }
        }

       
        string strPetName = null;
        // Uses the cached rank manager directly; it is only guaranteed to be set because OnEnable
        // calls OnShowEquipment first.
        int PlayerNumber = m_DHRankmanager.SelectedIndex;
        int iCurrentPet = SingltonBase<DHGlobal>.Instance.PlayerLists[PlayerNumber].pet;
        // Maps the stored pet number to a prefab base name, e.g. ePETState.WOLF gives "wolf_1",
        // loaded below as "Pets/wolf_1". A value that matches no case leaves the name null, and
        // the player is shown with no pet.
        switch (iCurrentPet)
        {
            case (int)ePETState.BEAR: strPetName = "bear_1"; break;
            case (int)ePETState.BOAR: strPetName = "boar_1"; break;
            case (int)ePETState.CROCODILE: strPetName = "crocodile_1"; 
                break;
            case (int)ePETState.CROW: strPetName = "crow_1"; break;
            case (int)ePETState.EAGLE: strPetName = "eagle_1"; break;
            case (int)ePETState.FOX: strPetName = "fox_1"; break;
            case (int)ePETState.GOAT: strPetName = "goat_1"; break;
            case (int)ePETState.LION: strPetName = "lion_1"; break;
            case (int)ePETState.OWL: strPetName = "owl_1"; break;
            case (int)ePETState.RINO: strPetName = "rino_1";
                break;
            case (int)ePETState.STAG: strPetName = "stag_1";
                break;
            case (int)ePETState.WOLF: strPetName = "wolf_1"; break;



        }


        // Without a matching pet, the holder simply stays empty after the cleanup above.
        if (strPetName != null)
        {

            GameObject clone = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Pets/" + strPetName), Vector3.zero, Quaternion.identity);

            // Setting parent keeps the world position, so the local position is reset right after
            // to put the pet on the holder's origin.
            clone.transform.parent = m_CurrentPet;
            clone.transform.localPosition = Vector3.zero;

            // Eagle and owl prefabs are lowered by 0.22 and turned 45 degrees around Y. The checks
            // test substrings of the prefab name, so new names must not accidentally contain these
            // words.
            if (strPetName.Contains("eagle")||strPetName.Contains("owl"))
            {
                clone.transform.localPosition = Vector3.zero;
                clone.transform.localPosition = new Vector3(0f,-0.22f,0f);
                clone.transform.localRotation = Quaternion.Euler(0f, 45f, 0f);
            }
            else if (strPetName.Contains("crow"))
            {
                // Crow sits lower, 1.2 below the holder, and is turned 35 degrees instead.
                clone.transform.localPosition = Vector3.zero;
                clone.transform.localPosition = new Vector3(0f,-1.2f,0f);
                clone.transform.localRotation = Quaternion.Euler(0f, 35f, 0f);
            }
            else
            {
                // All other pets stay at the holder's origin with no rotation.
                clone.transform.localPosition = Vector3.zero;
                clone.transform.localRotation = Quaternion.identity;
            }

      
        }

    }

    /// <summary>
    /// Labels for level, attack, defence, HP and player name; OnShowEquipment overwrites all five
    /// on every enable.
    /// </summary>
    public UILabel m_ShowLevel;
    public UILabel m_uiShowDmg;
    public UILabel m_uiShowArmor;
    public UILabel m_uiShowLife;
    public UILabel m_uiName;

    /// <summary>
    /// Source of the localized captions used in the stat labels; it is fetched lazily from
    /// m_objMainManager the first time OnShowEquipment runs.
    /// </summary>
    private DHRankLoadText m_DHRankLoadText;
}
