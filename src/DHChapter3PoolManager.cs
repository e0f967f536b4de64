/*
 * Builds a chapter 3 dungeon scene at runtime by instantiating prefabs from PNGResourceLoader and
 * registering them in the DHPoolBase object list under eID keys. Awake, which Unity runs when the
 * component loads, creates the UI root, the light, the touch camera and the level's own chapter
 * prefab, choosing by the loaded scene name. ResourceLoad sets up the player through
 * OnIPlayerSetting first. It then adds the shadow, the main camera and the effect, item and enemy
 * prefabs, a few of them only in pet-explore or hard mode. Whatever GetObjectList returns for the
 * player's id is also appended to DHUIScene.DungeonManager.m_PlayerList, so the player is
 * reachable from two lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class DHChapter3PoolManager : DHPoolBase, IPlayer
{
	private static Dictionary<string, int> cui;

	private void Awake()
	{
		// The scene name is read once and decides both whether a touch camera is made and which
		// chapter prefab loads; an asset must exist under the exact scene name, e.g. scene
		// "DHChapter3_2" loads asset "DHChapter3_2".
		string loadedLevelName = Application.loadedLevelName;
		// Each helper object is instantiated at the origin and then moved to its fixed world
		// position: the UI root to x = 350, the light back to the origin and the touch camera to x
		// = 100.
		GameObject uiRoot = Object.Instantiate(PNGResourceLoader.GetPrefab("UIRoot_2d_InGame"), Vector3.zero, Quaternion.identity) as GameObject;
		uiRoot.transform.position = new Vector3(350f, 0f, 0f);
		GameObject gameLight = Object.Instantiate(PNGResourceLoader.GetPrefab("Game_Light"), Vector3.zero, Quaternion.identity) as GameObject;
		gameLight.transform.position = Vector3.zero;
		// Only scene DHChapter3_9 skips the touch-screen camera; every other name, including ones
		// outside chapter 3, gets one.
		if (!loadedLevelName.Equals("DHChapter3_9"))
		{
			GameObject touchCamera = Object.Instantiate(PNGResourceLoader.GetPrefab("TouchScreenCamera"), Vector3.zero, Quaternion.identity) as GameObject;
			touchCamera.transform.position = new Vector3(100f, 0f, 0f);
		}
		// The chapter is registered with null as the third argument, like the shadow and main
		// camera, while the effects in ResourceLoad pass this manager's GameObject instead.
		AddObjectList(eID.CHAPTER, Object.Instantiate(PNGResourceLoader.GetPrefabAsset(loadedLevelName), Vector3.zero, Quaternion.identity) as GameObject, null);
	}

	/// <summary>
	/// Unity runs Awake before Start on the same component, so the chapter prefab already exists
	/// when DHPoolBase.Start runs.
	/// </summary>
	public override void Start()
	{
		base.Start();
	}

	/// <summary>
	/// Spawns the slot-0 character, fixes its position and facing, then registers its inner
	/// "Player" object under the slot id and hands it to the dungeon manager before placing the sub
	/// character.
	/// </summary>
	public void OnIPlayerSetting()
	{
		// The CSV data is loaded before this method reads slot info or spawns anything.
		SingltonBase<DHGlobal>.Instance.LoadCSVData();
		// Slot 0 of m_EIDArr is the active character, and the same id is used below for
		// registration, naming and animation, so the array needs at least one entry.
		SingltonBase<DHGlobal>.Instance.g_eIdCurrentPlayer = SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0];
		GameObject player = Object.Instantiate(PNGResourceLoader.GetPrefab("Players/Player"), Vector3.zero, Quaternion.identity) as GameObject;
		player.tag = "Player";
		player.transform.position = new Vector3(0f, 1f, 0f);
		// The starting yaw comes from DHPlayerStartRotation for this scene; the switch below can
		// overwrite it.
		player.transform.rotation = Quaternion.Euler(0f, DHPlayerStartRotation.GetY(Application.loadedLevelName), 0f);
		SetSubCharacerPos(new Vector3(-7.12f, 2.5f, 4f));
		// DHPlayerManager is added only when the prefab lacks one, so a prefab that already
		// carries it does not get a second.
		if (player.GetComponent<DHPlayerManager>() == null)
		{
			player.AddComponent<DHPlayerManager>();
		}
		// The player has no parent, so localRotation equals world rotation; for these six scenes
		// the GetY yaw is replaced, e.g. DHChapter3_2 ends at -103.84 whatever GetY returned,
		// while every other scene keeps the GetY value.
		switch (Application.loadedLevelName)
		{
		case "DHChapter3_7":
			player.transform.localRotation = Quaternion.Euler(0f, 104.74f, 0f);
			break;
		case "DHChapter3_1":
			player.transform.localRotation = Quaternion.Euler(0f, 96.49f, 0f);
			break;
		case "DHChapter3_2":
			player.transform.localRotation = Quaternion.Euler(0f, -103.84f, 0f);
			break;
		case "DHChapter3_3":
			player.transform.localRotation = Quaternion.Euler(0f, -85.29f, 0f);
			break;
		case "DHChapter3_5":
			player.transform.localRotation = Quaternion.Euler(0f, -85f, 0f);
			break;
		case "DHChapter3_9":
			player.transform.localRotation = Quaternion.Euler(0f, 80f, 0f);
			break;
		}
		// GetComponentsInChildren includes the root itself, but Instantiate gives the root a
		// "(Clone)" suffix, so only descendants named exactly "Player" match; every match is
		// registered under the same slot-0 id.
		Transform[] componentsInChildren = player.GetComponentsInChildren<Transform>();
		foreach (Transform transform in componentsInChildren)
		{
			if (transform.name == "Player")
			{
				AddObjectList(SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0], transform.gameObject, null);
				// Renaming happens after registration, and the new name is "0_" plus the enum
				// name, e.g. eID.X becomes "0_X", so a later search for "Player" no longer finds
				// it.
				transform.gameObject.name = string.Empty + 0 + "_" + SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0];
				transform.gameObject.AddComponent<DHPlayerAnimation>().m_eid = SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0];
			}
		}
		// This runs once after the loop; if no descendant was named "Player", nothing was
		// registered under the id during this call.
		DHUIScene.DungeonManager.m_PlayerList.Add(GetObjectList(SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0]));
		// The sub character is set up last, after the player is registered and its position was
		// given above.
		SetSubChracter();
	}

	/// <summary>
	/// The player comes first, then the shadow and main camera with a null third argument; every
	/// later effect, item and enemy prefab passes this manager's GameObject.
	/// </summary>
	public override void ResourceLoad()
	{
		OnIPlayerSetting();
		AddObjectList(eID.SHADOW_PROJECTOR, Object.Instantiate(PNGResourceLoader.GetPrefab("Blob/shadow"), Vector3.zero, Quaternion.identity) as GameObject, null);
		AddObjectList(eID.MAIN_CAMERA, Object.Instantiate(PNGResourceLoader.GetPrefab("MainCamera"), Vector3.zero, Quaternion.identity) as GameObject, null);
		AddObjectList(eID.FX_STUN, Object.Instantiate(PNGResourceLoader.GetPrefab("FX/Stun"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_SD_DASH_CROSS, Object.Instantiate(PNGResourceLoader.GetPrefab("FX/ShieldFX-Cross"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_SD_DASH, Object.Instantiate(PNGResourceLoader.GetPrefab("FX/ShieldDash"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.EFFECT_GROUND_BOUNCE, Object.Instantiate(PNGResourceLoader.GetPrefab("FX/Explosion_07"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.EFFECT_MONSTER_RED_BLOOD, Object.Instantiate(PNGResourceLoader.GetPrefab("Effect/3.BloodSplatEffect"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_BLOOD_GROUND_SPLATTER, Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_splatter03_Blood"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_BLOOD_GROUND_PLAYER_SPLATE, Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Playersplatter_Blood"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.EFFECT_MONSTER_RED_BLOOD_DIE, Object.Instantiate(PNGResourceLoader.GetPrefab("Effect/BurnGround_small"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_PLAYER_SWING_DUST, Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_SwingGourndDust"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.EFFECT_LEVELUP, Object.Instantiate(PNGResourceLoader.GetPrefab("Effect/LevelUp"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_ARROW_ENEMY, Object.Instantiate(PNGResourceLoader.GetPrefab("FX/Arrow_Enemy"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_FIRE_HIT, Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_EnemyArrow"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.SKELETON_DESTROY, Object.Instantiate(PNGResourceLoader.GetPrefab("FX/skeleton_destroy"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_ATK_ACID, Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_AtkAcid"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_READY_ACID_EXPLODE, Object.Instantiate(PNGResourceLoader.GetPrefab("FX/fx_ready_acid_explode"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_GROUND_SHOCK, Object.Instantiate(PNGResourceLoader.GetPrefab("FX/GroundCircle"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.OBJ_COIN, Object.Instantiate(PNGResourceLoader.GetPrefab("FX/Obj_Coin"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_COIN, Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Coin"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.OBJ_GHOST, Object.Instantiate(PNGResourceLoader.GetPrefab("FX/Obj_GhostSpirit"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.OBJ_PURSE_GHOST, Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Purse"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_FOLLOW_BLOOD, Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_FollowBlood"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_ENEMY_RED_BLOOD_HIT, Object.Instantiate(PNGResourceLoader.GetPrefab("FX/BloodSprite"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_ENEMY_HIT_LIGHT, Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_holyRing"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_PLAYER_HIT_LIGHT, Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_holyRing_Player"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_BLOOD_GROUND_ANIM, Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Blood01"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_BONE_01, Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Bones01"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_BONE_03, Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Bones03"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_TOUCH_GROUND, Object.Instantiate(PNGResourceLoader.GetPrefab("Effect/OnGroundTouch"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.SHOUT_WAVE, Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Shouting"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.GET_ITEM_INGAME, Object.Instantiate(PNGResourceLoader.GetPrefab("Item/Purse"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.GET_CRACK_OF_DIAMOND, Object.Instantiate(PNGResourceLoader.GetPrefab("Item/CrackOfDiamond"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_ROTATE_GROUND, Object.Instantiate(PNGResourceLoader.GetPrefab("FX/RotateOnGround"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_BAT_SHOT, Object.Instantiate(PNGResourceLoader.GetPrefab("FX/LongShot"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.DEADMAN_HAND_ATK, Object.Instantiate(PNGResourceLoader.GetPrefab("FX/DeadMan_Hand"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_ROLL_ATTACK_SKILL, Object.Instantiate(PNGResourceLoader.GetPrefab("FX/RollAttack"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_EXPLORE_SHOT, Object.Instantiate(PNGResourceLoader.GetPrefab("FX/ShotExplor"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		// The boss power-down effect is loaded only in EXPLORE_FOR_PET mode.
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
		{
			AddObjectList(eID.FX_BOSS_SMESH, Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Boss_PowerDown"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		}
		// The hard-mode check is independent of the game-mode check, so both sets of prefabs can
		// be loaded together.
		if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
		{
			AddObjectList(eID.HARD_EQUIP_THORN, Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/Thorn"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
			AddObjectList(eID.HARD_EQUIP_MOVE_FIRE, Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/MoveFireAI"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
			AddObjectList(eID.HARD_EQUIP_MOVE_FIRE_BLUE, Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/MoveFireAI2"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
			AddObjectList(eID.HARD_EQUIP_ARROW_BOW, Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/DemonBowlAI"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		}
	}
}
