/*
 * Spawns the town player and fills the object pool for the town scene. ResourceLoad is the entry
 * point: it runs OnIPlayerSetting first, then registers a shadow, a main camera and a fixed set of
 * effect prefabs under eID keys through AddObjectList. OnIPlayerSetting loads CSV data, creates
 * the light and the player prefab, finds DHTownManager by tag, and picks a spawn transform. The
 * spawn transform comes from the previous scene name, or from the previous game mode when no scene
 * name matches. It then registers the player's "Player" child under the first slot's id and
 * positions the sub character.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DHTownPoolManager : DHPoolBase,IPlayer
{
    /// <summary>
    /// Whatever is assigned in the inspector is replaced during OnIPlayerSetting by a tag lookup.
    /// An object tagged "TownManager" with a DHTownManager must exist in the scene, or GetComponent
    /// is called on a null result and throws.
    /// </summary>
    public DHTownManager m_TownManager;

    public override void Start()
    {
        base.Start();
    }

    #region ResouceLoad
    /// <summary>
    /// Order matters: the CSV data is loaded before anything reads the player slot info.
    /// m_TownManager is resolved before the spawn switch and the sub-character step, both of which
    /// read its points.
    /// </summary>
    public void OnIPlayerSetting()
    {
        SingltonBase<DHGlobal>.Instance.LoadCSVData();

        string curSceneName = Application.loadedLevelName;
		GameObject gameLight = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Game_Light"), Vector3.zero, Quaternion.identity);
		gameLight.transform.position = Vector3.zero;

		// The current player is always taken from slot 0 of m_PlayerSlotInfo; later steps in this
		// method reuse the same slot-0 id.
		SingltonBase<DHGlobal>.Instance.g_eIdCurrentPlayer = SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0];
		GameObject _GoCharacter = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Players/Player"), Vector3.zero, Quaternion.identity);
		// The agent is added only when the prefab has none. Only in that case is IEGround started,
		// so a prefab that already carries an agent keeps it enabled.
		if (_GoCharacter.GetComponent<NavMeshAgent>() == null)
		{
			_GoCharacter.AddComponent<NavMeshAgent>();
			StartCoroutine("IEGround", _GoCharacter);
		}
		_GoCharacter.tag = "Player";
		m_TownManager = GameObject.FindGameObjectWithTag("TownManager").GetComponent<DHTownManager>();

		// When the "tutor_town" flag is false, the static previous-scene name is overwritten with
		// "TUTORIAL". The switch then places the player at the start point, and the overwritten
		// value stays in the static field for later readers.
		if (!TPlayerPrefs.GetBool ("tutor_town"))
		{
			DHGlobal.m_PrevLoadingSceneName = "TUTORIAL" ;
		}

		// Each case copies both position and rotation when its point is assigned. When the point
		// is null, only the position is set to a fixed coordinate and the rotation stays identity
		// from Instantiate. For example, coming from "DHItemShop" with no m_ItemShopPoint puts the
		// player at (-13.7, 2.5, 8.75).
		switch ( DHGlobal.m_PrevLoadingSceneName )
        {
			case "DHInventoryScene" :
                if(m_TownManager.m_InventoryPoint == null)
				{
					_GoCharacter.transform.position = new Vector3 ( -13.7f , 2.5f , 8.75f );
				}
				else
				{
					_GoCharacter.transform.position = m_TownManager.m_InventoryPoint.position;
					_GoCharacter.transform.rotation = m_TownManager.m_InventoryPoint.rotation;
				}
				break;
			case "DHItemShop" :
                if(m_TownManager.m_ItemShopPoint == null)
				{
					_GoCharacter.transform.position = new Vector3 ( -13.7f , 2.5f , 8.75f );
				}
				else
				{
					_GoCharacter.transform.position = m_TownManager.m_ItemShopPoint.position;
					_GoCharacter.transform.rotation = m_TownManager.m_ItemShopPoint.rotation;
				}
				break;
			// Tutorial, lobby and intro arrivals share the start point and the (-11, 2.5, 12.75)
			// fallback.
			case "TUTORIAL" :
			case "DHLobby" :
			case "DHIntroScene" :
                if(m_TownManager.m_StartPoint == null)
				{
					_GoCharacter.transform.position = new Vector3 ( -11f , 2.5f , 12.75f );
				}
				else
				{
					_GoCharacter.transform.position = m_TownManager.m_StartPoint.position;
					_GoCharacter.transform.rotation = m_TownManager.m_StartPoint.rotation;
				}
				break;
			case "GacharShop" :
                if(m_TownManager.m_GacharShopPoint == null)
				{
					_GoCharacter.transform.position = new Vector3 ( -13.7f , 2.5f , 8.75f );
				}
				else
				{
					_GoCharacter.transform.position = m_TownManager.m_GacharShopPoint.position;
					_GoCharacter.transform.rotation = m_TownManager.m_GacharShopPoint.rotation;
				}
				break;
			case "BWPetStoreScene" :
                if(m_TownManager.m_PetStorePoint == null)
				{
					_GoCharacter.transform.position = new Vector3 ( -13.7f , 2.5f , 8.75f );
				}
				else
				{
					_GoCharacter.transform.position = m_TownManager.m_PetStorePoint.position;
					_GoCharacter.transform.rotation = m_TownManager.m_PetStorePoint.rotation;
				}
				break;
			case "DHWorldMap" :
                if(m_TownManager.m_GateToWorld == null)
				{
					_GoCharacter.transform.position = new Vector3 ( -11f , 2.5f , 12.75f );
				}
				else
				{
					_GoCharacter.transform.position = m_TownManager.m_GateToWorld.position;
					_GoCharacter.transform.rotation = m_TownManager.m_GateToWorld.rotation;
				}
				break;
			// These four lobby and time-crack scenes all return the player at the portal point.
			case "DHCrackOfTimeLobby" :
			case "CrackOfTime_Scene" :
			case "DHBossRaidLobby":
			case "ExploreModeLobby":
                if(m_TownManager.m_PortalPoint == null)
				{
					_GoCharacter.transform.position = new Vector3 ( -13.7f , 2.5f , 11.75f );
				}
				else
				{
					_GoCharacter.transform.position = m_TownManager.m_PortalPoint.position;
					_GoCharacter.transform.rotation = m_TownManager.m_PortalPoint.rotation;
				}
				break;
			// An unlisted scene name falls back to the previous game mode. For example, a previous
			// mode of SINGLE_BOSS_RAID selects the portal point, and any other mode selects the
			// world gate.
			default :
				switch(SingltonBase<DHGlobal>.Instance.g_ePrevGameMode)
				{
					case eGameMode.CRACK_OF_TIME:
					case eGameMode.EXPLORE_FOR_PET:
					case eGameMode.TIME_ATTACK_LOBBY:
					case eGameMode.SINGLE_BOSS_RAID:
						if (m_TownManager.m_PortalPoint == null)
						{
							_GoCharacter.transform.position = new Vector3(-13.7f, 2.5f, 11.75f);
						}
						else
						{
							_GoCharacter.transform.position = m_TownManager.m_PortalPoint.position;
							_GoCharacter.transform.rotation = m_TownManager.m_PortalPoint.rotation;
						}
						break;

					// This fallback coordinate (-13.7, 2.5, 11.75) differs from the DHWorldMap
					// case's (-11, 2.5, 12.75), although both use m_GateToWorld when it is set.
					default:
						if (m_TownManager.m_GateToWorld == null)
						{
							_GoCharacter.transform.position = new Vector3(-13.7f, 2.5f, 11.75f);
						}
						else
						{
							_GoCharacter.transform.position = m_TownManager.m_GateToWorld.position;
							_GoCharacter.transform.rotation = m_TownManager.m_GateToWorld.rotation;
						}
						break;
				}
				break;
		}

        if(_GoCharacter.GetComponent<DHPlayerManager>() == null)
        {         
            _GoCharacter.AddComponent<DHPlayerManager>();
        }		
			
		// GetComponentsInChildren includes the root itself. Instantiate names the root with a
		// "(Clone)" suffix, so only descendants named exactly "Player" match.
		Transform[] tmpPlayer = _GoCharacter.GetComponentsInChildren<Transform>();      

        foreach (Transform tmp in tmpPlayer)
        {	
            if (tmp.name == "Player")
            {           
            	
				// Each match is pooled under the slot-0 id, renamed to "0_" plus that id, and
				// given a DHPlayerAnimation tagged with the same id. After the rename, the name no
				// longer equals "Player".
				AddObjectList(SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0],tmp.gameObject);
				tmp.gameObject.name = string.Empty + 0 + "_" + SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0];
                tmp.gameObject.AddComponent<DHPlayerAnimation>().m_eid = SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0];
            }
        }
            // This runs once per call, after the loop, and adds whatever the pool returns for the
            // slot-0 id.
            DHUIScene.DungeonManager.m_PlayerList.Add( GetObjectList( SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0] ) );
        // m_PetStorePoint is read here without the null fallback used in the switch, so it has to
        // be assigned. For example, a point at (5, 0, 2) places the sub character at (6, 0, 2),
        // and this happens before SetSubChracter runs.
        SetSubCharacerPos(m_TownManager.m_PetStorePoint.position + new Vector3(1,0,0));
        SetSubChracter();

    }

	/// <summary>
	/// Gives the runtime-added agent two seconds of enabled time, then disables it.
	/// </summary>
	IEnumerator IEGround(GameObject InCharacter)
	{
		yield return new WaitForSeconds(2F);
		InCharacter.GetComponent<NavMeshAgent>().enabled = false;
	}
    #endregion

    #region Manager

    /// <summary>
    /// The player must exist before the effects are pooled, because the player is set up first. The
    /// shadow and camera are registered without the third argument, while every effect passes
    /// this.gameObject. One instance is created per id.
    /// </summary>
    public override void ResourceLoad()
    {
        OnIPlayerSetting();
        AddObjectList(eID.SHADOW_PROJECTOR, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Blob/shadow"), Vector3.zero, Quaternion.identity));

        AddObjectList(eID.MAIN_CAMERA, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("MainCamera"), Vector3.zero, Quaternion.identity));

        AddObjectList(eID.FX_STUN, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/Stun"), Vector3.zero, Quaternion.identity), this.gameObject);
        AddObjectList(eID.FX_SD_DASH_CROSS, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/ShieldFX-Cross"), Vector3.zero, Quaternion.identity), this.gameObject);
        AddObjectList(eID.FX_SD_DASH, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/ShieldDash"), Vector3.zero, Quaternion.identity), this.gameObject);
        AddObjectList(eID.EFFECT_GROUND_BOUNCE, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/Explosion_07"), Vector3.zero, Quaternion.identity), this.gameObject);
        AddObjectList(eID.EFFECT_MONSTER_RED_BLOOD, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/3.BloodSplatEffect"), Vector3.zero, Quaternion.identity), this.gameObject);
        AddObjectList(eID.FX_BLOOD_GROUND_SPLATTER, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_splatter03_Blood"), Vector3.zero, Quaternion.identity), this.gameObject);
        AddObjectList(eID.EFFECT_MONSTER_RED_BLOOD_DIE, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/BurnGround_small"), Vector3.zero, Quaternion.identity), this.gameObject);
        AddObjectList(eID.FX_PLAYER_SWING_DUST, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_SwingGourndDust"), Vector3.zero, Quaternion.identity), this.gameObject);
        AddObjectList(eID.EFFECT_LEVELUP, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/LevelUp"), Vector3.zero, Quaternion.identity), this.gameObject);
        AddObjectList(eID.FX_ARROW_ENEMY, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/Arrow_Enemy"), Vector3.zero, Quaternion.identity), this.gameObject);
        AddObjectList(eID.FX_FIRE_HIT, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_EnemyArrow"), Vector3.zero, Quaternion.identity), this.gameObject);
		AddObjectList(eID.OBJ_COIN, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/Obj_Coin"), Vector3.zero, Quaternion.identity), this.gameObject);
		AddObjectList(eID.FX_COIN, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Coin"), Vector3.zero, Quaternion.identity), this.gameObject);
		AddObjectList(eID.OBJ_GHOST, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/Obj_GhostSpirit"), Vector3.zero, Quaternion.identity), this.gameObject);
		AddObjectList(eID.FX_ENEMY_RED_BLOOD_HIT, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/BloodSprite"), Vector3.zero, Quaternion.identity), this.gameObject);
        AddObjectList(eID.FX_ENEMY_HIT_LIGHT, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_holyRing"), Vector3.zero, Quaternion.identity), this.gameObject);
        AddObjectList(eID.FX_BLOOD_GROUND_ANIM, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Blood01"), Vector3.zero, Quaternion.identity), this.gameObject);
        AddObjectList(eID.FX_BONE_01, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Bones01"), Vector3.zero, Quaternion.identity), this.gameObject);
        AddObjectList(eID.FX_BONE_03, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Bones03"), Vector3.zero, Quaternion.identity), this.gameObject);

        AddObjectList(eID.FX_TOUCH_GROUND, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/OnGroundTouch"), Vector3.zero, Quaternion.identity), this.gameObject);

        AddObjectList(eID.SHOUT_WAVE, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Shouting"), Vector3.zero, Quaternion.identity), this.gameObject);

        AddObjectList(eID.GET_ITEM_INGAME, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Item/Purse"), Vector3.zero, Quaternion.identity), this.gameObject);
    }
    #endregion


}
