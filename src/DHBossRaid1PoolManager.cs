/*
 * Sets up a single-player boss-raid scene from prefabs loaded through PNGResourceLoader. Awake
 * instantiates the in-game UI root, the light and the chapter prefab named after the loaded scene.
 * The ResourceLoad override builds the player, two AI companions and a fixed list of effect and
 * item prefabs. Each spawned object is registered with the inherited AddObjectList under an eID
 * key. The player is then read back through GetObjectList and added to
 * DHUIScene.DungeonManager.m_PlayerList. OnIPlayerSetting writes the game mode, CSV data and
 * current player id into the DHGlobal singleton before anything is spawned, and ResourceLoad calls
 * it before creating any effect.
 */
using UnityEngine;

[AddComponentMenu("DHG_Dungeon/DHBossRaid1PoolManager")]
public class DHBossRaid1PoolManager : DHPoolBase, IPlayer
{
	/// <summary>
	/// Creates the scene-wide objects that do not depend on the player slot: the UI root, the light
	/// and the chapter geometry.
	/// </summary>
	private void Awake()
	{
		string loadedLevelName = Application.loadedLevelName;
		// The UI root is moved 350 units along x, away from the origin where the chapter and
		// characters are placed.
		GameObject uiRoot = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIRoot_2d_InGame"), Vector3.zero, Quaternion.identity);
		uiRoot.transform.position = new Vector3(350f, 0f, 0f);
		GameObject gameLight = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Game_Light"), Vector3.zero, Quaternion.identity);
		gameLight.transform.position = Vector3.zero;
		// The chapter prefab is looked up with GetPrefabAsset by the loaded scene's name, so each
		// boss-raid scene needs a prefab asset with exactly its own name. It is registered under
		// eID.CHAPTER with null as the third argument, like the camera, shadow and characters.
		AddObjectList(eID.CHAPTER, (GameObject)Instantiate(PNGResourceLoader.GetPrefabAsset(loadedLevelName), Vector3.zero, Quaternion.identity), null);
	}

	public override void Start()
	{
		base.Start();
	}

	/// <summary>
	/// Builds the controllable player and two AI companions. Slot 0 of m_PlayerSlotInfo.m_eIDArr is
	/// the id used throughout: it becomes the current player, the registration key, the renamed
	/// object's suffix and the animation id.
	/// </summary>
	public void OnIPlayerSetting()
	{
		// The mode and CSV data are set on DHGlobal before any player prefab is instantiated
		// below.
		SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE_BOSS_RAID;
		SingltonBase<DHGlobal>.Instance.LoadCSVData();
		SingltonBase<DHGlobal>.Instance.g_eIdCurrentPlayer = SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0];
		GameObject player = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Players/Player"), Vector3.zero, Quaternion.identity);
		GameObject playerAI1 = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Players/PlayerAI"), Vector3.zero, Quaternion.identity);
		GameObject playerAI2 = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Players/PlayerAI"), Vector3.zero, Quaternion.identity);
		// Both companions come from the same PlayerAI prefab and are told apart only by the
		// ePlayerAI_UNIQUE value given here.
		playerAI1.GetComponent<DHPlayerAIManager>().OnSetCharacterState(ePlayerAI_UNIQUE.ONE);
		playerAI2.GetComponent<DHPlayerAIManager>().OnSetCharacterState(ePlayerAI_UNIQUE.TWO);
		player.tag = "Player";
		player.transform.position = new Vector3(-1f, 1f, 2f);
		// All three characters use the same 110 degree yaw, so they face one direction from their
		// separate start points.
		player.transform.localRotation = Quaternion.Euler(0f, 110f, 0f);
		playerAI1.transform.position = new Vector3(1f, 2.5f, 2f);
		playerAI1.transform.localRotation = Quaternion.Euler(0f, 110f, 0f);
		playerAI2.transform.position = new Vector3(2f, 2.5f, -2f);
		playerAI2.transform.localRotation = Quaternion.Euler(0f, 110f, 0f);
		SetSubCharacerPos(new Vector3(0f, 2.5f, -1.35f));
		string loadedLevelName = Application.loadedLevelName;
		// DHPlayerManager is added only when the prefab lacks one, so the player never carries two
		// of them.
		if (player.GetComponent<DHPlayerManager>() == null)
		{
			player.AddComponent<DHPlayerManager>();
		}
		// GetComponentsInChildren includes the root itself, but Unity names an instantiated root
		// "Player(Clone)". Only descendants named exactly "Player" therefore match. Each match is
		// registered, renamed and given its own DHPlayerAnimation.
		Transform[] componentsInChildren = player.GetComponentsInChildren<Transform>();
		foreach (Transform transform in componentsInChildren)
		{
			if (transform.name == "Player")
			{
				AddObjectList(SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0], transform.gameObject, null);
				// Concatenating the enum gives its name, so an id of eID.X yields the name "0_X".
				// Renaming after registration means the test above cannot match the same object
				// twice.
				transform.gameObject.name = string.Empty + 0 + "_" + SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0];
				transform.gameObject.AddComponent<DHPlayerAnimation>().m_eid = SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0];
			}
		}
		// This looks up the object registered in the loop under the slot-0 id, so it depends on at
		// least one child named "Player" having been found.
		DHUIScene.DungeonManager.m_PlayerList.Add(GetObjectList(SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0]));
		AddObjectList(eID.PLAYERAI1, playerAI1, null);
		AddObjectList(eID.PLAYERAI2, playerAI2, null);
		SetSubChracter();
	}

	/// <summary>
	/// Player setup runs first, then the shadow projector and main camera are registered. After
	/// them come the effect and item prefabs, which pass this pool's own GameObject as the third
	/// AddObjectList argument instead of null.
	/// </summary>
	public override void ResourceLoad()
	{
		OnIPlayerSetting();
		AddObjectList(eID.SHADOW_PROJECTOR, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Blob/shadow"), Vector3.zero, Quaternion.identity), null);
		AddObjectList(eID.MAIN_CAMERA, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("MainCamera"), Vector3.zero, Quaternion.identity), null);
		AddObjectList(eID.FX_STUN, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/Stun"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_SD_DASH_CROSS, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/ShieldFX-Cross"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_SD_DASH, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/ShieldDash"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.EFFECT_GROUND_BOUNCE, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/Explosion_07"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.EFFECT_MONSTER_RED_BLOOD, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/3.BloodSplatEffect"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_BLOOD_GROUND_SPLATTER, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_splatter03_Blood"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_BLOOD_GROUND_PLAYER_SPLATE, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Playersplatter_Blood"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.EFFECT_MONSTER_RED_BLOOD_DIE, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/BurnGround_small"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_PLAYER_SWING_DUST, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_SwingGourndDust"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.EFFECT_LEVELUP, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/LevelUp"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_ATK_ACID, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_AtkAcid"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_READY_ACID_EXPLODE, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/fx_ready_acid_explode"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_GROUND_SHOCK, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/GroundCircle"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_FIRE_HIT, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_EnemyArrow"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.SKELETON_DESTROY, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/skeleton_destroy"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.OBJ_COIN, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/Obj_Coin"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_COIN, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Coin"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.OBJ_GHOST, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/Obj_GhostSpirit"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.OBJ_PURSE_GHOST, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Purse"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_ROLL_ATTACK_SKILL, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/RollAttack"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_FOLLOW_BLOOD, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_FollowBlood"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_ENEMY_RED_BLOOD_HIT, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/BloodSprite"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_ENEMY_HIT_LIGHT, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_holyRing"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_PLAYER_HIT_LIGHT, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_holyRing_Player"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_BLOOD_GROUND_ANIM, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Blood01"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_BONE_01, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Bones01"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_BONE_03, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Bones03"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_TOUCH_GROUND, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/OnGroundTouch"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.SHOUT_WAVE, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Shouting"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_ROTATE_GROUND, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/RotateOnGround"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.GET_ITEM_INGAME, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Item/Purse"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.GET_CRACK_OF_DIAMOND, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Item/CrackOfDiamond"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_ARROW_ENEMY, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/Arrow_Enemy"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.DEADMAN_HAND_ATK, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/DeadMan_Hand"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_SHOUT_SPIDER_WP, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/Spider_Shout"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_BAT_SHOT, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/LongShot"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_EXPLORE_SHOT, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/ShotExplor"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_BOSS_SMESH, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Boss_PowerDown"), Vector3.zero, Quaternion.identity), base.gameObject);
		// The four hard-mode enemy prefabs are instantiated and registered only when
		// DHGlobal.m_bHardMode is set; otherwise no entry exists for these ids.
		if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
		{
			AddObjectList(eID.HARD_EQUIP_THORN, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/Thorn"), Vector3.zero, Quaternion.identity), base.gameObject);
			AddObjectList(eID.HARD_EQUIP_MOVE_FIRE, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/MoveFireAI"), Vector3.zero, Quaternion.identity), base.gameObject);
			AddObjectList(eID.HARD_EQUIP_MOVE_FIRE_BLUE, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/MoveFireAI2"), Vector3.zero, Quaternion.identity), base.gameObject);
			AddObjectList(eID.HARD_EQUIP_ARROW_BOW, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/DemonBowlAI"), Vector3.zero, Quaternion.identity), base.gameObject);
		}
	}
}
