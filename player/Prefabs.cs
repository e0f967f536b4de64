// The prefab table of the start: the Resources prefabs the code instantiates by path and expects to hold more
// than the placeholder rule makes: the hero and his sword, the enemies and bosses, the pets, the effects that
// carry scripts. A row names the prefab's objects (a path under its root; "" is the root) and the project's
// scripts on them, the collider and tag the code looks for, serialized values (an enemy's type), links between
// its parts (a field that must point at a part of the same prefab), and the key-frame events of its clips: the
// clip, a plain fraction of its length, the function the clip calls and its int parameter. The rest of the
// prefab (its other fields, models, renderers) comes from the engine stand-in's placeholder rule.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Prefabs
{
	/// <summary>One prefab under Resources: its path and what its objects hold.</summary>
	class Prefab
	{
		public readonly string Path;
		public string Tag;
		public readonly List<(string Object, Type[] Scripts)> Objects = new List<(string, Type[])>();
		public readonly List<(string Object, Vector3 Size, bool Trigger)> Boxes = new List<(string, Vector3, bool)>();
		public readonly List<(string Object, string Field, object Value)> Values = new List<(string, string, object)>();
		public readonly List<(string Object, string Field, string Target)> Links = new List<(string, string, string)>();
		public readonly List<(string Object, string Clip, float At, string Function, int Parameter)> Events
			= new List<(string, string, float, string, int)>();

		public Prefab(string path)
		{
			Path = path;
		}

		public Prefab Tagged(string tag)
		{
			Tag = tag;
			return this;
		}

		/// <summary>The object (made if the prefab lacks it) carries these components.</summary>
		public Prefab Has(string obj, params Type[] scripts)
		{
			Objects.Add((obj, scripts));
			return this;
		}

		/// <summary>A box collider of that size on the object.</summary>
		public Prefab Box(string obj, float x, float y, float z, bool trigger)
		{
			Boxes.Add((obj, new Vector3(x, y, z), trigger));
			return this;
		}

		/// <summary>A serialized value of a script on the object.</summary>
		public Prefab Set(string obj, string field, object value)
		{
			Values.Add((obj, field, value));
			return this;
		}

		/// <summary>The field of a script on the object points at the target object of this prefab (its
		/// GameObject, Transform or the component of the field's type).</summary>
		public Prefab Link(string obj, string field, string target)
		{
			Links.Add((obj, field, target));
			return this;
		}

		/// <summary>The clip of the object's Animation calls the function (with the int parameter) when it has
		/// played that fraction of its length.</summary>
		public Prefab Event(string obj, string clip, float at, string function, int parameter = 0)
		{
			Events.Add((obj, clip, at, function, parameter));
			return this;
		}

		/// <summary>An attack clip of the hero's model: he steps forward (OnMoveFront 1 then 0; the back-to-front
		/// swing lunges, OnFrontMoveAccelator), the sword is armed (OnPlayAttackOff with the swing: 1 right, 2
		/// combo, 3 back to front), sweeps the enemies in front (OnRightHandCircleCollider) and is put down
		/// (OnPlayAttackOff 0, or -3 after the back-to-front swing); the trail shows meanwhile.</summary>
		public Prefab Swing(string clip, int swing)
		{
			Prefab step = swing >= 3 ? Event("Player", clip, 0.1f, "OnFrontMoveAccelator")
				: Event("Player", clip, 0.05f, "OnMoveFront", 1).Event("Player", clip, 0.3f, "OnMoveFront", 0);
			return step.Event("Player", clip, 0.1f, "OnTrailOnOff", 1).Event("Player", clip, 0.3f, "OnPlayAttackOff", swing)
				.Event("Player", clip, 0.4f, "OnRightHandCircleCollider")
				.Event("Player", clip, 0.6f, "OnPlayAttackOff", swing >= 3 ? -3 : 0).Event("Player", clip, 0.7f, "OnTrailOnOff", 0);
		}
	}

	static Prefab P(string path)
	{
		return new Prefab("Prefabs/" + path);
	}

	/// <summary>An enemy: tagged "enemy" (the sword and the pets look for that tag), its animation script (the AI
	/// reads its type from it) and its AI script, which adds its own collider and nav agent.</summary>
	static Prefab Enemy(string name, Type ai, Type animation, EnemyType type)
	{
		return P("Enemy/" + name).Tagged("enemy").Has("", animation, ai).Set("", "m_EnemyType", type);
	}

	/// <summary>A pet: its AI script, its animation script and the gear it shows (DHPetEquipment, which the pet
	/// store dresses); the attack clip's key frame deals the bite (OnPetHitToEnemy).</summary>
	static Prefab Pet(string name, Type ai, Type animation, string attackClip)
	{
		return P("Pets/" + name).Has("", animation, ai, typeof(DHPetEquipment)).Event("", attackClip, 0.5f, "OnPetHitToEnemy");
	}

	/// <summary>A pet whose model (and so its animation) is the child m_Dummy_Animation. The source holds no
	/// script on the model that hands an attack clip's key frame on to the pet, so these pets deal no bite.</summary>
	static Prefab Bird(string name, Type ai, Type animation)
	{
		return P("Pets/" + name).Has("", ai, typeof(DHPetEquipment)).Has("m_Dummy_Animation", animation)
			.Link("", "m_Dummy_Animation", "m_Dummy_Animation");
	}

	// Clip names are the ones the scripts play, from the CSV animation tables: the hero's from
	// CSVAnimationTable (Anim_Warrior), the companions' and the pets' from CSVPetAnimationTable, the
	// enemies' from CSVEnemyAnimationTable. A boss's ATTACK01, ATTACK02 and ATTACK03 are rows 3 to 5 of
	// its column there, "hitted", "attack01" and "attack02"; its MOVE is "move02".
	static readonly Prefab[] Table =
	{
		// The attack button of a boss raid stage row (its click handler; the code never asks for it).
		P("UIGrid/BossRaid_Element").Has("", typeof(BossRaidList)).Has("m_objButton", typeof(DHBossStageOnClick))
			.Link("", "m_objButton", "m_objButton"),

		// The hero: his model is the child named "Player" (the pool managers look it up by that name and give it
		// its DHPlayerAnimation); its clips' key frames call DHWarriorAnimFunction. The sword is the weapon mount
		// of the model: a trigger box the attack arms, and the sweep that hits the enemies in front.
		P("Players/Player").Has("", typeof(DHPlayerManager), typeof(CharacterController))
			.Has("m_PlaneFxManager", typeof(DHPlaneFXManager)).Link("", "m_PlaneFxManager", "m_PlaneFxManager")
			.Has("Player", typeof(DHWarriorAnimFunction), typeof(DHPlayerEquiptment), typeof(Animation))
			.Has("Player/m_WPGroup_Right", typeof(DHSword)).Box("Player/m_WPGroup_Right", 0.3f, 0.3f, 1.5f, true)
			.Link("", "AnimPlayer", "Player").Link("Player", "m_PlayerSword", "Player/m_WPGroup_Right")
			.Link("Player", "m_WPGroup_Right", "Player/m_WPGroup_Right").Link("Player", "m_Shield", "Player/m_Shield")
			.Link("Player/m_WPGroup_Right", "m_PlayerAnim", "Player").Link("Player/m_WPGroup_Right", "m_Shield", "Player/m_Shield")
			.Link("Player/m_WPGroup_Right", "m_RootTransform", "").Link("Player/m_WPGroup_Right", "m_DHWarriorAnimFunction", "Player")
			.Swing("atk01", 1).Swing("atk02", 2).Swing("combo02", 3)
			.Event("Player", "land_tremor", 0.2f, "OnPlayerSkill02_Swing").Event("Player", "land_tremor", 0.5f, "OnPlayerSkill02")
			.Event("Player", "sd_dash", 0.4f, "onPlayerShieldAttak").Event("Player", "roll", 0.2f, "RollSkillAttack")
			.Event("Player", "shout", 0.3f, "OnGameReadyShout"),
		// The boss raid's companions: the model m_objPlayerAnimatonClip, its sword (a trigger box the swing arms)
		// and the effects manager.
		P("Players/PlayerAI").Has("", typeof(DHPlayerAIManager), typeof(CharacterController))
			.Has("objFxManager", typeof(DHPlaneFXManager)).Link("", "objFxManager", "objFxManager")
			.Has("m_objPlayerAnimatonClip", typeof(DHAIPlayerAnimation), typeof(DHWarriorAIAnimFunction), typeof(DHPlayerAIEquipment), typeof(Animation))
			.Link("", "m_objPlayerAnimatonClip", "m_objPlayerAnimatonClip")
			.Has("m_objPlayerAnimatonClip/objSword", typeof(DHAISword)).Box("m_objPlayerAnimatonClip/objSword", 0.5f, 1f, 2f, true)
			.Link("", "objSword", "m_objPlayerAnimatonClip/objSword")
			.Link("m_objPlayerAnimatonClip", "m_PlayerSword", "m_objPlayerAnimatonClip/objSword")
			.Link("m_objPlayerAnimatonClip", "m_ObjPlaneFXManager", "objFxManager")
			.Link("m_objPlayerAnimatonClip", "m_WPGroup_Right", "m_objPlayerAnimatonClip/objSword")
			.Link("m_objPlayerAnimatonClip/objSword", "m_PlayerAnim", "m_objPlayerAnimatonClip")
			.Link("m_objPlayerAnimatonClip/objSword", "m_RootTransform", "")
			.Event("m_objPlayerAnimatonClip", "atk01", 0.3f, "OnPlayAttackOff", 1).Event("m_objPlayerAnimatonClip", "atk01", 0.6f, "OnPlayAttackOff", 0)
			.Event("m_objPlayerAnimatonClip", "atk02", 0.3f, "OnPlayAttackOff", 2).Event("m_objPlayerAnimatonClip", "atk02", 0.6f, "OnPlayAttackOff", 0)
			.Event("m_objPlayerAnimatonClip", "combo02", 0.3f, "OnPlayerSkill02"),

		// The enemies: the attack clips' key frames deal the hit (OnEnemyHitPlayerSkill), summon the dead hands
		// (OnLongDistanceHitPlayerSkill) or shoot the arrow (OnDefaultArrowFire).
		Enemy("E_Skeleton_Warrior", typeof(DHEnemy_Skeleton_Warrior), typeof(DHEnemyCloseAnimation), EnemyType.SKELETON_WARRIOR)
			.Event("", "attack01", 0.5f, "OnEnemyHitPlayerSkill"),
		Enemy("Enemy_Goblin_Warrior02", typeof(DHEnemy_Skeleton_Warrior), typeof(DHEnemyCloseAnimation), EnemyType.GOBLIN_WARRIOR02)
			.Event("", "attack01", 0.5f, "OnEnemyHitPlayerSkill"),
		Enemy("E_Skeleton_Archer", typeof(DHEnemy_Skeleton_Archer), typeof(DHEnemyAnimation), EnemyType.SKELETON_ARCHER)
			.Has("", typeof(DHEnemySkeletonArcherFunction)).Event("", "attack01", 0.5f, "OnDefaultArrowFire", 1),
		Enemy("Enemy_Deadman", typeof(DHEnemy_DeadMan), typeof(DHEnemyAnimation), EnemyType.DEADMAN)
			.Event("", "attack01", 0.5f, "OnEnemyHitPlayerSkill"),
		// The undead deadman summons the dead hands (DHDeadMan_HandParent.OnSendMessageByUndead) from afar.
		Enemy("E_UnDeadman", typeof(DHEnemy_DeadMan), typeof(DHEnemyAnimation), EnemyType.UNDEADMAN)
			.Set("", "m_eDeadmanType", eDeadmanType.LONG_DISTANCE_ATTACK).Event("", "attack01", 0.5f, "OnEnemyHitPlayerSkill").Event("", "attack02", 0.5f, "OnLongDistanceHitPlayerSkill"),
		Enemy("E_MaskMonster", typeof(DHEnemy_MaskMonster), typeof(DHEnemyAnimation), EnemyType.MASKER)
			.Event("", "attack01", 0.5f, "OnEnemyHitPlayerSkill"),
		Enemy("E_SmallBomb", typeof(DHEnemy_BombMonster), typeof(DHEnemyAnimation), EnemyType.SMALL_BOMB),
		Enemy("E_Gordo", typeof(DHEnemy_Gordo), typeof(DHEnemyAnimation), EnemyType.GORDO)
			.Event("", "attack01", 0.5f, "OnEnemyHitPlayerSkill").Event("", "attack01", 0.5f, "OnGroundFXSnd").Event("", "attack01", 0.5f, "OnGroundFXGround"),
		Enemy("E_goat", typeof(DHEnemy_Goat), typeof(DHEnemyAnimation), EnemyType.GOAT)
			.Event("", "attack01", 0.5f, "OnEnemyHitPlayerSkill"),
		Enemy("E_Spider", typeof(DHEnemy_Spider), typeof(DHEnemyAnimation), EnemyType.SPIDER).Event("", "attack01", 0.5f, "OnEnemyHitPlayerSkill"),
		Enemy("E_Spider_Black", typeof(DHEnemy_Spider), typeof(DHEnemyAnimation), EnemyType.SPIDER_BLACK).Event("", "attack01", 0.5f, "OnEnemyHitPlayerSkill"),
		Enemy("E_Spider_Purple", typeof(DHEnemy_Spider), typeof(DHEnemyAnimation), EnemyType.SPIDER_PURPLE).Event("", "attack01", 0.5f, "OnEnemyHitPlayerSkill"),
		Enemy("E_Spider_Red", typeof(DHEnemy_Spider), typeof(DHEnemyAnimation), EnemyType.SPIDER_RED).Event("", "attack01", 0.5f, "OnEnemyHitPlayerSkill"),
		Enemy("E_Spider_White", typeof(DHEnemy_Spider), typeof(DHEnemyAnimation), EnemyType.SPIDER_WHITE).Event("", "attack01", 0.5f, "OnEnemyHitPlayerSkill"),
		Enemy("E_Infernal_Dog", typeof(DHEnemy_Infernal_Dog), typeof(DHEnemyAnimation), EnemyType.INFERNAL_DOG).Event("", "attack01", 0.5f, "OnEnemyHitPlayerSkill"),
		Enemy("E_Infernal_Dog_Gray", typeof(DHEnemy_Infernal_Dog), typeof(DHEnemyAnimation), EnemyType.INFERNAL_DOG_GRAY).Event("", "attack01", 0.5f, "OnEnemyHitPlayerSkill"),
		Enemy("E_Infernal_Dog_Red", typeof(DHEnemy_Infernal_Dog), typeof(DHEnemyAnimation), EnemyType.INFERNAL_DOG_RED).Event("", "attack01", 0.5f, "OnEnemyHitPlayerSkill"),
		// The bats fly: their model m_Animation holds the animation, and its DHEnemySwing hands every other
		// key frame on to the bat (OnSendHitToFlyingEnemyBody), so an attack clip strikes twice.
		Bat("E_Bat", EnemyType.BAT), Bat("E_Bat_Blue", EnemyType.BAT_BLUE), Bat("E_Bat_Brown", EnemyType.BAT_BROWN), Bat("E_Bat_White", EnemyType.BAT_WHITE),

		// The middle bosses.
		Enemy("E_Gordo_MiddleBoss", typeof(DHBoss_Middle_Gordo), typeof(DHMiddleBossAnimation), EnemyType.MIDDLE_BOSS_GORDO)
			.Event("", "hitted", 0.5f, "OnEnemyHitPlayerSkill").Event("", "hitted", 0.5f, "OnGroundFXSnd").Event("", "hitted", 0.5f, "OnGroundFXGround"),
		Enemy("E_Goat_Boss", typeof(DHBoss_Middle_Goat), typeof(DHMiddleBossAnimation), EnemyType.MIDDLE_BOSS_GOAT)
			.Event("", "hitted", 0.5f, "OnEnemyHitPlayerSkill"),
		Enemy("DeadMan_Boss", typeof(DHEnemy_MiddleBoss_Zombie), typeof(DHMiddleBossAnimation), EnemyType.MIDDLE_BOSS_DEADMAN)
			.Event("", "hitted", 0.5f, "OnEnemyHitPlayerSkill"),
		Enemy("E_MiddlBoss_MaskMonster", typeof(DHEnemy_MiddleBoss_Mask), typeof(DHMiddleBossAnimation), EnemyType.MIDDLE_MASKER)
			.Event("", "hitted", 0.5f, "OnEnemyHitPlayerSkill"),
		// Its animation script reads the skeleton warrior's column.
		Enemy("E_MiddleBoss_Skel_Warrior", typeof(E_MiddleBoss_ArcherWarrior), typeof(DHEnemyCloseAnimation), EnemyType.MIDDLE_BOSS_SKELETON)
			.Event("", "attack01", 0.5f, "OnEnemyHitPlayerSkill").Event("", "attack01", 0.5f, "OnGroundFXSnd").Event("", "attack01", 0.5f, "OnGroundFXGround"),

		// The champion bosses, and their explore-mode prefabs (_EX).
		DeadManBoss("E_ChampBoss_DeadMan"), DeadManBoss("E_ChampBoss_DeadMan_EX"),
		Wirinom("E_ChampBoss_Whrinom"), Wirinom("E_ChampBoss_Whrinom_EX"),
		Butcher("E_ChampBoss_Butcher"), Butcher("E_ChampBoss_Butcher_EX"),
		Arachnid("E_ChampBoss_Arachnid"), Arachnid("E_ChampBoss_Arachnid_EX"),
		BigBat("E_ChampBoss_BigBat"), BigBat("E_ChampBoss_BigBat_EX"),

		// The hard mode's traps: a thorn whose clip switches its sting on and off, moving fires, and a bow that
		// shoots arrows; each hits the hero by its trigger.
		P("Enemy/Thorn").Has("", typeof(DHThornAI)).Box("", 1.5f, 1f, 1.5f, true)
			.Has("m_animationThorn", typeof(DHThornFunction), typeof(Animation)).Link("", "m_animationThorn", "m_animationThorn")
			.Link("m_animationThorn", "m_objTHornHead", "")
			.Event("m_animationThorn", "Take_tHORM", 0.3f, "OnCollider", 1).Event("m_animationThorn", "Take_tHORM", 0.8f, "OnCollider", 0),
		P("Enemy/MoveFireAI").Has("", typeof(DHMoveFireAI)).Box("", 1f, 1f, 1f, true),
		P("Enemy/MoveFireAI2").Has("", typeof(DHMoveFireAI)).Box("", 1f, 1f, 1f, true),
		P("Enemy/DemonBowlAI").Has("", typeof(DHDemonBowlAI)),

		// The pets (Pets/ plus the Ui_Prefabe_Name of the pet tables).
		Pet("bear_1", typeof(DHPetBear), typeof(DHPetBearAnimation), "bear_attack"),
		Pet("boar_1", typeof(DHPetBoar), typeof(DHPetBoarAnimation), "boar_attack"),
		Pet("wolf_1", typeof(DHPetWolf), typeof(DHPetWolfAnimation), "wolf_attack"),
		Pet("lion_1", typeof(DHPetLion), typeof(DHPetLionAnimation), "lion_attack"),
		Pet("fox_1", typeof(DHPetFox), typeof(DHPetFoxAnimation), "fox_attack"),
		Pet("goat_1", typeof(DHPetGoat), typeof(DHPetGoatAnimation), "goat_attack"),
		Pet("stag_1", typeof(DHPetStag), typeof(DHPetStagAnimation), "stag_attack"),
		Pet("crocodile_1", typeof(DHPetCrocodile), typeof(DHPetCrocodileAnimation), "crocodile_attack"),
		Pet("rino_1", typeof(DHPetRhinoceros), typeof(DHPetRhinocerosAnim), "rhinoceros_attack"),
		Bird("crow_1", typeof(DHPetCrow), typeof(DHPetCrowAnimation)),
		Bird("eagle_1", typeof(DHPetEagle), typeof(DHPetEagleAnimation)),
		Bird("owl_1", typeof(DHPetOwl), typeof(DHPetOwlAnimation)),

		// What the fight drops and shoots, picked up or hitting by trigger: coins, purses and diamonds (the hero
		// picks them up), the archers' arrow, the dead hands and the champion deadman's shot (its ground burst
		// is part of the explosion, which the shot shows when it lands).
		P("FX/Obj_Coin").Has("", typeof(DHCoin)).Box("", 0.5f, 0.5f, 0.5f, true),
		P("Item/Purse").Has("", typeof(DHPurse)).Box("", 1f, 1f, 1f, true),
		// The diamond's script sits on a child: it lowers its parent to the floor, and hides it once picked up.
		P("Item/CrackOfDiamond").Has("Diamond", typeof(DHCrackOfDiamond)).Box("Diamond", 1f, 1f, 1f, true),
		P("FX/Arrow_Enemy").Has("", typeof(DHEnemyArcherFire)).Box("", 0.3f, 0.3f, 1f, true),
		P("FX/DeadMan_Hand").Has("", typeof(DHDeadMan_HandParent)).Has("m_transform", typeof(DHDeadManHand), typeof(Animation))
			.Box("m_transform", 1.5f, 2f, 1.5f, true).Link("", "m_transform", "m_transform"),
		P("FX/ShotExplor").Has("", typeof(DHFX_ShotExplpre)).Has("m_Explore/m_Ground", typeof(DHSaderTinColor))
			.Box("m_Explore/m_Ground", 2f, 1f, 2f, true).Link("", "m_Explore", "m_Explore").Link("", "m_Ground", "m_Explore/m_Ground"),
	};

	static Prefab Bat(string name, EnemyType type)
	{
		return P("Enemy/" + name).Tagged("enemy").Has("", typeof(DHEnemy_Bat))
			.Has("m_Animation", typeof(DHEnemyAnimation), typeof(DHEnemySwing)).Link("", "m_Animation", "m_Animation")
			.Set("m_Animation", "m_EnemyType", type)
			.Event("m_Animation", "attack01", 0.4f, "OnSendHitToFlyingEnemyBody").Event("m_Animation", "attack01", 0.6f, "OnSendHitToFlyingEnemyBody");
	}

	// The shot of its left hand: ready (OnSpecialAttack 0), then thrown (1).
	static Prefab DeadManBoss(string name)
	{
		return Enemy(name, typeof(DHBoss_Champ_DeadMan), typeof(DHChampBossAnimation), EnemyType.CHAMP_BOSS_DEADMAN)
			.Event("", "hitted", 0.5f, "OnEnemyHitPlayerSkill")
			.Event("", "attack01", 0.3f, "OnSpecialAttack", 0).Event("", "attack01", 0.6f, "OnSpecialAttack", 1);
	}

	static Prefab Wirinom(string name)
	{
		return Enemy(name, typeof(DHBoss_Champ_Wirinom), typeof(DHChampBossAnimation), EnemyType.CHAMP_BOSS_WIRINOM)
			.Event("", "hitted", 0.5f, "OnEnemyHitPlayerSkill").Event("", "attack01", 0.5f, "OnEnemyHitPlayerSkill")
			.Event("", "attack02", 0.5f, "OnEnemyHitPlayerSkill");
	}

	// The second attack stuns (OnEnemyHitPlayerSkillTwo); its steps shake the ground (OnButcherWalking).
	static Prefab Butcher(string name)
	{
		return Enemy(name, typeof(DHBoss_Champ_Butcher), typeof(DHChampBossAnimation), EnemyType.CHAMP_BOSS_BUTCHER)
			.Event("", "hitted", 0.5f, "OnEnemyHitPlayerSkill").Event("", "attack01", 0.5f, "OnEnemyHitPlayerSkillTwo")
			.Event("", "move02", 0.5f, "OnButcherWalking");
	}

	// Its appear clip (played again when the hero is out of reach) is the shout that hatches the eggs.
	static Prefab Arachnid(string name)
	{
		return Enemy(name, typeof(DHBoss_Chmap_Arachnid), typeof(DHChampBossAnimation), EnemyType.CHAMP_BOSS_ARACHNID)
			.Event("", "hitted", 0.5f, "OnEnemyHitPlayerSkill").Event("", "appear", 0.5f, "OnShoutToPlayerAttack");
	}

	// Its model m_Animation holds the animation; DHBigBatFunction posts the strike and the long shot.
	static Prefab BigBat(string name)
	{
		return P("Enemy/" + name).Tagged("enemy").Has("", typeof(DHBoss_Champ_BigBat))
			.Has("m_Animation", typeof(DHChampBossAnimation), typeof(DHBigBatFunction)).Link("", "m_Animation", "m_Animation")
			.Set("m_Animation", "m_EnemyType", EnemyType.CHAMP_BOSS_BIG_BAT)
			.Event("m_Animation", "hitted", 0.5f, "OnEnemyHitPlayerSkill").Event("m_Animation", "attack01", 0.5f, "OnLongSkill");
	}

	/// <summary>Registers every row with the engine stand-in: the blank prefab is filled when first loaded.</summary>
	public static void RegisterAll()
	{
		foreach (Prefab row in Table)
		{
			Prefab p = row;
			Engine.RegisterPrefab(p.Path, prefab => Build(prefab, p));
		}
	}

	static void Build(GameObject prefab, Prefab row)
	{
		if (row.Tag != null)
			prefab.tag = row.Tag;
		foreach ((string obj, Type[] scripts) in row.Objects)
		{
			GameObject go = Part(prefab, obj);
			foreach (Type script in scripts)
				go.AddComponent(script);
		}
		foreach ((string obj, Vector3 size, bool trigger) in row.Boxes)
		{
			BoxCollider box = Part(prefab, obj).AddComponent<BoxCollider>();
			box.size = size;
			box.isTrigger = trigger;
		}
		foreach ((string obj, string field, object value) in row.Values)
			SetField(row, Part(prefab, obj), obj, field, value);
		foreach ((string obj, string field, string target) in row.Links)
			SetField(row, Part(prefab, obj), obj, field, Part(prefab, target));
		foreach ((string obj, string clip, float at, string function, int parameter) in row.Events)
		{
			AnimationClip animationClip = Part(prefab, obj).GetComponent<Animation>()[clip].clip;
			animationClip.AddEvent(new AnimationEvent { functionName = function, time = at * animationClip.length, intParameter = parameter });
		}
	}

	/// <summary>The object at the path under the prefab's root ("" the root); the blank prefab makes the parts it lacks.</summary>
	static GameObject Part(GameObject prefab, string path)
	{
		return path.Length == 0 ? prefab : prefab.transform.Find(path).gameObject;
	}

	/// <summary>Sets the field on the first script the row puts on the object that declares it; a GameObject value
	/// goes into a Transform field as its transform, into a component field as its component of that type.</summary>
	static void SetField(Prefab row, GameObject go, string obj, string name, object value)
	{
		foreach ((string part, Type[] scripts) in row.Objects)
		{
			foreach (Type script in part == obj ? scripts : Type.EmptyTypes)
			{
				FieldInfo field = SceneTable.FindField(script, name);
				if (field == null)
					continue;
				field.SetValue(go.GetComponent(script), SceneTable.ValueFor(field.FieldType, value));
				return;
			}
		}
		throw new MissingFieldException(go.name + " has no script with " + name);
	}
}
