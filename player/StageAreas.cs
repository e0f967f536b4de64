// The enemy areas of the stages DHChapter1_1 .. DHChapter5_9: what each chapter scene holds under its
// DHEnemyPosManager, as plain values where the level art would hold them. An area is an EPFactory with a
// trigger box (the hero walking into it starts its waves) and its spawn points (EFElement children: the
// enemy of each wave, Type_1..Type_3) and, for hard mode, its trap point (an EFElement_Hard child;
// outside hard mode EPFactory removes it). The areas lie one after the
// other on the hero's way: the first holds the start point, the next ones follow ahead of him, the way
// being the camera's forward (the stick pushed up), so standing at the start brings the first wave and
// walking on brings the others in order. The last area holds the enemy whose death ends the stage: a
// middle boss on stages 1 to 8, the chapter's champion on stage 9 (they post VICTORY_STAGE). A stage has
// at least two areas: DHEnemyPosManager takes the first area for the last one reached when they are one.
using System.Collections.Generic;
using UnityEngine;
using E = EnemyType;

public static partial class SceneTable
{
	// The hero's start point (the chapter pool managers put him there).
	static readonly Vector3 HeroStart = new Vector3(0f, 1f, 0f);
	// An area's trigger box: side and height; the distance between two areas' centres along the way
	// (less than the side, so that the boxes overlap and the way has no gap between them); the first
	// area's centre ahead of the start: the start lies in it, but on the first stage the tutorial's wall
	// (DHTutorial_Stage1) keeps the hero at the start until it opens ("Go forward and find the monsters"),
	// so there the first area begins a few steps ahead.
	const float AreaSide = 12f;
	const float AreaHeight = 4f;
	const float AreaStep = 10f;
	const float FirstAreaAhead = 3f;
	const float TutorialFirstAreaAhead = 10f;
	// A way point's trigger box: its side is wider than the 2 m at which auto attack stops short of the point.
	const float WayPointSide = 5f;

	// Where the spawn points of an area stand: metres ahead of its centre and to the right of the way, on
	// the ground (Engine.GroundHeight, where the enemies walk). The first one is the boss's in the last
	// area. A trap point stands on the way before them.
	static readonly Vector2[] SpawnSlots =
	{
		new Vector2(2f, 0f), new Vector2(0f, -2.5f), new Vector2(0f, 2.5f), new Vector2(3f, -2f), new Vector2(3f, 2f),
	};
	static readonly Vector2 TrapSlot = new Vector2(-2f, 1.5f);

	/// <summary>The camera's yaw in a stage (PNGFollowCamera.DefaultSettup): its forward is the way.</summary>
	static float StageYaw(string scene)
	{
		switch (scene)
		{
			case "DHChapter1_1": return 86.9f;
			case "DHChapter1_4": return 90f;
			case "DHChapter2_1": return 70.80003f;
			case "DHChapter4_2": return -272.3f;
			default: return 59.3f;
		}
	}

	/// <summary>One area: its waves (nRepeat is their number), each wave the enemy of every spawn point in
	/// order, and the trap it sets in hard mode. The spawn points' bonus attack, armor and HP (EFElementBase
	/// Atk/Armor/Hp 1..3) stay 0: the stage's level and chapter already scale its enemies.</summary>
	class Area
	{
		public E[][] Waves;
		public eEquipOstacle Trap;
		public bool Boss;
	}

	static Area A(eEquipOstacle trap, params E[][] waves)
	{
		return new Area { Waves = waves, Trap = trap };
	}

	/// <summary>The last area: the boss on the first spawn point, escorts on the others, one wave.</summary>
	static Area Boss(eEquipOstacle trap, E boss, params E[] escorts)
	{
		var wave = new List<E> { boss };
		wave.AddRange(escorts);
		return new Area { Waves = new[] { wave.ToArray() }, Trap = trap, Boss = true };
	}

	static E[] W(params E[] enemies)
	{
		return enemies;
	}

	const eEquipOstacle Thorn = eEquipOstacle.THRON, Fire = eEquipOstacle.MOVE_FIRE, BlueFire = eEquipOstacle.MOVE_FIRE_BLUE,
		Bow = eEquipOstacle.ARROW_BOWL;

	/// <summary>The areas of every stage in order along the way (the stages' world-map texts say who is there).</summary>
	static readonly Dictionary<string, Area[]> StageAreas = new Dictionary<string, Area[]>
	{
		// Chapter 1, the old town.
		// The tutorial stage: one monster at a time; the fifth kill fills the rage gauge (the tutorial's unlimited
		// mode) before the boss.
		{ "1_1", new[] { A(Thorn, W(E.SKELETON_WARRIOR), W(E.SKELETON_WARRIOR)), A(Thorn, W(E.SKELETON_WARRIOR), W(E.SKELETON_WARRIOR), W(E.SKELETON_WARRIOR)),
			Boss(Thorn, E.MIDDLE_BOSS_DEADMAN) } },
		{ "1_2", new[] { A(Thorn, W(E.DEADMAN, E.DEADMAN)), A(Thorn, W(E.DEADMAN, E.SKELETON_WARRIOR, E.DEADMAN), W(E.DEADMAN, E.DEADMAN, E.DEADMAN)),
			Boss(Thorn, E.MIDDLE_BOSS_GORDO, E.DEADMAN, E.DEADMAN) } },
		{ "1_3", new[] { A(Thorn, W(E.BAT, E.BAT, E.BAT)), A(Thorn, W(E.BAT, E.BAT, E.BAT), W(E.BAT_BROWN, E.BAT_BROWN, E.BAT_BROWN)),
			Boss(Thorn, E.MIDDLE_BOSS_GORDO, E.BAT, E.BAT) } },
		{ "1_4", new[] { A(Fire, W(E.SKELETON_WARRIOR, E.SKELETON_ARCHER, E.SKELETON_WARRIOR)),
			A(Fire, W(E.GORDO, E.SKELETON_WARRIOR, E.SKELETON_WARRIOR), W(E.SKELETON_ARCHER, E.GORDO, E.SKELETON_WARRIOR)),
			Boss(Fire, E.MIDDLE_BOSS_SKELETON, E.SKELETON_WARRIOR, E.SKELETON_ARCHER) } },
		{ "1_5", new[] { A(Fire, W(E.SMALL_BOMB, E.GORDO, E.SMALL_BOMB)), A(Fire, W(E.GORDO, E.GORDO, E.GORDO), W(E.SMALL_BOMB, E.GORDO, E.SMALL_BOMB)),
			Boss(Fire, E.MIDDLE_BOSS_GORDO, E.GORDO, E.GORDO) } },
		{ "1_6", new[] { A(Fire, W(E.SPIDER, E.SPIDER, E.SPIDER)), A(Fire, W(E.SPIDER, E.SPIDER, E.SPIDER), W(E.SPIDER_BLACK, E.SPIDER, E.SPIDER_BLACK)),
			Boss(Fire, E.MIDDLE_BOSS_DEADMAN, E.SPIDER, E.SPIDER) } },
		{ "1_7", new[] { A(Bow, W(E.INFERNAL_DOG, E.INFERNAL_DOG)), A(Bow, W(E.INFERNAL_DOG, E.INFERNAL_DOG, E.INFERNAL_DOG), W(E.INFERNAL_DOG_GRAY, E.INFERNAL_DOG, E.INFERNAL_DOG)),
			Boss(Bow, E.MIDDLE_BOSS_GOAT, E.INFERNAL_DOG, E.INFERNAL_DOG) } },
		{ "1_8", new[] { A(Bow, W(E.SKELETON_WARRIOR, E.BAT, E.SKELETON_ARCHER)), A(Bow, W(E.GORDO, E.SPIDER, E.INFERNAL_DOG), W(E.SKELETON_WARRIOR, E.BAT, E.SPIDER)),
			Boss(Bow, E.MIDDLE_BOSS_SKELETON, E.SKELETON_WARRIOR, E.SKELETON_ARCHER) } },
		{ "1_9", new[] { A(Bow, W(E.DEADMAN, E.DEADMAN, E.SKELETON_WARRIOR)), A(Bow, W(E.DEADMAN, E.DEADMAN, E.DEADMAN), W(E.SKELETON_WARRIOR, E.DEADMAN, E.SKELETON_ARCHER)),
			Boss(Bow, E.CHAMP_BOSS_DEADMAN, E.DEADMAN, E.DEADMAN) } },
		// Chapter 2, the catacombs.
		{ "2_1", new[] { A(Thorn, W(E.SKELETON_WARRIOR, E.SKELETON_WARRIOR, E.SKELETON_WARRIOR)), A(Thorn, W(E.SKELETON_WARRIOR, E.SKELETON_ARCHER, E.SKELETON_WARRIOR), W(E.SKELETON_WARRIOR, E.SKELETON_WARRIOR, E.SKELETON_WARRIOR)),
			Boss(Thorn, E.MIDDLE_BOSS_SKELETON, E.SKELETON_WARRIOR, E.SKELETON_WARRIOR) } },
		{ "2_2", new[] { A(Thorn, W(E.SKELETON_WARRIOR, E.SKELETON_WARRIOR, E.SKELETON_WARRIOR), W(E.SKELETON_WARRIOR, E.SKELETON_WARRIOR, E.SKELETON_WARRIOR)),
			A(Thorn, W(E.SKELETON_WARRIOR, E.SKELETON_WARRIOR, E.SKELETON_WARRIOR, E.SKELETON_WARRIOR)), Boss(Thorn, E.MIDDLE_BOSS_SKELETON, E.SKELETON_WARRIOR, E.SKELETON_WARRIOR) } },
		{ "2_3", new[] { A(Fire, W(E.SPIDER_BLACK, E.SPIDER_BLACK, E.SPIDER_BLACK)), A(Fire, W(E.SPIDER_BLACK, E.SPIDER, E.SPIDER_BLACK), W(E.SPIDER_BLACK, E.SPIDER_BLACK, E.SPIDER_BLACK)),
			Boss(Fire, E.MIDDLE_BOSS_GORDO, E.SPIDER_BLACK, E.SPIDER_BLACK) } },
		{ "2_4", new[] { A(Bow, W(E.SKELETON_ARCHER, E.SKELETON_ARCHER, E.SKELETON_ARCHER)), A(Bow, W(E.SKELETON_WARRIOR, E.SKELETON_ARCHER, E.SKELETON_ARCHER), W(E.SKELETON_ARCHER, E.SKELETON_ARCHER, E.SKELETON_ARCHER)),
			Boss(Bow, E.MIDDLE_BOSS_SKELETON, E.SKELETON_ARCHER, E.SKELETON_ARCHER) } },
		{ "2_5", new[] { A(Fire, W(E.SKELETON_WARRIOR, E.DEADMAN, E.SKELETON_ARCHER)), A(Fire, W(E.DEADMAN, E.DEADMAN, E.SKELETON_WARRIOR), W(E.SKELETON_ARCHER, E.DEADMAN, E.SKELETON_WARRIOR)),
			Boss(Fire, E.MIDDLE_BOSS_DEADMAN, E.DEADMAN, E.DEADMAN) } },
		{ "2_6", new[] { A(Thorn, W(E.SKELETON_WARRIOR, E.SKELETON_WARRIOR, E.SKELETON_ARCHER)), A(Thorn, W(E.SKELETON_WARRIOR, E.SKELETON_ARCHER, E.SKELETON_WARRIOR), W(E.SKELETON_ARCHER, E.SKELETON_WARRIOR, E.SKELETON_ARCHER)),
			Boss(Thorn, E.MIDDLE_BOSS_SKELETON, E.SKELETON_WARRIOR, E.SKELETON_ARCHER) } },
		{ "2_7", new[] { A(BlueFire, W(E.MASKER, E.SKELETON_WARRIOR, E.MASKER)), A(BlueFire, W(E.MASKER, E.MASKER, E.SKELETON_ARCHER), W(E.SKELETON_WARRIOR, E.MASKER, E.MASKER)),
			Boss(BlueFire, E.MIDDLE_MASKER, E.MASKER, E.MASKER) } },
		{ "2_8", new[] { A(BlueFire, W(E.SKELETON_WARRIOR, E.SPIDER_BLACK, E.DEADMAN)), A(BlueFire, W(E.DEADMAN, E.SKELETON_ARCHER, E.GOAT), W(E.GOAT, E.SKELETON_WARRIOR, E.DEADMAN)),
			Boss(BlueFire, E.MIDDLE_BOSS_GOAT, E.GOAT, E.SKELETON_WARRIOR) } },
		// The Butcher comes as twins (DHBoss_Champ_Butcher): the second to fall ends the stage.
		{ "2_9", new[] { A(Bow, W(E.SKELETON_WARRIOR, E.SKELETON_ARCHER, E.SKELETON_WARRIOR)), A(Bow, W(E.DEADMAN, E.SKELETON_WARRIOR, E.DEADMAN), W(E.SKELETON_ARCHER, E.DEADMAN, E.SKELETON_WARRIOR)),
			Boss(Bow, E.CHAMP_BOSS_BUTCHER, E.CHAMP_BOSS_BUTCHER, E.SKELETON_WARRIOR, E.SKELETON_WARRIOR) } },
		// Chapter 3, the graveyard.
		{ "3_1", new[] { A(Thorn, W(E.DEADMAN, E.DEADMAN, E.DEADMAN)), A(Thorn, W(E.DEADMAN, E.DEADMAN, E.DEADMAN), W(E.DEADMAN, E.SKELETON_WARRIOR, E.DEADMAN)),
			Boss(Thorn, E.MIDDLE_BOSS_DEADMAN, E.DEADMAN, E.DEADMAN) } },
		{ "3_2", new[] { A(Thorn, W(E.BAT_BLUE, E.BAT_BLUE, E.BAT_BLUE)), A(Thorn, W(E.BAT_BLUE, E.BAT_BLUE, E.BAT_BLUE), W(E.BAT_BLUE, E.BAT, E.BAT_BLUE)),
			Boss(Thorn, E.MIDDLE_BOSS_GORDO, E.BAT_BLUE, E.BAT_BLUE) } },
		{ "3_3", new[] { A(Fire, W(E.SPIDER_RED, E.SPIDER_RED, E.SPIDER_RED)), A(Fire, W(E.SPIDER_RED, E.SPIDER, E.SPIDER_RED), W(E.SPIDER_RED, E.SPIDER_RED, E.SPIDER_RED)),
			Boss(Fire, E.MIDDLE_BOSS_GORDO, E.SPIDER_RED, E.SPIDER_RED) } },
		{ "3_4", new[] { A(Fire, W(E.DEADMAN, E.SKELETON_WARRIOR, E.DEADMAN)), A(Fire, W(E.SKELETON_WARRIOR, E.DEADMAN, E.SKELETON_ARCHER), W(E.DEADMAN, E.DEADMAN, E.DEADMAN)),
			Boss(Fire, E.MIDDLE_BOSS_SKELETON, E.DEADMAN, E.SKELETON_WARRIOR) } },
		{ "3_5", new[] { A(Bow, W(E.MASKER, E.GORDO, E.SKELETON_WARRIOR)), A(Bow, W(E.MASKER, E.MASKER, E.SMALL_BOMB), W(E.GORDO, E.MASKER, E.SKELETON_ARCHER)),
			Boss(Bow, E.MIDDLE_MASKER, E.MASKER, E.MASKER) } },
		{ "3_6", new[] { A(BlueFire, W(E.INFERNAL_DOG_GRAY, E.INFERNAL_DOG_GRAY, E.INFERNAL_DOG_GRAY)), A(BlueFire, W(E.INFERNAL_DOG_GRAY, E.DEADMAN, E.INFERNAL_DOG_GRAY), W(E.INFERNAL_DOG_GRAY, E.INFERNAL_DOG_GRAY, E.INFERNAL_DOG_GRAY)),
			Boss(BlueFire, E.MIDDLE_BOSS_DEADMAN, E.INFERNAL_DOG_GRAY, E.INFERNAL_DOG_GRAY) } },
		{ "3_7", new[] { A(Thorn, W(E.GOAT, E.GOAT, E.GOAT)), A(Thorn, W(E.GOAT, E.GOAT, E.GOAT), W(E.GOAT, E.BAT_BLUE, E.GOAT)),
			Boss(Thorn, E.MIDDLE_BOSS_GOAT, E.GOAT, E.GOAT) } },
		{ "3_8", new[] { A(BlueFire, W(E.BAT_BROWN, E.GOAT, E.BAT_BROWN)), A(BlueFire, W(E.GOAT, E.SPIDER_RED, E.GOAT), W(E.BAT_BROWN, E.GOAT, E.INFERNAL_DOG_GRAY)),
			Boss(BlueFire, E.MIDDLE_BOSS_GOAT, E.GOAT, E.BAT_BROWN) } },
		{ "3_9", new[] { A(Bow, W(E.BAT_BLUE, E.BAT_BLUE, E.BAT_BROWN)), A(Bow, W(E.BAT_BLUE, E.GOAT, E.BAT_BLUE), W(E.BAT_BROWN, E.BAT_BLUE, E.BAT_BROWN)),
			Boss(Bow, E.CHAMP_BOSS_BIG_BAT, E.BAT_BLUE, E.BAT_BLUE) } },
		// Chapter 4, the wasteland.
		{ "4_1", new[] { A(Fire, W(E.SMALL_BOMB, E.GORDO, E.SMALL_BOMB)), A(Fire, W(E.GORDO, E.SMALL_BOMB, E.GORDO), W(E.SMALL_BOMB, E.SMALL_BOMB, E.GORDO)),
			Boss(Fire, E.MIDDLE_BOSS_GORDO, E.GORDO, E.SMALL_BOMB) } },
		{ "4_2", new[] { A(Fire, W(E.BAT_WHITE, E.BAT_WHITE, E.BAT_WHITE)), A(Fire, W(E.BAT_WHITE, E.BAT_WHITE, E.BAT_WHITE), W(E.BAT_WHITE, E.GORDO, E.BAT_WHITE)),
			Boss(Fire, E.MIDDLE_BOSS_GORDO, E.BAT_WHITE, E.BAT_WHITE) } },
		{ "4_3", new[] { A(Bow, W(E.INFERNAL_DOG_RED, E.INFERNAL_DOG_RED, E.INFERNAL_DOG_RED)), A(Bow, W(E.INFERNAL_DOG_RED, E.INFERNAL_DOG_RED, E.INFERNAL_DOG_RED), W(E.INFERNAL_DOG_RED, E.GOAT, E.INFERNAL_DOG_RED)),
			Boss(Bow, E.MIDDLE_BOSS_GOAT, E.INFERNAL_DOG_RED, E.INFERNAL_DOG_RED) } },
		{ "4_4", new[] { A(Fire, W(E.SMALL_BOMB, E.SMALL_BOMB, E.SMALL_BOMB)), A(Fire, W(E.SMALL_BOMB, E.GORDO, E.SMALL_BOMB), W(E.SMALL_BOMB, E.SMALL_BOMB, E.SMALL_BOMB)),
			Boss(Fire, E.MIDDLE_BOSS_GORDO, E.SMALL_BOMB, E.SMALL_BOMB) } },
		{ "4_5", new[] { A(Thorn, W(E.MASKER, E.MASKER, E.MASKER)), A(Thorn, W(E.MASKER, E.MASKER, E.MASKER), W(E.MASKER, E.SMALL_BOMB, E.MASKER)),
			Boss(Thorn, E.MIDDLE_MASKER, E.MASKER, E.MASKER) } },
		{ "4_6", new[] { A(Thorn, W(E.SPIDER_WHITE, E.SPIDER_WHITE, E.SPIDER_WHITE)), A(Thorn, W(E.SPIDER_WHITE, E.SPIDER_WHITE, E.SPIDER_WHITE), W(E.SPIDER_WHITE, E.DEADMAN, E.SPIDER_WHITE)),
			Boss(Thorn, E.MIDDLE_BOSS_DEADMAN, E.SPIDER_WHITE, E.SPIDER_WHITE) } },
		{ "4_7", new[] { A(BlueFire, W(E.INFERNAL_DOG_RED, E.BAT_WHITE, E.SMALL_BOMB)), A(BlueFire, W(E.GOAT, E.INFERNAL_DOG_RED, E.BAT_WHITE), W(E.SMALL_BOMB, E.GOAT, E.INFERNAL_DOG_RED)),
			Boss(BlueFire, E.MIDDLE_BOSS_GOAT, E.GOAT, E.INFERNAL_DOG_RED) } },
		{ "4_8", new[] { A(Bow, W(E.SPIDER, E.SPIDER_WHITE, E.SPIDER_RED)), A(Bow, W(E.SPIDER_WHITE, E.MASKER, E.SPIDER_WHITE), W(E.SPIDER_RED, E.SPIDER_WHITE, E.SPIDER)),
			Boss(Bow, E.MIDDLE_MASKER, E.SPIDER_WHITE, E.SPIDER_WHITE) } },
		{ "4_9", new[] { A(Bow, W(E.SPIDER_WHITE, E.SPIDER_WHITE, E.SPIDER_RED)), A(Bow, W(E.SPIDER_WHITE, E.SPIDER_RED, E.SPIDER_WHITE), W(E.SPIDER, E.SPIDER_WHITE, E.SPIDER_RED)),
			Boss(Bow, E.CHAMP_BOSS_ARACHNID, E.SPIDER_WHITE, E.SPIDER_WHITE) } },
		// Chapter 5, the blood castle.
		{ "5_1", new[] { A(Thorn, W(E.SKELETON_WARRIOR, E.SKELETON_ARCHER, E.SKELETON_WARRIOR)), A(Thorn, W(E.SKELETON_WARRIOR, E.SKELETON_WARRIOR, E.SKELETON_ARCHER), W(E.SKELETON_ARCHER, E.SKELETON_WARRIOR, E.SKELETON_ARCHER)),
			Boss(Thorn, E.MIDDLE_BOSS_SKELETON, E.SKELETON_WARRIOR, E.SKELETON_ARCHER) } },
		{ "5_2", new[] { A(Thorn, W(E.SKELETON_WARRIOR, E.SKELETON_WARRIOR, E.SKELETON_WARRIOR), W(E.SKELETON_ARCHER, E.SKELETON_ARCHER, E.SKELETON_ARCHER)),
			A(Thorn, W(E.SKELETON_WARRIOR, E.SKELETON_ARCHER, E.SKELETON_WARRIOR), W(E.SKELETON_WARRIOR, E.SKELETON_WARRIOR, E.SKELETON_WARRIOR)), Boss(Thorn, E.MIDDLE_BOSS_SKELETON, E.SKELETON_WARRIOR, E.SKELETON_WARRIOR) } },
		{ "5_3", new[] { A(Fire, W(E.SPIDER_PURPLE, E.SPIDER_PURPLE, E.SPIDER_PURPLE)), A(Fire, W(E.SPIDER_PURPLE, E.SPIDER_PURPLE, E.SPIDER_PURPLE), W(E.SPIDER_PURPLE, E.GORDO, E.SPIDER_PURPLE)),
			Boss(Fire, E.MIDDLE_BOSS_GORDO, E.SPIDER_PURPLE, E.SPIDER_PURPLE) } },
		{ "5_4", new[] { A(Bow, W(E.MASKER, E.MASKER, E.MASKER)), A(Bow, W(E.MASKER, E.MASKER, E.MASKER, E.MASKER), W(E.MASKER, E.MASKER, E.MASKER, E.MASKER)),
			Boss(Bow, E.MIDDLE_MASKER, E.MASKER, E.MASKER) } },
		{ "5_5", new[] { A(Thorn, W(E.SKELETON_WARRIOR, E.GOAT, E.SKELETON_ARCHER)), A(BlueFire, W(E.GOAT, E.SPIDER_PURPLE, E.GOAT), W(E.SKELETON_ARCHER, E.GOAT, E.SPIDER_PURPLE)),
			Boss(Bow, E.MIDDLE_BOSS_GOAT, E.GOAT, E.GOAT) } },
		{ "5_6", new[] { A(Fire, W(E.DEADMAN, E.INFERNAL_DOG_RED, E.DEADMAN)), A(Fire, W(E.INFERNAL_DOG, E.DEADMAN, E.SPIDER_PURPLE), W(E.DEADMAN, E.DEADMAN, E.INFERNAL_DOG_RED)),
			Boss(Fire, E.MIDDLE_BOSS_DEADMAN, E.DEADMAN, E.DEADMAN) } },
		{ "5_7", new[] { A(BlueFire, W(E.MASKER, E.SKELETON_ARCHER, E.MASKER)), A(BlueFire, W(E.SKELETON_WARRIOR, E.MASKER, E.BAT_WHITE), W(E.MASKER, E.MASKER, E.SKELETON_ARCHER)),
			Boss(BlueFire, E.MIDDLE_MASKER, E.MASKER, E.SKELETON_WARRIOR) } },
		{ "5_8", new[] { A(Bow, W(E.SKELETON_WARRIOR, E.INFERNAL_DOG_RED, E.SKELETON_ARCHER)), A(Bow, W(E.GOAT, E.SKELETON_WARRIOR, E.SPIDER_PURPLE), W(E.SKELETON_ARCHER, E.GOAT, E.SKELETON_WARRIOR)),
			Boss(Bow, E.MIDDLE_BOSS_SKELETON, E.SKELETON_WARRIOR, E.SKELETON_ARCHER) } },
		{ "5_9", new[] { A(Bow, W(E.MASKER, E.SKELETON_WARRIOR, E.MASKER)), A(Bow, W(E.MASKER, E.MASKER, E.SKELETON_ARCHER), W(E.SKELETON_WARRIOR, E.MASKER, E.MASKER)),
			Boss(Bow, E.CHAMP_BOSS_WIRINOM, E.MASKER, E.MASKER) } },
	};

	/// <summary>The stage's DHEnemyPosManager with its areas, spawn points and trap points, placed on the way.
	/// On stage 9 the last area is the boss's (EPFactory.m_bThisisBossStage: entering it goes straight to the boss).</summary>
	static List<Root> EnemyAreas(int chapter, int stage)
	{
		string scene = "DHChapter" + chapter + "_" + stage;
		Area[] areas = StageAreas[chapter + "_" + stage];
		float yaw = StageYaw(scene) * Mathf.Deg2Rad;
		Vector3 ahead = new Vector3(Mathf.Sin(yaw), 0f, Mathf.Cos(yaw)), right = new Vector3(Mathf.Cos(yaw), 0f, -Mathf.Sin(yaw));
		Root manager = R("EnemyPosManager", typeof(DHEnemyPosManager)).None("PoolManager");
		// The way points: one at each area's centre, whose trigger makes the next one current (WayPointNumber);
		// once an area is clear, auto attack walks to the current one (DHDungeonController.OnAutoAttack).
		Root wayPoints = R("WayPointManager", typeof(WayPointManager));
		var roots = new List<Root> { manager, wayPoints };
		var factories = new string[areas.Length];
		var wayPointNames = new string[areas.Length];
		for (int a = 0; a < areas.Length; a++)
		{
			Area area = areas[a];
			string name = factories[a] = "EnemyArea_" + (a + 1);
			Vector3 centre = HeroStart + ahead * ((scene == "DHChapter1_1" ? TutorialFirstAreaAhead : FirstAreaAhead) + a * AreaStep);
			Root factory = R(name, typeof(EPFactory), typeof(BoxCollider)).Under("EnemyPosManager").At(centre.x, centre.y, centre.z)
				.Set("m_IsTrigger", true).Set("m_Size", new Vector3(AreaSide, AreaHeight, AreaSide))
				.Set("nRepeat", area.Waves.Length).Set("m_bThisisBossStage", area.Boss && stage == 9);
			roots.Add(factory);
			wayPointNames[a] = "WayPoint_" + (a + 1);
			roots.Add(R(wayPointNames[a], typeof(WayPoint), typeof(BoxCollider)).Under("WayPointManager").At(centre.x, centre.y, centre.z)
				.Set("m_IsTrigger", true).Set("m_Size", new Vector3(WayPointSide, AreaHeight, WayPointSide)).Set("WayPointNumber", a + 1));
			int points = area.Waves[0].Length;
			var spawns = new string[points];
			for (int p = 0; p < points; p++)
			{
				spawns[p] = name + "_Spawn_" + (p + 1);
				Vector3 at = centre + ahead * SpawnSlots[p].x + right * SpawnSlots[p].y;
				Root spawn = R(spawns[p], typeof(EFElement)).Under(name).At(at.x, Engine.GroundHeight, at.z).None("PoolManager")
					.Set("m_bIamBoss", area.Boss && p == 0);
				for (int w = 0; w < 3; w++)
					spawn.Set("Type_" + (w + 1), area.Waves[System.Math.Min(w, area.Waves.Length - 1)][p]);
				roots.Add(spawn);
			}
			string trap = name + "_Trap";
			Vector3 trapAt = centre + ahead * TrapSlot.x + right * TrapSlot.y;
			roots.Add(R(trap, typeof(EFElement_Hard)).Under(name).At(trapAt.x, Engine.GroundHeight, trapAt.z).None("PoolManager").Set("m_eEquipOstacle", area.Trap));
			factory.LinkAll("m_EnemyPos", spawns).LinkAll("m_EnemyObtaclePos", trap);
		}
		manager.LinkAll("m_EnemyFactory", factories);
		wayPoints.LinkAll("m_WayPoint", wayPointNames);
		return roots;
	}
}
