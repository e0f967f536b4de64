using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>
/// The item shop (DHItemShop) from the start: purchases for gems or gold, gear boxes, gem packs through
/// billing, free rewards through ads, leaving the shop.
/// </summary>
public class ItemShopTests
{
	/// <summary>A new player from the start: title, lobby (guest "Hero"), intro, town, then the item shop.</summary>
	static GameRun Shop(int gems = -1, int gold = -1)
	{
		var run = new GameRun();
		var lines = new List<string> { "wait 4", "tap", "wait 4", "tap", "wait 6", "click OnGuestLogin", "type m_objlLoginName Hero",
			"click GetLogInNameOK", "wait 2", "click SuccessLogin", "wait 2", "click GotoVilleage", "wait 6" };
		for (int i = 0; i < 30; i++)
			lines.AddRange(new[] { "tap", "wait 3" });
		run.Type(lines.ToArray());
		if (gems >= 0)
			run.SetInt("mygem", gems);
		if (gold >= 0)
			run.SetInt("mygold", gold);
		Assert.Contains("[DHItemShop]", run.Type("click MoveToItemShop", "wait 4", "show"));
		return run;
	}

	/// <summary>Grades of the items of one part (a SlotPartItem_* list) in the player's bag (G.g_Aquired_SlotList[0]), in the order added.</summary>
	static List<string> Bag(GameRun run, string part = "SlotPartItem_WP")
	{
		object g = run.Global;
		object slots = ((IList)g.GetType().GetField("g_Aquired_SlotList").GetValue(g))[0];
		var items = (IList)slots.GetType().GetField(part).GetValue(slots);
		return items.Cast<object>().Select(item => item.GetType().GetField("item_Grade").GetValue(item).ToString()).ToList();
	}

	// ---- the shop, from the start ----

	[Fact]
	public void GemProduct_AsksToConfirm_ChargesAndCredits_NotEnoughShowsNeedGem()
	{
		using (var run = Shop())
		{
			Assert.Equal(3, run.Int("mygem"));
			Assert.Contains("Would you like to buy 10 heal potions?", run.Type("click OnBuyPotion 3", "show"));
			Assert.Contains("Thank you for your purchase!", run.Type("click OnBuyItemOk", "show"));
			Assert.Equal(0, run.Int("mygem"));
			Assert.Equal(10, run.Int("h_potion"));

			string screen = run.Type("click OnBuyDoneExit", "click OnBuyGold 20", "click OnBuyItemOk", "show");
			Assert.Contains("Not Enough Gems", screen);
			Assert.Equal(0, run.Int("mygem"));
			Assert.Equal(0, run.Int("mygold"));
		}
	}

	[Fact]
	public void PremiumWeaponBox_Costs80Gems_AddsThreeWeaponsToTheBag_AndShowsThem()
	{
		using (var run = Shop(gems: 500))
		{
			int before = Bag(run).Count;
			Assert.Contains("Would you like to buy 3 premium weapons?", run.Type("click OnPremiumRndBox_WP 80", "show"));
			string screen = run.Type("click OnRndEqipItemOk", "wait 2", "show");
			Assert.Contains("You got a premium weapon!", screen);
			Assert.Equal(420, run.Int("mygem"));
			Assert.Equal(before + 3, Bag(run).Count);
		}
	}

	[Fact]
	public void GemPack_GoesThroughBilling_AndStaysUnpaid()
	{
		using (var run = Shop())
		{
			Assert.Contains("Would you like to buy 30 gems? / First purchase bonus: +20 gems", run.Type("click OnBuyGem 1000", "show"));
			Assert.Contains("Purchase Failed", run.Type("click OnBuyItemOk", "wait 1", "show"));
			Assert.Equal(3, run.Int("mygem"));
			Assert.DoesNotContain(run.ServerLog, r => r.StartsWith("AddItembuy_gem.php"));
			Assert.DoesNotContain("Purchase Failed", run.Type("click OnBuyItemFailDone", "show"));
		}
	}

	// The free rewards give row 1 of CSVRewardTable (1 key / 500 gold / 5 gems, again after 600 / 3600 / 86400 s); the time
	// left counts down in and out of the shop and while the game is closed.
	[Fact]
	public void FreeRewards_ThroughTheAd_GiveTheTableRow_ThenWaitItsDelays()
	{
		string dir;
		int keys, gold, gems;
		using (var run = Shop())
		{
			keys = run.Int("enterkey");
			gold = run.Int("mygold");
			gems = run.Int("mygem");
			string screen = run.Type("click OnFreeKey", "show");
			Assert.Contains("Your free reward has been added!", screen);
			Assert.Contains(run.ServerLog, r => r.StartsWith("AddFreeItem_Ads.php") && r.Contains("ads_number=1"));
			string all = run.Type("click OnBuyItemFailDone", "click OnFreeGold", "click OnBuyItemFailDone", "click OnFreeGem", "show");
			Assert.Contains("10:00\n  24:00:00\n  1:00:00\n", all);
			Assert.Equal((keys + 1, gold + 500, gems + 5), (run.Int("enterkey"), run.Int("mygold"), run.Int("mygem")));

			run.Type("click OnBuyItemFailDone", "click OnFreeKey", "wait 1");
			Assert.Equal(keys + 1, run.Int("enterkey"));
			run.Type("click OnExitItemShop", "wait 600", "click MoveToItemShop", "wait 4", "click OnFreeKey", "click OnBuyItemFailDone");
			Assert.Equal(keys + 2, run.Int("enterkey"));
			dir = run.DataDir;
		}
		using (var run = new GameRun(dir))
		{
			// An hour passes while the game is closed.
			run.SetInt("paused_keytime", run.Int("paused_keytime") - 3600);
			run.Type(GameRun.ReturningToTown);
			run.Type("click MoveToItemShop", "wait 4", "click OnFreeGold", "click OnBuyItemFailDone", "click OnFreeGem");
			Assert.Equal((gold + 1000, gems + 5), (run.Int("mygold"), run.Int("mygem")));
		}
	}

	[Fact]
	public void LeavingTheShop_ReportsThisVisitsCounts_AndReturnsToTown()
	{
		using (var run = Shop())
		{
			run.Type("click OnBuyPotion 3", "click OnBuyItemOk", "click OnBuyDoneExit", "click OnExitItemShop", "wait 4");
			Assert.Equal("DHTown_", run.Scene);
			string report = Assert.Single(run.ServerLog, r => r.StartsWith("AddItemShop.php"));
			Assert.Contains("&k=1&", report);
		}
	}

	// ---- the rules ----

	/// <summary>What each price buys (prices and amounts of OnCanYouBuy and DHUIGridGoldList), and what it costs.</summary>
	[Theory]
	[InlineData("OnBuyGold 20", "mygold", 5000, 20)]
	[InlineData("OnBuyEnterKey 100", "enterkey", 50, 100)]
	[InlineData("OnBuyMonsterSoul 20", "crackdiamond", 7, 20)]
	[InlineData("OnBuyMana 15", "m_potion", 50, 15)]
	[InlineData("OnBuyStone 30", "mystone", 10, 30)]
	[InlineData("OnBuyNoAds", "noadsok", 1, 20)]
	public void GemPrices_CreditTheirAmount(string click, string key, int amount, int price)
	{
		using (var run = Shop(gems: 300))
		{
			int before = run.Int(key);
			run.Type("click " + click, "click OnBuyItemOk");
			Assert.Equal(before + amount, run.Int(key));
			Assert.Equal(300 - price, run.Int("mygem"));
		}
	}

	[Fact]
	public void HealPotionPack1200_IsPaidInGold_NotEnoughGoldShowsNeedGold()
	{
		using (var run = Shop(gems: 5000, gold: 1199))
		{
			Assert.Contains("Not Enough Gold", run.Type("click OnBuyPotion 1200", "click OnBuyItemOk", "show"));
			Assert.Equal(0, run.Int("h_potion"));
			run.SetInt("mygold", 1200);
			run.Type("click OnLessGoldPopupExit", "click OnBuyPotion 1200", "click OnBuyItemOk");
			Assert.Equal(10, run.Int("h_potion"));
			Assert.Equal(0, run.Int("mygold"));
			Assert.Equal(5000, run.Int("mygem"));
		}
	}

	/// <summary>GetPercent_AClass: the first 3-weapon box of a visit holds no S weapon while 200 gems or more are
	/// left after paying, and one S weapon below that; the third box always holds one.</summary>
	[Theory]
	[InlineData(280, 0)]
	[InlineData(279, 1)]
	public void ThreeWeaponBox_FirstBoxHasAnSWeaponOnlyBelow200GemsLeft(int gems, int sWeapons)
	{
		using (var run = Shop(gems: gems))
		{
			int before = Bag(run).Count;
			run.Type("click OnPremiumRndBox_WP 80", "click OnRndEqipItemOk", "wait 2");
			List<string> box = Bag(run).Skip(before).ToList();
			Assert.Equal(3, box.Count);
			Assert.Equal(sWeapons, box.Count(grade => grade == "S"));
			Assert.Equal(3 - sWeapons, box.Count(grade => grade == "A"));
		}
	}

	[Fact]
	public void ThreeWeaponBox_TheThirdOfAVisitHasOneSWeapon()
	{
		using (var run = Shop(gems: 5000))
		{
			run.Type("click OnPremiumRndBox_WP 80", "click OnRndEqipItemOk", "wait 2", "click OnRndItemResultDone",
				"click OnPremiumRndBox_WP 80", "click OnRndEqipItemOk", "wait 2", "click OnRndItemResultDone");
			int before = Bag(run).Count;
			run.Type("click OnPremiumRndBox_WP 80", "click OnRndEqipItemOk", "wait 2");
			Assert.Equal(1, Bag(run).Skip(before).Count(grade => grade == "S"));
			Assert.Equal(5000 - 3 * 80, run.Int("mygem"));
		}
	}

	/// <summary>The general box (2500 gold) adds the one picked item, of grade A or B, whatever part it rolls.</summary>
	[Fact]
	public void GeneralBox_Costs2500Gold_AddsOneItemOfGradeAOrB()
	{
		string[] parts = { "SlotPartItem_Helmet", "SlotPartItem_Soulder", "SlotPartItem_Pants", "SlotPartItem_WP",
			"SlotPartItem_Shield", "SlotPartItem_Foot", "SlotPartItem_Ring", "SlotPartItem_Necklare" };
		using (var run = Shop(gold: 25000))
		{
			int[] before = parts.Select(p => Bag(run, p).Count).ToArray();
			for (int i = 0; i < 10; i++)
				run.Type("click OnRndNormalequip 2500", "click OnRndSelecOneEquip " + (i % 3), "wait 2", "click OnRndItemResultDone");
			List<string> added = parts.SelectMany((p, i) => Bag(run, p).Skip(before[i])).ToList();
			Assert.Equal(10, added.Count);
			Assert.All(added, grade => Assert.Contains(grade, new[] { "A", "B" }));
			Assert.Equal(0, run.Int("mygold"));
		}
	}

	/// <summary>A gem pack is credited only when billing pays and the server's purchase check answers valid.</summary>
	[Theory]
	[InlineData(false, 3)]
	[InlineData(true, 3 + 30 + 20)]
	public void GemPack_CreditsOnlyAPaidAndVerifiedPurchase(bool valid, int gems)
	{
		using (var run = Shop())
		{
			run.Call("GoogleIAB", "TestMakeNextPurchasePaid");
			run.ServerField("PurchasesValid").SetValue(null, valid);
			string screen = run.Type("click OnBuyGem 1000", "click OnBuyItemOk", "wait 1", "show");
			Assert.Equal(gems, run.Int("mygem"));
			Assert.Contains(valid ? "Thank you for your purchase!" : "Purchase Failed", screen);
		}
	}

	[Fact]
	public void LeavingWithoutPurchases_SendsNoReport()
	{
		using (var run = Shop())
		{
			run.Type("click OnFreeGold", "click OnBuyItemFailDone", "click OnExitItemShop", "wait 4");
			Assert.Equal("DHTown_", run.Scene);
			Assert.DoesNotContain(run.ServerLog, r => r.StartsWith("AddItemShop.php"));
		}
	}
}
