/*
 * Checks the pet store and the skill scene as a new player reaches them. NewPlayerToTown logs in
 * as a guest and skips the intro until the town; NewPlayerToSkills goes on from there through the
 * world map and writes any given prefs on the way. Assertions read the text GameRun.Type returns,
 * the stored prefs, and objects found by name, whose components and members Component and Member
 * read through reflection. Returning-player tests first play a new player and keep the data
 * folder. They then start a second GameRun on it and write prefs before GameRun.ReturningToTown,
 * so the game loads them.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

/// <summary>The pet store and the skills, from the start.</summary>
public class PetSkillTests
{
	// The OK of the town's pet-shop and world-map popups.
	const string GotoPetStore = "click MoveDirectScene BWPetStoreScene";
	const string GotoWorldMap = "click MoveDirectScene DHWorldMap";

	/// <summary>A new player: title, guest login, the intro skipped, the town.</summary>
	static void NewPlayerToTown(GameRun run)
	{
		run.Type("wait 4", "tap", "wait 4", "tap", "wait 6", "click OnGuestLogin", "wait 1", "type m_objlLoginName Petter",
			"click GetLogInNameOK", "wait 3", "click SuccessLogin", "wait 1", "click GotoVilleage", "wait 8");
		// Up to 40 rounds of skip and tap, stopping as soon as the town is loaded. If 40 rounds
		// are not enough, the assert below fails.
		for (int i = 0; i < 40 && run.Scene != "DHTown_"; i++)
			run.Type("click OnSkip", "wait 1", "tap", "wait 1");
		run.Type("wait 10");
		Assert.Equal("DHTown_", run.Scene);
	}

	/// <summary>A new player in the skill scene, reached from the world map.</summary>
	static void NewPlayerToSkills(GameRun run, params (string key, int value)[] prefs)
	{
		NewPlayerToTown(run);
		// The prefs go in while the player is in the town, before the world map and the skill
		// scene load.
		foreach ((string key, int value) in prefs)
			run.SetInt(key, value);
		run.Type(GotoWorldMap, "wait 5", "click GotoSkill", "wait 5");
		Assert.Equal("SkillScene", run.Scene);
	}

	/// <summary>
	/// Reads an instance field by name, public or not, or a property when no field has that name.
	/// Private members of base classes are not found. A name matching neither throws a
	/// NullReferenceException, because GetProperty then gives null.
	/// </summary>
	static object Member(object target, string name)
	{
		const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
		Type type = target.GetType();
		FieldInfo field = type.GetField(name, all);
		return field != null ? field.GetValue(target) : type.GetProperty(name, all).GetValue(target);
	}

	/// <summary>
	/// Calls the GetComponent overload that takes a type name, so a component of a game type is
	/// reached without naming that type in the test.
	/// </summary>
	static object Component(object gameObject, string type) =>
		gameObject.GetType().GetMethod("GetComponent", new[] { typeof(string) }).Invoke(gameObject, new object[] { type });

	[Fact]
	public void PetStore_ListsTheStarterBear_RefusesAPetWithoutDiamonds_LevelsJoinsLeavesSellsAndExits()
	{
		using (var run = new GameRun())
		{
			NewPlayerToTown(run);
			Assert.Contains("Bear 1", run.Type(GotoPetStore, "wait 5", "show"));

			run.Type("click CreatePet", "wait 1");
			// Without crack diamonds, the lack-of-diamonds popup opens in place of the creation
			// list.
			Assert.NotNull(run.Find("m_PopUp_LessCrackOfDia"));
			Assert.Null(run.Find("m_popUp_CreatePetList"));

			run.Type("click OnExitLessCrackOfDia", "click PartyJoin", "wait 1");
			// Joining the party turns on the enabled flag of m_PartyOn, reached through the pet
			// element's DHPetItem component.
			Assert.True((bool)Member(Member(Component(run.Find("PetElement(Clone)"), "DHPetItem"), "m_PartyOn"), "enabled"));
			string levelled = run.Type("click LevelUp_Reinforce", "click OnReinforce_Pet", "wait 2", "show");
			Assert.Contains("Lv.2", levelled);
			Assert.DoesNotContain("Show All", levelled);	// the inventory's screen stays away
			run.Type("click Pet_OnReInfoceDone", "click PartyBreak", "wait 1");
			Assert.False((bool)Member(Member(Component(run.Find("PetElement(Clone)"), "DHPetItem"), "m_PartyOn"), "enabled"));

			run.Type("click SellingPet", "wait 1");
			Assert.DoesNotContain("Bear 1", run.Type("click OnSubChrSellingDone", "wait 1", "show"));
			Assert.InRange(run.Int("mygold"), 100, 149);
			Assert.Contains("[DHTown_]", run.Type("click OnExitPetStore", "wait 5", "show"));
		}
	}

	[Fact]
	public void ANewPetCostsSevenCrackDiamonds_AndHasTheLevelOneStatsOfItsKind()
	{
		using (var run = new GameRun())
		{
			NewPlayerToTown(run);
			// Seven diamonds are exactly a pet's price, so the balance ends at 0.
			run.SetInt("crackdiamond", 7);
			string made = run.Type(GotoPetStore, "wait 5", "click CreatePet", "click OnRnd_PetAtkStyle", "click OnMakeNewPet", "wait 2", "show");
			Assert.Equal(0, run.Int("crackdiamond"));
			// Attack-type pets take their stats from the wolf table's level 1 row (Lv Atk Def Hp ...).
			string[] level1 = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "CSV", "CSVPet_WolfInfo.txt"))[1].Split('\t');
			Assert.Contains("Lv.   1 / Attack " + level1[1] + " / Defense   " + level1[2] + " / Health   " + level1[3], made);
		}
	}

	/// <summary>A new player who has put a pet in his party; returns the data folder his game saved.</summary>
	static string NewPlayerWithAPartyPet()
	{
		using (var run = new GameRun())
		{
			NewPlayerToTown(run);
			run.Type(GotoPetStore, "wait 5", "click PartyJoin", "wait 1", "click OnExitPetStore", "wait 5");
			// DataDir is read before the using disposes the run. Callers start a new GameRun on
			// that folder.
			return run.DataDir;
		}
	}

	// The party's pet comes back in the lobby beside the hero it shows, and finds him there.
	[Fact]
	public void APartyPetStandsBesideTheLobbysHero()
	{
		string data = NewPlayerWithAPartyPet();
		using (var again = new GameRun(data))
		{
			// The log of a start up to the lobby must name the bear_1 path and hold no exception.
			string log = PersistenceTests.LogOf(again, "wait 4", "tap", "wait 6");
			Assert.Contains("strPath>>>>>bear_1", log);
			Assert.DoesNotContain("Exception", log);
		}
	}

	[Fact]
	public void APetLevelStopsAtThirty()
	{
		using (var run = new GameRun())
		{
			NewPlayerToTown(run);
			run.Type(GotoPetStore, "wait 5");
			// Thirty level-ups from level 1 would give level 31. The shown level must stop at 30,
			// so the last one has no effect.
			for (int i = 0; i < 30; i++)
				run.Type("click LevelUp_Reinforce", "click OnReinforce_Pet", "wait 1.5", "click Pet_OnReInfoceDone");
			string shown = run.Type("wait 1", "show");
			Assert.Contains("Lv.30", shown);
			Assert.DoesNotContain("Lv.31", shown);
		}
	}

	[Fact]
	public void PetGear_AttachingMovesTheWeaponFromTheBagToThePet_DetachingTakesItOff()
	{
		string data;
		using (var run = new GameRun())
		{
			NewPlayerToTown(run);
			data = run.DataDir;
		}
		using (var run = new GameRun(data))
		{
			// A returning player who owns one weapon (attack 8) besides the worn one.
			run.SetInt("s_0_w", 1);
			run.SetInt("s_0_w_lv0", 2);
			run.SetStr("s_0_w_name0", "WP_2");
			// The attack goes in through TPlayerPrefs.SetFloat; the other keys are set as ints and
			// a string.
			run.Call("TPlayerPrefs", "SetFloat", "s_0_w_iatk0", 8f);
			run.Type(GameRun.ReturningToTown);
			Assert.Equal("DHTown_", run.Scene);
			// +13 is the pet's attack before any gear.
			Assert.Contains("Attack / [ffffff]+13", run.Type(GotoPetStore, "wait 5", "show"));

			run.Type("click OnShowPetInventory", "wait 1", "send PetItem(Clone) OnClick", "wait 1", "click OnAttackPetEquipment", "wait 1");
			string attached = run.Type("click OnAttachedEquipMent", "wait 1", "show");
			// 13 + 8 = 21: the weapon's attack of 8 is added, and the weapon's item leaves the
			// bag.
			Assert.Contains("Attack / [ffffff]+21", attached);
			Assert.Null(run.Find("PetItem(Clone)"));

			string detached = run.Type("click OnPet_Slot_WPBTN", "wait 1", "click OnDetachSubChrPart_Slot", "wait 1", "show");
			// Detaching takes the 8 off again: 21 - 8 = 13.
			Assert.Contains("Attack / [ffffff]+13", detached);
		}
	}

	// A party pet struck by a monster in its first seconds in a stage (while it greets the hero) takes the blow
	// and fights on: it does not stay in its hit state.
	[Theory]
	[InlineData("bear_1")]
	[InlineData("crocodile_1")]
	public void APetStruckWhileItGreetsInAStageTakesTheBlowAndGoesOn(string kind)
	{
		string data = NewPlayerWithAPartyPet();
		using (var run = new GameRun(data))
		{
			// A returning player whose party pet is of that kind, past the first stage's tutorial.
			run.SetStr("pet_0_name_prefab", kind);
			run.Call("TPlayerPrefs", "SetBool", "tutor_stage1", true);
			run.Type(GameRun.ReturningToTown);
			run.Type(GotoWorldMap, "wait 3", "click MoveStartPopUp 1_1", "click OnJoinGame");
			// Polls in 0.1 s steps, at most 20 times, so the pet is taken as soon as the stage is
			// loaded, while it is still greeting. The blow comes half a second later.
			for (int i = 0; i < 20 && run.Scene != "DHChapter1_1"; i++)
				run.Type("wait 0.1");
			// Finds the pet by the game's PetAIBase type. Its name must be the prefab set above.
			object pet = run.Call("UnityEngine.Object", "FindObjectOfType", run.Game.GetType("PetAIBase"));
			Assert.Equal(kind, Member(pet, "name"));
			run.Type("wait 0.5");
			run.Post("OnPetHited", 5);
			run.Type("wait 2");
			Assert.NotEqual("HITED", Member(pet, "eCurrentState").ToString());
		}
	}

	[Fact]
	public void Skills_ShowTheFourActivesAndSevenPassivesWithTheirPrices_RefuseWithoutMoney_LearnByGold()
	{
		using (var run = new GameRun())
		{
			NewPlayerToSkills(run);
			string tremor = run.Type("show");
			foreach (string passive in new[] { "Attack Up", "Critical Chance Up", "Critical Damage Up", "Move Speed Up", "Health Up", "Defense Up", "Mana Up" })
				Assert.Contains(passive, tremor);
			Assert.Contains("Land Tremor", tremor);
			// Each price shows as gold, then gems, here 1000 and 5. Carriage returns are dropped
			// so the match holds on either line ending.
			Assert.Contains("  1000\n  5\n", tremor.Replace("\r", ""));
			Assert.Contains("  3000\n  15\n", run.Type("click OnSkillTwo 1", "show").Replace("\r", ""));
			Assert.Contains("  2000\n  10\n", run.Type("click OnSkillThree 1", "show").Replace("\r", ""));
			Assert.Contains("  1000\n  5\n", run.Type("click OnSkillFour 1", "show").Replace("\r", ""));
			Assert.Contains("  1000\n  5\n", run.Type("click OnPsvAtkUp", "show").Replace("\r", ""));

			// A new player has too little gold for Land Tremor and only 3 gems, so both ways are
			// refused and nothing is taken.
			Assert.Contains("You do not have enough gold", run.Type("click OnSkillOne 1", "click OnBothSkillLearnByGold", "show"));
			Assert.Contains("You do not have enough gems", run.Type("click OnExitPopup", "click OnBothSkillLearnByGem", "show"));
			Assert.Equal(3, run.Int("mygem"));

			run.SetInt("mygold", 1500);
			// 1500 - 1000 = 500 gold left, and the skill goes to level 1.
			run.Type("click OnExitPopup", "click OnBothSkillLearnByGold", "wait 1");
			Assert.Equal(500, run.Int("mygold"));
			Assert.Equal(1, run.Int("act_skill_1"));
			// The skill scene's exit uses the OnExitPetStore handler and leads back to the world
			// map.
			run.Type("click OnExitPetStore", "wait 5");
			Assert.Equal("DHWorldMap", run.Scene);
		}
	}

	[Fact]
	public void ALearnedSkillTakesThePriceOfItsOwnRowFromTheBalance()
	{
		using (var run = new GameRun())
		{
			NewPlayerToSkills(run, ("mygem", 20), ("act_skill_1", 2), ("mygold", 5000));
			// Whirlwind level 1 costs 15 gems; land tremor level 3 (slot 3) costs 4000 gold.
			run.Type("click OnSkillTwo 1", "click OnBothSkillLearnByGem", "wait 1");
			// 20 - 15 = 5 gems, and Whirlwind goes from 0 to 1.
			Assert.Equal(5, run.Int("mygem"));
			Assert.Equal(1, run.Int("act_skill_2"));
			run.Type("click OnSkillOne 3", "click OnBothSkillLearnByGold", "wait 1");
			// 5000 - 4000 = 1000: the price charged is that of the level 3 row.
			Assert.Equal(1000, run.Int("mygold"));
			Assert.Equal(3, run.Int("act_skill_1"));
		}
	}

	[Fact]
	public void EachLevelOfShieldStunShowsItsOwnText()
	{
		using (var run = new GameRun())
		{
			NewPlayerToSkills(run);
			Assert.Contains("Shield Stun Lv.3", run.Type("click OnSkillThree 3", "show"));
			Assert.Contains("Shield Stun Lv.4", run.Type("click OnSkillThree 4", "show"));
			Assert.Contains("Shield Stun Lv.5", run.Type("click OnSkillThree 5", "show"));
		}
	}

	[Theory]
	[InlineData("OnSkillOne 5", "act_skill_1", 4, 5)]
	[InlineData("OnPsvAtkUp", "psv_atklv", 11, 12)]
	public void ASkillAtItsCapCanNoLongerBeLearned(string select, string key, int below, int cap)
	{
		using (var run = new GameRun())
		{
			NewPlayerToSkills(run, ("mygem", 100), (key, below));
			// Learns the level that reaches the cap, for example act_skill_1 from 4 to 5, then
			// selects the skill again. At the cap, neither the gem button nor the gold button is
			// left.
			run.Type("click " + select, "click OnBothSkillLearnByGem", "wait 1", "click " + select);
			Assert.Equal(cap, run.Int(key));
			Assert.Null(run.Find("m_GemButton"));
			Assert.Null(run.Find("m_GoldButton"));
		}
	}

	[Theory]
	[InlineData(4, false)]
	[InlineData(5, true)]
	public void TheWorldMapMarksASkillThatCanGoUpALevel(int playerLevel, bool marked)
	{
		using (var run = new GameRun())
		{
			NewPlayerToTown(run);
			// Both prefs are written in the town, so the world map reads them when it loads.
			run.SetInt("p_lv_0", playerLevel);
			run.SetInt("act_skill_1", 1);
			run.Type(GotoWorldMap, "wait 5");
			Assert.Equal(marked, (bool)Member(Component(run.Find("m_sprNewSkillOpen"), "UISprite"), "enabled"));
		}
	}
}
