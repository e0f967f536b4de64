/*
 * Declares the game's shared enumerations and three small interfaces, with no executable code.
 * Most enums end in a MAX member. With implicit numbering from zero, MAX equals the number of
 * members before it. Where numbering starts at 1, MAX is one past the last real value. Several
 * enums give a second name to an existing value, and EnemyType jumps to explicit values to open
 * separate numeric ranges.
 */
using UnityEngine;

public enum CurrentState
{
    LOGIN,
    MAINMENU,
    INGAME,
    MAX
};

public enum HIT_TYPE
{
    eDEFAULT,
    eUSE_TREMOR_SKILL,
    eUSING_WHIRL_WIND_SKILL,
    eUSE_SHIED_STUN_SKILL,
    eUSING_ROLL_SKILL_ATTAK,
    eUSING_COMBO,
    eUSIG_COMBO2,
    eUSING_SCALE_OUT,
    eUSING_NONE,
    eUSING_TAP,
    MAX
}

/// <summary>
/// Starts at 1, so OLD_VILLEGE is 1, HARD_TIME is 6 and MAX is 7. An array sized by MAX and indexed
/// by value leaves slot 0 unused, and the default value 0 matches no named member.
/// </summary>
public enum DUNGEON_LV
{
    OLD_VILLEGE =1,
    CATACOMB ,
    WATER,
    LIGHT,
    DARK,
    HARD_TIME,
    MAX
}

public enum GameState
{
    NONE,
    READY_GO,
    ON_GAME,
    GAME_PAUSE,
    ONGAME_END,
    MAX
}

/// <summary>
/// MAX is 3, the count of FIRST, ARCHER and WARLOCK, and the aliases after it do not change it.
/// Because every alias is 0, a switch cannot list two of them as separate cases, and turning 0 into
/// text may give any one of those names.
/// </summary>
public enum PLAYER
{
    FIRST,
    ARCHER,
    WARLOCK,
    MAX,
    // The one hero, FIRST, under the other names the screens use for it.
    WARRIOR = FIRST,
    TH = FIRST,
    LION = FIRST,
    ARTHUR = FIRST,
    NORMAL = FIRST
}

/// <summary>
/// Numbered from 1, so the 20 monsters take 1 to 20 and MAX is 21.
/// </summary>
public enum MONSTER
{
    DEADMAN =1,
    UNDEADMAN,
    SKELETON_WARRIOR,
    SMALL_BOME,
    GORNO,
    GOAT,

    BAT,
    BROWN_BAT,
    BLUE_BAT,
    WHITE_BAT,

    SPIDER,
    BLACK_SPIDER,
    RED_SPIDER,
    WHITE_SPIDER,
    PURPLE_SPIDER,

    INFERNAL_DOG,
    GREY_INFERNAL_DOG,
    RED_INFERNAL_DOG,

    SKELETON_ARCHER,
    MASK,

    MAX
}

public enum MON_EF
{ 
    MON_SKELTON_EF,
    MON_SKLETON_DIE_FIRE_EF,
    BIG_BLOOD,
    BLOOD_GROUND,
    MAX
}

public enum MIDDLE_BOSS
{ 
    DEADMAN = 1,
    GORDO,
    SKELETON_WARIOR,
    GOAT,
    MASK,
    MAX
}

/// <summary>
/// Like MIDDLE_BOSS, numbered from 1: BIG_DEADMAN is 1, WIRINOM is 5 and MAX is 6.
/// </summary>
public enum CHAMP_BOSS
{
    BIG_DEADMAN =1,
    BUTCHER,
    BIG_BAT,
    ARACHNID,
    WIRINOM,
    MAX
}

public enum FINAL_CHAMP_BOSS
{
    /// <summary>
    /// BOSS01 is 1, BOSS03 is 3 and MAX is 4.
    /// </summary>
    BOSS01 = 1,
    BOSS02,
    BOSS03,
    MAX
}

public enum EnemyState
{
    IDLE, 
    FOLLOWING,
    ATTACKING,
    HITTED,
    STUN,
    DIE_STAND,
    PLAYER_DIE,
    APPEAR,
    THROW_TO_GROUND,
    VICTORY,
    BOSS_SHOW,
    MOVE_BACK,
    MOVE_BACK_TO_SCALE,
    FAST_FOLLOW,
    MAX

}

/// <summary>
/// Split into numeric bands: ordinary enemies from 0 to 20, SPIDER_SCALE_CHANGE at 22, middle
/// bosses from 101, champion bosses from 200 and final bosses from 400.
/// </summary>
public enum EnemyType
{
    SKELETON_WARRIOR = 0,                                          //-- 스켈레톤 원귀.
    SMALL_BOMB,                                                   //-- 폭탄.
    GORDO,                                                           //-- 고르도.
    GOBLIN_WARRIOR02,                                    //-- 전사 고블린 02.
    SKELETON_ARCHER,                                        //-- 스켈레톤 궁시병.
    UNDEADMAN,                                                // 언데드맨
    DEADMAN,                                                   //-- 데드 맨.
    GOAT,                                                               //--흑염소.
    BAT,                                                                //-- 박쥐 (고자하 fly).
    BAT_BLUE,                                                      //-- bat_blue.
    BAT_BROWN,                                                   //-- bat_brown.
    BAT_WHITE,                                                     //-- bat_white.
        
    SPIDER,                                                            //-- 거미 (fly ).
    SPIDER_BLACK,                                                 //-- 스파이더 블랙.
    SPIDER_RED,                                                     //-- 스파이더 레드.
    SPIDER_WHITE,                                                //-- 스파이더 white.
    SPIDER_PURPLE,                                               //-- 스파이더 purple.

    INFERNAL_DOG,                                              //-- infernaldog.
    INFERNAL_DOG_GRAY,                                     //-- INFERNAL_DOG_GRAY.
    INFERNAL_DOG_RED,                                        //-- INFERNAL_DOG_RED.
    MASKER,                                                         //--MASKER.
    /// <summary>
    /// Alias of SKELETON_WARRIOR with value 0, so it adds no new member.
    /// </summary>
    MONSTERTYPE_SKELTON_COMMON_HIGH = SKELETON_WARRIOR,

    /// <summary>
    /// Set explicitly, which leaves 21 without a name.
    /// </summary>
    SPIDER_SCALE_CHANGE = 22,
        
    /// <summary>
    /// The members that follow count up from here, from MIDDLE_BOSS_GORDO at 101 to MIDDLE_MASKER
    /// at 106.
    /// </summary>
    MIDDLE_BOSS_GORDO = 101,                    //--MIDDLE_BOSS_GORDO.
    MIDDLE_BOSS_SKELETON,   //--MIDDLE_BOSS_SKELETON.
    MIDDLE_BOSS_DEADMAN,      //--MIDDLE_BOSS_DEADMAN.
    MIDDLE_BOSS_GOAT,               //--MIDDLE_BOSS_GOAT.
    MIDDLE_BOSS_BAT,                 //--MIDDLE_BOSS_BAT.
    MIDDLE_MASKER,                   //--MIDDLE_MASKER.

    CHAMP_BOSS_DEADMAN = 200,      //--CHAMP_BOSS_DEADMAN.
    CHAMP_BOSS_BUTCHER,                //--CHAMP_BOSS_BUTCHER.
    CHAMP_BOSS_BIG_BAT,                  //--CHAMP_BOSS_BIG_BAT.
    CHAMP_BOSS_ARACHNID,             //--CHAMP_BOSS_ARACHNID.
    CHAMP_BOSS_WIRINOM,              //--CHAMP_BOSS_WIRINOM.
        
    /// <summary>
    /// FINALCHAMP_BOSS01 is 400 and FINAL_CHAMP_BOSS02 is 401.
    /// </summary>
    FINALCHAMP_BOSS01 = 400,  //--FINALCHAMP_BOSS01.
    FINAL_CHAMP_BOSS02,            //--FINAL_CHAMP_BOSS02.
    /// <summary>
    /// Pinned to 402, one past the last final boss. It is not a member count, and it stays 402 even
    /// if a member is added before it.
    /// </summary>
    Max = 402,

};

public enum EnemyOption
{
    NORMAL,
    BOSS_ZONE,
    MAX
}

/// <summary>
/// Has no MAX member, unlike most enums here.
/// </summary>
public enum BossState
{
    SELECT_BOSS_STAGE,
    SELECT_CHACTER,
};


public enum BOSSAnimtionID
{
    APPEAR,
    IDLE,
    HITTED,
    ATTACK01,
    ATTACK02,
    MOVE,
    MOVE02,
    DIE,
    MAX
}

/// <summary>
/// The order differs from BOSSAnimtionID: HITTED is 5 here but 2 there, so values of the two enums
/// cannot be swapped by number.
/// </summary>
public enum EnemeyAnimtionID
{
    APPEAR,
    IDLE,
    ATTACK01,
    ATTACK02,
    ATTACK03,
    HITTED,
    MOVE,
    DIE,
    GET_UP,
    MAX
}

public enum CameraCollisionStyle
{
    RPG,
    TopDown
}

public enum HealerType
{
    /// <summary>
    /// Starts at 1, so HEALER09 is 10 and MAX is 11.
    /// </summary>
    HEALER00 =1,
    HEALER01,
    HEALER02,
    HEALER03,
    HEALER04,
    HEALER05,
    HEALER06,
    HEALER07,
    HEALER08,
    HEALER09,
    MAX,
}

public enum HealerState
{
    IDLE,
    HEAL_TO_PLAYER,
    HEAL_TO_SubWarrior,
    HEAL_TO_HEALER,
    HITED,
    FOLLOW,
    PLAYER_DIE,

    MAX
}

public enum HealerAnimationID
{
    IDLE,
    RUN,
    HEAL,
    HIT,
    DIE01,
    DIE02,
    MAX,
}

public enum CONTROLTYPE
{
     JOYSTIC     ,
     TOUCH       ,
     AUTO_AS_JOYSTIC ,
     AUTO_AS_TOUCH   ,
     MAX,
     /// <summary>
     /// Declared after MAX, so MAX stays 4. JOYSTICK is another name for JOYSTIC (0).
     /// </summary>
     JOYSTICK = JOYSTIC
}

/// <summary>
/// Values run in order from NONE at 0 to MAX at 17, so inserting a member renumbers every one after
/// it.
/// </summary>
public enum InTownTalk
{
    NONE,

    SARA_TOWN_TALK_START,

    SARA_TOUCH_ITEMSHOP_ICON,

    SARA_TOUCH_ITEMSHOP_ICON2,

    SARA_TOUCH_PORTAL_ICON,

    SARA_OPEN_PORTAL_GATE,

    SARA_TOUCH_PET_SHOP,

    SARA_ARRIVE_PET_SHOP,

    SARA_TOUCH_MAIL_BOX,

    SARA_ARRIVE_MAIL_BOX,

    SARA_TOUCH_INVETORY,

    SARA_ARRIVE_INVETORY,

    SARA_TOUCH_MISSION,

    SARA_ARRIVE_MISSION,

    SARA_TOUCH_LIST,

    SARA_TOUCH_WORLMAP,
             
    SARA__ARRIVE_WORLDMAP,
    
    MAX
};

/// <summary>
/// Has no MAX member; WORLD_MAP_NO_ENTER is the last value, 17.
/// </summary>
public enum InGameTalk
{
    NONE,

    STAGE_BOSS_CHAP_BEGIN,

    STAGE_BOSS_CHAP_END_TALK_START,

    PRESS_BASE_ATTACK_BUTTON,

    OPEN_TREMOR_SKILL_BUTTON,

    PRESS_TREMOR_SKILL_BUTTON,

    EXPLAIN_UNLIMIT_START_MODE,

    EXPLAIN_UNLIMIT_TOUCH_END_MODE,

    CAMERA_FX_MOVE_END,

    INVEN_TOUCH_GUILIST_END,

    INVEN_TOUCH_ATTACH_BTN_END,

    INVE_TOUCH_DETAIL_END,

    INVE_TOUCH_WP_SLOT_END,                                  //: wp machsine Explain

    INVEN_TOUCH_WP_SLOT_STRONG_END,                           //: wp strong Explain

    INVENT_TOUCH_ALL_BUTTON,                                  //: wp strong all Explain

    INVEN_TOUCH_STUFF_CHECK,                                  //: wp strong Stuff check.

    INVENT_TOUCH_STRONG_BUTTON_END,                           //: wp strong buttondown End trigger

    WORLD_MAP_NO_ENTER
};

public enum PetSnd
{
    atk,
    atk1,
    run,
    max
}

public enum PetAnimatoin
{
    IDLE,
    RUN,
    ATTACK,
    HIT,
    DIE01,
    CUTE,

    MAX
}

public enum Loginstate{
    NAME_ERROR,
    PWD_ERROR,
    NAME_PWD_ERROR,
    LOGIN_OK,
    MAX
};

public enum ITEM_SHOP_TYPE
{
    EQUIP,
    GEM,
    GOLD,
    POISON,
    /// <summary>
    /// Set to 6, leaving 4 and 5 unnamed. RECHARGE follows as 7 and MAX as 8, so here MAX is not a
    /// member count.
    /// </summary>
    EVENT = 6,
    RECHARGE, //(5$ , 20$, 40$, 65$, 110$, 210$, 425$, 595$,840$)
    MAX
}

public enum INVENTORY_TYPE
{
     PLAYER_EQUIPMENT,
     PET_EQUIPMENT,
     MAX
};

/// <summary>
/// Values run from 0 to 6 with no MAX member.
/// </summary>
public enum CHAMP_BOSS_ANIMATIONID
{
    CHAMP_BOSS_ANIM_READY,
    CHAMP_BOSS_ANIM_MOVE,
    CHAMP_BOSS_ANIM_HITTED,
    CHAMP_BOSS_ANIM_ATTACK01,
    CHAMP_BOSS_ANIM_ATTACK02,
    CHAMP_BOSS_ANIM_ATTACK03,
    CHAMP_BOSS_ANIM_DIE,
}

public enum AnimationID
{
    IDLE,
    RUN,
    ATK01,
    ATK02,
    COMBO_ATTAK1,
    COMBO_ATTAK2,
    ATTACK_SD_DASH,
    ATTACK_WHIRLWIND_START,
    ATTACK_WHIRLWINDING,
    ATTACK_LAND_TREMOR_SKILL, // 바닥 내려서 찍기 
    APPEAR,
    DIE,
    SHOUT,
    APPEAR_AIR,
    HITED,
    DEFENCE,
    DEFENCE2,

    ROLL,
    DEFENCE_LOOP,
    ATTACK_WHIRLWINDING_LOOP,
    MAX
}

public interface IMultiPlayer
{
    void OnIPlayerSetting(GameObject InPlayer);
}

public interface ISoundMessage
{
    /// <summary>
    /// The parameter type is written with global:: so it resolves from the global namespace even
    /// where a nearer DHPlayerEvent name exists.
    /// </summary>
    void OnSendMessageToEventProcess(global::DHPlayerEvent.Type EventType);
}
public interface IPlayer
{
    /// <summary>
    /// Same method name as in IMultiPlayer but with no GameObject argument, so one class can
    /// implement both as overloads.
    /// </summary>
    void OnIPlayerSetting();
}
