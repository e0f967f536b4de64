using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

//! AI_Guys-> Play with real people pvp mode.
public class PLAYER_LIST
{
    /// <summary>
    /// Index of this entry in the current opponent list.
    /// </summary>
    public int index;       // 현재 몬스터의 리스트 인덱스값	

    /// <summary>
    /// Highest floor reached.
    /// </summary>
    public float fBest;		// 최대 몇 층 달성 했는지
    public float fAIArmor;

    //! Basic Info(NSDefault)
    public int PlayerLv = 1;
    public int HelmetLV = 1;
    public int ShoulderLV = 1;
    public int FootLV = 1;
    public int WPLV = 1;
    public int ShieldLV = 1;
    public int RingLV = 1;
    public int NectLV = 1;
    /// <summary>
    /// Unlike the other part levels, ArmorLV and WingLV default to 0 rather than 1.
    /// </summary>
    public int ArmorLV;
    public int WingLV;
    public string strPlayerName;
    public int playrname = 1;

    //! Basic Info
    public float fHP = 1.0f;                        // HP

    //! Selected
    public bool bSelected;                          // 선택 

    //! Server Use
    public bool bFromServerData;
    public int atk_score;
    public int def_score;
    public int best_chp;
    public int best_secondtime;
    //

    //! added for international.
    public int pet;         // player's pet id(0 : no pet exist)
    public string strNationCode;    // list's nation code
}
//
//! Parts
public class PartsItem
{
    // 이름, index, Level
    public eParts InPart = eParts.HELMET;
    public int Item_Index = 1;
    public int Item_StrongLv = 1;
    public string Item_Name = "NONE";
    /// <summary>
    /// The item's first name at creation; Item_Name may change later.
    /// </summary>
    public string Item_NormalName = "NONE";         // 최초 장비 아이템의 이름을 만든다.
    public WEAPONE_PROPERTY m_WEAPONE_PROPERTY;
    public eItemClass item_Grade = eItemClass.C;

    // 공격력, 방어력, 추가체력, 크리티컬, 크리티컬 확률
    public float Item_Atk;
    public float Item_Def;
    public float Item_AddHP;
    public float Item_CritiRatio;
    public float Item_CriDamageRatio;


    public string Item_Name_Content = "낡은 판금 헬맷";     //아이템 이름
    /// <summary>
    /// Minimum player level needed to equip the item.
    /// </summary>
    public int iEquipLimitLV = 1;

    // 예지력
    public float Item_EquipValue;
    public float PowerUp;

    public int iNeedExp = 0;
    public bool bCheck;
    public bool bSelectedForReInforce;
    public int Price;
    public int iZone = 1;

    //! 부활성 물통
    public float fRecoveryHp = 0;

    public bool bNewOne;

    //! 검진주스 경험치
    public int iAddExp = 0;

    //! 마수의 송곳니
    public float fAtkSpeed = 0;
    public float fMoveSpeed = 0;


    //! 타락한 파츠
    public float fAtk_GY = 0;
    public float fDef_GY = 0;

    //! 외뿔까마귀
    public int iCN_GY = 0;

}
//
public class Aquired_SlotList
{
    public List<PartsItem> SlotPartItem_Helmet;     // 골드 헬맷
    public List<PartsItem> SlotPartItem_Soulder;     // 그린 라이엇 숄더
    public List<PartsItem> SlotPartItem_Pants;    // 레드 라이엇 팬츠
    public List<PartsItem> SlotPartItem_WP;       // 블루 라이엇 빅 소드
    public List<PartsItem> SlotPartItem_Shield;
    public List<PartsItem> SlotPartItem_Necklare;
    public List<PartsItem> SlotPartItem_Ring;
    public List<PartsItem> SlotPartItem_Foot;
    public List<PartsItem> SlotPartItem_Wing;

    public Aquired_SlotList()
    {
        SlotPartItem_Helmet = new List<PartsItem>();     // 골드 헬맷
        SlotPartItem_Soulder = new List<PartsItem>();     // 그린 라이엇 숄더
        SlotPartItem_Pants = new List<PartsItem>();     // 레드 라이엇 팬츠
        SlotPartItem_WP = new List<PartsItem>();     // 블루 라이엇 빅 소드
        SlotPartItem_Necklare = new List<PartsItem>();
        SlotPartItem_Ring = new List<PartsItem>();
        SlotPartItem_Shield = new List<PartsItem>();
        SlotPartItem_Foot = new List<PartsItem>();
        SlotPartItem_Wing = new List<PartsItem>();
    }
};
//
public class MailBox_Element
{
    public eMISSION_NAME MissionName;      //_MAIL_,

    public ePostRewardType RewardType = ePostRewardType.GOLD;    //_MAIL_,
    public int iVlaue = 2000;    //_MAIL_,

    /// <summary>
    /// Whether the reward has already been claimed.
    /// </summary>
    public bool m_bReceiveRewardOrNot;     //_MAIL_,
    public string Msg;      //_MAIL_,
    public int iStartTime;

    //! 우편에서 받는 보상의 출처가 어딘가요?
    public bool m_bRewardFromEveryDay;
};
//
//! Every Char Won't Be shared.
public class MailBoxList
{
    public List<MailBox_Element> g_MailBoxElementList;

    public MailBoxList()
    {
        g_MailBoxElementList = new List<MailBox_Element>();
    }
};
//

//
//! 하단 캐릭터 4명만 존재하면 게임은 플레이된다
public struct PlayerSlotInfo
{
    //! Player Selection index
    public eID[] m_eIDArr;

    //! Player Slot visible Info
    public bool[] m_OpenSlots;

    public PlayerSlotInfo(int size)
    {
        m_eIDArr = new eID[size];
        m_OpenSlots = new bool[size];
    }
}
