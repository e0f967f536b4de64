using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

/// <summary>Saving, cloud save and Play Games, fraud checks, network check.</summary>
public class PersistenceTests
{
	// A new player: warning, title, lobby, a guest named Hero, the intro tapped through, the town.
	static readonly string[] NewPlayerToTown = new[]
	{
		"wait 4", "tap", "wait 4", "tap", "wait 6", "click OnGuestLogin", "type m_objlLoginName Hero",
		"click GetLogInNameOK", "wait 2", "click SuccessLogin", "click GotoVilleage", "wait 8",
	}.Concat(Enumerable.Repeat(new[] { "tap", "wait 2" }, 30).SelectMany(x => x)).Concat(new[] { "wait 6" }).ToArray();

	/// <summary>The log lines (Debug.Log, standard output) the commands print.</summary>
	internal static string LogOf(GameRun run, params string[] commands) => LogOf(() => run.Type(commands));

	/// <summary>The log lines the steps print.</summary>
	internal static string LogOf(Action steps)
	{
		TextWriter output = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try
		{
			steps();
		}
		finally
		{
			Console.SetOut(output);
		}
		return log.ToString();
	}

	static string[] With(string[] commands, params string[] more) => commands.Concat(more).ToArray();

	/// <summary>Every public field of the objects, one "index.field=value" line each.</summary>
	static string Fields(IEnumerable items)
	{
		var lines = new List<string>();
		int i = 0;
		foreach (object item in items)
		{
			foreach (FieldInfo f in item.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				lines.Add(i + "." + f.Name + "=" + f.GetValue(item));
			i++;
		}
		return string.Join("\n", lines);
	}

	static string Bag(GameRun run)
	{
		dynamic slot = run.Global.g_Aquired_SlotList[0];
		return string.Join("\n", new IEnumerable[] { slot.SlotPartItem_Helmet, slot.SlotPartItem_Soulder, slot.SlotPartItem_Pants,
			slot.SlotPartItem_WP, slot.SlotPartItem_Shield, slot.SlotPartItem_Foot, slot.SlotPartItem_Ring,
			slot.SlotPartItem_Necklare, slot.SlotPartItem_Wing }.Select(Fields));
	}

	[Fact]
	public void Persistence_WhatThePlayerGainedSurvivesQuittingAndStartingAgain()
	{
		string data, bag, pets, mails;
		using (var run = new GameRun())
		{
			data = run.DataDir;
			Assert.Contains("[DHTown_]", run.Type(With(NewPlayerToTown, "show")));
			// What stages, shops and gifts hand the player: gold, gems, a level, an item of each part (the helmet and wing
			// reinforced), the gift pets (a crow and a wolf, one levelled), a gem mail. Each comes back field for field.
			run.SetInt("mygold", 4321);
			run.SetInt("mygem", 77);
			run.SetInt("p_lv_0", 5);
			foreach (string part in new[] { "HELMET", "SHOULDER", "ARMOR", "WEAPON", "SHIELD", "FOOT", "RING", "NECKLARE", "WING" })
				run.Call("DHUtilityItem", "AddItemToPlayer", run.Enum("eParts", part), 3);
			foreach (IEnumerable list in new IEnumerable[] { run.Global.g_Aquired_SlotList[0].SlotPartItem_Helmet, run.Global.g_Aquired_SlotList[0].SlotPartItem_Wing })
			{
				foreach (dynamic item in list)
				{
					item.Item_StrongLv = 4; item.fAtk_GY = 2.5f; item.fDef_GY = 1.5f; item.iCN_GY = 3; item.PowerUp = 0.75f;
				}
			}
			run.Global.SetGiftPet();
			run.Global.PetStoreSlot[1].LV = 7;
			dynamic mail = Activator.CreateInstance(run.Game.GetType("MailBox_Element"));
			mail.RewardType = (dynamic)run.Enum("ePostRewardType", "GEM");
			mail.iVlaue = 50;
			mail.iStartTime = int.MaxValue;
			run.Global.g_MailBoxList[0].g_MailBoxElementList.Add(mail);
			bag = Bag(run);
			pets = Fields(run.Global.PetStoreSlot);
			mails = Fields(run.Global.g_MailBoxList[0].g_MailBoxElementList);
		}
		using (var again = new GameRun(data))
		{
			string town = again.Type(With(GameRun.ReturningToTown, "show"));
			Assert.Contains("[DHTown_]", town);
			Assert.Contains("Hero", town);
			Assert.Equal(4321, again.Int("mygold"));
			Assert.Equal(77, again.Int("mygem"));
			Assert.Equal(5, again.Int("p_lv_0"));
			Assert.Equal(1, again.Global.g_Aquired_SlotList[0].SlotPartItem_Helmet.Count);
			Assert.Equal(3, again.Global.PetStoreSlot.Count);
			Assert.Equal(1, again.Global.g_MailBoxList[0].g_MailBoxElementList.Count);
			Assert.Equal(bag, Bag(again));
			Assert.Equal(pets, Fields(again.Global.PetStoreSlot));
			Assert.Equal(mails, Fields(again.Global.g_MailBoxList[0].g_MailBoxElementList));
		}
	}

	[Fact]
	public void CloudSave_SavedFromTown_SlotDeleted_SigningInLoadsItBack_AchievementsAndScoresShown()
	{
		string data;
		using (var run = new GameRun())
		{
			data = run.DataDir;
			string[] signInAndName = { "wait 4", "tap", "wait 4", "tap", "wait 6", "click OnGoogleLogin", "wait 3", "click GotoVilleage",
				"type m_objlLoginName Hero", "click GetLogInNameOK", "wait 2", "click SuccessLogin" };
			Assert.Contains("[DHTown_]", run.Type(With(signInAndName.Concat(NewPlayerToTown.Skip(10)).ToArray(), "show")));
			run.SetInt("mygold", 4321);
			run.SetInt("ExplpreModeOpen", 1);
			run.SetInt("p_0_iachive_0", 40);
			run.Global.UpdateAchievements();	// as a stage's result does: level 40 reached
			// A board loaded before any score is on it lists no one.
			object board = ((dynamic)run.Call("GooglePlayGames.PlayGamesPlatform", "get_Instance")).CreateLeaderboard();
			((object)run.Global).GetType().GetMethod("LoadUsersAndDisplay", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(run.Global, new[] { board });
			string shown = LogOf(run, "click SaveData", "click OnAchieve", "click OnLeaderBoard");
			Assert.True(File.Exists(Path.Combine(data, "SavedGames", "Autosaved.data")));
			Assert.Contains("Achievement: YOUR_ACHIEVEMENT_ID_EXPLORE_MODE - 100 - True", shown);
			Assert.Contains("Achievement: YOUR_ACHIEVEMENT_ID_LEVEL_40 - 100 - True", shown);
			Assert.Contains("Leaderboard: YOUR_LEADERBOARD_ID_ATTACK - ", shown);
			Assert.Equal(0, run.Int("ExplpreModeOpen"));	// the flag is cleared once the achievement is posted
		}
		using (var again = new GameRun(data))
		{
			again.Type("wait 4", "tap", "wait 6");
			string deleted = again.Type("click GooglePlus", "click BTN_DeleteSlot", "click DeleteCheckedSlot", "wait 1", "show");
			Assert.DoesNotContain("Hero", deleted);
			Assert.Equal(0, again.Int("mygold"));
			Assert.Contains("Hero", again.Type("click OnGoogleLogin", "wait 3", "show"));
			Assert.Equal(4321, again.Int("mygold"));
			Assert.Contains("[DHTown_]", again.Type("click GotoVilleage", "wait 8", "show"));
			Assert.Equal(1, again.Global.PetStoreSlot.Count);
		}
	}

	[Fact]
	public void Fraud_TheGamesHackCheckBlackListsThePlayer_NextTitleGoesToFraudScene_WhichReportsAndQuits()
	{
		// A copy of the game's tables with a passive skill's gem price set to 0 (level 1 reads the second row).
		string source = Path.Combine(AppContext.BaseDirectory, "Resources");
		string resources = Directory.CreateTempSubdirectory("tampered-").FullName;
		foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
		{
			string copy = Path.Combine(resources, Path.GetRelativePath(source, file));
			Directory.CreateDirectory(Path.GetDirectoryName(copy));
			File.Copy(file, copy);
		}
		string table = Path.Combine(resources, "CSV", "CSVSkillPassiveTable.txt");
		string[] rows = File.ReadAllLines(table);
		string[] cells = rows[2].Split('\t');
		cells[9] = "0";
		rows[2] = string.Join("\t", cells);
		File.WriteAllLines(table, rows);
		string data, server;
		using (var run = new GameRun(null, ("GAME_RESOURCES_DIR", resources)))
		{
			data = run.DataDir;
			server = run.ServerDir;
			run.Type("wait 4", "tap", "wait 4");
			run.SetStr("PlayerName", "Hero");
			run.Type("tap", "wait 8");
			Assert.Equal("DHLobby", run.Scene);
			Assert.Contains(run.ServerLog, line => line.StartsWith("AddBlackListUser.php") && line.Contains("lock_status=1"));
		}
		using (var again = new GameRun(data, ("GAME_SERVER_DIR", server)))
		{
			string screen = again.Type("wait 4", "tap", "wait 6", "show");
			Assert.Contains("[FraudScene]", screen);
			Assert.Contains("Unusual activity was found on this account.", screen);
			Assert.Contains(again.ServerLog, line => line.StartsWith("AddBlackListCountTable.php") && line.Contains("name=Hero"));
			again.Type("click OnExitGame");
			Assert.True((bool)again.Call("UnityEngine.Engine", "get_QuitRequested"));
		}
	}

	[Fact]
	public void NetworkCheck_LobbyShowsNoWifiPopup_BossRaidLobbyPingsAndHidesTheNoWifiSprite()
	{
		using (var run = new GameRun())
		{
			string lobby = run.Type("wait 4", "tap", "wait 4", "tap", "wait 6", "show");
			Assert.DoesNotContain("The network is not connected.", lobby);
			dynamic check = run.Find("NetWorkCheck");
			Assert.False(check.transform.Find("m_objPopUpWifi").gameObject.activeSelf);
			run.Type(NewPlayerToTown.Skip(5).ToArray());
			run.SetInt("curr_normal_score1_9", 100);	// chapter 1's boss stage cleared: the boss raid is open
			string log = LogOf(run, "click OnBossRaid", "click OnJoinGame", "wait 8");
			Assert.Equal("DHBossRaidLobby", run.Scene);
			Assert.Contains("Internet is available!", log);
			dynamic lobbyManager = run.Find("BossRaidLobbyManager");
			Assert.False(lobbyManager.transform.Find("m_sprNoWifi").GetComponent("UISprite").enabled);
		}
	}

	[Fact]
	public void PhoneNumber_TheNumberTheAndroidSideSendsToItsObjectIsKept()
	{
		using (var run = new GameRun())
		{
			// On Android the Java side answers the request with a Unity message to the object that holds the component.
			dynamic holder = Activator.CreateInstance(run.Game.GetType("UnityEngine.GameObject"), "PhoneNumber");
			holder.AddComponent(run.Game.GetType("Android_PhoneNumber"));
			holder.SendMessage("CheckPhoneNumber", (object)"01012345678");
			Assert.Equal("01012345678", run.Call("Android_PhoneNumber", "GetPhoneNumber"));
		}
	}

	[Theory]
	[InlineData(null, "DHLobby")]					// the server no longer lists the player: the title's check clears the flag
	[InlineData("offline.example", "FraudScene")]	// the server cannot be reached: the flag stands
	public void BlackListFlag_TitleCheckClearsItOnlyWhenTheServerAnswers(string host, string scene)
	{
		string data;
		using (var run = new GameRun())
		{
			data = run.DataDir;
			run.Type(NewPlayerToTown.Take(10).ToArray());
			run.SetInt("black_list", 1);
		}
		Environment.SetEnvironmentVariable("GAME_SERVER_HOST", host);
		try
		{
			using (var again = new GameRun(data))
			{
				again.Type("wait 4", "tap", "wait 6");
				Assert.Equal(scene, again.Scene);
			}
		}
		finally
		{
			Environment.SetEnvironmentVariable("GAME_SERVER_HOST", null);
		}
	}

	[Fact]
	public void BlackListFlag_SetAfterTheTitle_LobbyPlaySendsToFraudScene()
	{
		using (var run = new GameRun())
		{
			run.Type(NewPlayerToTown.Take(10).ToArray());
			run.SetInt("black_list", 1);	// as a stage result's check sets it
			run.Type("click GotoVilleage", "wait 2");
			Assert.Equal("FraudScene", run.Scene);
		}
	}

	// A character named in the lobby, or a named save without a user id, whose report the lobby's Start posts.
	[Theory]
	[InlineData(5000, false, false)]
	[InlineData(5001, false, true)]
	[InlineData(5001, true, true)]
	public void LobbyCheatHeuristic_ReportsACharacterWithMoreThan5000Gems_SkillTablesPassTheCheck(int gems, bool named, bool reported)
	{
		using (var run = new GameRun())
		{
			run.Type("wait 4", "tap", "wait 4");
			if (named)
			{
				run.SetStr("PlayerName", "Hero");
				run.SetInt("mygem", gems);
			}
			run.Type("tap", "wait 6");
			if (!named)
			{
				run.SetInt("mygem", gems);
				run.Type("click OnGuestLogin", "type m_objlLoginName Hero", "click GetLogInNameOK", "wait 2", "click SuccessLogin", "wait 3");
			}
			// DHCheckHackingApp's skill-table check ran when the lobby started: on the shipped tables it reports nothing.
			List<string> reports = run.ServerLog.Where(line => line.StartsWith("Skill_Cheat_Detect.php")).ToList();
			Assert.Equal(reported ? 1 : 0, reports.Count);
			if (reported)
				Assert.Contains("mygem=" + gems, reports[0]);
		}
	}

	[Fact]
	public void BlackListedDuringPlay_StageResultSendsToFraudScene()
	{
		using (var run = new GameRun())
		{
			run.Type(With(NewPlayerToTown, "click MoveDirectScene DHWorldMap", "wait 3", "click MoveStartPopUp 1_1", "click OnJoinGame", "wait 6"));
			Assert.Equal("DHChapter1_1", run.Scene);
			((HashSet<string>)run.ServerField("BlackList").GetValue(null)).Add("Hero");
			// The stage ends (what its last enemy posts); the won result checks the black list, then its steps lead out.
			run.Post("OnMessageToPlayer", run.Enum("eID", "VICTORY_STAGE"));
			for (int i = 0; i < 20 && !run.Showing("m_WinPopUp"); i++)
				run.Type("tap", "wait 1");
			run.Type("wait 1", "click OnOpenBag", "wait 3", "click OnNextStep", "wait 1", "click OnTouchItem 1", "wait 2",
				"click OnExitStageClearRewarBox", "wait 6");
			Assert.Equal("FraudScene", run.Scene);
		}
	}
}
