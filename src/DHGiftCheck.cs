/*
 * Redeems a gift code typed into a UI input by posting it to a server with the player's saved
 * identity, then applies the fixed-layout reply to local saves and in-memory inventories.
 * OnGiftBtn starts the IEGiftCheck coroutine, which waits up to three seconds for the reply and
 * splits it into alternating keys and values. It then reads each reward from a fixed position and
 * writes it to ObscuredPrefs, TPlayerPrefs or the DHGlobal singleton's slot lists. Equipment and
 * pet rewards go through AddEquipMentToShop and AddPet. Progress and the final result are shown on
 * m_uiStateMsg.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;
using CodeStage.AntiCheat.ObscuredTypes;

public class DHGiftCheck : MonoBehaviour {
    /// <summary>
    /// Scene object that must carry a DHLoadTextBase component; Start reads it from here.
    /// </summary>
    public GameObject m_objManager;
    DHLoadTextBase m_LoadTextBase;
    /// <summary>
    /// Status label; it is hidden on every enable and shown once a redemption attempt begins.
    /// </summary>
    public UILabel m_uiStateMsg;
    UIInput uiInput;
    /// <summary>
    /// Object holding the UIInput; OnEnable fetches the component from it once and caches it in
    /// uiInput.
    /// </summary>
    public GameObject uiobjIInput;

    /// <summary>
    /// Unregisters the "OnGiftBtn" listener that Start added, so events stop reaching a destroyed
    /// object.
    /// </summary>
    void OnDestroy()
    {
        LVEventListener.RemoveListener("OnGiftBtn", this);
       
    }
	void Start ()
    {
        // Subscribes this object to the "OnGiftBtn" event under the same name that OnDestroy
        // removes.
        LVEventListener.AddListener("OnGiftBtn", this);
        m_LoadTextBase = m_objManager.GetComponent<DHLoadTextBase>();
	}
	
	// Update is called once per frame
	void Update ()
    {
          
	}
    /// <summary>
    /// Runs on every activation, so reopening the panel hides the old status and clears the typed
    /// code; it is also where uiInput first gets assigned, which OnGiftBtn relies on.
    /// </summary>
    void OnEnable()
    {
        m_uiStateMsg.enabled = false;

        if (uiInput == null)
        {
            uiInput = uiobjIInput.GetComponent<UIInput>();
        }

        uiInput.value = "";
    }
    /// <summary>
    /// Sends the label's displayed text, not uiInput.value, as the code to redeem.
    /// </summary>
    void OnGiftBtn()
    {
        StartCoroutine(IEGiftCheck(uiInput.label.text)); 
    }
    /// <summary>
    /// Handles one redemption from request to result; an empty code shows the label without
    /// changing its text and sends no request.
    /// </summary>
    IEnumerator IEGiftCheck(string strPassWord)
    {
        WWWForm form = new WWWForm();

        // Waits until the end of the current frame before touching the label or reading prefs.
        yield return new WaitForEndOfFrame();
        m_uiStateMsg.enabled = true;
        if (!string.IsNullOrEmpty(strPassWord))
        {
            // Identity fields come from saved prefs; missing entries fall back to an empty string
            // or member id 0 and are still sent.
            string uuid = TPlayerPrefs.GetString("uuid", string.Empty);
            int imem_id = TPlayerPrefs.GetInt("mem_id", 0);
            string name = TPlayerPrefs.GetString("PlayerName", string.Empty);

            form.AddField("member_id", imem_id);
            form.AddField("uuid", uuid);
            form.AddField("name", name);
            form.AddField("pass_word", strPassWord);

            // The endpoint comes from DHGlobal for the CHECK_RESET mode, and the form makes this a
            // POST.
            WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.CHECK_RESET), form);
            // Sets a deadline three seconds from now; the loop below polls once per frame until
            // the request finishes or the deadline passes.
            float fTime = Time.time + 3.0f;

            while (!webRequest.isDone && 0 < fTime - Time.time)
            {
                m_uiStateMsg.text = "Connect Server...";
                yield return null;
            }
            // On timeout the request is disposed and the coroutine ends here, with no notification
            // posted, unlike the other outcomes.
            if (!webRequest.isDone)
            {
                m_uiStateMsg.text = "Connect Error";
                webRequest.Dispose();
                yield break;
            }
            Debug.Log("webRequest.text:" + webRequest.text);


            // A transport error or an empty body falls through to "Invalid input" below.
            if (webRequest.error == null && !string.IsNullOrEmpty(webRequest.text))
            {
                // Splitting on both '&' and '=' flattens the reply into key, value, key, value.
                // For example "lv=5&gem=100" becomes ["lv","5","gem","100"], so each key sits at
                // an even index with its value right after it.
                string[] keyAndValue = webRequest.text.Split('&', '=');
                if (!string.IsNullOrEmpty(keyAndValue[0]))
                {
                    // A reply starting with "error", or one with fewer than 31 pieces, is rejected
                    // before any fixed index is read; 31 pieces cover indices 0 to 30.
                    if (keyAndValue[0] == "error" || keyAndValue.Length < 31)
                    {
                        m_uiStateMsg.text = "Connect Error";
                    }
                    else
                    {
                        //lv------------------------------------------------------------------------------------
                        if (keyAndValue[0] == "lv")
                        {
                            // int.Parse throws on non-numeric text, which stops the coroutine
                            // before the success message and leaves earlier rewards already
                            // written.
                            int ilv = int.Parse(keyAndValue[1]);
                            // The level overwrites the saved value under the key "p_lv_0" rather
                            // than adding to it.
                            ObscuredPrefs.SetInt("p_lv_" + 0, ilv);
                        }

                        //Gem------------------------------------------------------------------------------------
                        if (keyAndValue[2] == "gem")
                        {
                            int igem = int.Parse(keyAndValue[3]);
                            // Gems and gold are added to the stored totals, so redeeming twice
                            // adds them twice.
                            int idurrentGem = ObscuredPrefs.GetInt("mygem");
                            idurrentGem += igem;
                            ObscuredPrefs.SetInt("mygem", idurrentGem);
                        }

                        //Gold------------------------------------------------------------------------------------
                        if (keyAndValue[4] == "gold")
                        {
                            int igold = int.Parse(keyAndValue[5]);
                            int iCurrentGold = ObscuredPrefs.GetInt("mygold");
                            iCurrentGold += igold;
                            ObscuredPrefs.SetInt("mygold", iCurrentGold);
                        }

                        //max_stage ------------------------------------------------------------------------------------
                        if (keyAndValue[6] == "max_stage")
                        {
                            int iMaxStage = int.Parse(keyAndValue[7]);
                            if (iMaxStage > 0)
                            {
                                // The stage number is split into a chapter (tens) and a stage
                                // count (units). For example, 23 gives chapter 2 and stage 3.
                                int chapter = iMaxStage / 10;
                                int stage = iMaxStage % 10;

                                // Marks all ten stages of every chapter below the current one;
                                // starting at 1 means chapter 0 is never filled here. With 23,
                                // only chap_normal_1_0 to chap_normal_1_9 are set.
                                for (int i = 1; i < chapter; i++)
                                {
                                    for (int j = 0; j < 10; j++)
                                    {
                                        TPlayerPrefs.SetBool("chap_normal_" + i + "_" + j, true);
                                    }
                                }

                                // Marks stages 0 to stage-1 of the current chapter. With 23 that
                                // is chap_normal_2_0 to chap_normal_2_2; with 7 it is
                                // chap_normal_0_0 to chap_normal_0_6.
                                for (int j = 0; j < stage; j++)
                                {
                                    TPlayerPrefs.SetBool("chap_normal_" + chapter +"_"+ j, true);
                                }
                            }
                        }


                        //hm_lv ------------------------------------------------------------------------------------
                        if (keyAndValue[8] == "hm_lv")
                        {
                            // Each equipment key grants one new basic item at the given level, and
                            // a level of 0 or below grants nothing; the same pattern repeats for
                            // every part up to the weapon.
                            int LV = int.Parse(keyAndValue[9]);
                            if (LV > 0)
                            {
                                AddEquipMentToShop(LV, eParts.HELMET);
                            }

                        }

                        //sh_lv ------------------------------------------------------------------------------------
                        if (keyAndValue[10] == "sh_lv")
                        {
                            int LV = int.Parse(keyAndValue[11]);
                            if (LV > 0)
                            {
                                AddEquipMentToShop(LV, eParts.SHOULDER);
                            }
                        }

                        //pt_lv ------------------------------------------------------------------------------------
                        if (keyAndValue[12] == "pt_lv")
                        {
                            int LV = int.Parse(keyAndValue[13]);
                            if (LV > 0)
                            {
                                AddEquipMentToShop(LV, eParts.ARMOR);
                            }
                        }

                        //sd_lv ------------------------------------------------------------------------------------
                        if (keyAndValue[14] == "sd_lv")
                        {
                            int LV = int.Parse(keyAndValue[15]);
                            if (LV > 0)
                            {
                                AddEquipMentToShop(LV, eParts.SHIELD);
                            }
                        }

                        //ft_lv ------------------------------------------------------------------------------------
                        if (keyAndValue[16] == "ft_lv")
                        {
                            int LV = int.Parse(keyAndValue[17]);
                            if (LV > 0)
                            {
                                AddEquipMentToShop(LV, eParts.FOOT);
                            }
                        }

                        //rg_lv ------------------------------------------------------------------------------------
                        if (keyAndValue[18] == "rg_lv")
                        {
                            int LV = int.Parse(keyAndValue[19]);
                            if (LV > 0)
                            {
                                AddEquipMentToShop(LV, eParts.RING);
                            }
                        }

                        //nk_lv ------------------------------------------------------------------------------------
                        if (keyAndValue[20] == "nk_lv")
                        {
                            int LV = int.Parse(keyAndValue[21]);
                            if (LV > 0)
                            {
                                AddEquipMentToShop(LV, eParts.NECKLARE);
                            }
                        }

                        //wp_lv ------------------------------------------------------------------------------------
                        if (keyAndValue[22] == "wp_lv")
                        {
                            int LV = int.Parse(keyAndValue[23]);
                            Debug.Log("keyAndVawwww:" + LV);
                            if (LV > 0)
                            {
                                AddEquipMentToShop(LV, eParts.WEAPON);
                            }
                        }

                        //pet_lv & pet ------------------------------------------------------------------------------------
                        int petLv = 0;
                        // Type and table index default to 0 when their keys are absent; a type of
                        // 0 matches no case in AddPet.
                        int pet_tpye = 0;
                        int pet_rand = 0;
                        // Pet type and index are read only when the pet level is positive, so a
                        // zero level skips the whole pet reward.
                        if (keyAndValue[24] == "pet_lv")
                        {
                            petLv = int.Parse(keyAndValue[25]);
                            if (petLv > 0)
                            {
                                if (keyAndValue[26] == "pet")
                                {
                                    pet_tpye = int.Parse(keyAndValue[27]);
                                }

                                if (keyAndValue[28] == "pet_rnd")
                                {
                                    pet_rand = int.Parse(keyAndValue[29]);
                                }

                                AddPet(pet_tpye, petLv, pet_rand);
                            }
                        }

                        //no ads check------------------------------------------------------------------------------
                        if (keyAndValue.Length > 31 && keyAndValue[30] == "noadsok")
                        {
                            // The no-ads flag is read only when index 31 exists; it is set true
                            // for a positive value and false otherwise.
                            int noads = int.Parse(keyAndValue[31]);
                            if (noads > 0)
                            {
                                TPlayerPrefs.SetBool("noadsok", true);
                            }
                            else
                            {
                                TPlayerPrefs.SetBool("noadsok", false);
                            }
                        }

                        // Reached after every reward block has run, whether or not each key
                        // matched its expected slot.
                        m_uiStateMsg.text = "SUCCESS ,Goto Inventory and check it !";
                        DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.BUTTON_PRESS);
                    }
                }
                else
                {
                    m_uiStateMsg.text = "Connect Error";
                }
            }
            else
            {
                // Shown for a transport error or an empty body, and the same UI notification as on
                // success is posted.
                m_uiStateMsg.text = "Invalid input";
                DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.BUTTON_PRESS);
            }
            // Frees the request on every path that got a reply; the timeout path disposes it
            // separately above.
            webRequest.Dispose();
        }
    }



    /// <summary>
    /// Builds a pet from the CSV tables and appends it to the global pet store. pet_type picks one
    /// of three property groups, pet_rand indexes that group's info and name tables, and pet_lv
    /// indexes its level table.
    /// </summary>
    void AddPet(int pet_type, int pet_lv, int pet_rand)
    {
        Pet pet = new Pet();

        // Each group fills the same fields from its own set of tables, so a change to one branch
        // normally needs matching changes in the other two.
        switch (pet_type)
        {
            case 2://PET_ATK = 2,5,8,12
            case 5:
            case 8:
            case 12:
                pet.m_ePetProperty = ePetProperty.ATK;
                pet.Ui_Prefabe_Name = DHGlobal.s_ScriptCSVPool.PetTypeTB_Atk_Info[pet_rand].Ui_Prefabe_Name;
                pet.PetName = DHGlobal.s_ScriptCSVPool.PetNamAtkTable[pet_rand].strPetName;
                pet.AtkUpToPlayer = DHGlobal.s_ScriptCSVPool.PetTypeTB_Atk_Info[pet_rand].Ability_AtkUp;
                pet.DefUpToPlayer = DHGlobal.s_ScriptCSVPool.PetTypeTB_Atk_Info[pet_rand].Ablilty_DefUp;
                pet.HPUpToPlayer = DHGlobal.s_ScriptCSVPool.PetTypeTB_Atk_Info[pet_rand].Ablilty_HPUp;
                pet.bnew = true;
                pet.Pet_Health = DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[pet_lv].Hp;
                pet.BaseCritirate = DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[pet_lv].Critical;
                pet.BasicAtk = DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[pet_lv].Atk;
                pet.BasicDef = DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[pet_lv].Def;
                pet.rand_id = pet_rand;
                pet.LV = pet_lv;
                break;

            case 1://PET_HP = 1,3,10,11
            case 3:
            case 10:
            case 11:
                pet.m_ePetProperty = ePetProperty.HP;
                pet.Ui_Prefabe_Name = DHGlobal.s_ScriptCSVPool.PetTypeTB_Hp_Info[pet_rand].Ui_Prefabe_Name;
                pet.PetName = DHGlobal.s_ScriptCSVPool.PetNameHpTable[pet_rand].strPetName;
                pet.AtkUpToPlayer = DHGlobal.s_ScriptCSVPool.PetTypeTB_Hp_Info[pet_rand].Ability_AtkUp;
                pet.DefUpToPlayer = DHGlobal.s_ScriptCSVPool.PetTypeTB_Hp_Info[pet_rand].Ablilty_DefUp;
                pet.HPUpToPlayer = DHGlobal.s_ScriptCSVPool.PetTypeTB_Hp_Info[pet_rand].Ablilty_HPUp;
                pet.bnew = true;

                pet.Pet_Health = DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[pet_lv].Hp;
                pet.BaseCritirate = DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[pet_lv].Critical;
                pet.BasicAtk = DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[pet_lv].Atk;
                pet.BasicDef = DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[pet_lv].Def;
                pet.rand_id = pet_rand;
                pet.LV = pet_lv;
                break;

            case 4://PET_DEF = 4,6,7,9
            case 6:
            case 7:
            case 9:
                pet.m_ePetProperty = ePetProperty.DEF;
                pet.Ui_Prefabe_Name = DHGlobal.s_ScriptCSVPool.PetTypeTB_Def_Info[pet_rand].Ui_Prefabe_Name;
                pet.PetName = DHGlobal.s_ScriptCSVPool.PetNameDefTable[pet_rand].strPetName;
                pet.AtkUpToPlayer = DHGlobal.s_ScriptCSVPool.PetTypeTB_Def_Info[pet_rand].Ability_AtkUp;
                pet.DefUpToPlayer = DHGlobal.s_ScriptCSVPool.PetTypeTB_Def_Info[pet_rand].Ablilty_DefUp;
                pet.HPUpToPlayer = DHGlobal.s_ScriptCSVPool.PetTypeTB_Def_Info[pet_rand].Ablilty_HPUp;
                pet.bnew = true;

                pet.Pet_Health = DHGlobal.s_ScriptCSVPool.PetDef_Level_TB[pet_lv].Hp;
                pet.BaseCritirate = DHGlobal.s_ScriptCSVPool.PetDef_Level_TB[pet_lv].Critical;
                pet.BasicAtk = DHGlobal.s_ScriptCSVPool.PetDef_Level_TB[pet_lv].Atk;
                pet.BasicDef = DHGlobal.s_ScriptCSVPool.PetDef_Level_TB[pet_lv].Def;
                pet.rand_id = pet_rand;
                pet.LV = pet_lv;
                break;

            // An unmatched type still adds a Pet that keeps whatever its constructor set.
            default:
                break;
        }

        
        // The id is set from the count before the add, but the loop below renumbers every pet
        // afterwards.
        pet.Id = SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count + 1; //->등록된 총수량을 카운트!
        SingltonBase<DHGlobal>.Instance.PetStoreSlot.Add(pet);

        // Renumbers each pet to its list position, so ids run 0 to Count-1 and the new pet ends
        // with Count-1.
        for (int i2 = 0, max = SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count; i2 < max; ++i2)
        {
            SingltonBase<DHGlobal>.Instance.PetStoreSlot[i2].Id = i2;
        }
        
        // Sets a saved flag, "GotoPetshop", after every pet is added, including one from an
        // unmatched type.
        TPlayerPrefs.SetBool("GotoPetshop", true);
    }

    /// <summary>
    /// Creates a basic item of the given part and level and appends it to that part's acquired list
    /// for the current player.
    /// </summary>
    void AddEquipMentToShop(int insertLv, eParts InPart)
    {
        PartsItem TParts = null;
        // The current player index selects which entry of g_Aquired_SlotList receives the item.
        int iIndex = (int)DHGlobal.g_CurrentPlayerIndex;

        // Setting bNewOne before or after Add gives the same result, because the list holds the
        // same object that TParts refers to.
        switch (InPart)
        {
            case eParts.WEAPON:
                TParts = DHUtility.OnCreateBasicPartsItem(insertLv, eParts.WEAPON);
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[iIndex].SlotPartItem_WP.Add(TParts);
                TParts.bNewOne = true;
                break;

            case eParts.HELMET:
                TParts = DHUtility.OnCreateBasicPartsItem(insertLv, eParts.HELMET);
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[iIndex].SlotPartItem_Helmet.Add(TParts);
                TParts.bNewOne = true;
                break;

            case eParts.SHOULDER:
                TParts = DHUtility.OnCreateBasicPartsItem(insertLv, eParts.SHOULDER);
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[iIndex].SlotPartItem_Soulder.Add(TParts);
                TParts.bNewOne = true;
                break;

            case eParts.ARMOR:
                TParts = DHUtility.OnCreateBasicPartsItem(insertLv, eParts.ARMOR);
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[iIndex].SlotPartItem_Pants.Add(TParts);
                TParts.bNewOne = true;
                break;

            case eParts.SHIELD:
                TParts = DHUtility.OnCreateBasicPartsItem(insertLv, eParts.SHIELD);
                TParts.bNewOne = true;
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[iIndex].SlotPartItem_Shield.Add(TParts);
                break;

            case eParts.FOOT:
                TParts = DHUtility.OnCreateBasicPartsItem(insertLv, eParts.FOOT);
                TParts.bNewOne = true;
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[iIndex].SlotPartItem_Foot.Add(TParts);
                break;

            case eParts.WING:
                TParts = DHUtility.OnCreateBasicPartsItem(insertLv, eParts.WING);
                TParts.bNewOne = true;
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[iIndex].SlotPartItem_Wing.Add(TParts);
                break;

            case eParts.NECKLARE:
                TParts = DHUtility.OnCreateBasicPartsItem(insertLv, eParts.NECKLARE);
                TParts.bNewOne = true;
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[iIndex].SlotPartItem_Necklare.Add(TParts);
                break;

            case eParts.RING:
                TParts = DHUtility.OnCreateBasicPartsItem(insertLv, eParts.RING);
                TParts.bNewOne = true;
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[iIndex].SlotPartItem_Ring.Add(TParts);
                break;
            // An unhandled part is only logged; TParts stays null and no list changes.
            default:
                Debug.LogError("=====================Critical error ===:" + InPart);
                break;
        }
    }
}
