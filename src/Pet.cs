using UnityEngine;
//! Pet
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Pet data; the defaults describe a level 1 bear with 20 attack, 20 defense and a 0.2 crit rate.
/// </summary>
public class Pet
{
    public int Id = 0;
    /// <summary>
    /// Randomly made unique id that tells apart pets sharing the same Id.
    /// </summary>
    public int rand_id;  // 랜덤생성된 고유한 아이디

    public ePetProperty m_ePetProperty = ePetProperty.NONE;
    public ePetType m_ePetType = ePetType.BEAR;


    public int LV = 1;
    public int BasicAtk = 20;
    public int BasicDef = 20;
    public float BaseCritirate = 0.2f;
    public string Ui_Prefabe_Name = "bear_1";

    public string PetName = "Bear";   // 펫 이름

    //! ITEM 
    public int ItemWP_Atk = 0;
    public int ItemWP_Def = 0;
    /// <summary>
    /// Item levels start at 1, while their atk and def bonuses start at 0.
    /// </summary>
    public int ItemWP_LV = 1;

    public int ItemRing_Atk = 0;
    public int ItemRing_Def = 0;
    public int ItemRingLV = 1;

    public int ItemNecklare_Atk = 0;
    public int ItemNecklare_Def = 0;
    public int ItemNecklareLV = 1;

    public int ItemShield_Atk = 0;
    public int ItemShield_Def = 0;
    public int ItemShieldLV = 1;

    public eItemClass m_eItemClass_WP = eItemClass.C;
    public eItemClass m_eItemClass_Shield = eItemClass.C;
    public eItemClass m_eItemClass_Neck = eItemClass.C;
    public eItemClass m_eItemClass_Ring = eItemClass.C;


    //! Only Pet Appear in Local UI Seleting... when True...
    public bool bSelectedParty;
    public bool bnew;            // New Pet

    public int Pet_Health = 100;

    public int Item_Ring_HP;
    public int Item_Neck_HP;
    public int Item_SD_HP;

    //! Match
    public float Item_Ring_Critical;
    public float Item_Neck_Critical;
    public float Item_WP_Critical;

    public string Attached_ItemWP_Name = "NONE";
    public string Attached_ItemRING_Name = "NONE";
    public string Attached_ItemNeckle_Name = "NONE";
    public string Attached_ItemShield_Name = "NONE";

    //! Additional Info
    public bool RemoveDate;

    /// <summary>
    /// Rolled once per new Pet; Unity's int Random.Range excludes the upper bound, so the value is
    /// 100 to 149. Because it is a field initializer, a Pet can only be created on the main thread.
    /// </summary>
    public int Selling_NeedCoin = Random.Range(100, 150);
    public int iExp;

    public float AtkUpToPlayer;
    public float DefUpToPlayer;
    public float HPUpToPlayer;
    //! Additional Info End

    // Pet 정보입력에서 Dictionary를 쓰는건 위험하다
    // 펫을 키우는 중에 가비지가 생길 우려가 있으니 서버에 보낼 때 
    // 딕셔너리로 제작을 하자
}
