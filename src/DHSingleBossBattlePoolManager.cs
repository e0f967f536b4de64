/*
 * Builds the object pool for the single boss battle. ResourceLoad first loads CSV data and spawns
 * the player prefab for slot 0 of DHGlobal's player slot info. It registers the child named Player
 * under that slot's id, adds it to the dungeon manager's player list and places the sub
 * characters. It then instantiates the shadow, the main camera and a fixed set of effect, coin,
 * ghost and item prefabs, each registered under an eID key. Every entry after the camera is also
 * given this object as a third argument.
 */
using System;
using UnityEngine;

public class DHSingleBossBattlePoolManager : DHPoolBase
{
    override public void Start()
    {
        base.Start();
    }

    // 본인 타입을 IPlayer에 세팅하는 매서드.
    public void OnIPlayerSetting()
    {
        //CSV 읽기.
        DHGlobal.Instance.LoadCSVData();

        // Slot 0 of the slot info must already hold an id here. The same slot 0 id is the key for
        // the pool entry, the rename and the animation component below.
        DHGlobal.Instance.g_eIdCurrentPlayer = DHGlobal.Instance.m_PlayerSlotInfo.m_eIDArr[0];

        // 캐릭터 리소스 로드.
        GameObject player = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Players/Player"), Vector3.zero, Quaternion.identity);
        // The tag lets ResourceLoad find this object again with FindGameObjectWithTag right after
        // this method returns.
        player.tag = "Player";
        // The player is spawned at the origin and then moved to a fixed start position for this
        // arena.
        player.transform.position = new Vector3(-7.12f, 2.5f, 5.6f);

        // A DHPlayerManager is added only when the prefab lacks one, so the object never carries
        // two.
        if (player.GetComponent<DHPlayerManager>() == null)
        {
            player.AddComponent<DHPlayerManager>();
        }

        // GetComponentsInChildren includes the root itself, but Instantiate names the root with a
        // (Clone) suffix, so only descendants named exactly Player match. Each match is pooled
        // under the slot id, renamed and given a DHPlayerAnimation with that id.
        Transform[] playerAll = player.GetComponentsInChildren<Transform>();
        foreach (Transform trans in playerAll)
        {
            if (trans.name == "Player")
            {
                AddObjectList(DHGlobal.Instance.m_PlayerSlotInfo.m_eIDArr[0], trans.gameObject);
                // The name joins 0, an underscore and the enum's name; a warrior in slot 0 becomes
                // 0_WARRIOR.
                trans.gameObject.name = System.String.Empty + 0 + "_" + DHGlobal.Instance.m_PlayerSlotInfo.m_eIDArr[0];
                trans.gameObject.AddComponent<DHPlayerAnimation>().m_eid = DHGlobal.Instance.m_PlayerSlotInfo.m_eIDArr[0];
            }
        }

        // Reads back the entry just registered under the slot 0 id and adds it to the dungeon
        // manager's player list.
        DHUIScene.DungeonManager.m_PlayerList.Add(GetObjectList(DHGlobal.Instance.m_PlayerSlotInfo.m_eIDArr[0]));

        SetSubCharacerPos(new Vector3(3.0f, 2.5f, -29.0f));
        SetSubChracter();
    }

    override public void ResourceLoad()
    {   
        // 캐릭터 리소스 로드.
        OnIPlayerSetting();
        GameObject myPlayer = GameObject.FindGameObjectWithTag("Player");

        //메인 카메라 로드
        AddObjectList(eID.SHADOW_PROJECTOR, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Blob/shadow"), Vector3.zero, Quaternion.identity));
        AddObjectList(eID.MAIN_CAMERA, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("MainCamera"), Vector3.zero, Quaternion.identity));

        // Each effect prefab is instantiated once here, at the origin with identity rotation, and
        // stored under its eID key.
        AddObjectList(eID.FX_STUN, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/Stun"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.FX_SD_DASH_CROSS, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/ShieldFX-Cross"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.FX_SD_DASH, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/ShieldDash"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.EFFECT_GROUND_BOUNCE, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/Explosion_07"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.EFFECT_MONSTER_RED_BLOOD, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Effect/3.BloodSplatEffect"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.FX_BLOOD_GROUND_SPLATTER, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_splatter03_Blood"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.EFFECT_MONSTER_RED_BLOOD_DIE, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Effect/BurnGround_small"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.FX_BLOOD_GROUND_PLAYER_SPLATE, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Playersplatter_Blood"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.FX_PLAYER_SWING_DUST, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_SwingGourndDust"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.EFFECT_LEVELUP, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Effect/LevelUp"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.FX_ARROW_ENEMY, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/Arrow_Enemy"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.FX_FIRE_HIT, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_EnemyArrow"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.OBJ_COIN, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/Obj_Coin"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.FX_COIN, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Coin"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.OBJ_GHOST, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/Obj_GhostSpirit"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.OBJ_PURSE_GHOST, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Purse"), Vector3.zero, Quaternion.identity), gameObject);

        AddObjectList(eID.FX_FOLLOW_BLOOD, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_FollowBlood"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.FX_ENEMY_RED_BLOOD_HIT, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/BloodSprite"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.FX_ENEMY_HIT_LIGHT, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_holyRing"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.FX_PLAYER_HIT_LIGHT, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_holyRing_Player"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.FX_BLOOD_GROUND_ANIM, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Blood01"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.FX_BONE_01, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Bones01"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.FX_BONE_03, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Bones03"), Vector3.zero, Quaternion.identity), gameObject);

        AddObjectList(eID.FX_TOUCH_GROUND, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Effect/OnGroundTouch"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.SHOUT_WAVE, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Shouting"), Vector3.zero, Quaternion.identity), gameObject);

        //아이템
        AddObjectList(eID.GET_ITEM_INGAME, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Item/Purse"), Vector3.zero, Quaternion.identity), gameObject);
        AddObjectList(eID.FX_BOSS_SMESH, (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Boss_PowerDown"), Vector3.zero, Quaternion.identity), gameObject);
    }
}
