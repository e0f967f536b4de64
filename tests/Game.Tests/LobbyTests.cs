/*
 * Drives the game from its first scene through the lobby by feeding command strings (waits, taps,
 * clicks, typed text, "show") to GameRun.Type and checking the text it returns, the current scene,
 * which objects are showing and the prefs read through Int and Str. Each test owns its GameRun in
 * a using block, so every run is disposed before the test ends. Prefs written with SetInt or
 * SetStr between commands are in place for whatever step the game runs next. Tests that need a
 * second start pass the first run's data folder, or its server folder as a GAME_SERVER_DIR
 * setting, to a new GameRun.
 */
using Xunit;

/// <summary>The start of the game: title, lobby (login, name, country, slot, options, event sale), intro, way into town.</summary>
public class LobbyTests
{
	// A new player from the first scene: warning, title, lobby.
	static string NewPlayerToLobby(GameRun run) => run.Type("wait 4", "tap", "wait 4", "tap", "wait 6", "show");

	/// <summary>
	/// Logs in as a guest and submits the name. The one-second wait comes before "show", so the
	/// returned text holds the name check's reply: available, in use, or playing as a guest.
	/// </summary>
	static string GuestNamed(GameRun run, string name) =>
		run.Type("click OnGuestLogin", "type m_objlLoginName " + name, "click GetLogInNameOK", "wait 1", "show");

	[Fact]
	public void TitleChecksTheEventAndTheBlackListThenATapGoesOn()
	{
		using (var run = new GameRun())
		{
			// The prefs are written after the first wait and before the first tap, so they are in
			// place before the title scene runs its checks.
			run.Type("wait 4");
			run.SetStr("PlayerName", "Bob");
			run.SetInt("s3_ievent", 1);		// an event seen before; the server now runs none
			Assert.Contains("Press to Continue", run.Type("tap", "wait 4", "show"));
			// Both checks write their result back: the event flag set to 1 above comes back as 0.
			Assert.Equal(0, run.Int("s3_ievent"));
			Assert.Equal(0, run.Int("black_list"));
			run.Type("tap", "wait 6");
			Assert.Equal("DHLobby", run.Scene);
		}
	}

	[Fact]
	public void ANameThatEnteredTheGameIsRefusedToAnotherPlayerOfTheServer()
	{
		string server;
		using (var run = new GameRun())
		{
			// Only the server folder crosses to the second run. Its data folder is new, so it
			// starts as a new player against the same server records.
			server = run.ServerDir;
			Assert.Contains("Please log in to continue.", NewPlayerToLobby(run));
			Assert.Contains("This name is available.", GuestNamed(run, "Bob"));
			Assert.Contains("Bob", run.Type("click SuccessLogin", "show"));
			Assert.Equal("Bob", run.Str("PlayerName"));
			Assert.Equal(0, run.Int("UseLogin"));
			// With the intro marked done, GotoVilleage leads straight to the town, as it does for
			// a returning player.
			run.SetInt("tutor_Intro", 1);
			run.Type("click GotoVilleage", "wait 8");
			Assert.Equal("DHTown_", run.Scene);
		}
		using (var other = new GameRun(null, ("GAME_SERVER_DIR", server)))
		{
			NewPlayerToLobby(other);
			Assert.Contains("This name is already in use.", GuestNamed(other, "Bob"));
			// Confirming a refused name stores nothing and leaves the login popup open for another
			// try.
			other.Type("click SuccessLogin");
			Assert.Equal("", other.Str("PlayerName"));
			Assert.True(other.Showing("m_objLogInPopuP"));
		}
	}

	[Fact]
	public void NamesOutside3To12OrNotAsciiInEnglishGetTheWrongNamePopup()
	{
		using (var run = new GameRun())
		{
			NewPlayerToLobby(run);
			run.Type("click OnGuestLogin");
			// Lengths 2 and 13 lie just outside 3 to 12, and the third name has a non-ASCII
			// letter. Each must open the wrong-name popup without the check popup, and its OK must
			// return to the login popup.
			foreach (string name in new[] { "Bo", "Abcdefghijklm", "Bøb" })
			{
				run.Type("type m_objlLoginName " + name, "click GetLogInNameOK", "wait 1");
				Assert.True(run.Showing("m_objWrongCharacterPopup"), name);
				Assert.False(run.Showing("m_objLoginCheckPopup"), name);
				run.Type("click WrongCharecterOK");
				Assert.True(run.Showing("m_objLogInPopuP"), name);
			}
			// Twelve letters is the longest name accepted. An accepted name is not stored until
			// SuccessLogin, so PlayerName is still empty.
			Assert.Contains("This name is available.", run.Type("type m_objlLoginName Abcdefghijkl", "click GetLogInNameOK", "wait 1", "show"));
			Assert.Equal("", run.Str("PlayerName"));
		}
	}

	[Fact]
	public void ANetworkErrorAtTheNameCheckGoesOnAsGuest()
	{
		using (var run = new GameRun())
		{
			NewPlayerToLobby(run);
			// Points the server's static Host at a host that cannot be reached, after the lobby is
			// up and before the name check.
			run.ServerField("Host").SetValue(null, "offline.example");
			Assert.Contains("You are playing as a guest.", GuestNamed(run, "Bob"));
			run.Type("click SuccessLogin");
			// The guest path still stores the name and closes the login popup.
			Assert.Equal("Bob", run.Str("PlayerName"));
			Assert.False(run.Showing("m_objLogInPopuP"));
		}
	}

	[Fact]
	public void TheChosenCountryIsShownAndStored()
	{
		using (var run = new GameRun())
		{
			Assert.Contains("United States", NewPlayerToLobby(run));
			Assert.Contains("France", run.Type("click SelectCountryBtn", "wait 4", "show"));
			string lobby = run.Type("click SelectCountry FRA", "click OnExit_NationPP", "show");
			Assert.Contains("France", lobby);
			Assert.DoesNotContain("United States", lobby);
			// The stored value is the code passed to SelectCountry, not the shown name.
			Assert.Equal("FRA", run.Str("countrycode"));
		}
	}

	[Fact]
	public void TheCountryListClosedWhileItLoadsIsLoadedWhole_WhenOpenedAgain()
	{
		using (var run = new GameRun())
		{
			NewPlayerToLobby(run);
			// Closes the list two seconds in, halfway through the four seconds the full load is
			// given below.
			run.Type("click SelectCountryBtn", "wait 2", "click OnExit_NationPP");
			string list = run.Type("click SelectCountryBtn", "wait 4", "show");
			Assert.DoesNotContain("Wait Please", list);
			Assert.Contains("Brazil", list);	// the table's last row
		}
	}

	[Fact]
	public void DeletingTheSlotClearsTheSave()
	{
		using (var run = new GameRun())
		{
			NewPlayerToLobby(run);
			GuestNamed(run, "Bob");
			run.Type("click SuccessLogin");
			run.SetInt("tutor_Intro", 1);
			Assert.Contains("Empty", run.Type("click BTN_DeleteSlot", "click DeleteCheckedSlot", "show"));
			Assert.Equal("", run.Str("PlayerName"));
			Assert.Equal(0, run.Int("tutor_Intro"));
			// The gem count goes back to 3, the same count a new player has in the skill tests.
			Assert.Equal(3, run.Int("mygem"));
		}
	}

	// An empty cloud save brings no player: the lobby's wait for data ends (15 s from its start) with the failure notice.
	[Fact]
	public void GoogleLoginSignsInThenTheSlotAsksForAName()
	{
		using (var run = new GameRun())
		{
			NewPlayerToLobby(run);
			Assert.Contains("Welcome LocalPlayer", run.Type("click OnGoogleLogin", "wait 3", "show"));
			// UseLogin is 1 on this path; the guest tests see 0.
			Assert.Equal(1, run.Int("UseLogin"));
			Assert.Equal("LocalPlayer", run.Str("MyName"));
			// The failure notice must be up 16 seconds (3 + 13) after the click.
			Assert.Contains("Failed to load your data.", run.Type("wait 13", "show"));
			// With no player loaded, touching slot 1 asks for a name through the login popup.
			run.Type("click OnExitPopUp", "click OnTouchSlot1");
			Assert.True(run.Showing("m_objLogInPopuP"));
		}
	}

	[Fact]
	public void LobbyOptionTogglesAreStored()
	{
		using (var run = new GameRun())
		{
			NewPlayerToLobby(run);
			// Each option widget gets an OnClick before the lobby handler for that option is
			// clicked. The prefs below are what the handlers stored.
			run.Type("send m_BGSound OnClick", "click OnSettinfBGSnd", "send m_FXSound OnClick", "click OnSettinfFXSnd",
				"send m_Vibration OnClick", "click ON_VIB_ON");
			Assert.Equal(0, run.Int("ON_SND_BGM"));
			Assert.Equal(0, run.Int("ON_SND_EF"));
			Assert.Equal(1, run.Int("ON_VIB_ON"));
		}
	}

	[Fact]
	public void ANewPlayerGoesThroughTheIntroToTown_AReturningOneStraightToTown()
	{
		string data;
		using (var run = new GameRun())
		{
			// The data folder is kept so that the second run starts as the same, returning player.
			data = run.DataDir;
			NewPlayerToLobby(run);
			GuestNamed(run, "Bob");
			Assert.Contains("Long ago", run.Type("click SuccessLogin", "click GotoVilleage", "wait 4", "show"));
			Assert.Equal("DHIntroScene", run.Scene);
			run.Type("tap", "wait 1", "tap", "wait 2", "click OnSkip", "wait 1", "click OnSkip", "wait 2", "tap", "wait 1", "tap", "wait 6");
			Assert.Contains("Hero... can you hear me?", run.Type("show"));
			run.Type("tap", "wait 1", "tap", "wait 1");
			Assert.Contains("Sara: Bob, you have finally woken up!", run.Type("show"));
			// Each tap cuts a line of the dialogue short; after the last one the intro asks for a touch.
			int taps = 0;
			// At most 11 rounds: ++taps reaches 11 on the eleventh miss and ends the loop. The
			// pref and scene checks after it then show whether the touch prompt came.
			while (!run.Type("tap", "wait 2", "show").Contains("Touch to Screen") && ++taps < 11)
				Assert.Equal("DHIntroScene", run.Scene);
			// The intro is marked done only by the final tap that leaves for the town.
			Assert.Equal(0, run.Int("tutor_Intro"));
			run.Type("tap", "wait 6");
			Assert.Equal("DHTown_", run.Scene);
			Assert.Equal(1, run.Int("tutor_Intro"));
		}
		using (var again = new GameRun(data))
		{
			// No warning scene and no intro here: title, lobby, then the town.
			again.Type("wait 4", "tap", "wait 6", "click GotoVilleage", "wait 4");
			Assert.Equal("DHTown_", again.Scene);
		}
	}

	[Theory]
	[InlineData(false, 3)]
	[InlineData(true, 2003)]
	public void TheEventGemSaleAddsGemsOnlyWhenPaidAndVerified(bool paid, int gems)
	{
		using (var run = new GameRun(null, ("GAME_SERVER_EVENT", "1:04:01:04:30:0")))
		{
			run.Type("wait 4", "tap", "wait 4");
			run.SetStr("PlayerName", "Bob");
			string lobby = run.Type("tap", "wait 6", "show");
			Assert.Contains("Grand opening event is on now!", lobby);
			Assert.Contains("2016.04.01~2016.04.30", lobby);
			Assert.True(run.Showing("m_objSellGemEventPopup"));
			// A paid purchase needs both halves: the store's next purchase made paid, and the
			// server accepting purchases.
			if (paid)
			{
				run.Call("GoogleIAB", "TestMakeNextPurchasePaid");
				run.ServerField("PurchasesValid").SetValue(null, true);
			}
			run.Type("click OnBuyItem_Ads1", "wait 1");
			// Unpaid, the count stays at a new player's 3. Paid and verified, it is 2003 = 3 +
			// 2000, and event2000 becomes 1.
			Assert.Equal(gems, run.Int("mygem"));
			Assert.Equal(paid ? 1 : 0, run.Int("event2000"));
		}
	}
}
