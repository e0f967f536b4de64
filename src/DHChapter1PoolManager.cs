/*
 * Builds the scene for a chapter-one level and fills the shared object list inherited from
 * DHPoolBase. Awake runs first and uses the loaded scene name to choose which UI, light, touch
 * camera and level prefab to create. ResourceLoad, an override of the base class, calls
 * OnIPlayerSetting to create and register the player. It then instantiates each effect, item and
 * camera prefab once and registers it under its eID. Objects are stored with AddObjectList and
 * read back with GetObjectList, so the player must be registered before it is read back for the
 * dungeon manager's player list.
 */
using System;
using UnityEngine;

/// <summary>
/// Implements IPlayer through OnIPlayerSetting, which ResourceLoad also calls directly.
/// </summary>
public class DHChapter1PoolManager : DHPoolBase, IPlayer
{
	private void Awake()
	{
		// The scene name drives every branch below and also names the chapter prefab, so a renamed
		// scene changes which UI, camera and level asset load.
		string loadedLevelName = Application.loadedLevelName;
		// Only the first level, DHChapter1_1, gets the UIManagerAndObjectsSt1 prefab; every other
		// level uses the 2D in-game UI root instead.
		if (loadedLevelName.Equals("DHChapter1_1"))
		{
			GameObject uiManagerAndObjects = UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIManagerAndObjectsSt1"), Vector3.zero, Quaternion.identity) as GameObject;
		}
		else
		{
			GameObject uiRoot = UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIRoot_2d_InGame"), Vector3.zero, Quaternion.identity) as GameObject;
			// Moves the UI root to x = 350 in world space; the touch camera below goes to x = 100
			// and the light stays at the origin, so the three start at distinct positions.
			uiRoot.transform.position = new Vector3(350f, 0f, 0f);
		}
		GameObject gameLight = UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Game_Light"), Vector3.zero, Quaternion.identity) as GameObject;
		gameLight.transform.position = Vector3.zero;
		// Level DHChapter1_9 is the only one without a TouchScreenCamera instance.
		if (!loadedLevelName.Equals("DHChapter1_9"))
		{
			GameObject touchCamera = UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("TouchScreenCamera"), Vector3.zero, Quaternion.identity) as GameObject;
			touchCamera.transform.position = new Vector3(100f, 0f, 0f);
		}
		// Loads the level from a prefab whose asset name equals the scene name, e.g. scene
		// DHChapter1_3 loads prefab DHChapter1_3, and registers it as eID.CHAPTER with null as the
		// third argument, unlike most objects in ResourceLoad.
		GameObject chapter = UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefabAsset(loadedLevelName), Vector3.zero, Quaternion.identity) as GameObject;
		AddObjectList(eID.CHAPTER, chapter, null);
	}

	public override void Start()
	{
		base.Start();
	}

	/// <summary>
	/// Creates the player for the first slot and registers it; ResourceLoad calls this before any
	/// other object is created there.
	/// </summary>
	public void OnIPlayerSetting()
	{
		// Loads the CSV data before anything below reads the global slot info; the first slot
		// entry, index 0, becomes the current player and is the only character this method spawns.
		SingltonBase<DHGlobal>.Instance.LoadCSVData();
		SingltonBase<DHGlobal>.Instance.g_eIdCurrentPlayer = SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0];
		GameObject player = UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Players/Player"), Vector3.zero, Quaternion.identity) as GameObject;
		player.tag = "Player";
		// Spawns the player one unit above the origin; the sub-character offset is set here,
		// before SetSubChracter is called at the end of this method.
		player.transform.position = new Vector3(0f, 1f, 0f);
		SetSubCharacerPos(new Vector3(0f, 2.5f, -1.35f));
		string loadedLevelName = Application.loadedLevelName;
		// Sets a per-level facing as a yaw around Y. Levels with no case, such as DHChapter1_5 and
		// DHChapter1_9, keep the identity rotation passed to Instantiate.
		switch (loadedLevelName)
		{
		case "DHChapter1_1":
			player.transform.localRotation = Quaternion.Euler(0f, 86.67999f, 0f);
			break;
		case "DHChapter1_2":
			player.transform.localRotation = Quaternion.Euler(0f, -158.52f, 0f);
			break;
		case "DHChapter1_3":
			player.transform.localRotation = Quaternion.Euler(0f, -157.6f, 0f);
			break;
		case "DHChapter1_4":
			player.transform.localRotation = Quaternion.Euler(0f, 104.8575f, 0f);
			break;
		case "DHChapter1_6":
			player.transform.localRotation = Quaternion.Euler(0f, 123.6f, 0f);
			break;
		case "DHChapter1_7":
			player.transform.localRotation = Quaternion.Euler(0f, 132.22f, 0f);
			break;
		case "DHChapter1_8":
			player.transform.localRotation = Quaternion.Euler(0f, -135.36f, 0f);
			break;
		}
		// Adds DHPlayerManager only when the prefab lacks one, so the root never ends up with two.
		if (player.GetComponent<DHPlayerManager>() == null)
		{
			player.AddComponent<DHPlayerManager>();
		}
		// GetComponentsInChildren includes the root, but Unity names the root copy
		// "Player(Clone)", so only descendants named exactly "Player" match.
		Transform[] componentsInChildren = player.GetComponentsInChildren<Transform>();
		foreach (Transform transform in componentsInChildren)
		{
			if (transform.name == "Player")
			{
				// Each matching child is registered under the slot's eID, renamed to "0_" plus the
				// eID name (a slot eID printed as X gives "0_X"), and given a DHPlayerAnimation
				// carrying the same eID.
				AddObjectList(SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0], transform.gameObject, null);
				transform.gameObject.name = string.Empty + 0 + "_" + SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0];
				transform.gameObject.AddComponent<DHPlayerAnimation>().m_eid = SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0];
			}
		}
		// Reads back the object registered under the slot eID, so this depends on the loop above
		// having found a child named "Player".
		DHUIScene.DungeonManager.m_PlayerList.Add(GetObjectList(SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0]));
		SetSubChracter();
	}

	/// <summary>
	/// Runs OnIPlayerSetting first, then creates one instance of each shared prefab at the origin
	/// and registers it by eID; each passes this object as the third argument except MAIN_CAMERA,
	/// which passes null like the chapter in Awake.
	/// </summary>
	public override void ResourceLoad()
	{
		OnIPlayerSetting();
		AddObjectList(eID.SHADOW_PROJECTOR, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Blob/shadow"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.MAIN_CAMERA, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("MainCamera"), Vector3.zero, Quaternion.identity) as GameObject, null);
		AddObjectList(eID.FX_STUN, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/Stun"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_SD_DASH_CROSS, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/ShieldFX-Cross"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_SD_DASH, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/ShieldDash"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.EFFECT_GROUND_BOUNCE, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/Explosion_07"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.EFFECT_MONSTER_RED_BLOOD, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Effect/3.BloodSplatEffect"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_BLOOD_GROUND_SPLATTER, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_splatter03_Blood"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_BLOOD_GROUND_PLAYER_SPLATE, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Playersplatter_Blood"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.EFFECT_MONSTER_RED_BLOOD_DIE, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Effect/BurnGround_small"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_PLAYER_SWING_DUST, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_SwingGourndDust"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.EFFECT_LEVELUP, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Effect/LevelUp"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_ATK_ACID, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_AtkAcid"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_READY_ACID_EXPLODE, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/fx_ready_acid_explode"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_GROUND_SHOCK, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/GroundCircle"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_FIRE_HIT, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_EnemyArrow"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.SKELETON_DESTROY, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/skeleton_destroy"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.OBJ_COIN, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/Obj_Coin"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_COIN, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Coin"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.OBJ_GHOST, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/Obj_GhostSpirit"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.OBJ_PURSE_GHOST, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Purse"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_FOLLOW_BLOOD, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_FollowBlood"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_ENEMY_RED_BLOOD_HIT, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/BloodSprite"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_ENEMY_HIT_LIGHT, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_holyRing"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_PLAYER_HIT_LIGHT, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_holyRing_Player"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_BLOOD_GROUND_ANIM, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Blood01"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_BONE_01, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Bones01"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_BONE_03, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Bones03"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_TOUCH_GROUND, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Effect/OnGroundTouch"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.SHOUT_WAVE, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Shouting"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_ROTATE_GROUND, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/RotateOnGround"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.GET_ITEM_INGAME, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Item/Purse"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.GET_CRACK_OF_DIAMOND, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Item/CrackOfDiamond"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_ARROW_ENEMY, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/Arrow_Enemy"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_BAT_SHOT, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/LongShot"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.DEADMAN_HAND_ATK, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/DeadMan_Hand"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_ROLL_ATTACK_SKILL, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/RollAttack"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		AddObjectList(eID.FX_EXPLORE_SHOT, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/ShotExplor"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		// The boss power-down effect is created only in the EXPLORE_FOR_PET game mode; in other
		// modes FX_BOSS_SMESH is not registered here.
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
		{
			AddObjectList(eID.FX_BOSS_SMESH, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Boss_PowerDown"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		}
		// Hard mode adds four enemy hazard prefabs: a thorn, two moving fires and a bow. In normal
		// mode this method leaves their eIDs unregistered.
		if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
		{
			AddObjectList(eID.HARD_EQUIP_THORN, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/Thorn"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
			AddObjectList(eID.HARD_EQUIP_MOVE_FIRE, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/MoveFireAI"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
			AddObjectList(eID.HARD_EQUIP_MOVE_FIRE_BLUE, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/MoveFireAI2"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
			AddObjectList(eID.HARD_EQUIP_ARROW_BOW, UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/DemonBowlAI"), Vector3.zero, Quaternion.identity) as GameObject, base.gameObject);
		}
	}
}
