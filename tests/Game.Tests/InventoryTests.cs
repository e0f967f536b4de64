using System;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>The inventory (DHInventoryScene): bag and part tabs, item popup, equipping, slots, selling,
/// reinforce, class-up, the special power-up and the way out, reached from the start as a player does.</summary>
public class InventoryTests
{
	const string FromTown = "click MoveDirectScene DHInventoryScene";

	// A new player: warning, title, lobby, guest name, into town (the intro marked as seen).
	static void NewPlayerToTown(GameRun run)
	{
		run.Type("wait 4", "tap", "wait 4", "tap", "wait 6", "click OnGuestLogin", "type m_objlLoginName Hero1",
			"click GetLogInNameOK", "wait 2", "click SuccessLogin");
		run.SetInt("tutor_Intro", 1);
		run.Type("click GotoVilleage", "wait 5");
	}

	// A saved player: the first visit's gift (a pauldron and a necklace, 500 gold), the tutorial skipped to the
	// world map, back in and out again (which saves). Made once; each test gets its own copy.
	static readonly Lazy<string> Saved = new Lazy<string>(() =>
	{
		using (var run = new GameRun())
		{
			NewPlayerToTown(run);
			run.Type(FromTown, "wait 5", "click OnSkip", "wait 5", "click OnGotoInventory", "wait 5", "click OnExitInventory", "wait 5");
			return run.DataDir;
		}
	});

	static string CopyOfSaved()
	{
		string dir = Directory.CreateTempSubdirectory("game-test-").FullName;
		foreach (string file in Directory.GetFiles(Saved.Value))
			File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
		return dir;
	}

	// The saved player starting again: title, lobby, town, inventory.
	static string Returning(GameRun run) =>
		run.Type("wait 4", "tap", "wait 6", "click GotoVilleage", "wait 5", FromTown, "wait 5", "show");

	// More shoulder items in the saved bag (slots 1..count, after the gift pauldron), as the game saves them;
	// set before the game loads the bag.
	static void PutShoulders(GameRun run, int count, float def = 5, int limit = 1, int level = 0, int grade = 0,
		int price = 20, int exp = 100)
	{
		run.SetInt("s_0_sh", count + 1);
		for (int i = 1; i <= count; i++)
		{
			run.SetInt("s_0_sh_lv" + i, 2);
			run.SetStr("s_0_sh_name" + i, "SH_2");
			run.SetStr("s_0_sh_conname" + i, "Bronze Pauldron I");
			run.Call("TPlayerPrefs", "SetFloat", "s_0_sh_idef" + i, def);
			run.SetInt("s_0_sh_eqlimit" + i, limit);
			run.SetInt("s_0_sh_ulv" + i, level);
			run.SetInt("s_0_sh_grade" + i, grade);
			run.SetInt("s_0_sh_coin" + i, price);
			run.SetInt("s_0_sh_nexp" + i, exp);
		}
	}

	static float Float(GameRun run, string key) => (float)run.Call("TPlayerPrefs", "GetFloat", key, 0f);

	static bool HasLine(string screen, string line) => screen.Split('\n').Any(l => l.Trim() == line);

	[Fact]
	public void FirstVisitGivesTheGiftThenTheBagListsItByPartAndTheItemPopupComparesWithTheWornOne()
	{
		using (var run = new GameRun())
		{
			NewPlayerToTown(run);
			string first = run.Type(FromTown, "wait 5", "show");
			Assert.Contains("Sara: This is your inventory. Let me show you around.", first);
			Assert.Contains("Bronze Pauldron I", first);
			Assert.Contains("Bronze Necklace I", first);
			Assert.True(HasLine(first, "2/30"));
			Assert.Equal(500, run.Int("mygold"));
			Assert.Contains("  Town\n  Inventory\n  Item Shop\n  Skill\n", run.Type("click OnSkip", "wait 5", "show"));
			Assert.Equal("DHWorldMap", run.Scene);
			string necklaces = run.Type("click OnGotoInventory", "wait 5", "send m_Check_Necklare OnClick", "show");
			Assert.Contains("Bronze Necklace I", necklaces);
			Assert.DoesNotContain("Bronze Pauldron I", necklaces);
			string popup = run.Type("send m_Check_Shoulder OnClick", "send Item(Clone) OnClick", "show");
			Assert.Contains("Defense2.0", popup);
			Assert.Contains("Required Lv. 1", popup);
			Assert.True(HasLine(popup, "2"));	// 2 defence more than the shoulder worn (none)
		}
	}

	[Fact]
	public void EquipWearsTheItemPutsTheWornOneBackInTheBagAndChangesTheTotals()
	{
		using (var run = new GameRun(CopyOfSaved()))
		{
			PutShoulders(run, 1);
			Assert.True(HasLine(Returning(run), "[9fd9ff]Defense / [ffffff]13.0"));
			string first = run.Type("send m_Check_Shoulder OnClick", "send Item(Clone)#1 OnClick", "click OnAttachPartsToSlot", "show");
			Assert.True(HasLine(first, "[9fd9ff]Defense / [ffffff]15.0"));
			Assert.True(HasLine(first, "[9fd9ff]Life / [ffffff]317.0"));
			string popup = run.Type("send Item(Clone) OnClick", "show");
			Assert.Contains("Defense5.0", popup);
			Assert.True(HasLine(popup, "3"));	// 3 defence more than the worn pauldron
			string second = run.Type("click OnAttachPartsToSlot", "show");
			Assert.True(HasLine(second, "[9fd9ff]Defense / [ffffff]18.0"));
			Assert.True(HasLine(second, "2.0"));	// the pauldron taken off is listed again
			Assert.Equal(2, run.Int("W_SH_Index"));
			Assert.Equal(18f, Float(run, "W_TotalDef"));
		}
	}

	[Fact]
	public void EquippingAnItemAboveThePlayersLevelIsRefused()
	{
		using (var run = new GameRun(CopyOfSaved()))
		{
			PutShoulders(run, 1, limit: 5);
			Returning(run);
			string screen = run.Type("send m_Check_Shoulder OnClick", "send Item(Clone)#2 OnClick", "click OnAttachPartsToSlot", "show");
			Assert.Contains("Required Lv. 5", screen);
			Assert.Contains("Your level is too low to equip this item.", screen);
			Assert.Equal(0, run.Int("W_SH_Index"));
		}
	}

	// A slot costs 1000 gold and more than that must be owned; each of the 4 extensions adds 10 places to 30.
	[Theory]
	[InlineData(1000, 0, 1000, 0)]
	[InlineData(1001, 0, 1, 1)]
	[InlineData(1001, 3, 1, 4)]
	[InlineData(5000, 4, 5000, 4)]
	public void BuyingASlotRaisesTheCapacity(int gold, int opened, int goldAfter, int openedAfter)
	{
		using (var run = new GameRun(CopyOfSaved()))
		{
			run.SetInt("mygold", gold);
			run.SetInt("OpenSlot", opened);
			Assert.True(HasLine(Returning(run), "2/" + (30 + 10 * opened)));
			string popup = run.Type("click OpenSlot", "show");
			Assert.Equal(opened < 4, popup.Contains("Open a new inventory slot for 1000 gold?"));
			string screen = run.Type(opened < 4 ? "click BuySlotByGold" : "wait 0", "show");
			Assert.Equal(gold == 1000, screen.Contains("You do not have enough gold."));
			Assert.True(HasLine(screen, "2/" + (30 + 10 * openedAfter)));
			Assert.Equal(goldAfter, run.Int("mygold"));
			Assert.Equal(openedAfter, run.Int("OpenSlot"));
		}
	}

	[Fact]
	public void SellOneThenTheSelectedThenAll()
	{
		using (var run = new GameRun(CopyOfSaved()))
		{
			PutShoulders(run, 1, price: 50);
			Assert.True(HasLine(Returning(run), "3/30"));
			string ask = run.Type("send m_Check_Shoulder OnClick", "send Item(Clone)#2 OnClick", "click OnSellPart_UIGrid", "show");
			Assert.Contains("[Bronze Pauldron I] will be sold. Are you sure?", ask);
			Assert.True(HasLine(ask, "+50"));
			Assert.True(HasLine(run.Type("click OnSellingDone", "show"), "2/30"));
			Assert.Equal(550, run.Int("mygold"));
			string selected = run.Type("send m_Check_All OnClick", "click OnSellSellected", "send Item(Clone)#1 OnClick", "click OnSellAllSlotItem", "show");
			Assert.Contains("Do you want to sell the selected equipment?", selected);
			Assert.True(HasLine(selected, "20"));	// the total counts only the checked item
			Assert.True(HasLine(run.Type("click OkSellAllSlotItem", "show"), "1/30"));
			Assert.Equal(570, run.Int("mygold"));
			Assert.Contains("Do you want to sell all of your equipment?", run.Type("click OnSellAllSlotItem", "show"));
			Assert.True(HasLine(run.Type("click OkSellAllSlotItem", "show"), "0/30"));
			Assert.Equal(590, run.Int("mygold"));
		}
	}

	[Fact]
	public void ReinforceFeedsTheCheckedItemAsExpRaisesTheLevelAndCostsGold()
	{
		using (var run = new GameRun(CopyOfSaved()))
		{
			Returning(run);
			string popup = run.Type("send Item(Clone) OnClick", "click OnMakeStrong_UIGrid", "send Item(Clone) OnClick", "wait 1", "show");
			Assert.Contains("EXP 0/200", popup);
			Assert.True(HasLine(popup, "Lv.+1"));
			Assert.True(HasLine(popup, "40"));
			string done = run.Type("click OnMakeReInfoceItem", "wait 2", "show");
			Assert.Contains("Reinforcement succeeded!", done);
			Assert.True(HasLine(done, "1/30"));
			Assert.Equal(460, run.Int("mygold"));
			run.Type("click OnReInfoceDone", "click OnExitInventory", "wait 5");
			Assert.Equal(1, run.Int("s_0_sh_ulv0"));
			Assert.Equal(0, run.Int("s_0_nk"));
		}
	}

	// EXP: a C item needs 100 for level 1, 200 more for level 2, 300 more for level 3; the rest carries over.
	// Gold: twice the price of each material, and the gold left must stay above 0.
	[Theory]
	[InlineData(2, 100, 500, "Lv.+1", "EXP 100/200", 80)]
	[InlineData(1, 300, 500, "Lv.+2", "EXP 0/300", 40)]
	[InlineData(1, 100, 40, "Lv.+1", "EXP 0/200", 40)]
	public void ReinforceExpAndGoldFollowTheTables(int materials, int exp, int gold, string level, string bar, int cost)
	{
		using (var run = new GameRun(CopyOfSaved()))
		{
			run.SetInt("mygold", gold);
			PutShoulders(run, materials, exp: exp);
			Returning(run);
			run.Type("send m_Check_Shoulder OnClick", "send Item(Clone)#1 OnClick", "click OnMakeStrong_UIGrid");
			for (int i = 1; i <= materials; i++)
				run.Type("send Item(Clone)#" + i + " OnClick", "wait 1");
			string popup = run.Type("show");
			Assert.True(HasLine(popup, level));
			Assert.Contains(bar, popup);
			Assert.True(HasLine(popup, cost.ToString()));
			string after = run.Type("click OnMakeReInfoceItem", "wait 2", "show");
			Assert.Equal(gold - cost <= 0, after.Contains("You do not have enough gold."));
			Assert.Equal(gold - cost <= 0 ? gold : gold - cost, run.Int("mygold"));
		}
	}

	// A bag foot or wing item fed too little EXP for a level keeps its attack and defence.
	[Theory]
	[InlineData("ft", "m_Check_Foot")]
	[InlineData("wg", "m_Check_Wing")]
	public void ReinforceWithoutALevelKeepsTheStats(string part, string tab)
	{
		using (var run = new GameRun(CopyOfSaved()))
		{
			run.SetInt("s_0_" + part, 2);
			for (int i = 0; i < 2; i++)
			{
				run.SetStr("s_0_" + part + "_name" + i, part.ToUpper() + "_2");
				run.Call("TPlayerPrefs", "SetFloat", "s_0_" + part + "_iatk" + i, 5f);
				run.Call("TPlayerPrefs", "SetFloat", "s_0_" + part + "_idef" + i, 5f);
				run.SetInt("s_0_" + part + "_eqlimit" + i, 1);
				run.SetInt("s_0_" + part + "_coin" + i, 20);
				run.SetInt("s_0_" + part + "_nexp" + i, 50);
			}
			Returning(run);
			Assert.Contains("EXP 50/100", run.Type("send " + tab + " OnClick", "send Item(Clone)#1 OnClick", "click OnMakeStrong_UIGrid",
				"send Item(Clone)#1 OnClick", "wait 1", "show"));
			run.Type("click OnMakeReInfoceItem", "wait 2", "click OnReInfoceDone", "click OnExitInventory", "wait 5");
			Assert.Equal(0, run.Int("s_0_" + part + "_ulv0"));
			Assert.Equal(5f, Float(run, "s_0_" + part + "_iatk0"));
			Assert.Equal(5f, Float(run, "s_0_" + part + "_idef0"));
		}
	}

	// Class-up is offered from level 5; it costs the level-6 row of the class's column and raises the class.
	[Theory]
	[InlineData(0, 1000, 600)]
	[InlineData(1, 2000, 1200)]
	[InlineData(0, 599, 600)]
	public void ClassUpCostsGoldAndRaisesTheClass(int grade, int gold, int cost)
	{
		using (var run = new GameRun(CopyOfSaved()))
		{
			run.SetInt("mygold", gold);
			PutShoulders(run, 1, level: 5, grade: grade);
			Returning(run);
			string popup = run.Type("send m_Check_Shoulder OnClick", "send Item(Clone)#2 OnClick", "show");
			Assert.Contains("Class Up", popup);
			string ask = run.Type("click OnMakeStrong_UIGrid", "show");
			Assert.Contains("Would you like to class up this equipment?", ask);
			Assert.True(HasLine(ask, cost.ToString()));
			string done = run.Type("click OnMakeClassUp", "show");
			bool paid = gold >= cost;
			Assert.Equal(paid, done.Contains("Class up succeeded!"));
			Assert.Equal(!paid, done.Contains("You do not have enough gold."));
			run.Type(paid ? "click OnMakeClassUpDone" : "click OnCancelToGoShop", "click OnExitInventory", "wait 5");
			Assert.Equal(paid ? gold - cost : gold, run.Int("mygold"));
			Assert.Equal(paid ? grade + 1 : grade, run.Int("s_0_sh_grade1"));
			Assert.Equal(paid ? 0 : 5, run.Int("s_0_sh_ulv1"));
		}
	}

	// The worn weapon is reinforced from its slot with a bag item as material; from level 5 its button offers class-up.
	[Theory]
	[InlineData(0)]
	[InlineData(5)]
	public void TheWornWeaponIsReinforcedOrClassedUpFromItsSlot(int level)
	{
		using (var run = new GameRun(CopyOfSaved()))
		{
			run.SetInt("mygold", 1000);
			run.SetInt("W_WP_StrongLV", level);
			Returning(run);
			string popup = run.Type("click OnSlot_WP", "click OnMakeStrong_Slot", "show");
			Assert.Equal(level == 5, popup.Contains("Would you like to class up this equipment?"));
			string done = run.Type(level == 5 ? "click OnMakeClassUp" : "send m_Check_All OnClick", "send Item(Clone) OnClick", "wait 1",
				"click OnMakeReInfoceItem", "wait 2", "show");
			Assert.Contains(level == 5 ? "Class up succeeded!" : "Reinforcement succeeded!", done);
			Assert.Equal(level == 5 ? 0 : 1, run.Int("W_WP_StrongLV"));
			Assert.Equal(level == 5 ? 1 : 0, run.Int("W_WP_Grade"));
		}
	}

	// The inventory tutorial waits on its page "Touch the Reinforce button on the weapon" for that button, and on
	// "Touch the All button to see your items again" for the All tab.
	[Fact]
	public void TheTutorialGoesOnFromTheWornWeaponsReinforceButton()
	{
		using (var run = new GameRun())
		{
			NewPlayerToTown(run);
			run.Type(FromTown, "wait 5", "tap", "wait 1", "tap", "wait 1", "tap", "wait 1", "send Item(Clone) OnClick", "wait 1", "tap", "wait 1",
				"click OnAttachPartsToSlot", "wait 1", "tap", "wait 1", "tap", "wait 1", "tap", "wait 1", "click OnShowDetailInfo", "wait 1",
				"tap", "wait 1", "tap", "wait 1", "tap", "wait 1", "tap", "wait 1", "click OnSlot_WP", "wait 1", "tap", "wait 1", "tap", "wait 1");
			Assert.Contains("Sara: Touch the Reinforce button on the weapon.", run.Type("show"));
			string next = run.Type("click OnMakeStrong_Slot", "wait 1", "tap", "wait 1", "show");
			Assert.Contains("Sara: To reinforce, you need other equipment as material.", next);
			Assert.Contains("EXP 0/100", next);
			Assert.Contains("Sara: Touch the All button to see your items again.", run.Type("tap", "wait 1", "show"));
			Assert.Contains("Sara: Choose the items you want to use as material.", run.Type("send m_Check_All OnClick", "wait 1", "tap", "wait 1", "show"));
		}
	}

	// Reinforce popup of the gift pauldron with the gift necklace checked as material.
	static string SpecialPowerUp(GameRun run) =>
		run.Type("send Item(Clone) OnClick", "click OnMakeStrong_UIGrid", "send Item(Clone) OnClick", "wait 1", "click OnSP_PowerUpPopUp", "show");

	// The special power-up spends upgrade stones after a warning; cancelling it goes back to the reinforce popup.
	[Fact]
	public void SpecialPowerUpWarnsThenSpendsUpgradeStones()
	{
		using (var run = new GameRun(CopyOfSaved()))
		{
			run.SetInt("mystone", 5);
			Returning(run);
			Assert.Contains("Use upgrade stones to power up this equipment / beyond its normal limit?", SpecialPowerUp(run));
			Assert.Contains("EXP 0/200", run.Type("click OnSpeciaPowerUpWarnCancel", "show"));
			string done = run.Type("click OnSP_PowerUpPopUp", "click OnSpeciaPowerUpWarnOK", "wait 2", "show");
			Assert.Contains("Reinforcement succeeded!", done);
			Assert.Equal(4, run.Int("mystone"));
			Assert.Equal(500, run.Int("mygold"));
		}
	}

	[Fact]
	public void SpecialPowerUpWithoutUpgradeStonesIsRefused()
	{
		using (var run = new GameRun(CopyOfSaved()))
		{
			Returning(run);
			Assert.Contains("You do not have enough upgrade stones.", SpecialPowerUp(run));
		}
	}

	// The way out saves and goes back to the scene the inventory was opened from.
	[Theory]
	[InlineData("DHTown_")]
	[InlineData("DHWorldMap")]
	public void ExitSavesAndReturnsWhereThePlayerCameFrom(string from)
	{
		using (var run = new GameRun(CopyOfSaved()))
		{
			run.Type("wait 4", "tap", "wait 6", "click GotoVilleage", "wait 5");
			run.Type(from == "DHTown_" ? FromTown : "click MoveDirectScene DHWorldMap", "wait 5", from == "DHTown_" ? "wait 0" : "click OnGotoInventory", "wait 5");
			Assert.Equal("DHInventoryScene", run.Scene);
			run.Type("send m_Check_Shoulder OnClick", "send Item(Clone) OnClick", "click OnAttachPartsToSlot", "click OnExitInventory", "wait 5");
			Assert.Equal(from, run.Scene);
			string saved = File.ReadAllText(Path.Combine(run.DataDir, "PlayerPrefs.txt"));
			Assert.Contains("i\tW_SH_Index\t1", saved);
			Assert.Contains("i\ts_0_sh\t0", saved);
		}
	}
}
