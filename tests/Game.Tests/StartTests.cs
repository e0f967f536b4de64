/*
 * Checks the first moments of a start: the warning scene only on a first start, then the title and
 * the lobby, even under a culture that writes decimals with a comma.
 */
using System.Globalization;
using Xunit;

public class StartTests
{
	[Fact]
	public void FirstStartShowsTheWarningThenTitleThenLobby_SecondStartSkipsTheWarning()
	{
		string data;
		using (var run = new GameRun())
		{
			data = run.DataDir;
			string warning = run.Type("wait 4", "show");
			Assert.Contains("[WarnningScene]", warning);
			Assert.Contains("Press to Continue", warning);
			Assert.Contains("[DHTitleScene]", run.Type("tap", "wait 4", "show"));
			Assert.Contains("[DHLobby]", run.Type("tap", "wait 6", "show"));
		}
		// Reusing the data folder makes this a second start, which opens at the title.
		using (var again = new GameRun(data))
			Assert.Contains("[DHTitleScene]", again.Type("wait 4", "show"));
	}

	[Fact]
	public void OnADeviceWithADecimalCommaTheTablesLoadAndTheGameGoesOnToTheLobby()
	{
		using (var run = new GameRun())
		{
			// A Russian device: the tables' "1.5" is not a number in its culture.
			CultureInfo.CurrentCulture = new CultureInfo("ru-RU");
			try
			{
				Assert.Contains("[DHLobby]", run.Type("wait 4", "tap", "wait 4", "tap", "wait 6", "show"));
			}
			finally
			{
				CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			}
		}
	}
}
