/*
 * Builds the scene for the single-player boss raid. Awake creates the in-game UI root, the light
 * and a chapter prefab chosen by the loaded scene's name. ResourceLoad later creates the three
 * player characters and a fixed set of effect and item objects. Each object is instantiated at the
 * origin and registered with AddObjectList under an eID, so other code can look it up by that id.
 * ResourceLoad calls OnIPlayerSetting first, which writes the game mode, loads CSV data and picks
 * the current player id in DHGlobal before the players exist; hard mode then adds four more enemy
 * objects at the end.
 */
using UnityEngine;


public class DHBossRaid2PoolManager : DHPoolBase, IPlayer {

	// Use this for initialization

	void Awake () {
	
		// The scene name is also the asset key for the chapter prefab loaded below, so each raid
		// scene needs a prefab asset with the same name.
		string scene = Application.loadedLevelName;
		GameObject uiInstObject = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIRoot_2d_InGame"), Vector3.zero, Quaternion.identity);
		// The UI root is moved to x = 350, away from the origin where the level and players are
		// placed.
		uiInstObject.transform.position = new Vector3(350,0,0);
		
		GameObject LightObject = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Game_Light"), Vector3.zero, Quaternion.identity);
		LightObject.transform.position = Vector3.zero;
		
		// The chapter is registered with null as the last argument, like the shadow and camera,
		// while the effects in ResourceLoad pass this object.
		AddObjectList( eID.CHAPTER, (GameObject)Instantiate(PNGResourceLoader.GetPrefabAsset(scene), Vector3.zero, Quaternion.identity), null);
	}
	
	public override void Start () {
		
		// Only the base start-up runs; this override adds nothing of its own.
		base.Start();
		
	}
	
	/// <summary>
	/// Prepares global state and then spawns one human player and two AI companions from the shared
	/// Players prefabs.
	/// </summary>
	public void OnIPlayerSetting()
	{
		SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE_BOSS_RAID;
		SingltonBase<DHGlobal>.Instance.LoadCSVData();
		// The current player comes from slot 0 of the player slot array, so the slot info must
		// hold at least one entry before this runs.
		SingltonBase<DHGlobal>.Instance.g_eIdCurrentPlayer = SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0];
		
		GameObject tempPlayerObject = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Players/Player"), Vector3.zero, Quaternion.identity);
		GameObject tempPlayerObjectAI = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Players/PlayerAI"), Vector3.zero, Quaternion.identity);
		GameObject tempPlayerObjectAI2 = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Players/PlayerAI"), Vector3.zero, Quaternion.identity);
		
		// Each AI instance gets its own ePlayerAI_UNIQUE value, ONE or TWO, before it is
		// positioned or registered.
		tempPlayerObjectAI.GetComponent<DHPlayerAIManager>().OnSetCharacterState(ePlayerAI_UNIQUE.ONE);//ai2명의정보셋팅
		tempPlayerObjectAI2.GetComponent<DHPlayerAIManager>().OnSetCharacterState(ePlayerAI_UNIQUE.TWO);
		

		// The human player is tagged "Player" and placed at (-1, 1, 2), the AIs sit higher at y =
		// 2.5, and all three are turned to a 110 degree yaw.
		tempPlayerObject.tag = "Player";
		tempPlayerObject.transform.position = new Vector3(-1f, 1f, 2f);
		tempPlayerObject.transform.localRotation = Quaternion.Euler(0, 110, 0);
		
		tempPlayerObjectAI.transform.position = new Vector3(1f, 2.5f, 2f);
		tempPlayerObjectAI.transform.localRotation = Quaternion.Euler(0, 110, 0);
		
		tempPlayerObjectAI2.transform.position = new Vector3(2f, 2.5f, -2f);
		tempPlayerObjectAI2.transform.localRotation = Quaternion.Euler(0, 110, 0);
		
		Vector3 vPos = new Vector3(0, 2.5f, -1.35f);// MIDDLE

		SetSubCharacerPos(vPos);
		
		string scene = Application.loadedLevelName;
		
		// DHPlayerManager is added only when the prefab lacks one, so a prefab that already has it
		// keeps a single instance.
		if(tempPlayerObject.GetComponent<DHPlayerManager>() == null)
			{
				tempPlayerObject.AddComponent<DHPlayerManager>();
			}	
		
		// GetComponentsInChildren also returns the root, but an instantiated root carries a
		// "(Clone)" suffix, so only a descendant named exactly "Player" matches.
		Transform[] tempPlayerModeling = tempPlayerObject.GetComponentsInChildren<Transform>();
		foreach(Transform t in tempPlayerModeling)
			{
				if(t.name == "Player")
				{
					// The match is registered under the slot-0 id, then renamed to "0_" plus that
					// enum value's name (an id named X gives "0_X"), and given a DHPlayerAnimation
					// that carries the same id.
					AddObjectList(SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0], t.gameObject, null);
					t.gameObject.name = "" + 0 + "_" + SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0].ToString();	
					t.gameObject.AddComponent<DHPlayerAnimation>().m_eid = SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0];
				}
			}
		
			// Reads the model back by the slot-0 id and appends it to the dungeon's player list,
			// so this depends on the loop above having found a "Player" child.
			DHUIScene.DungeonManager.m_PlayerList.Add(GetObjectList(SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0]));
			
		// The AIs are registered only after the human player, and SetSubChracter runs after both,
		// as the last step of this method.
		AddObjectList(eID.PLAYERAI1, tempPlayerObjectAI, null); //ai1
		AddObjectList(eID.PLAYERAI2, tempPlayerObjectAI2, null); //ai2
		SetSubChracter();
	}
	
	/// <summary>
	/// Runs OnIPlayerSetting before any effect is created, then registers each effect, item and
	/// camera instance under its own eID at the origin; most pass this object as the last argument,
	/// while the shadow and camera pass null.
	/// </summary>
	public override void ResourceLoad ()
	{
		OnIPlayerSetting();
		
		AddObjectList(eID.SHADOW_PROJECTOR, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Blob/shadow"), Vector3.zero, Quaternion.identity), null);
		AddObjectList(eID.MAIN_CAMERA, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("MainCamera"), Vector3.zero, Quaternion.identity), null);
		AddObjectList(eID.FX_STUN, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/Stun"),Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList(eID.FX_SD_DASH_CROSS, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/ShieldFX-Cross"),Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList(eID.FX_SD_DASH, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/ShieldDash"),Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList(eID.EFFECT_GROUND_BOUNCE, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/Explosion_07"),Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList(eID.EFFECT_MONSTER_RED_BLOOD, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/3.BloodSplatEffect"),Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList(eID.FX_BLOOD_GROUND_SPLATTER, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_splatter03_Blood"),Vector3.zero, Quaternion.identity), gameObject);	
		AddObjectList(eID.FX_BLOOD_GROUND_PLAYER_SPLATE, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Playersplatter_Blood"),Vector3.zero, Quaternion.identity), gameObject);	
			
		AddObjectList(eID.EFFECT_MONSTER_RED_BLOOD_DIE, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/BurnGround_small"),Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList(eID.FX_PLAYER_SWING_DUST, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_SwingGourndDust"), Vector3.zero, Quaternion.identity ), gameObject);
		AddObjectList(eID.EFFECT_LEVELUP, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/LevelUp"),Vector3.zero, Quaternion.identity), gameObject);
		
		
		AddObjectList(eID.FX_ATK_ACID, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_AtkAcid"),Vector3.zero, Quaternion.identity), gameObject); // 입에서 침 발사
		AddObjectList(eID.FX_READY_ACID_EXPLODE, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/fx_ready_acid_explode"),Vector3.zero, Quaternion.identity), gameObject); // 입에서 침 모이는중
		
		AddObjectList(eID.FX_GROUND_SHOCK, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/GroundCircle"),Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList(eID.FX_FIRE_HIT, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_EnemyArrow"), Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList(eID.SKELETON_DESTROY, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/skeleton_destroy"), Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList(eID.OBJ_COIN, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/Obj_Coin"), Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList(eID.FX_COIN, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Coin"), Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList(eID.OBJ_GHOST, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/Obj_GhostSpirit"), Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList(eID.OBJ_PURSE_GHOST, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Purse"), Vector3.zero, Quaternion.identity), gameObject);
		
		AddObjectList(eID.FX_ROLL_ATTACK_SKILL, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/RollAttack"), Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList(eID.FX_FOLLOW_BLOOD, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_FollowBlood"), Vector3.zero, Quaternion.identity), gameObject);
		
		AddObjectList(eID.FX_ENEMY_RED_BLOOD_HIT, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/BloodSprite"), Vector3.zero, Quaternion.identity), gameObject); // 몬스터 피격
		
		AddObjectList(eID.FX_ENEMY_HIT_LIGHT, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_holyRing"), Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList(eID.FX_PLAYER_HIT_LIGHT, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_holyRing_Player"), Vector3.zero, Quaternion.identity), gameObject);
		
		AddObjectList(eID.FX_BLOOD_GROUND_ANIM, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Blood01"), Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList(eID.FX_BONE_01, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Bones01"),Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList(eID.FX_BONE_03, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Bones03"),Vector3.zero, Quaternion.identity), gameObject);
		
		
		AddObjectList(eID.FX_TOUCH_GROUND, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/OnGroundTouch"),Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList(eID.SHOUT_WAVE, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Shouting"),Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList(eID.FX_ROTATE_GROUND, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/RotateOnGround"),Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList(eID.GET_ITEM_INGAME, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Item/Purse"), Vector3.zero,Quaternion.identity), gameObject);
		AddObjectList(eID.GET_CRACK_OF_DIAMOND, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Item/CrackOfDiamond"), Vector3.zero,Quaternion.identity), gameObject);
		
		AddObjectList(eID.FX_ARROW_ENEMY, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/Arrow_Enemy"),Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList(eID.DEADMAN_HAND_ATK, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/DeadMan_Hand"), Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList(eID.FX_SHOUT_SPIDER_WP, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/Spider_Shout"), Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList(eID.FX_BAT_SHOT, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/LongShot"),Vector3.zero, Quaternion.identity), gameObject);
		
		AddObjectList(eID.FX_EXPLORE_SHOT, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/ShotExplor"),Vector3.zero, Quaternion.identity), gameObject);
		
		AddObjectList(eID.FX_BOSS_SMESH, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Boss_PowerDown"),Vector3.zero, Quaternion.identity), gameObject);
		
		// The four hard-mode enemies are created only when DHGlobal's m_bHardMode is true;
		// otherwise this method never registers their ids.
		if(SingltonBase<DHGlobal>.Instance.m_bHardMode == true)
		{
			AddObjectList(eID.HARD_EQUIP_THORN, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/Thorn"), Vector3.zero, Quaternion.identity), gameObject);
			AddObjectList(eID.HARD_EQUIP_MOVE_FIRE, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/MoveFireAI"), Vector3.zero, Quaternion.identity), gameObject);		
			AddObjectList(eID.HARD_EQUIP_MOVE_FIRE_BLUE, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/MoveFireAI2"), Vector3.zero, Quaternion.identity), gameObject);

			AddObjectList(eID.HARD_EQUIP_ARROW_BOW, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/DemonBowlAI"), Vector3.zero, Quaternion.identity), gameObject);
		}
	}
}
