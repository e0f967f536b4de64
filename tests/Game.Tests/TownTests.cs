/*
 * Each test drives the game through GameRun by typing scripted commands (wait, tap, click, type,
 * key, send, show) and checks the text that "show" returns, the scene name, prefs read with Int
 * and set with SetInt, and static members reached through Global and Call. Veteran is built once,
 * on first use, by playing NewPlayer and Tutorial and leaving for the world map. Returning copies
 * that save into a fresh temporary directory, so no test writes into the shared save, then applies
 * server settings and prefs before any command runs. ToTown replays the start screens into the
 * town and appends a test's own commands. Server and Logged read the game server's state and its
 * request log.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The town (DHTown_) and its services, each reached from the start as a player would: a new player
/// (lobby, intro, town tutorial) or a returning one, whose save is the one a new player leaves after
/// the town tutorial.
/// </summary>
public class TownTests
{
	// A new player: guest login, a name, the intro skipped to its end; arrives in the town tutorial.
	static readonly string[] NewPlayer = new[] { "wait 4", "tap", "wait 4", "tap", "wait 6", "click OnGuestLogin", "wait 1",
		"type m_objlLoginName Hero", "click GetLogInNameOK", "wait 2", "click SuccessLogin", "wait 1", "click GotoVilleage", "wait 5" }
		.Concat(Enumerable.Range(0, 40).SelectMany(i => new[] { "click OnSkip", "wait 1" })).Concat(new[] { "wait 5" }).ToArray();

	// The town tutorial: pages advance by taps, and by walking to the place each page names.
	static readonly string[] Tutorial = { "tap", "wait 1", "click GotoItemShopNav", "wait 8", "tap", "wait 1", "click GotoPortalNav", "wait 10",
		"tap", "wait 1", "tap", "wait 1", "tap", "wait 1", "tap", "wait 1", "tap", "wait 1", "tap", "wait 1", "tap", "wait 1",
		"click GotoPetStoreNav", "wait 10", "tap", "wait 1", "tap", "wait 1", "tap", "wait 1", "click GotoPostOfficeNav", "wait 10",
		"tap", "wait 1", "click GotoInvetoryNav", "wait 10", "tap", "wait 1", "tap", "wait 1", "click GotoMissionNav", "wait 10",
		"tap", "wait 1", "tap", "wait 1", "click GotoWorldMapNav", "wait 10", "tap", "wait 1", "tap", "wait 1" };

	// The save of a player who has done the town tutorial and left for the world map.
	static readonly Lazy<string> Veteran = new Lazy<string>(() =>
	{
		// DataDir is taken inside the using block, so the run is disposed after its path is read;
		// Returning copies files from that path, and Lazy<T> builds the save only once per test
		// process however many tests ask for it.
		using (var run = new GameRun())
		{
			// Tutorial must follow NewPlayer, since its taps and navigation clicks assume the town
			// tutorial's first page is already open.
			run.Type(NewPlayer);
			run.Type(Tutorial);
			// The town tutorial ends with the world map popup showing; this click leaves through
			// it so the save is the one a player who finished the tutorial holds.
			run.Type("click MoveDirectScene DHWorldMap", "wait 6");
			return run.DataDir;
		}
	});

	/// <summary>The returning player starts the game again; prefs are what the save holds; ends in the town.</summary>
	static GameRun Returning(params (string key, int value)[] prefs)
	{
		// Calls the other overload with no server settings.
		return Returning(new (string, string)[0], prefs);
	}

	static GameRun Returning((string name, string value)[] settings, params (string key, int value)[] prefs)
	{
		// A new directory per call keeps each test's writes apart from the shared Veteran save and
		// from other tests.
		string data = Directory.CreateTempSubdirectory("town-test-").FullName;
		// GetFiles lists only the top level of the save directory, so the copy is flat.
		foreach (string file in Directory.GetFiles(Veteran.Value))
			File.Copy(file, Path.Combine(data, Path.GetFileName(file)));
		// Settings are name/value pairs such as GAME_SERVER_COUPONS or GAME_NETWORK, given to the
		// run when it is built.
		var run = new GameRun(data, settings);
		// Prefs are written before any command is typed, so the game's first start already reads
		// them.
		foreach ((string key, int value) in prefs)
			run.SetInt(key, value);
		return run;
	}

	static string ToTown(GameRun run, params string[] more)
	{
		// A returning player has no login or intro; this is the start-screen part of NewPlayer
		// plus the walk into the town. The returned text is what Type gives back, so a trailing
		// "show" in more is what callers read.
		return run.Type(new[] { "wait 4", "tap", "wait 4", "tap", "wait 6", "click GotoVilleage", "wait 6" }.Concat(more).ToArray());
	}

	static object Server(GameRun run, string field)
	{
		// GetValue(null) reads a static member, here one of the server's own fields such as
		// MissionChecks.
		return run.ServerField(field).GetValue(null);
	}

	static bool Logged(GameRun run, string request)
	{
		// A prefix match, so a request name matches a logged line whatever follows it.
		return run.ServerLog.Any(line => line.StartsWith(request));
	}

	// ---- the town's services ----

	[Fact]
	public void NewPlayer_TownTutorialWalksTheTown_EndSetsTutorTownAndOpensTheWorldMap()
	{
		using (var run = new GameRun())
		{
			// Before the tutorial runs, tutor_town is still 0; it only turns to 1 at the
			// tutorial's end.
			Assert.Contains("Sara: Welcome to the town, Hero!", run.Type(NewPlayer.Concat(new[] { "show" }).ToArray()));
			Assert.Equal(0, run.Int("tutor_town"));
			string end = run.Type(Tutorial.Concat(new[] { "show" }).ToArray());
			Assert.Contains("Sara: That is the town, Hero. Good luck on your journey!", end);
			Assert.Equal(1, run.Int("tutor_town"));
			Assert.True(run.Showing("m_objWorldMap"));
			string map = run.Type("click MoveDirectScene DHWorldMap", "wait 6", "show");
			Assert.Equal("DHWorldMap", run.Scene);
			// The world map's town, inventory, item shop and skill buttons, captions and all, wait for its own tutorial.
			Assert.DoesNotContain("Item Shop", map);
			// A stage's start popup shows Sara's line about the stage; closing the popup takes the line away with it.
			Assert.Contains("Drive them back!", run.Type("click MoveStartPopUp 1_1", "show"));
			// The popup line is present only while the popup is open, so the second show no longer
			// contains it.
			Assert.DoesNotContain("Drive them back!", run.Type("click Exit_GamePopup", "show"));
			// Its back key asks to go back to the town, which the OK does.
			Assert.Contains("Do you want to go back to the town?", run.Type("key escape", "wait 1", "show"));
			// The OK of the back-key prompt leads to DHTown_.
			run.Type("click GotoVillege", "wait 8");
			Assert.Equal("DHTown_", run.Scene);
		}
	}

	[Fact]
	public void Hub_ShowsTheSave_AndTheNextVisitFetchesTheMemberId()
	{
		// Each of the six prefs is set so the hub shows it as typed; enterkey 11 is shown against
		// the cap of 15.
		using (var run = Returning(("mygold", 1234), ("mygem", 56), ("mystone", 7), ("h_potion", 8), ("m_potion", 9), ("enterkey", 11)))
		{
			Assert.Equal(0, run.Int("mem_id"));
			string town = ToTown(run, "show");
			Assert.Contains("[DHTown_]", town);
			// Each value must sit on its own line with a two-space indent, so a number inside a
			// longer one does not pass.
			foreach (string shown in new[] { "1234", "56", "7", "8", "9", "11/15" })
				Assert.Contains("\n  " + shown + "\n", town);
			Assert.Contains("member_id:1001", town);
			// The save starts with mem_id 0; the town visit asks the server, which answers
			// member_id 1001, and the answer is stored.
			Assert.True(run.Int("mem_id") > 0);
		}
	}

	/// <summary>
	/// Each row gives the navigation button, the popup its zone opens, the click that accepts it
	/// and the scene that click leads to; rows that stay in DHTown_ also check the popup is closed.
	/// </summary>
	[Theory]
	[InlineData("GotoItemShopNav", "m_GotoItemShop", "MoveToItemShop", "DHItemShop")]
	[InlineData("GotoInvetoryNav", "m_GotoInventory", "MoveDirectScene DHInventoryScene", "DHInventoryScene")]
	[InlineData("GotoPetStoreNav", "m_objPetStorePupup", "MoveDirectScene BWPetStoreScene", "BWPetStoreScene")]
	[InlineData("GotoWorldMapNav", "m_objWorldMap", "MoveDirectScene DHWorldMap", "DHWorldMap")]
	[InlineData("GotoPostOfficeNav", "MailBoxList", "OnExitMailBoxList", "DHTown_")]
	[InlineData("GotoMissionNav", "MissionList", "OnExitMissionList", "DHTown_")]
	[InlineData("GotoPortalNav", "JoinWorldMode", "OnExitPortalPopup", "DHTown_")]
	[InlineData("OnGotoSmith", "m_objSmithy", "EXIT_StartStrong", "DHTown_")]
	public void NavigationWalksToThePlace_ItsZoneOpensThePopup_OkLeads(string nav, string popup, string ok, string scene)
	{
		using (var run = Returning())
		{
			ToTown(run);
			Assert.False(run.Showing(popup));
			run.Type("click " + nav, "wait 10");
			Assert.True(run.Showing(popup));
			run.Type("click " + ok, "wait 6");
			Assert.Equal(scene, run.Scene);
			if (scene == "DHTown_")
				Assert.False(run.Showing(popup));
		}
	}

	[Fact]
	public void PreRunBoosts_ArePaidAndRefunded_NotEnoughGoldPromptsTheShop_PotionsGoIntoTheRun()
	{
		// curr_normal_score1_9 set to 1 unlocks the time attack panel, as
		// PortalModes_OpenOnlyOnceTheirChapterIsCleared shows.
		using (var run = Returning(("mygold", 1000), ("h_potion", 2), ("curr_normal_score1_9", 1)))
		{
			ToTown(run, "click GotoPortalNav", "wait 10", "click OnTimeAttack", "wait 1");
			Assert.True(run.Showing("TownJoinGame"));
			// Attack and defence boosts together cost the whole 1000 gold, leaving nothing for the
			// experience boost.
			run.Type("click OnAtkUp", "click OnDefUp");
			Assert.Equal(0, run.Int("mygold"));
			Assert.Contains("You do not have enough gold. / Go to the item shop?", run.Type("click OnExpx2", "show"));
			// After the refused prompt is closed, a second OnDefUp and then OnAutoSkill leave the
			// balance at 250.
			run.Type("click OnExitGotoShop", "click OnDefUp", "click OnAutoSkill");
			Assert.Equal(250, run.Int("mygold"));
			// A potion taken into the run is shown as (1/5) and comes out of stock at once: 2
			// becomes 1.
			Assert.Contains("(1/5)", run.Type("click OnPotionUp", "show"));
			Assert.Equal(1, run.Int("h_potion"));
			// Leaving the panel gives back every boost's gold and the potion, back to 1000 and 2.
			run.Type("click Exit_GamePopup");
			Assert.Equal(1000, run.Int("mygold"));
			Assert.Equal(2, run.Int("h_potion"));
		}
	}

	[Fact]
	public void Portal_SpendsAKeyToEnterAMode_NoKeyPromptsTheShop()
	{
		using (var run = Returning(("curr_normal_score1_9", 1), ("enterkey", 0)))
		{
			string prompt = ToTown(run, "click GotoPortalNav", "wait 10", "click OnBossRaid", "wait 1", "click OnJoinGame", "wait 1", "show");
			Assert.Contains("You have no soul keys. / Go to the item shop?", prompt);
			Assert.Equal("DHTown_", run.Scene);
			// The key count is raised while the prompt is still open; the next OnJoinGame reads
			// it, so one key is spent: 15 becomes 14.
			run.SetInt("enterkey", 15);
			run.Type("click OnExitGotoShop", "click OnJoinGame", "wait 6");
			Assert.Equal("DHBossRaidLobby", run.Scene);
			Assert.Equal(14, run.Int("enterkey"));
		}
	}

	[Fact]
	public void Smithy_PaysTheShownPrice_RollsAndAppliesTheBonus()
	{
		using (var run = Returning(("mygold", 1000)))
		{
			string slot = ToTown(run, "click OnGotoSmith", "wait 10", "click OnSlot_WP", "show");
			// 106 is the shown price for the weapon slot at the saved level; the roll charges
			// exactly that, 1000 becomes 894.
			Assert.Contains("x 106", slot);
			string rolled = run.Type("click Ok_StartStrong", "wait 2", "show");
			Assert.Equal(1000 - 106, run.Int("mygold"));
			// After this first roll CN_WP_GY reads 2 and the shown price has risen to 162.
			Assert.Equal(2, run.Int("CN_WP_GY"));
			Assert.Contains("x 162", rolled);
			run.Type("click Ok_StartApply");
			float atk = (float)run.Call("TPlayerPrefs", "GetFloat", "W_WP_Atk", 0f);
			float bonus = (float)run.Call("TPlayerPrefs", "GetFloat", "W_WP_Atk_GY", 0f);
			// The applied bonus lies between 1% and 20% of the weapon's attack, with 0.001 of
			// slack for float rounding.
			Assert.InRange(bonus, atk * 0.01f - 0.001f, atk * 0.2f + 0.001f);
		}
	}

	[Fact]
	public void Missions_ShowProgress_ACompletedPeriodPostsItsRewardMail()
	{
		// Mission 2 at 10 and mission 3 at 3 are at their targets; opening the list sets
		// ms_all_4_0 to 3 and posts the period's reward mail, which the server records.
		using (var run = Returning(("ms_all_1_0", 1), ("ms_all_2_0", 10), ("ms_all_3_0", 3)))
		{
			string list = ToTown(run, "click GotoMissionNav", "wait 10", "show");
			Assert.Contains("Reward(10/10)", list);
			Assert.Contains("Reward(3/3)", list);
			Assert.Equal(3, run.Int("ms_all_4_0"));
			string mail = run.Type("click OnExitMissionList", "click GotoPostOfficeNav", "wait 10", "show");
			Assert.Contains("Complete all daily missions", mail);
			Assert.True(Logged(run, "AddMissionDone.php"));
		}
	}

	[Fact]
	public void Missions_ANewDaySinceTheServersLastCheckResetsTheDailyMissions()
	{
		using (var run = Returning(("ms_all_2_0", 10)))
		{
			// The server keeps each player's last mission check by name as a yyyy-MM-dd string;
			// setting yesterday makes the next town visit a new day.
			var checks = (IDictionary)Server(run, "MissionChecks");
			checks["Hero"] = DateTime.Now.Date.AddDays(-1).ToString("yyyy-MM-dd");
			ToTown(run);
			Assert.Equal(0, run.Int("ms_all_2_0"));
			Assert.True(Logged(run, "ResetMission.php"));
		}
	}

	[Fact]
	public void ServerGift_ComesAsOneMail()
	{
		// mem_id 1001 matches the member id the server gives this player, and the gift of 50 is
		// keyed by the name Hero.
		using (var run = Returning(new[] { ("GAME_SERVER_GIFTS", "Hero=50") }, ("mem_id", 1001)))
			Assert.Contains("Gift gems have arrived.", ToTown(run, "click GotoPostOfficeNav", "wait 10", "show"));
	}

	[Fact]
	public void Attendance_FirstVisitOfTheDayMailsTheDaysRewardAndAdvancesTheDay()
	{
		using (var run = Returning())
		{
			Assert.Equal(0, run.Int("JoinDayCount"));
			// The eight seconds after arriving let the attendance board finish, after which
			// JoinDayCount has moved from 0 to 1.
			ToTown(run, "wait 8");
			Assert.Equal(1, run.Int("JoinDayCount"));
			string mail = run.Type("click GotoPostOfficeNav", "wait 10", "show");
			Assert.Contains("Reward for Join Game", mail);
			Assert.Contains("2000", mail);
		}
	}

	[Fact]
	public void Attendance_ClosingTheBoardDuringTheStampStillAdvancesTheDay()
	{
		using (var run = Returning())
		{
			// Closing the board at once still advances JoinDayCount, so the day is counted
			// regardless of the stamp.
			ToTown(run, "click OnExitDayReward", "wait 8");
			Assert.Equal(1, run.Int("JoinDayCount"));
		}
	}

	[Fact]
	public void MailBox_ListsWithTimeLeft_ReceivesOneThenAll()
	{
		using (var run = Returning(("mygold", 0)))
		{
			// After attendance two mails wait; their time left reads either 2Day0Hours or
			// 1Day23Hours, since the seconds that pass before the list opens can take it just
			// under two days.
			string list = ToTown(run, "wait 8", "click GotoPostOfficeNav", "wait 10", "show");
			Assert.Contains("Log in to the game today", list);
			Assert.Equal(2, Regex.Matches(list, @"Leave(2Day0|1Day23)Hours\.").Count);
			// The login mail pays 100 gold, 0 becomes 100; receive all then pays the 2000 of the
			// join reward, giving 2100.
			string one = run.Type("click OnReceiveItem JoinCount", "show");
			Assert.Equal(100, run.Int("mygold"));
			Assert.DoesNotContain("Log in to the game today", one);
			Assert.Contains("Reward for Join Game", one);
			string all = run.Type("click OnReciveAll", "show");
			Assert.Equal(2100, run.Int("mygold"));
			Assert.DoesNotContain("Reward for Join Game", all);
		}
	}

	[Fact]
	public void Coupon_ServerCouponBecomesAGemMail_UsedTwiceIsRefused_UnknownDoesNotExist()
	{
		using (var run = Returning(new[] { ("GAME_SERVER_COUPONS", "NOR12345=nor:100") }, ("mygem", 3)))
		{
			// An unknown number is refused before the real coupon is tried, so the refusal does
			// not depend on the coupon having been used.
			string unknown = ToTown(run, "type CouponInput NOPE0000", "click OnCouponNum", "wait 1", "show");
			Assert.False(run.Showing("MasterKeyInput"));	// no master key on the server: its control keeps the field hidden
			Assert.Contains("This coupon number does not exist.", unknown);
			Assert.Contains("Gems have been sent to your mailbox.", run.Type("type CouponInput NOR12345", "click OnCouponNum", "wait 1", "show"));
			Assert.Contains("This coupon number has already been used.", run.Type("click OnCouponNum", "wait 1", "show"));
			// The coupon's gems arrive only when its mail is received: 3 plus the coupon's 100
			// gives 103.
			run.Type("click GotoPostOfficeNav", "wait 10", "click OnReceiveItem COUPONE_REWARD_FACEBOOK", "wait 1");
			Assert.Equal(103, run.Int("mygem"));
			Assert.True(Logged(run, "AddTotalGem.php"));
		}
	}

	[Theory]
	[InlineData(1, "HP")]
	[InlineData(4, "DEF")]
	public void AccountRestore_AGivenPetHasThePropertyOfItsType(int type, string property)
	{
		// Only the pet fields matter here: pet_lv 1 and pet set to the row's type, every other
		// value zero.
		var restore = ("GAME_SERVER_RESTORES", "Hero/secret=lv:10&gem:0&gold:0&max_stage:0&hm_lv:0&sh_lv:0&pt_lv:0&sd_lv:0"
			+ "&ft_lv:0&rg_lv:0&nk_lv:0&wp_lv:0&pet_lv:1&pet:" + type + "&pet_rnd:1&noadsok:0");
		using (var run = Returning(new[] { restore }))
		{
			Assert.Contains("SUCCESS ,Goto Inventory and check it !", ToTown(run, "type RestoreInput secret", "click OnGiftBtn", "wait 1", "show"));
			dynamic pets = run.Global.PetStoreSlot;
			// The restored pet is the last slot of the pet list; type 1 gives HP, type 4 gives
			// DEF.
			Assert.Equal(property, pets[pets.Count - 1].m_ePetProperty.ToString());
		}
	}

	[Fact]
	public void AccountRestore_MasterKey_GemTransfer_AsTheServerAnswers()
	{
		var settings = new[]
		{
			("GAME_SERVER_RESTORES", "Hero/secret=lv:10&gem:100&gold:5000&max_stage:23&hm_lv:0&sh_lv:0&pt_lv:0&sd_lv:0"
				+ "&ft_lv:0&rg_lv:0&nk_lv:0&wp_lv:0&pet_lv:0&pet:0&pet_rnd:0&noadsok:0"),
			("GAME_SERVER_MASTER_KEYS", "Hero/gm-key=2:500"),
			("GAME_SERVER_REFUNDS", "Hero=100"),
		};
		// The restore adds 100 gems and the refund takes 100 back, so the gem count moves 300,
		// 400, 300.
		using (var run = Returning(settings, ("mygold", 0), ("mygem", 300)))
		{
			// A wrong password is answered with Connect Error and leaves the gems at 300.
			Assert.Contains("Connect Error", ToTown(run, "type RestoreInput wrong", "click OnGiftBtn", "wait 1", "show"));
			Assert.Equal(300, run.Int("mygem"));
			Assert.Contains("SUCCESS ,Goto Inventory and check it !", run.Type("type RestoreInput secret", "click OnGiftBtn", "wait 1", "show"));
			Assert.Equal(10, run.Int("p_lv_0"));
			Assert.Equal(400, run.Int("mygem"));
			Assert.Equal(1, run.Int("chap_normal_2_2"));
			// The same password a second time is refused with Connect Error, so a restore is paid
			// only once.
			Assert.Contains("Connect Error", run.Type("type RestoreInput secret", "click OnGiftBtn", "wait 1", "show"));
			Assert.Equal(400, run.Int("mygem"));
			run.Type("type MasterKeyInput gm-key", "click OnMasterkey", "wait 1");
			// Gold starts at 0 and reads 5500 after the master key.
			Assert.Equal(5500, run.Int("mygold"));
			Assert.Contains("The gems have been sent.", run.Type("click OnGemUp", "click OnRefundOK", "wait 1", "show"));
			Assert.Equal(300, run.Int("mygem"));
			// The refund of 100 is granted once; a second request is refused and leaves the gems
			// at 300.
			Assert.Contains("The refund could not be processed.", run.Type("click OnGemUp", "click OnRefundOK", "wait 1", "show"));
			Assert.Equal(300, run.Int("mygem"));
		}
	}

	[Fact]
	public void Options_SoundSwitches_Language_Controller_Graphics()
	{
		string data;
		using (var run = Returning())
		{
			ToTown(run, "send PauseButton OnPress True", "send MusicButton OnPress True", "send SoundButton OnPress True");
			// Both sound prefs are read with a default of 1, so 0 means the switch was saved as
			// off.
			Assert.Equal(0, run.Int("ON_SND_BGM", 1));
			Assert.Equal(0, run.Int("ON_SND_EF", 1));
			run.Type("send TouchButton OnPress True", "send ResumeButton OnPress True");
			Assert.Equal("TOUCH", run.Global.g_SelectedControler.ToString());
			// Touch control hides the joystick.
			Assert.False(run.Showing("m_Joystic"));
			Assert.Contains("월드맵", run.Type("click OnLanguage_Hangle", "show"));
			Assert.Contains("보상(", run.Type("click GotoMissionNav", "wait 10", "show"));
			// Choosing the Korean language turns the hub and mission texts Korean and stores
			// language as 0.
			Assert.Equal(0, run.Int("language", 1));
			Assert.Contains("새 설정을 적용하려면 게임을 다시 시작하세요.", run.Type("click SetQaulity 2", "show"));
			run.Type("click OnGameExit", "wait 1");
			// The quality level chosen with SetQaulity 2 is in effect once the game is exited.
			Assert.Equal(2, (int)run.Call("UnityEngine.QualitySettings", "GetQualityLevel"));
			data = run.DataDir;
		}
		// The next start keeps the control type.
		using (var run = new GameRun(data))
		{
			ToTown(run);
			Assert.Equal("TOUCH", run.Global.g_SelectedControler.ToString());
		}
	}

	// Offline (GAME_NETWORK=off) the mode panel's network check shows its notice, from the first opening on.
	[Fact]
	public void Offline_TheModePanelsNetworkCheckShowsItsNotice_WhichItsOkCloses()
	{
		using (var run = Returning(new[] { ("GAME_NETWORK", "off") }, ("curr_normal_score1_9", 1)))
		{
			string first = ToTown(run, "click GotoPortalNav", "wait 10", "click OnTimeAttack", "wait 1", "show");
			Assert.Contains("The network is not connected. / Please check your Wi-Fi or mobile data.", first);
			// The notice comes back when the panel is reopened, not only on the first opening.
			string panel = run.Type("click Exit_GamePopup", "click OnTimeAttack", "wait 1", "show");
			Assert.Contains("The network is not connected. / Please check your Wi-Fi or mobile data.", panel);
			Assert.DoesNotContain("The network is not connected.", run.Type("click OnCheckInternet", "show"));
		}
	}

	[Fact]
	public void TownAd_FinishedAdGivesTheFreeBoost_LeavingRefundsNothing()
	{
		// Gold 0 shows that the free boost is not paid for, and leaving afterwards gives nothing
		// back.
		using (var run = Returning(("mygold", 0), ("curr_normal_score1_9", 1)))
		{
			// The ad's button is on the mode panel, not on the hub.
			Assert.DoesNotContain("Free Reward", ToTown(run, "show"));
			Assert.Contains("Free Reward", run.Type("click GotoPortalNav", "wait 10", "click OnTimeAttack", "wait 1", "show"));
			run.Type("click OnReward_Button", "wait 3");
			// A finished ad sets both the attack and defence boost flags and is reported to the
			// server.
			Assert.True((bool)run.Global.g_bCheckAtk10Up);
			Assert.True((bool)run.Global.g_bCheckDef10Up);
			Assert.True(Logged(run, "AddFreeItem_Ads.php"));
			run.Type("click Exit_GamePopup");
			Assert.Equal(0, run.Int("mygold"));
		}
	}

	[Fact]
	public void TownAd_PotionsTakenForTheRunGoBackToStockWhenLeaving()
	{
		using (var run = Returning(("h_potion", 2), ("curr_normal_score1_9", 1)))
		{
			// The potion is taken before the ad is watched; leaving the panel returns it to stock,
			// 1 becomes 2.
			ToTown(run, "click GotoPortalNav", "wait 10", "click OnTimeAttack", "wait 1", "click OnPotionUp");
			Assert.Equal(1, run.Int("h_potion"));
			run.Type("click OnReward_Button", "wait 3", "click Exit_GamePopup");
			Assert.Equal(2, run.Int("h_potion"));
		}
	}

	// The hero's bar full at the town's start (110 of 110 at level 1: a level is gained only past it) is the hero's:
	// his pet keeps its level and its experience.
	[Fact]
	public void Hud_TheHerosFullExpBarLeavesThePetsLevelAndExp()
	{
		using (var run = Returning(("p_0_exp", 110), ("pet_0_exp", 10)))
		{
			Assert.Contains("110/110", ToTown(run, "wait 2", "show"));
			// The pet in slot 0 keeps level 1 and 10 experience.
			Assert.Equal(1, (int)run.Global.PetStoreSlot[0].LV);
			Assert.Equal(10, (int)run.Global.PetStoreSlot[0].iExp);
		}
	}

	// ---- the rules they rest on ----

	[Theory]
	[InlineData("OnTimeAttack", "curr_normal_score1_9")]
	[InlineData("OnBossRaid", "curr_normal_score1_9")]
	[InlineData("OnExpore", "curr_normal_score5_9")]
	public void PortalModes_OpenOnlyOnceTheirChapterIsCleared(string mode, string cleared)
	{
		// Each row names the mode's button and the pref that marks its chapter cleared; the save
		// has neither set.
		using (var run = Returning())
		{
			ToTown(run, "click GotoPortalNav", "wait 10", "click " + mode, "wait 1");
			Assert.False(run.Showing("TownJoinGame"));
			// The pref is set while the town is open; the next click reads it, so no restart is
			// needed.
			run.SetInt(cleared, 1);
			run.Type("click " + mode, "wait 1");
			Assert.True(run.Showing("TownJoinGame"));
		}
	}

	[Fact]
	public void SmithyAboveLevel10_PricesFromTheLevelsBase_NeedsAStone_NotEnoughGoldChargesNothing()
	{
		using (var run = Returning(("p_lv_0", 11), ("mygold", 50000), ("mystone", 0)))
		{
			// Level 11: base 80 + floor(1.12 * 80) for the first try.
			Assert.Contains("x 169\n", ToTown(run, "click OnGotoSmith", "wait 10", "click OnSlot_WP", "show"));
			// Above level 10 a try needs an upgrade stone as well; without one nothing is charged,
			// gold stays at 50000.
			Assert.Contains("You do not have enough upgrade stones.", run.Type("click Ok_StartStrong", "wait 2", "show"));
			Assert.Equal(50000, run.Int("mygold"));
			run.SetInt("mystone", 1);
			run.Type("click Ok_StartStrong", "wait 2");
			// A successful try uses the stone, 1 becomes 0.
			Assert.Equal(0, run.Int("mystone"));
			run.SetInt("mygold", 10);
			// With 10 gold against the price the try is refused and the 10 gold stays.
			Assert.Contains("You do not have enough gold.", run.Type("click Ok_StartStrong", "wait 2", "show"));
			Assert.Equal(10, run.Int("mygold"));
		}
	}

	[Theory]
	[InlineData("P2000001=p2:30", "You received a pet! Check the pet shop.", 3)]	// a crow and a wolf beside the bear
	[InlineData("BAD00000=x:-3", "Please enter a valid coupon number.", 1)]
	public void CouponReplies(string coupon, string message, int pets)
	{
		using (var run = Returning(new[] { ("GAME_SERVER_COUPONS", coupon) }))
		{
			// The coupon number is the text before '=' in the server setting.
			string number = coupon.Substring(0, coupon.IndexOf('='));
			Assert.Contains(message, ToTown(run, "type CouponInput " + number, "click OnCouponNum", "wait 1", "show"));
			// The save holds one pet, so a refused coupon leaves the count at 1.
			Assert.Equal(pets, ((ICollection)run.Global.PetStoreSlot).Count);
		}
	}

	[Fact]
	public void MissionPeriods_ADayPassedWhilePausedResetsTheDayOnly()
	{
		using (var run = Returning(("ms_all_1_0", 1), ("ms_all_2_0", 5), ("ms_all_5_0", 7)))
		{
			ToTown(run);
			// The pause and resume are driven by direct calls on DHMissionManager around the
			// changed prefs.
			run.Call("DHMissionManager", "OnMissionPauseTimer", true);
			run.Call("TPlayerPrefs", "SetFloat", "dm_time", 10f);
			// With dm_time at 10 and paused_daymt lowered by 100, the pause outlasts the day's
			// remaining time.
			run.Call("TPlayerPrefs", "SetFloat", "paused_daymt", (float)run.Call("TPlayerPrefs", "GetFloat", "paused_daymt", 0f) - 100f);
			run.Call("DHMissionManager", "OnMissionPauseTimer", false);
			// Only the daily mission is reset, ms_all_2_0 from 5 to 0, while ms_all_5_0 keeps its
			// 7 and dm_time starts again near a full day.
			Assert.Equal(0, run.Int("ms_all_2_0"));
			Assert.Equal(7, run.Int("ms_all_5_0"));
			Assert.True((float)run.Call("TPlayerPrefs", "GetFloat", "dm_time", 0f) > 86000f);
		}
	}

	[Theory]
	[InlineData("ClearTimeAttackMode", 79, "TimeAttack1Clear")]
	[InlineData("ClearSingleBossMode", 95, "Bossraid1Clear")]
	[InlineData("ClearExploreMode", 111, "ExploreMode1Clear")]
	public void MissionTargets_TheTenThousandthClearOfAModeSetsItsClearFlag(string clear, int slot, string flag)
	{
		// Each row gives the clear call, the index of its mission counter and its flag; the
		// counter starts one short at 9999.
		using (var run = Returning(("ms_all_" + slot + "_0", 9999)))
		{
			ToTown(run);
			run.Call("DHMissionManager", clear);
			Assert.Equal(10000, run.Int("ms_all_" + slot + "_0"));
			Assert.Equal(1, run.Int(flag));
		}
	}

	[Fact]
	public void MailExpiry_AnExpiredMailIsDroppedUnpaid()
	{
		string data;
		using (var first = Returning())
		{
			// The first run takes the attendance so both mails exist in the save kept for the
			// second run.
			ToTown(first, "wait 8");
			data = first.DataDir;
		}
		using (var run = new GameRun(data))
		{
			// Setting s_0startTime0 to 1 puts the first mail's start long in the past, so it has
			// expired by the time the list opens.
			run.SetInt("s_0startTime0", 1);
			run.SetInt("mygold", 0);
			string list = ToTown(run, "click GotoPostOfficeNav", "wait 10", "show");
			Assert.DoesNotContain("Log in to the game today", list);
			Assert.Contains("Reward for Join Game", list);
			run.Type("click OnReciveAll");
			// Only the join reward's 2000 is paid; the expired mail's 100 is not.
			Assert.Equal(2000, run.Int("mygold"));
		}
	}

	[Fact]
	public void Stamina_OneKeyEvery600Seconds_UpTo15()
	{
		using (var run = Returning(("enterkey", 13)))
		{
			Assert.Contains("13/15", ToTown(run, "show"));
			// 601 seconds pass one 600-second period, so 13 keys become 14.
			Assert.Contains("14/15", run.Type("wait 601", "show"));
			// 1200 seconds cover two more periods, but the count stops at 15.
			Assert.Contains("15/15", run.Type("wait 1200", "show"));
			Assert.Equal(15, run.Int("enterkey"));
		}
	}
}
