/*
 * Builds a chapter-5 level scene in two phases and registers each created object with the pool
 * base under an eID key. Awake instantiates the UI root, the light, an optional touch camera and
 * the level prefab named after the loaded scene. ResourceLoad, an override of the base class,
 * first runs OnIPlayerSetting to create the player, place it, turn it for the current level and
 * add it to the dungeon manager's player list. It then instantiates the shared effect, item,
 * shadow and camera prefabs, and adds extra prefabs only in pet-exploration mode or hard mode. The
 * loaded scene name drives three choices: the level prefab, whether a touch camera is made, and
 * the player's starting facing.
 */
using UnityEngine;

/// <summary>
/// Implements IPlayer through OnIPlayerSetting, and stores every object it creates through the
/// inherited AddObjectList, reading one back with GetObjectList.
/// </summary>
public class DHChapter5PoolManager : DHPoolBase, IPlayer
{
	private void Awake()
	{
		// The scene name is read once and used twice: to skip the touch camera and as the asset
		// key for the level prefab. The scene and the prefab asset must therefore share a name, so
		// scene DHChapter5_3 loads the asset DHChapter5_3.
		string loadedLevelName = UnityEngine.Application.loadedLevelName;
		GameObject uiRoot = (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIRoot_2d_InGame"), Vector3.zero, Quaternion.identity);
		// Helper objects are instantiated at the origin and then moved. The UI root goes to x 350
		// and the touch camera to x 100, away from the level at the origin and the player at (0,
		// 1, 0).
		uiRoot.transform.position = new Vector3(350f, 0f, 0f);
		GameObject gameLight = (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Game_Light"), Vector3.zero, Quaternion.identity);
		gameLight.transform.position = Vector3.zero;
		// Only scene DHChapter5_9 gets no touch-screen camera; every other scene name gets one.
		if (!loadedLevelName.Equals("DHChapter5_9"))
		{
			GameObject touchCamera = (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("TouchScreenCamera"), Vector3.zero, Quaternion.identity);
			touchCamera.transform.position = new Vector3(100f, 0f, 0f);
		}
		// The level is loaded with GetPrefabAsset rather than GetPrefab and is stored under
		// eID.CHAPTER.
		base.AddObjectList(eID.CHAPTER, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefabAsset(loadedLevelName), Vector3.zero, Quaternion.identity));
	}

	public override void Start()
	{
		base.Start();
	}

	/// <summary>
	/// Creates and configures the controlled player from slot 0 of the player slot info.
	/// ResourceLoad calls it before it instantiates anything else.
	/// </summary>
	public void OnIPlayerSetting()
	{
		// CSV data is loaded here, before this method reads any slot or player data.
		SingltonBase<DHGlobal>.Instance.LoadCSVData();
		// Only the first slot entry is used. The same m_eIDArr[0] value later keys the pool entry,
		// names the player child and sets the animation component's ID.
		SingltonBase<DHGlobal>.Instance.g_eIdCurrentPlayer = SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0];
		GameObject player = (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Players/Player"), Vector3.zero, Quaternion.identity);
		player.tag = "Player";
		player.transform.position = new Vector3(0f, 1f, 0f);
		// The sub-character offset is set here, before SetSubChracter runs at the end of this
		// method.
		base.SetSubCharacerPos(new Vector3(-1f, 0f, 0f));
		// DHPlayerManager is added only when the prefab lacks one, so the player never ends up
		// with two.
		if (player.GetComponent<DHPlayerManager>() == null)
		{
			player.AddComponent<DHPlayerManager>();
		}
		string loadedLevelName = UnityEngine.Application.loadedLevelName;
		// Sets the starting yaw per scene. Any scene name not listed here keeps the identity
		// rotation that Instantiate gave it.
		switch (loadedLevelName)
		{
		case "DHChapter5_3":
			player.transform.localRotation = Quaternion.Euler(0f, -152f, 0f);
			break;
		case "DHChapter5_4":
			player.transform.localRotation = Quaternion.Euler(0f, -82.1452f, 0f);
			break;
		case "DHChapter5_5":
			player.transform.localRotation = Quaternion.Euler(0f, 95.92f, 0f);
			break;
		case "DHChapter5_6":
			player.transform.localRotation = Quaternion.Euler(0f, -93.36f, 0f);
			break;
		case "DHChapter5_7":
			player.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
			break;
		case "DHChapter5_8":
			player.transform.localRotation = Quaternion.Euler(0f, -101.24f, 0f);
			break;
		}
		// GetComponentsInChildren returns the root as well, but Instantiate names the root with a
		// (Clone) suffix, so only descendants named exactly Player match. Inactive children are
		// not returned by default. Each match is registered under the slot-0 ID, renamed to "0_"
		// followed by that ID's enum name, and given a DHPlayerAnimation carrying the same ID. The
		// rename comes after the name check and the array is already built, so it does not affect
		// the loop.
		Transform[] componentsInChildren = player.GetComponentsInChildren<Transform>();
		foreach (Transform transform in componentsInChildren)
		{
			if (transform.name == "Player")
			{
				base.AddObjectList(SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0], transform.gameObject);
				transform.gameObject.name = string.Empty + 0 + "_" + SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0];
				transform.gameObject.AddComponent<DHPlayerAnimation>().m_eid = SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0];
			}
		}
		// Reads back the object that the loop above registered, so this step depends on the player
		// prefab having a descendant named Player.
		DHUIScene.DungeonManager.m_PlayerList.Add(base.GetObjectList(SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0]));
		base.SetSubChracter();
	}

	public override void ResourceLoad()
	{
		// The player is set up first, before the shadow, camera and effect prefabs are
		// instantiated.
		OnIPlayerSetting();
		// The shadow projector and main camera are registered with two arguments. Every entry from
		// FX_STUN onward also passes this object as a third argument to AddObjectList.
		base.AddObjectList(eID.SHADOW_PROJECTOR, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Blob/shadow"), Vector3.zero, Quaternion.identity));
		base.AddObjectList(eID.MAIN_CAMERA, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("MainCamera"), Vector3.zero, Quaternion.identity));
		base.AddObjectList(eID.FX_STUN, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/Stun"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.FX_SD_DASH_CROSS, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/ShieldFX-Cross"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.FX_SD_DASH, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/ShieldDash"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.EFFECT_GROUND_BOUNCE, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/Explosion_07"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.EFFECT_MONSTER_RED_BLOOD, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Effect/3.BloodSplatEffect"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.FX_BLOOD_GROUND_SPLATTER, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_splatter03_Blood"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.FX_BLOOD_GROUND_PLAYER_SPLATE, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Playersplatter_Blood"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.EFFECT_MONSTER_RED_BLOOD_DIE, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Effect/BurnGround_small"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.FX_PLAYER_SWING_DUST, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_SwingGourndDust"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.EFFECT_LEVELUP, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Effect/LevelUp"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.FX_ARROW_ENEMY, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/Arrow_Enemy"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.FX_FIRE_HIT, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_EnemyArrow"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.SKELETON_DESTROY, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/skeleton_destroy"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.FX_ATK_ACID, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_AtkAcid"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.FX_READY_ACID_EXPLODE, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/fx_ready_acid_explode"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.FX_GROUND_SHOCK, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/GroundCircle"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.OBJ_COIN, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/Obj_Coin"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.FX_COIN, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Coin"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.OBJ_GHOST, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/Obj_GhostSpirit"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.OBJ_PURSE_GHOST, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Purse"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.FX_FOLLOW_BLOOD, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_FollowBlood"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.FX_ENEMY_RED_BLOOD_HIT, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/BloodSprite"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.FX_ENEMY_HIT_LIGHT, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_holyRing"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.FX_PLAYER_HIT_LIGHT, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_holyRing_Player"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.FX_BLOOD_GROUND_ANIM, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Blood01"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.FX_BONE_01, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Bones01"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.FX_BONE_03, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Bones03"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.FX_TOUCH_GROUND, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Effect/OnGroundTouch"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.SHOUT_WAVE, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Shouting"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.GET_ITEM_INGAME, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Item/Purse"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.GET_CRACK_OF_DIAMOND, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Item/CrackOfDiamond"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.FX_ROTATE_GROUND, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/RotateOnGround"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.FX_BAT_SHOT, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/LongShot"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.DEADMAN_HAND_ATK, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/DeadMan_Hand"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.FX_ROLL_ATTACK_SKILL, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/RollAttack"), Vector3.zero, Quaternion.identity), base.gameObject);
		base.AddObjectList(eID.FX_EXPLORE_SHOT, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/ShotExplor"), Vector3.zero, Quaternion.identity), base.gameObject);
		// Only pet-exploration mode adds the boss power-down effect under FX_BOSS_SMESH; in other
		// modes that key is not registered here.
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
		{
			base.AddObjectList(eID.FX_BOSS_SMESH, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Boss_PowerDown"), Vector3.zero, Quaternion.identity), base.gameObject);
		}
		// Hard mode adds four enemy prefabs. This check is independent of the game-mode check
		// above, so both sets can load together.
		if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
		{
			base.AddObjectList(eID.HARD_EQUIP_THORN, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/Thorn"), Vector3.zero, Quaternion.identity), base.gameObject);
			base.AddObjectList(eID.HARD_EQUIP_MOVE_FIRE, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/MoveFireAI"), Vector3.zero, Quaternion.identity), base.gameObject);
			base.AddObjectList(eID.HARD_EQUIP_MOVE_FIRE_BLUE, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/MoveFireAI2"), Vector3.zero, Quaternion.identity), base.gameObject);
			base.AddObjectList(eID.HARD_EQUIP_ARROW_BOW, (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/DemonBowlAI"), Vector3.zero, Quaternion.identity), base.gameObject);
		}
	}
}
