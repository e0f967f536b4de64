using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Rankings, boss raid, explore mode, time attack.</summary>
public class ModesTests
{
	static Dictionary<string, IDictionary<string, string>> Store(GameRun run, string field) =>
		(Dictionary<string, IDictionary<string, string>>)run.ServerField(field).GetValue(null);

	/// <summary>Another player's record on the server, as the game's own upload form would put it there.</summary>
	static void Record(GameRun run, string store, string name, params (string key, int value)[] fields)
	{
		var form = new Dictionary<string, string> { { "name", name }, { "country_code", "KOR" } };
		foreach (var (key, value) in fields)
			form[key] = value.ToString();
		Store(run, store)[name] = form;
	}

	/// <summary>A player Hero who has cleared chapter 1 (boss raid, time attack) and 5 (explore), and the
	/// town tutorial, comes back: title, lobby, Play, the town.</summary>
	static void ToTown(GameRun run, params string[] prefs)
	{
		run.Type("wait 4", "tap", "wait 4");
		run.SetStr("PlayerName", "Hero");
		foreach (string key in new[] { "tutor_Intro", "tutor_town", "curr_normal_score1_9", "curr_normal_score5_9", "max_normal_score1_9" }.Concat(prefs))
			run.SetInt(key, 1);
		run.Type("tap", "wait 6", "click GotoVilleage", "wait 8");
		Assert.Equal("DHTown_", run.Scene);
	}

	/// <summary>The same player coming back to the game at that level with the gear of the last zone (weapon, armour,
	/// shield and helmet 899 of the item tables): the prefs are saved, the game started again, Play, the town (the
	/// start reads the level and gear of a returning player).</summary>
	static GameRun Veteran(int level, params string[] prefs)
	{
		string dir;
		using (var first = new GameRun())
		{
			ToTown(first, prefs);
			first.SetInt("p_lv_0", level);
			foreach (string part in new[] { "WP", "PT", "SD", "HM" })
				first.SetInt("W_" + part + "_Index", 899);
			foreach (var (key, value) in new[] { ("W_WP_Atk", 454f), ("W_PT_Def", 272.4f), ("W_PT_HPAdd", 1816f), ("W_SD_Def", 272.4f),
				("W_SD_HPAdd", 908f), ("W_HM_Def", 181.6f), ("W_HM_HPAdd", 1362f) })
				first.Call("TPlayerPrefs", "SetFloat", key, value);
			dir = first.DataDir;
		}
		var run = new GameRun(dir);
		run.Type(GameRun.ReturningToTown);
		Assert.Equal("DHTown_", run.Scene);
		return run;
	}

	// ---------------- rankings ----------------

	[Fact]
	public void RankListFromTheServerMyRankPagingAndAVisit()
	{
		using (var run = new GameRun())
		{
			ToTown(run);
			Record(run, "WorldRanks", "Alice", ("best_chp", 34), ("best_second", 125), ("player_lv", 20), ("atk_score", 500), ("def_score", 300), ("wp_lv", 12));
			foreach (string name in new[] { "Bob", "Carl", "Dora", "Emil" })
				Record(run, "WorldRanks", name, ("best_chp", 11), ("atk_score", 10));
			// Leaving the list for town saves the player's own rank (SaveScoreWorldRank); the second visit lists both.
			run.Type("click OnGotoFriend", "wait 6", "click onExitRankView", "wait 6", "click OnGotoFriend", "wait 6");
			string list = run.Type("show");
			Assert.Contains("[DHRankScene]", list);
			Assert.Contains("Alice", list);
			Assert.Contains("Max Chapter    3-4", list);
			Assert.Contains("02 : 05", list);
			Assert.Contains("Hero", list);
			Assert.Equal("6", run.Str("rank_me"));
			Assert.Contains("(1/2)", list);
			Assert.Contains("(2/2)", run.Type("click OnRightArrow", "click OnRightArrow", "show"));
			Assert.Contains("(1/2)", run.Type("click OnLeftArrow", "show"));
			string visit = run.Type("click OnVisit 0", "click OnSlot_WP", "show");
			Assert.DoesNotContain("Visit", visit);
			Assert.Contains("Lv.[ffffff]   20", visit);
			Assert.Contains("Bronze Sword", visit);
			Assert.DoesNotContain("Bronze Sword", run.Type("click OnExitPopup", "show"));
			run.Type("click OnExitFriendView", "click onExitRankView", "wait 6");
			Assert.Equal("DHTown_", run.Scene);
		}
	}

	[Fact]
	public void OfflineTheRankListComesFromTheCacheWithoutPlayersOfNoAttack()
	{
		using (var run = new GameRun())
		{
			ToTown(run);
			Record(run, "WorldRanks", "Alice", ("best_chp", 34), ("atk_score", 500));
			Record(run, "WorldRanks", "Bob", ("best_chp", 21), ("atk_score", 0));
			string online = run.Type("click OnGotoFriend", "wait 6", "show");
			Assert.Contains("Alice", online);
			Assert.Contains("Bob", online);
			run.Type("click onExitRankView", "wait 6");
			run.ServerField("Host").SetValue(null, "unreachable.example");
			string offline = run.Type("click OnGotoFriend", "wait 8", "show");
			Assert.Contains("Alice", offline);
			Assert.DoesNotContain("Bob", offline);
		}
	}

	// ---------------- boss raid ----------------

	static int Count(GameRun run, string name) =>
		((IEnumerable)run.Call("UnityEngine.Object", "FindObjectsOfType", run.Game.GetType("UnityEngine.GameObject")))
			.Cast<object>().Count(go => ((dynamic)go).name == name);

	[Fact]
	public void RaidPicksAStageAndTwoAlliesWinsItsRewardsAndWaitsOutTheCooldown()
	{
		using (var run = Veteran(10, "max_normal_score2_9"))
		{
			string stages = run.Type("click OnBossRaid", "click OnJoinGame", "wait 6", "show");
			Assert.Equal("DHBossRaidLobby", run.Scene);
			Assert.Contains("Armor /  (C~B)Reward", stages);
			string allies = run.Type("send m_objButton#2 OnClick", "wait 1", "show");
			Assert.Equal(2, run.Global.g_BossStageIndex);
			Assert.Contains("(10)", allies);
			Assert.Contains("Not enough party members", run.Type("send BossRaidElement(Clone)#1 OnClick", "click OnGotoBossRaid", "show"));
			run.Type("click OnExiPopup", "send BossRaidElement(Clone)#3 OnClick", "click OnGotoBossRaid", "wait 6");
			Assert.Equal("DHBossRaid1_2", run.Scene);
			// The boss has come out of the raid's area at the heroes' start: it sets the level of stage 2's boss.
			Assert.Equal(502, run.Global.m_iGameLevel);
			Assert.Equal(2, run.Global.PlayerLists.Count);

			// The hero fights on auto attack beside the allies; the boss's death ends the raid with a win: two table
			// rewards (armour, grade B, +100 for stage 2), three consumables.
			run.Type("send m_AutoAttackBtn OnPress true", "send m_AutoAttackBtn OnPress false");
			run.Until(screen => run.Showing("m_WinPopUp"), 60);
			string won = run.Type("show");
			Assert.Contains("Stage Clear", won);
			Assert.DoesNotContain("Boss Raid Failed", won);	// the closed result popup's labels
			var rewards = ((IEnumerable)run.Global.fMountOfExpArr).Cast<dynamic>().ToList();
			Assert.Equal(5, rewards.Count);
			Assert.All(rewards.Take(2), item => Assert.InRange((int)item.Item_Index, 126, 150));
			Assert.Equal(3, run.Int("h_potion") + run.Int("m_potion") + run.Int("mystone"));
			Assert.Equal(600, run.Int("BossRaidLimitTime"));
			int bag = BagCount(run);
			run.Type("click OnNextStep", "wait 6");
			Assert.Equal(bag + 2, BagCount(run));
			Assert.Equal("DHTown_", run.Scene);

			run.Type("wait 10", "click OnBossRaid");
			Assert.False(run.Showing("TownJoinGame"));
			Assert.InRange(run.Int("BossRaidLimitTime"), 500, 595);
			// The win counts once in the missions (boss raid, monthly: 1/50) and the leaderboard.
			Assert.Equal(1, run.Int("ms_all_80_0"));
			Assert.Contains("Reward(1/50)", run.Type("click GotoMissionNav", "wait 10", "show"));
			Assert.Contains("Leaderboard: YOUR_LEADERBOARD_ID_BOSS_RAID - 1", PersistenceTests.LogOf(run, "click OnExitMissionList", "click OnLeaderBoard"));
		}
	}

	[Fact]
	public void ARaidIsLostWhenTheHeroFallsAndItsExitLeadsToTownWithTheCooldown()
	{
		using (var run = new GameRun())
		{
			ToTown(run, "max_normal_score10_9");
			run.Type("click OnBossRaid", "click OnJoinGame", "wait 6", "send m_objButton#2 OnClick", "wait 1",
				"send BossRaidElement(Clone)#1 OnClick", "send BossRaidElement(Clone)#3 OnClick", "click OnGotoBossRaid", "wait 6");
			Assert.Equal("DHBossRaid2_5", run.Scene);
			// The last raid (the second open button), far above the party: its champion outlasts the level-1 allies, which
			// fight beside the hero and would win the first raid. The hero (level 1) walks up to the boss whenever it is
			// out of its reach, and does not fight back: it beats him down, and the camera's zoom on him posts the loss.
			for (int i = 0; i < 60 && !run.Showing("m_LoseBossRaidPopUp"); i++)
			{
				double distance;
				string drag = GameRun.Nearest(run.Type("show"), out distance);
				if (drag != null && distance > 2)
					run.Type(drag);
				run.Type("wait 1");
			}
			Assert.Contains("Boss Raid Failed", run.Type("show"));
			Assert.Equal(0, run.Int("BossRaidLimitTime"));
			run.Type("click GotoTown", "wait 6");
			Assert.Equal("DHTown_", run.Scene);
			Assert.InRange(run.Int("BossRaidLimitTime"), 500, 595);
		}
	}

	static int BagCount(GameRun run)
	{
		dynamic slot = run.Global.g_Aquired_SlotList[0];
		return new IList[] { slot.SlotPartItem_Helmet, slot.SlotPartItem_Soulder, slot.SlotPartItem_Pants, slot.SlotPartItem_WP,
			slot.SlotPartItem_Shield, slot.SlotPartItem_Foot, slot.SlotPartItem_Ring, slot.SlotPartItem_Necklare, slot.SlotPartItem_Wing }
			.Sum(list => list.Count);
	}

	[Fact]
	public void OnlyStagesWhoseChapterBossIsBeatenCanBeAttacked()
	{
		using (var run = new GameRun())
		{
			ToTown(run, "max_normal_score3_9");
			run.Type("click OnBossRaid", "click OnJoinGame", "wait 6");
			Assert.Equal(10, Count(run, "BossRaid_Element(Clone)"));
			Assert.Equal(2, Count(run, "m_objButton"));
			Assert.Equal(8, Count(run, "m_objLock"));
			run.Type("send m_objButton#2 OnClick");
			Assert.Equal(3, run.Global.g_BossStageIndex);
		}
	}

	// ---------------- explore mode ----------------

	/// <summary>From town to the explore lobby, its step list, the step, and into the run.</summary>
	static void ExploreStep(GameRun run, int step)
	{
		run.Type("click OnExpore", "click OnJoinGame", "wait 6", "click OnGotoExploreList", "wait 1");
		Assert.Contains("Select Level", run.Type("click OnSelectLv " + step, "show"));
		run.Type("click OnGotoExplore", "wait 6");
	}

	[Fact]
	public void ExploreLobbyListsRanksVisitsAPlayerAndARunWonByPlaySendsItsRecord()
	{
		using (var run = Veteran(40))
		{
			Record(run, "ExploreRanks", "Alice", ("hm_lv", 10), ("player_lv", 25), ("cleartime", 3725), ("chpter", 7), ("wp_lv", 12));
			string lobby = run.Type("click OnExpore", "click OnJoinGame", "wait 6", "show");
			Assert.Contains("[ExploreModeLobby]", lobby);
			Assert.Contains("Alice", lobby);
			Assert.Contains("01:02:05", lobby);
			Assert.Contains("Lv.25", lobby);
			string visit = run.Type("click OnShowPlayer Alice", "wait 2", "show");
			Assert.DoesNotContain("01:02:05", visit);
			Assert.Contains("Alice", visit);
			run.Type("click OnExitFriendView", "click OnGotoTown", "wait 6");

			ExploreStep(run, 1);
			Assert.StartsWith("DHChapter", run.Scene);
			Assert.Equal(1, run.Int("ExploreLv"));
			Assert.Equal(44, run.Global.m_iGameLevel);
			Assert.Equal(1, run.Int("ExplodeWorking"));
			Assert.Contains("/25", run.Type("show"));
			// The hero clears the stage's areas (the stage is won: its portal opens and leads to another random
			// stage) until 25 monsters have fallen; then the run's boss comes, and its fall wins the run.
			// The first portal's jump is set as the next test sets it: the rolled route meets the deadman champion, whom Fight's rule cannot fell.
			int steps = 0;
			run.Fight(screen => { steps++; return run.Showing("DHRndDungeonPortal") && ((dynamic)run.Find("DHRndDungeonPortal")).GetComponent("DHRndDungeonPortal").m_Portal.activeSelf; });
			object portal = ((dynamic)run.Find("DHRndDungeonPortal")).GetComponent("DHRndDungeonPortal");
			portal.GetType().GetMethod("MoveScene", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
				null, new[] { typeof(string) }, null).Invoke(portal, new object[] { "DHChapter5_1" });
			run.Type("wait 6");
			string won = run.Fight(screen => screen.Contains("Stage Clear") || screen.Contains("Boss Raid Failed"), 401 - steps);
			Assert.Contains("Stage Clear", won);
			Assert.Contains("25/25", won);
			run.Type("wait 1", "click OnNextStep", "wait 6");
			Assert.Equal("DHTown_", run.Scene);
			Assert.Equal("1", Store(run, "ExploreRanks")["Hero"]["chpter"]);
			Assert.Equal(1, run.Int("ExploreLv_Last"));
			// The win counts once in the missions (explore, monthly: 1/10) and the leaderboard.
			Assert.Equal(1, run.Int("ms_all_96_0"));
			Assert.Contains("Reward(1/10)", run.Type("click GotoMissionNav", "wait 10", "show"));
			Assert.Contains("Leaderboard: YOUR_LEADERBOARD_ID_EXPLORE - 1", PersistenceTests.LogOf(run, "click OnExitMissionList", "click OnLeaderBoard"));
			string again = run.Type("click OnExpore", "click OnJoinGame", "wait 6", "show");
			Assert.Contains("Hero", again);
		}
	}

	[Fact]
	public void AnExploreRunLedToAChaptersBossStageStaysAnExploreRun()
	{
		using (var run = new GameRun())
		{
			ToTown(run);
			ExploreStep(run, 1);
			// The random portal's jump (DHExploreDungeon rolls stages 1 to 9) to the Butcher twins' stage.
			object portal = ((dynamic)run.Find("DHRndDungeonPortal")).GetComponent("DHRndDungeonPortal");
			portal.GetType().GetMethod("MoveScene", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
				null, new[] { typeof(string) }, null).Invoke(portal, new object[] { "DHChapter2_9" });
			run.Type("wait 6");
			Assert.Equal("DHChapter2_9", run.Scene);
			Assert.Contains("/25", run.Type("show"));
			Assert.True(run.Showing("DHRndDungeonPortal"));
		}
	}

	[Theory]
	[InlineData(2, 4, 999999, 726, 775, true)]   // third run: grade A; same step, shorter time: sent
	[InlineData(5, 4, 0, 726, 799, false)]       // sixth run: grade S; same step, longer time: not sent
	[InlineData(0, 5, 0, 701, 750, false)]       // first run: grade C weapon and shield; a lower step than the best: not sent
	public void ExploreRewardsGrowWithRunsAndOnlyABetterRecordIsSent(int runs, int lastStep, int lastTime, int min, int max, bool sent)
	{
		using (var run = new GameRun())
		{
			ToTown(run);
			run.SetInt("adven_cnt", runs);
			run.SetInt("ExploreLv_Last", lastStep);
			run.SetInt("ExClearTime", lastTime);
			ExploreStep(run, 4);
			Assert.Equal(runs + 1, run.Int("adven_cnt"));
			run.Post("OnSwitchWinLose", run.Enum("eGameResult", "EXPLORE_MODE_WIN"));
			run.Type("wait 1");
			var rewards = ((IEnumerable)run.Global.fMountOfExpArr).Cast<dynamic>().ToList();
			Assert.Equal(new[] { "WEAPON", "SHIELD" }, rewards.Take(2).Select(item => (string)item.InPart.ToString()));
			Assert.All(rewards.Take(2), item => Assert.InRange((int)item.Item_Index, min, max));
			Assert.Equal(sent, Store(run, "ExploreRanks").ContainsKey("Hero"));
		}
	}

	// ---------------- time attack ----------------

	static int Accessories(GameRun run)
	{
		dynamic slot = run.Global.g_Aquired_SlotList[0];
		return slot.SlotPartItem_Ring.Count + slot.SlotPartItem_Necklare.Count;
	}

	/// <summary>From town to the time attack's lobby, level 3, and the run's 4-second count.</summary>
	static void TimeAttackLevel3(GameRun run)
	{
		run.Type("click OnTimeAttack", "click OnJoinGame", "wait 6", "click OnGotoCrackOfTime", "wait 1");
		Assert.Contains("Time Attack", run.Type("show"));
		run.Type("click OnSelectLv 3", "click OnGotoCrackOfTime", "wait 6", "wait 5");
	}

	[Fact]
	public void TimeAttackLobbyRanksTheRunsAndVisitsARowsPlayer_ARunFoughtToItsEndEndsOnceCountsTheKillsAndSendsItsRecord()
	{
		using (var run = Veteran(40))
		{
			Record(run, "TimeAttackRanks", "Alice", ("chpter", 3), ("kill_count", 80), ("player_lv", 30));
			Record(run, "TimeAttackRanks", "Hero", ("chpter", 3), ("kill_count", 1));
			Record(run, "TimeAttackRanks", "Ben", ("chpter", 4), ("kill_count", 5), ("player_lv", 12));
			string lobby = run.Type("click OnTimeAttack", "click OnJoinGame", "wait 6", "show");
			Assert.Equal("DHCrackOfTimeLobby", run.Scene);
			Assert.Contains("Alice", lobby);
			Assert.Contains("(1/1)", lobby);
			Assert.Equal(3, Count(run, "InfiteRankElement(Clone)"));
			dynamic grid = ((dynamic)run.Find("TimeAttackRank")).GetComponent("UIGridInfiteRank");
			Assert.Equal("3", (string)grid.uiMyRank.text);
			dynamic first = ((dynamic)run.Find("InfiteRankElement(Clone)")).GetComponent("DHRankListBase");
			Assert.Equal("1", (string)first.uirank.text);
			string name = first.m_sprShowInfo.GetComponent("LVUIEventListener").m_OnClickParam;
			Assert.Equal("Ben", name);
			Assert.Contains("Lv.[ffffff]   12", run.Type("click OnShowPlayer " + name, "wait 2", "show"));
			run.Type("click OnExitFriendView", "click OnGotoTown", "wait 6");

			TimeAttackLevel3(run);
			Assert.Equal("CrackOfTime_Scene", run.Scene);
			string start = run.Type("show");
			Assert.Matches(@"01:2\d  Sec", start);
			Assert.DoesNotContain("Stage Failed", start);
			// The hero fights the waves until the time is up (the monsters still standing then die and count too);
			// the UI posts the win and the result once. The waves keep coming: the count passes the first wave's (its eight
			// monsters count 13 to 16 here).
			string end = null;
			string log = PersistenceTests.LogOf(() => end = run.Fight(screen => screen.Contains("Monsters defeated"), 200));
			Assert.Single(Regex.Matches(log, "InbGameResult"));
			int kills = int.Parse(Regex.Match(end, @"Monsters defeated: (\d+)").Groups[1].Value);
			Assert.InRange(kills, 17, 200);
			Assert.Contains("Kill Count:" + kills, end);
			// The gold picked up in the run is saved, as a stage's is.
			int picked = run.Global.InGameTempGoldCoin, gold = run.Int("mygold");
			Assert.True(picked > 0);
			run.Type("wait 6");
			Assert.Equal(gold + picked, run.Int("mygold"));
			run.Type("send CrackOfTimeOK OnPress True", "wait 6");
			Assert.Equal("DHTown_", run.Scene);
			Assert.Equal(kills.ToString(), Store(run, "TimeAttackRanks")["Hero"]["kill_count"]);
			Assert.Equal("3", Store(run, "TimeAttackRanks")["Hero"]["chpter"]);
			Assert.Equal(1, run.Int("m_iJoinTimeAttackCount"));
		}
	}

	[Fact]
	public void EveryTwentyFiveKillsGiveAnAccessoryAndGemsOrGoldAndHarderEnemies()
	{
		using (var run = Veteran(40))
		{
			TimeAttackLevel3(run);
			// A run that has counted 24 kills (DHGlobal's counters as the UI keeps them); the 25th is fought.
			run.Global.m_CountOfMonsterKill = 24;
			run.Global.m_CountOfReset = 24;
			int accessories = Accessories(run);
			Assert.Equal(0, run.Int("tt_cr_gem") + run.Int("tt_cr_gold"));
			Assert.Equal(accessories, Accessories(run));
			Assert.Equal(15, run.Global.m_iGameLevel);
			// A kill may count twice (a monster that signed up twice for the hero's hit handler, as the game does).
			run.Fight(screen => Regex.IsMatch(screen, @"Kill Count:(2[5-9]|[3-9]\d)"), 60);
			Assert.True(run.Int("tt_cr_gem") == 3 ^ run.Int("tt_cr_gold") == 300);
			Assert.Equal(accessories + 1, Accessories(run));
			Assert.Equal(17, run.Global.m_iGameLevel);
		}
	}

	[Theory]
	[InlineData(5, 0, 0, false)]    // five kills or fewer are never sent
	[InlineData(10, 3, 20, false)]  // the same level with fewer kills
	[InlineData(20, 3, 20, true)]   // the same level with as many kills
	[InlineData(50, 4, 0, false)]   // a lower level than the last record
	public void TimeAttackRecordIsSentOnlyForABetterRun(int kills, int lastLevel, int lastKills, bool sent)
	{
		using (var run = new GameRun())
		{
			ToTown(run);
			run.SetInt("TimeAtkLv_Last", lastLevel);
			run.SetInt("tm_killcount", lastKills);
			TimeAttackLevel3(run);
			// The hero (level 1) stands in the waves until the run is over; the run's kill count is then the case's.
			run.Until(screen => run.Showing("CrackOfTimePopUp"), 100);
			run.Global.m_CountOfMonsterKill = kills;
			run.Type("send CrackOfTimeOK OnPress True", "wait 6");
			Assert.Equal("DHTown_", run.Scene);
			Assert.Equal(sent, Store(run, "TimeAttackRanks").ContainsKey("Hero"));
		}
	}

	[Theory]
	[InlineData("", "Enemy_Deadman", "E_Skeleton_Warrior")]             // InfiniteNote1: da:ud:sw
	[InlineData("chap_normal_3_9", "E_Spider_Black", "E_Spider_Red")]   // InfiniteNote3: s1:s2:s3
	[InlineData("chap_normal_5_9", "E_MaskMonster", "E_Spider_Purple")] // InfiniteNote5: mm:d4:es
	public void TheWavesFollowThePatternOfTheFurthestChapterCleared(string cleared, string first, string third)
	{
		using (var run = new GameRun())
		{
			ToTown(run, cleared.Length > 0 ? new[] { cleared } : new string[0]);
			TimeAttackLevel3(run);
			dynamic manager = ((dynamic)run.Find("CrackOfTimeEnemyManager")).GetComponent("CrackOfTimeEnemyManager");
			Assert.Equal(first + "(Clone)", (string)manager.m_EnemyStore[0].name);
			Assert.Equal(third + "(Clone)", (string)manager.m_EnemyStore[2].name);
		}
	}
}
