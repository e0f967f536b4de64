/*
 * Builds the scene objects for a chapter-4 level and registers them with the base pool by eID.
 * Awake creates the UI root, the light, the touch camera on every level except DHChapter4_9, and
 * the level geometry, which is loaded as a prefab named after the current scene. ResourceLoad
 * first spawns and configures the player through OnIPlayerSetting, then creates the shadow, the
 * main camera and the shared effect, item and enemy objects. Some of these objects depend on the
 * game mode and the hard-mode flag. The player setup writes the chosen character id into the
 * DHGlobal singleton and adds the player object to the dungeon manager's player list.
 */
using System.Collections.Generic;
using UnityEngine;

public class DHChapter4PoolManager : DHPoolBase, IPlayer
{
	private static Dictionary<string, int> cut;

	/// <summary>
	/// Unity runs Awake when the component is created. The UI root, light and touch camera are
	/// offset along x (350, 0 and 100) rather than left at the origin.
	/// </summary>
	private void Awake()
	{
		string loadedLevelName = Application.loadedLevelName;
		GameObject uiRoot = (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("UIRoot_2d_InGame"), Vector3.zero, Quaternion.identity);
		uiRoot.transform.position = new Vector3(350f, 0f, 0f);
		GameObject gameLight = (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("Game_Light"), Vector3.zero, Quaternion.identity);
		gameLight.transform.position = Vector3.zero;
		// Only the exact scene name DHChapter4_9 skips the touch-screen camera. Every other scene,
		// including ones outside chapter 4, gets one.
		if (!loadedLevelName.Equals("DHChapter4_9"))
		{
			GameObject touchCamera = (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("TouchScreenCamera"), Vector3.zero, Quaternion.identity);
			touchCamera.transform.position = new Vector3(100f, 0f, 0f);
		}
		// The level prefab is looked up by the scene name, so each scene needs a prefab asset with
		// the same name. It is registered under eID.CHAPTER.
		AddObjectList(eID.CHAPTER, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefabAsset(loadedLevelName), Vector3.zero, Quaternion.identity));
	}

	public override void Start()
	{
		base.Start();
	}

	public DHChapter4PoolManager()
	{
	}

	/// <summary>
	/// The character in slot 0 of m_PlayerSlotInfo becomes the current player.
	/// DHGlobal.g_eIdCurrentPlayer is set from that slot before any player object exists.
	/// </summary>
	public void OnIPlayerSetting()
	{
		// LoadCSVData runs before the slot array is read, so the player id and the later setup see
		// the loaded table data.
		SingltonBase<DHGlobal>.Instance.LoadCSVData();
		SingltonBase<DHGlobal>.Instance.g_eIdCurrentPlayer = SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0];
		GameObject player = (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("Players/Player"), Vector3.zero, Quaternion.identity);
		player.tag = "Player";
		player.transform.position = new Vector3(0f, 1f, 0f);
		// SetSubCharacerPos is given the offset (-1, 0, 0). The sub character itself is created at
		// the end of this method by SetSubChracter.
		SetSubCharacerPos(new Vector3(-1f, 0f, 0f));
		// The prefab may already contain a DHPlayerManager. The component is added only when it is
		// missing, so the player never carries two of them.
		if (player.GetComponent<DHPlayerManager>() == null)
		{
			player.AddComponent<DHPlayerManager>();
		}
		string loadedLevelName = Application.loadedLevelName;
		// The player's facing is set from the scene name. DHChapter4_1 gets -107.97°, DHChapter4_3
		// gets 52.5°, DHChapter4_5 gets 169.2895° and DHChapter4_7 gets 114.92°, all around the y
		// axis. Any other scene keeps the identity rotation passed to Instantiate.
		if (loadedLevelName != null)
		{
			if (!(loadedLevelName == "DHChapter4_1"))
			{
				if (!(loadedLevelName == "DHChapter4_3"))
				{
					if (!(loadedLevelName == "DHChapter4_5"))
					{
						if (loadedLevelName == "DHChapter4_7")
						{
							player.transform.localRotation = Quaternion.Euler(0f, 114.92f, 0f);
						}
					}
					else
					{
						player.transform.localRotation = Quaternion.Euler(0f, 169.2895f, 0f);
					}
				}
				else
				{
					player.transform.localRotation = Quaternion.Euler(0f, 52.5f, 0f);
				}
			}
			else
			{
				player.transform.localRotation = Quaternion.Euler(0f, -107.97f, 0f);
			}
		}
		// GetComponentsInChildren also returns the root transform. After Instantiate the root's
		// name ends in "(Clone)", so in practice only descendants named exactly "Player" match.
		Transform[] componentsInChildren = player.GetComponentsInChildren<Transform>();
		foreach (Transform transform in componentsInChildren)
		{
			if (transform.name == "Player")
			{
				// Each match is registered under the slot-0 id, then renamed and given a
				// DHPlayerAnimation with the same id. For a slot id X, the new name is "0_"
				// followed by X's enum name, because the int 0 and the enum are turned into text
				// by string concatenation.
				AddObjectList(SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0], transform.gameObject);
				transform.gameObject.name = string.Empty + 0 + "_" + SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0];
				transform.gameObject.AddComponent<DHPlayerAnimation>().m_eid = SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0];
			}
		}
		// The object the pool returns for the slot-0 id is what goes into the dungeon manager's
		// player list. This happens after the loop has registered the "Player" child.
		DHUIScene.DungeonManager.m_PlayerList.Add(GetObjectList(SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0]));
		// SetSubChracter runs last, after the main player is registered and listed.
		SetSubChracter();
	}

	/// <summary>
	/// The player is set up before any other object is created here, so the player already exists
	/// when the shadow, camera and effects are instantiated.
	/// </summary>
	public override void ResourceLoad()
	{
		OnIPlayerSetting();
		// The shadow projector and the main camera are registered without a third argument. Every
		// object from the stun effect onward passes this pool manager's own GameObject as the
		// third argument.
		AddObjectList(eID.SHADOW_PROJECTOR, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("Blob/shadow"), Vector3.zero, Quaternion.identity));
		AddObjectList(eID.MAIN_CAMERA, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("MainCamera"), Vector3.zero, Quaternion.identity));
		AddObjectList(eID.FX_STUN, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/Stun"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_SD_DASH_CROSS, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/ShieldFX-Cross"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_SD_DASH, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/ShieldDash"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.EFFECT_GROUND_BOUNCE, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/Explosion_07"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.EFFECT_MONSTER_RED_BLOOD, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("Effect/3.BloodSplatEffect"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_BLOOD_GROUND_SPLATTER, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_splatter03_Blood"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_BLOOD_GROUND_PLAYER_SPLATE, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Playersplatter_Blood"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.EFFECT_MONSTER_RED_BLOOD_DIE, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("Effect/BurnGround_small"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_PLAYER_SWING_DUST, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_SwingGourndDust"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.EFFECT_LEVELUP, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("Effect/LevelUp"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_ARROW_ENEMY, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/Arrow_Enemy"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_FIRE_HIT, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_EnemyArrow"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.SKELETON_DESTROY, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/skeleton_destroy"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_ATK_ACID, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_AtkAcid"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_READY_ACID_EXPLODE, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/fx_ready_acid_explode"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_GROUND_SHOCK, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/GroundCircle"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.OBJ_COIN, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/Obj_Coin"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_COIN, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Coin"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.OBJ_GHOST, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/Obj_GhostSpirit"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.OBJ_PURSE_GHOST, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Purse"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_FOLLOW_BLOOD, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_FollowBlood"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_ENEMY_RED_BLOOD_HIT, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/BloodSprite"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_ENEMY_HIT_LIGHT, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_holyRing"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_PLAYER_HIT_LIGHT, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_holyRing_Player"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_BLOOD_GROUND_ANIM, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Blood01"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_BONE_01, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Bones01"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_BONE_03, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Bones03"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_TOUCH_GROUND, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("Effect/OnGroundTouch"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.SHOUT_WAVE, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Shouting"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.GET_ITEM_INGAME, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("Item/Purse"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.GET_CRACK_OF_DIAMOND, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("Item/CrackOfDiamond"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_ROTATE_GROUND, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/RotateOnGround"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_BAT_SHOT, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/LongShot"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.DEADMAN_HAND_ATK, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/DeadMan_Hand"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_ROLL_ATTACK_SKILL, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/RollAttack"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_SHOUT_SPIDER_WP, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/Spider_Shout"), Vector3.zero, Quaternion.identity), base.gameObject);
		AddObjectList(eID.FX_EXPLORE_SHOT, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/ShotExplor"), Vector3.zero, Quaternion.identity), base.gameObject);
		// The boss power-down effect is created only when the game mode is EXPLORE_FOR_PET.
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
		{
			AddObjectList(eID.FX_BOSS_SMESH, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("FX/FX_Boss_PowerDown"), Vector3.zero, Quaternion.identity), base.gameObject);
		}
		// In hard mode, four extra enemy prefabs are created and registered under the HARD_EQUIP
		// ids. In normal mode those ids get no object from this method.
		if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
		{
			AddObjectList(eID.HARD_EQUIP_THORN, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/Thorn"), Vector3.zero, Quaternion.identity), base.gameObject);
			AddObjectList(eID.HARD_EQUIP_MOVE_FIRE, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/MoveFireAI"), Vector3.zero, Quaternion.identity), base.gameObject);
			AddObjectList(eID.HARD_EQUIP_MOVE_FIRE_BLUE, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/MoveFireAI2"), Vector3.zero, Quaternion.identity), base.gameObject);
			AddObjectList(eID.HARD_EQUIP_ARROW_BOW, (GameObject)Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/DemonBowlAI"), Vector3.zero, Quaternion.identity), base.gameObject);
		}
	}
}
