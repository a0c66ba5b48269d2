/*
 * Smoke tests that each scene starts: the lobby shows only the start screen, and the site starts
 * with the Loader as the current vehicle.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void LobbyStartsAndATapChangesWhatShowPrints()
	{
		Play lobby = new Play(false);
		string before = lobby.Do("show");
		// Trim drops the line break after the show output.
		Assert.Equal("cash 1000, CC 100, open: Start Screen Gui", before.Trim());
		Assert.Contains("Lobby Window", lobby.Do("tap \"Start Screen Gui\"", "show"));
	}

	[Fact]
	public void SiteStartsWithTheLoaderCurrent()
	{
		Play site = new Play(true);
		Assert.Contains("Loader: active, position (0.0, 0.0, 0.0), heading 0.0", site.Do("show Loader"));
		Assert.Same(Play.Get<FrontEndVehicle>("Loader"), PlayerController.currentVehicle);
	}
}
