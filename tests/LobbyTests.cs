/*
 * Walks the lobby through a fresh scene for each test. The tests cover first-run styling and the
 * first tutorial, each button's window and its back button, and pending notice flags. They also
 * cover the Android back key, quitting, rewarded ads and the buy confirm. Host.Show prints cash,
 * CC and the open windows, and several tests compare that text.
 */
using UnityEngine;
using Xunit;

public class LobbyTests
{
	Play lobby = new Play(false);

	static bool IsOpen(string window)
	{
		return Host.Find(window).activeInHierarchy;
	}

	[Fact]
	public void FirstStartRestylesTheStartScreenAndTheTouchShowsTheFirstTutorialOnce()
	{
		TextMesh info = Play.Get<TextMesh>("Text Info");
		Assert.True(info.gameObject.activeSelf);
		Assert.Equal(30, info.fontSize);
		Assert.Equal(TextAlignment.Center, info.alignment);
		Assert.Equal(new Vector3(0, 1.5f, 3.3f), Host.Find("Text Touch").transform.localPosition);
		lobby.Do("tap \"Start Screen Gui\"", "tap \"FirstTutorial Close\"");
		// After the tutorial closes, the lobby shows the 1000 cash and 100 CC set by Play.
		Assert.Equal("cash 1000, CC 100, open: Lobby Window, Weather Window, Portrait Window, Options Window, ParcelButton", Host.Show());
		// Calling OnStartTouch again does not reopen the tutorial.
		Play.Get<LobbyController>("Lobby Controller").OnStartTouch();
		Assert.False(IsOpen("FirstTutorial"));
	}

	[Fact]
	public void EachButtonOpensItsWindowAndBackReturns()
	{
		Play.Get<VehicleAsset>("Excavator").isPurchased = true;
		lobby.Do("tap \"Start Screen Gui\"");
		// Read in threes: the button to tap, the window that must then be open, and the window
		// that must then be closed.
		string[] steps = {
			"Parcels", "Parcels Window", "Lobby Window", "Parcels To Buy", "Parcels To Buy Window", "Parcels Window",
			"Back From Parcels To Buy", "Parcels Window", "Parcels To Buy Window", "Finished Parcels", "Parcels Summary Window", "Parcels Window",
			"Back From Finished Parcels", "Parcels Window", "Parcels Summary Window", "Parcels Back", "Lobby Window", "Parcels Window",
			"Warehouse", "Warehouse Window", "Lobby Window", "Warehouse Back", "Lobby Window", "Warehouse Window",
			"Machines", "Machines Window", "Lobby Window", "Upgrade Button", "Upgrade Window", "Machines Window",
			"Back From Upgrade", "Machines Window", "Upgrade Window", "Machines Back", "Lobby Window", "Machines Window" };
		for (int step = 0; step < steps.Length; step += 3)
		{
			lobby.Do("tap \"" + steps[step] + "\"");
			Assert.True(IsOpen(steps[step + 1]), steps[step]);
			Assert.False(IsOpen(steps[step + 2]), steps[step]);
			// The Options window is open exactly when the Lobby window is.
			Assert.Equal(IsOpen("Lobby Window"), IsOpen("Options Window"));
		}
	}

	[Fact]
	public void PendingNoticesOpenTheirWindowOnce()
	{
		// One update opens every pending window and clears all three flags.
		LobbyController.summaryPending = LobbyController.parcelFinishedPending = LobbyController.levelUpUnlocksNoticePending = true;
		lobby.Do("wait 0.1");
		Assert.True(IsOpen("Day Summary Window") && IsOpen("Parcel Completed Window") && IsOpen("ParcelButton") && IsOpen("Level Summary Window"));
		Assert.False(LobbyController.summaryPending || LobbyController.parcelFinishedPending || LobbyController.levelUpUnlocksNoticePending);
		// Once its flag is cleared, the closed summary window does not reopen.
		Play.Get<GuiWindow>("Day Summary Window").OnDeactivateFast();
		lobby.Do("wait 0.1");
		Assert.False(IsOpen("Day Summary Window"));
	}

	[Fact]
	public void EscapeReachesTheAndroidActivity()
	{
		// Escape prints the back click, then an ad request of type 0, in that order.
		Assert.Contains("currentActivity.BackClick()\nYAdsController InsertClick 0\nAndroidJavaObject currentActivity.ShowAdInsertWJJ(0)", lobby.Do("key Escape"));
	}

	[Fact]
	public void QuitEndsTheProgram()
	{
		string output = lobby.Do("tap \"Start Screen Gui\"", "tap Quit", "show");
		Assert.Contains("Application.Quit", output);
		// After Quit, show prints no game state.
		Assert.DoesNotContain("cash", output);
	}

	[Fact]
	public void OnlyTheRewardedAdTypeAddsCC()
	{
		// Type 1 adds 30 CC and type 2 adds nothing, so 100 becomes 130.
		lobby.Do("send \"Lobby Controller\" onAdInsertShow 1", "send \"Lobby Controller\" onAdInsertShow 2");
		Assert.Equal(130, GameController.cc);
	}

	[Fact]
	public void TheBuyConfirmClosesOnYesAndOnNo()
	{
		lobby.Do("tap \"Start Screen Gui\"", "tap Buy");
		Assert.True(IsOpen("Confirm Window"));
		lobby.Do("tap Yes");
		Assert.False(IsOpen("Confirm Window"));
		lobby.Do("tap Buy", "tap No");
		Assert.False(IsOpen("Confirm Window"));
	}
}
