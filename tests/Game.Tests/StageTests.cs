using System;
using System.Collections;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The world map, a dungeon stage, its result and the progress it opens (with the stage tutorial and in-game ads).
/// Fights are played with the typed commands (GameRun.Fight: the attack button, the joystick, taps on a talk) through the enemy
/// areas the start builds; the tests of a stage's end as such post the boss's VICTORY_STAGE.
/// </summary>
public class StageTests
{
	// A new player from the first scene: warning, title, lobby (guest "Hero"), intro, town, then the town's world-map
	// popup. Flags given are set in town, as the progress of a player who got that far.
	static string NewPlayerToWorldMap(GameRun run, params string[] flags)
	{
		run.Type("wait 4", "tap", "wait 4", "tap", "wait 6", "click OnGuestLogin", "type m_objlLoginName Hero",
			"click GetLogInNameOK", "wait 1", "click SuccessLogin", "click GotoVilleage", "wait 3");
		for (int i = 0; i < 60 && run.Scene != "DHTown_"; i++)
			run.Type("click OnSkip", "tap", "wait 1");
		foreach (string flag in flags)
			SetBool(run, flag, true);
		return run.Type("wait 2", "click MoveDirectScene DHWorldMap", "wait 3", "show");
	}

	// From the world map into a stage: its start popup, the start, the loader.
	static string Enter(GameRun run, string stage)
	{
		run.Type("click MoveStartPopUp " + stage, "click OnJoinGame");
		for (int i = 0; i < 20 && run.Scene != "DHChapter" + stage; i++)
			run.Type("wait 0.5");
		return run.Type("wait 1", "show");
	}

	static object Find(GameRun run, string type) => run.Call("UnityEngine.Object", "FindObjectOfType", run.Game.GetType(type));

	static object Component(GameRun run, string objectName, string type)
	{
		object go = run.Find(objectName);
		return go.GetType().GetMethod("GetComponent", new[] { typeof(Type) }).Invoke(go, new object[] { run.Game.GetType(type) });
	}

	static object Get(object o, string name)
	{
		for (Type t = o.GetType(); t != null; t = t.BaseType)
		{
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			FieldInfo f = t.GetField(name, all);
			if (f != null)
				return f.GetValue(o);
			PropertyInfo p = t.GetProperty(name, all);
			if (p != null)
				return p.GetValue(o);
		}
		throw new MissingMemberException(name);
	}

	static void Set(object o, string name, object value)
	{
		FieldInfo f = o.GetType().GetField(name);
		MethodInfo cast = f.FieldType.GetMethod("op_Implicit", new[] { value.GetType() });
		f.SetValue(o, cast != null ? cast.Invoke(null, new[] { value }) : value);
	}

	static object Invoke(object o, string method, params object[] args) =>
		o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(o, args);

	// What a script posts through DHNotificationCenter, e.g. a boss's death: Post(run, "OnMessageToPlayer", "eID", "VICTORY_STAGE").
	static void Post(GameRun run, string name, string enumType, string value) => Post(run, name, run.Enum(enumType, value));

	static void Post(GameRun run, string name, object payload)
	{
		run.Post(name, payload);
		run.Type("wait 0.1");
	}

	static object Controller(GameRun run) => Get(run.Game.GetType("DHUIScene").GetField("DungeonManager").GetValue(null), "m_PlayerController");

	// The monsters no longer hurt the hero (the flag of the revival's blink), for the tests of a stage's end as its boss
	// posts it, where a level-1 hero stands among a later stage's monsters.
	static void Untouchable(GameRun run) => Find(run, "DHPlayerManager").GetType().GetField("m_bRevivalDelayTime").SetValue(Find(run, "DHPlayerManager"), true);

	// The boss's death ends the stage (the boss posts VICTORY_STAGE); then the controller's count-down, and on a
	// boss stage the closing talk, tapped through.
	static string Win(GameRun run)
	{
		Untouchable(run);
		Post(run, "OnMessageToPlayer", "eID", "VICTORY_STAGE");
		for (int i = 0; i < 20 && !run.Showing("m_WinPopUp"); i++)
			run.Type("tap", "wait 1");
		return run.Type("wait 1", "show");
	}

	// The result's steps: open the bag, next, the chest's second pocket, leave.
	static string Collect(GameRun run) =>
		run.Type("click OnOpenBag", "wait 3", "click OnNextStep", "wait 1", "click OnTouchItem 1", "wait 2", "click OnExitStageClearRewarBox", "wait 6", "show");

	static void SetBool(GameRun run, string key, bool value) => run.Call("TPlayerPrefs", "SetBool", key, value);

	static bool Bool(GameRun run, string key) => (bool)run.Call("TPlayerPrefs", "GetBool", key, false);

	[Fact]
	public void WorldMapOpensTheStartPopupOfAnOpenStageAndJoiningSpendsAKeyAndLoadsTheStage()
	{
		using (var run = new GameRun())
		{
			string map = NewPlayerToWorldMap(run);
			Assert.Contains("[DHWorldMap]", map);
			Assert.Contains("15/15", map);
			Assert.DoesNotContain("Stage Start", run.Type("click MoveStartPopUp 1_2", "show"));
			string popup = run.Type("click MoveStartPopUp 1_1", "show");
			Assert.Contains("Monsters have broken through the old town gate. Drive them back!", popup);
			Assert.Contains("Stage Start", popup);
			string loader = run.Type("click OnJoinGame", "wait 0.5", "show");
			Assert.Contains("[DHLoaderScene]", loader);
			Assert.Contains("Drag the joystick to move and tap the attack button to fight.", loader);
			Assert.Equal("oldtown_loading", Get(Get(Component(run, "m_LoaderBg", "UITexture"), "mainTexture"), "name"));
			run.Type("wait 5");
			Assert.Equal("DHChapter1_1", run.Scene);
			Assert.Equal(14, run.Int("enterkey"));
			Assert.Equal("DHChapter1_1", run.Str("LastStage"));
			Assert.Equal(1, Get(run.Global, "m_iGameLevel"));
		}
	}

	// A stage's title banner (DHNameOfScene, on a renderer of the stage's scene) follows its chapter: 4_2 is the wasteland's
	// second.
	[Fact]
	public void StageTitleBannerOf4_2IsTheWastelands()
	{
		using (var run = new GameRun())
		{
			NewPlayerToWorldMap(run, "tutor_stage1", "chap_normal_4_2");
			Enter(run, "4_2");
			dynamic banner = Activator.CreateInstance(run.Game.GetType("UnityEngine.GameObject"), "Banner");
			banner.AddComponent(run.Game.GetType("UnityEngine.MeshRenderer"));
			object name = banner.AddComponent(run.Game.GetType("DHNameOfScene"));
			run.Type("wait 0.1");
			Assert.Equal("wasteland_2", Get(Get(Get(name, "m_texMat"), "mainTexture"), "name"));
		}
	}

	[Fact]
	public void StageBuildsHeroAndHudTakesTheButtonsPausesAndADeathOffersTheReviveAdOrTheWayBack()
	{
		using (var run = new GameRun())
		{
			NewPlayerToWorldMap(run, "tutor_stage1");
			string hud = Enter(run, "1_1");
			Assert.Contains("300/300", hud);
			Assert.Contains("100/100", hud);
			Assert.Contains("0/110", hud);
			Assert.DoesNotContain("Stage Clear", hud);
			object dungeon = run.Game.GetType("DHUIScene").GetField("DungeonManager").GetValue(null);
			Assert.Equal("DHChapter1PoolManager", Get(dungeon, "m_PoolManager").GetType().Name);
			Assert.Equal("DHChapter1SoundManager", Get(dungeon, "m_SoundManager").GetType().Name);
			Assert.NotNull(((IList)Get(dungeon, "m_PlayerList"))[0]);

			object hero = Get(Find(run, "DHPlayerManager"), "transform");
			object start = Get(hero, "position");
			run.Type("drag 200 200 300 200");
			Assert.NotEqual(start, Get(hero, "position"));
			run.Type("send m_Attack_Basic OnPress true");
			Assert.Equal("ATTACK_RND", Get(Get(Controller(run), "m_PlayerAnimation"), "m_StateAnim").ToString());
			run.Type("send m_Attack_Basic OnPress false");

			Assert.Contains("Do you want to leave the stage and go back to the world map?", run.Type("key escape", "wait 2", "show"));
			Assert.Equal(0f, run.Call("UnityEngine.Time", "get_timeScale"));
			Assert.DoesNotContain("Do you want to leave", run.Type("key escape", "wait 1", "show"));
			Assert.Equal(1f, run.Call("UnityEngine.Time", "get_timeScale"));
			// The HUD's pause button, and the pause menu's resume button.
			Assert.Contains("Do you want to leave", run.Type("send m_PauseBtn OnPress true", "wait 2", "show"));
			Assert.DoesNotContain("Do you want to leave", run.Type("send ResumeButton OnPress true", "wait 1", "show"));
			Assert.Equal(1f, run.Call("UnityEngine.Time", "get_timeScale"));
			// Resumed while the menu is still opening, the stage runs on.
			run.Type("send m_PauseBtn OnPress true", "send ResumeButton OnPress true", "wait 2");
			Assert.Equal(1f, run.Call("UnityEngine.Time", "get_timeScale"));

			// Up into the first area (past the tutorial's wall), then standing still among its monsters.
			run.Type("drag 200 200 200 300", "drag 200 200 200 300", "drag 200 200 200 300");
			Assert.Contains("\n  * ", run.Type("show"));
			string lost = run.Until(screen => screen.Contains("You have fallen in battle. Do you want to revive?"), 90);
			Assert.Contains("You have fallen in battle. Do you want to revive?", lost);
			Assert.Contains("\n  0/300\n", lost);
			Assert.Equal(1, run.Int("PlayerDie"));
			string revived = run.Type("click OnRewardAds_Button", "wait 3", "show");
			Assert.Contains("300/300", revived);
			Assert.DoesNotContain("You have fallen", revived);

			// Pulled back out of their reach, he is followed: the monsters come back at him, and at the second fall he takes
			// the way back.
			double away, later;
			GameRun.Nearest(run.Type("drag 200 200 200 100", "drag 200 200 200 100", "drag 200 200 200 100", "show"), out away);
			GameRun.Nearest(run.Type("wait 2", "show"), out later);
			Assert.True(away > 2 && later < away, away + " m, then " + later + " m");
			Assert.Contains("You have fallen in battle.", run.Until(screen => screen.Contains("You have fallen in battle."), 90));
			Assert.Contains("[DHWorldMap]", run.Type("click GotoTown", "wait 6", "show"));
			Assert.Equal(2, run.Int("PlayerDie"));
		}
	}

	[Fact]
	public void WinShowsTimeExpAndGoldThenTheBagAndChestGoToTheInventoryAndTheNextStageOpens()
	{
		using (var run = new GameRun())
		{
			NewPlayerToWorldMap(run, "tutor_stage1");
			Enter(run, "1_1");
			// Up the way through the areas, fighting what they send, to the boss's death.
			string result = run.Fight(screen => screen.Contains("Stage Clear") || screen.Contains("You have fallen"));
			Match clear = Regex.Match(result, @"Stage Clear\n  Clear Time\n  \d+ : \d+\n  EXP\n  (\d+)\n  Gold\n  (\d+)\n");
			Assert.True(clear.Success, result);
			// The stage's EXP is what the kills gave the hero (level 2 now, past the 110 of level 1); its gold, the coins
			// they dropped and he picked up.
			int exp = int.Parse(clear.Groups[1].Value), gold = int.Parse(clear.Groups[2].Value);
			Assert.Equal(2, run.Int("p_lv_0"));
			Assert.Contains("\n  " + (exp - 110) + "/240\n", result);
			Assert.True(gold > 0);
			Assert.Equal(11, run.Int("Reachchpter"));
			Assert.Equal(1, run.Int("ms_all_2_0"));	// the daily stage-clear mission counts it

			Assert.Contains("Gold Reward", run.Type("click OnOpenBag", "wait 3", "show"));
			Assert.Contains("Gold\n  " + 2 * gold + "\n", run.Type("click OnGoldReward", "wait 3", "show"));
			Assert.Contains("Choose one treasure chest!", run.Type("click OnNextStep", "wait 1", "show"));
			int bag = (int)Invoke(run.Global, "GetTotlaSlotCount");
			run.Type("click OnTouchItem 1", "wait 2");
			Assert.Equal(bag + 1, (int)Invoke(run.Global, "GetTotlaSlotCount"));
			Assert.Equal(2 * gold, run.Int("mygold"));
			Assert.Contains("[DHWorldMap]", run.Type("click OnExitStageClearRewarBox", "wait 6", "show"));
			Assert.True(Bool(run, "chap_normal_1_2"));
			Assert.False(Bool(run, "chap_normal_1_3"));
			Assert.Contains("Stage Start", run.Type("click MoveStartPopUp 1_2", "show"));
		}
	}

	// Hard mode's moving fire (1_4's first area) chases the hero and, once it has touched him, steps about him: it stays
	// by him where he stands, some 12 m up the way.
	[Fact]
	public void HardModesMovingFireStaysByTheHeroItHasTouched()
	{
		using (var run = new GameRun())
		{
			NewPlayerToWorldMap(run, "tutor_stage1", "chap_hard_1_4", "hardmode");
			Enter(run, "1_4");
			Untouchable(run);
			for (int i = 0; i < 6; i++)
				run.Type("drag 200 200 200 300", "wait 0.5");
			for (int i = 0; i < 30; i++)
			{
				run.Type("wait 0.5");
				dynamic fire = ((dynamic)Find(run, "DHMoveFireAI")).transform.position, hero = ((dynamic)run.Find("Player(Clone)")).transform.position;
				Assert.InRange(Math.Sqrt((fire.x - hero.x) * (fire.x - hero.x) + (fire.z - hero.z) * (fire.z - hero.z)), 0, 3);
			}
		}
	}

	// Monsters that came at the hero and struck follow him when he steps out of their reach: 1_3's bats, 3_7's goats
	// (standing still brings the first area's wave).
	[Theory]
	[InlineData("1_3")]
	[InlineData("3_7")]
	public void MonstersThatStruckFollowTheHeroWhoStepsAway(string stage)
	{
		using (var run = new GameRun())
		{
			NewPlayerToWorldMap(run, "tutor_stage1", "chap_normal_" + stage);
			Enter(run, stage);
			Untouchable(run);
			double near, away, later;
			GameRun.Nearest(run.Type("wait 6", "show"), out near);
			GameRun.Nearest(run.Type("drag 200 200 200 100", "drag 200 200 200 100", "drag 200 200 200 100", "show"), out away);
			GameRun.Nearest(run.Type("wait 2", "show"), out later);
			Assert.True(near < 2 && away > 2 && later < away, near + " m, " + away + " m, then " + later + " m");
		}
	}

	// So does 1_4's middle boss, the skeleton warrior of the last area, met after its talk.
	[Fact]
	public void MiddleBossThatStruckFollowsTheHeroWhoStepsAway()
	{
		using (var run = new GameRun())
		{
			NewPlayerToWorldMap(run, "tutor_stage1", "chap_normal_1_4");
			Enter(run, "1_4");
			Untouchable(run);
			string screen = run.Fight(s => s.Contains("E_MiddleBoss_Skel_Warrior"));
			Func<string, Match> boss = s => Regex.Match(s, @"E_MiddleBoss_Skel_Warrior HP \S+, (\d+\.\d) m, (drag 200 200 -?\d+ -?\d+)");
			for (int i = 0; i < 40 && !(boss(screen).Success && double.Parse(boss(screen).Groups[1].Value) < 1.5); i++)
				screen = run.Type(screen.Contains("Touch the screen") ? "tap" : boss(screen).Groups[2].Value, "wait 0.5", "show");
			run.Type("wait 3");
			double away = double.Parse(boss(run.Type("drag 200 200 200 100", "drag 200 200 200 100", "drag 200 200 200 100", "show")).Groups[1].Value);
			double later = double.Parse(boss(run.Type("wait 2", "show")).Groups[1].Value);
			Assert.True(away > 2 && later < away, away + " m, then " + later + " m");
		}
	}

	// A stage cleared before offers auto attack: the hero fights what comes and walks the way points from area to area.
	[Fact]
	public void AutoAttackOnAClearedStageWalksTheWayAndWins()
	{
		using (var run = new GameRun())
		{
			NewPlayerToWorldMap(run, "tutor_stage1");
			run.SetInt("max_normal_score1_1", 1);
			Enter(run, "1_1");
			run.Type("send m_AutoAttackBtn OnPress true");
			Assert.Contains("Stage Clear", run.Until(screen => screen.Contains("Stage Clear"), 120));
		}
	}

	// The monsters' deaths leave the stage's pool (whence its monsters, spawns and hit effects come) to the rest of the
	// stage: 1_5's bombs, Gordos and middle Gordo fall, and the pool the stage was built with stands to its end.
	[Fact]
	public void MonstersFallingLeaveTheStagesPoolToTheRest()
	{
		using (var run = new GameRun())
		{
			NewPlayerToWorldMap(run, "tutor_stage1", "chap_normal_1_5");
			Enter(run, "1_5");
			object pool = Get(run.Game.GetType("DHUIScene").GetField("DungeonManager").GetValue(null), "m_PoolManager");
			Untouchable(run);
			Assert.Contains("Stage Clear", run.Fight(screen => screen.Contains("Stage Clear")));
			Assert.True((bool)run.Call("UnityEngine.Object", "op_Implicit", pool));
		}
	}

	// The hero falls in unlimited mode and takes the revive: the mode goes on and ends, and kills fill the rage gauge again
	// (1_1 has the tutorial's UI manager, also once the tutorial is done).
	[Theory]
	[InlineData("1_1", "DHUITutorialManger")]
	[InlineData("1_2", "DHUIManager")]
	public void UnlimitedModeCutByAFallGoesOnAfterTheReviveAndEndsThenKillsFillTheGaugeAgain(string stage, string ui)
	{
		using (var run = new GameRun())
		{
			NewPlayerToWorldMap(run, "tutor_stage1", "chap_normal_1_2");
			Enter(run, stage);
			// Up to the first monsters, the rage gauge set one kill short of full (four kills' worth); the kill fills it,
			// which starts unlimited mode. Then his HP set to 1 (the mode cuts the monsters' blows to a tenth) and a blow of
			// the area's other monsters fells him.
			run.Fight(screen => screen.Contains("\n  * "));
			dynamic gauge = Get(Find(run, ui), "m_MonsterSlider");
			gauge.value = 0.8f;
			run.Fight(screen => (bool)Get(run.Global, "m_bInvincibleState"));
			var heroes = (Array)Get(run.Global, "g_CharactorInfo");
			object hero = heroes.GetValue(0);
			Set(hero, "fHP", 1f);
			heroes.SetValue(hero, 0);
			Assert.Contains("Do you want to revive?", run.Until(screen => screen.Contains("Do you want to revive?"), 10));
			// The revive goes on with the mode, which ends after its 12 s; then a kill adds to the gauge.
			run.Type("click OnRewardAds_Button", "wait 3");
			Assert.True((bool)Get(run.Global, "m_bInvincibleState"));
			run.Type("wait 12");
			Assert.False((bool)Get(run.Global, "m_bInvincibleState"));
			Assert.Equal(0f, (float)gauge.value);
			run.Fight(screen => (float)gauge.value > 0f, 100);
			Assert.True((float)gauge.value > 0f);
		}
	}

	[Fact]
	public void ClearingStage5_9GoesToModeClearWhichOpensHardMode()
	{
		using (var run = new GameRun())
		{
			NewPlayerToWorldMap(run, "tutor_stage1", "chap_normal_5_9");
			Enter(run, "5_9");
			Assert.Equal("DHChapter5_9", run.Scene);
			Assert.Contains("Stage Clear", Win(run));
			Assert.Contains("TouchScreen", Collect(run));
			Assert.Equal("ModeClearScene", run.Scene);
			Assert.True(Bool(run, "hardmode_open"));
			Assert.True(Bool(run, "ExplpreModeOpen"));	// the explore-mode achievement's flag
			run.Type("wait 1", "tap", "wait 4");
			Assert.Equal("DHWorldMap", run.Scene);
			Assert.NotNull(run.Find("m_HARDMODE_CHECK_BOX"));
			Assert.True(Bool(run, "chap_hard_1_1"));
			// The hard tab chooses hard mode; its first stage is the sixth chapter's level.
			run.Type("send m_HardModeObject OnClick");
			Assert.True(Bool(run, "hardmode"));
			Enter(run, "1_1");
			Assert.Equal(6, run.Int("cur_chap_normal"));
		}
	}

	[Fact]
	public void StageOneTutorialRunsForANewPlayerAndIsMarkedDoneAtItsEnd()
	{
		using (var run = new GameRun())
		{
			NewPlayerToWorldMap(run);
			Assert.Contains("Sara: Welcome to the dungeon, hero.", Enter(run, "1_1"));
			run.Type("tap", "wait 1");
			// The camera's clip plays (its last key frame lets the talk go on), then the lines up to the joystick.
			run.Type("wait 1", "tap", "wait 1", "tap", "wait 1");
			Assert.Contains("Drag the joystick", run.Type("show"));
			Assert.Contains("Touch the attack button", run.Type("drag 200 200 300 200", "wait 1", "tap", "wait 1", "show"));
			Assert.Contains("The wall has opened.", run.Type("click OnBaseAttak", "wait 1", "show"));
			Assert.Contains("Defeat the monsters ahead of you!", run.Type("tap", "wait 1", "show"));
			// Up to the monsters: the first to come near opens the tremor step (the monsters wait meanwhile).
			Assert.Contains("Touch the Land Tremor button!", run.Fight(screen => screen.Contains("Land Tremor button")));
			run.Type("send m_Attack_LandTremor OnPress true", "send m_Attack_LandTremor OnPress false", "wait 1");
			// The talk stood the hero still (the drag it cut short let go): he is still beside the monster.
			double distance;
			GameRun.Nearest(run.Type("tap", "wait 1", "tap", "wait 1", "tap", "wait 1", "tap", "wait 1", "show"), out distance);
			Assert.InRange(distance, 0, 2);
			Assert.False(Bool(run, "tutor_stage1"));
			// The fifth kill fills the rage gauge: the talk of the unlimited mode, which waits for a touch of the screen.
			Assert.Contains("Look! Your rage gauge is full.", run.Fight(screen => screen.Contains("rage gauge is full")));
			Assert.Contains("Touch the glowing button", run.Fight(screen => screen.Contains("glowing")));
			Assert.False(Bool(run, "tutor_stage1"));
			Assert.Contains("That is all you need to know.", run.Fight(screen => screen.Contains("That is all")));
			run.Fight(screen => Bool(run, "tutor_stage1"), 10);
			Assert.True(Bool(run, "tutor_stage1"));
		}
	}

	// The touch of the glowing button goes on to the talk's next line ("Amazing!"), not past it.
	[Fact]
	public void StageOneTutorialTalksOnAfterTheGlowingButtonIsTouched()
	{
		using (var run = new GameRun())
		{
			NewPlayerToWorldMap(run);
			Enter(run, "1_1");
			run.Type("tap", "wait 1", "wait 1", "tap", "wait 1", "tap", "wait 1", "drag 200 200 300 200", "wait 1", "tap", "wait 1",
				"click OnBaseAttak", "wait 1", "tap", "wait 1");
			run.Fight(screen => screen.Contains("Land Tremor button"));
			run.Type("send m_Attack_LandTremor OnPress true", "send m_Attack_LandTremor OnPress false", "wait 1",
				"tap", "wait 1", "tap", "wait 1", "tap", "wait 1", "tap", "wait 1");
			Assert.Contains("Touch the glowing button to unleash unlimited mode!", run.Fight(screen => screen.Contains("glowing")));
			string touched = run.Type("wait 1", "send m_BackGroundTrans OnPress true", "send m_BackGroundTrans OnPress false", "wait 1", "show");
			Assert.Contains("Sara: Amazing! Defeat every monster while the power lasts.", touched);
			Assert.DoesNotContain("glowing", touched);
		}
	}

	[Fact]
	public void WorldMapAdGivesTheFreeBoostsAndReportsIt()
	{
		using (var run = new GameRun())
		{
			NewPlayerToWorldMap(run);
			run.Type("click MoveStartPopUp 1_1", "click OnRewardAds_Button", "wait 3");
			foreach (string boost in new[] { "g_bCheckAtk10Up", "g_bCheckDef10Up", "g_bCheckExpx2" })
				Assert.True((bool)Get(run.Global, boost), boost);
			Assert.Equal(0, run.Int("mygold"));
			var log = run.ServerLog;
			Assert.Contains(log, line => line.StartsWith("AddFreeItem_Ads.php") && line.Contains("ads_number=4"));
		}
	}

	[Fact]
	public void ClearTimeGivesTheGradeAndOnlyABetterGradeOrTimeIsKept()
	{
		using (var run = new GameRun())
		{
			NewPlayerToWorldMap(run, "tutor_stage1");
			var cases = new[] { (136, "score_c", 1, 1), (135, "score_b", 2, 2), (76, "score_b", 2, 2), (75, "score_a", 3, 3),
				(46, "score_a", 3, 3), (45, "score_s", 4, 4), (136, "score_c", 1, 4) };
			foreach ((int seconds, string grade, int score, int best) in cases)
			{
				Enter(run, "1_1");
				while ((int)run.Call("DHGameTimer", "GetTotalTime") < seconds)
					run.Type("wait 0.1");
				Win(run);
				Assert.Equal(grade, Get(Get(Find(run, "UIGameResult"), "m_LevelOfClear"), "spriteName"));
				Assert.Equal(score, run.Int("curr_normal_score1_1"));
				Assert.Equal(best, run.Int("max_normal_score1_1"));
				Collect(run);
			}
			Assert.Equal(45, run.Int("best_second"));
		}
	}

	[Fact]
	public void KillsAddTheirExpAndLevelUpOnlyPastTheNeedCarryingTheRestAndOneMoreCostsFiveGems()
	{
		using (var run = new GameRun())
		{
			NewPlayerToWorldMap(run, "tutor_stage1");
			Enter(run, "1_1");
			// Up into the first area; the hero's EXP set just short of level 2 by what its skeleton is worth (his stats
			// are a struct in an array: set the copy, put it back).
			run.Type("drag 200 200 200 300", "drag 200 200 200 300", "drag 200 200 200 300", "wait 1");
			int worth = (int)Get(Find(run, "EnemyAIBase"), "iEnemyExpToPlayer");
			var heroes = (Array)Get(run.Global, "g_CharactorInfo");
			object hero = heroes.GetValue(0);
			Set(hero, "iEXP", 110 - worth);
			heroes.SetValue(hero, 0);
			string killed = run.Fight(screen => (int)Get(run.Global, "InGameTempExp") >= worth);
			Assert.Contains("110/110", killed);
			Assert.DoesNotContain("300/300", killed);
			string levelled = run.Fight(screen => (int)Get(run.Global, "InGameTempExp") >= 2 * worth);
			Assert.Contains(worth + "/240", levelled);
			Assert.Equal(2, run.Int("p_lv_0"));
			Assert.Contains("EXP\n  " + 2 * worth + "\n", Win(run));

			run.Type("click OnOpenBag", "wait 3", "click OnNextStep", "wait 1", "click OnTouchItem 0", "wait 2");
			Assert.Contains("You do not have enough gems. / Go to the item shop?", run.Type("click OnOneMore", "show"));
			Assert.Equal(3, run.Int("mygem"));
			run.SetInt("mygem", 6);
			Assert.Contains("Choose one treasure chest!", run.Type("click OnCancelToGoShop", "click OnOneMore", "show"));
			Assert.Equal(1, run.Int("mygem"));
		}
	}

	[Theory]
	[InlineData("1_9", "chap_normal_1_9", "chap_normal_2_1")]
	[InlineData("1_1", "chap_hard_1_1 hardmode", "chap_hard_1_2")]
	public void WinningAStageOpensTheNextOneOfItsMode(string stage, string open, string next)
	{
		using (var run = new GameRun())
		{
			NewPlayerToWorldMap(run, ("tutor_stage1 " + open).Split(' '));
			Enter(run, stage);
			Assert.False(Bool(run, next));
			Win(run);
			Assert.True(Bool(run, next));
			Collect(run);
			Assert.Contains("Stage Start", run.Type("click MoveStartPopUp " + next.Substring(next.Length - 3), "show"));
		}
	}

	[Theory]
	[InlineData("DHChapter1_1", false, 1, 1, "chap_normal_1_2", "SINGLE")]
	[InlineData("DHChapter3_4", true, 67, 8, "chap_hard_3_5", "SINGLE")]
	[InlineData("DHChapter5_9", false, 45, 5, "chap_hard_1_1", "STAGE_BOSS")]
	[InlineData("DHChapter5_9", true, 90, 10, "chap_hard_6_10", "STAGE_BOSS")]
	public void StageLevelsAndSavedChaptersOfHardModeCountOnFromNormal(string scene, bool hard, int level, int chapter, string next, string mode)
	{
		using (var run = new GameRun())
		{
			Set(run.Global, "m_bHardMode", hard);
			run.Call("DHGameLevelInfo", "SetGameMode", scene);
			Assert.Equal(level, Get(run.Global, "m_iGameLevel"));
			Assert.Equal(chapter, run.Int("cur_chap_normal"));
			Assert.Equal(scene[scene.Length - 1] - '0', run.Int("cur_stag_normal"));
			Assert.Equal(next, Get(run.Global, "m_NextChapterOpenName"));
			Assert.Equal(mode, Get(run.Global, "g_eGameMode").ToString());
		}
	}

	[Theory]
	[InlineData("key", "You have no soul keys. / Go to the item shop?")]
	[InlineData("bag", "Your inventory is full. / Sell some equipment first.")]
	public void WithoutAKeyOrWithAFullBagTheStageDoesNotStartButPrompts(string lack, string prompt)
	{
		using (var run = new GameRun())
		{
			NewPlayerToWorldMap(run);
			if (lack == "key")
				run.SetInt("enterkey", 0);
			else
			{
				var weapons = (IList)Get(((Array)Get(run.Global, "g_Aquired_SlotList")).GetValue(0), "SlotPartItem_WP");
				while ((int)Invoke(run.Global, "GetTotlaSlotCount") < 25)
					weapons.Add(run.Call("DHUtility", "OnCreateBasicPartsItem", 1, run.Enum("eParts", "WEAPON"), false, false));
			}
			string map = run.Type("click MoveStartPopUp 1_1", "show");
			Assert.Contains(prompt, map);
			Assert.DoesNotContain("Stage Start", map);
		}
	}
}
