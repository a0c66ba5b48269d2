/*
 * Exercises the lobby's touch-driven GUI buttons through the Play harness. The tests cover hover
 * and click colours, sounds and animation, and each finger being tracked on its own. They also
 * check what blocks a click, message-sending buttons, the vanish and upgrade buttons, start-screen
 * visibility by ad type, and the swipe strip. Clicks are judged from printed host output, such as
 * the OpenURL line, or from changed static state such as GameController.cc.
 */
using UnityEngine;
using Xunit;

public class GuiTests
{
	Play lobby;

	[Fact]
	public void AFingerHoversAndALiftOverTheSameButtonClicksIt()
	{
		lobby = new Play(false);
		InteractiveGuiObjectUrl rate = Play.Get<InteractiveGuiObjectUrl>("Rate");
		rate.overColor = new Color(0, 1, 0, 1);
		rate.clickColor = new Color(1, 0, 0, 1);
		rate.interactSound = new AudioClip();
		rate.animation = rate.gameObject.AddComponent<Animation>();
		int clicks = 0;
		// Counts clicks raised by the interactive camera's static event.
		InteractiveCamera.OnMouseClickInteractiveEvent += () => clicks++;
		// A touch only hovers; the click happens on lift.
		lobby.Do("touch Rate 0 0");
		Assert.Equal(rate.overColor, rate.GetComponent<TextMesh>().color);
		Assert.Contains("Application.OpenURL https://example.com/rate", lobby.Do("lift Rate"));
		Assert.Equal(rate.clickColor, rate.GetComponent<TextMesh>().color);
		Assert.Contains(Object.FindObjectsOfType<AudioSource>(), sound => sound.clip == rate.interactSound && sound.isPlaying);
		Assert.True(rate.animation.isPlaying);
		Assert.Equal(1, clicks);
	}

	[Fact]
	public void FingersActApartAndALiftElsewhereClicksNothing()
	{
		lobby = new Play(false);
		// The finger moves to (3, 0), off the button, before lifting, so nothing is clicked.
		Assert.DoesNotContain("OpenURL", lobby.Do("touch Rate 0 0", "touch Rate 3 0", "lift Rate"));
		// A second finger clicks BuyButton while the first is still on Rate. Rate is clicked only
		// when its own finger lifts.
		string output = lobby.Do("touch Rate 0 0", "touch BuyButton 0 0", "lift BuyButton");
		Assert.Contains("InteractiveGuiObject BuyButton", output);
		Assert.DoesNotContain("OpenURL", output);
		Assert.Contains("OpenURL", lobby.Do("lift Rate"));
	}

	[Fact]
	public void BusyOrABlockingCameraStopsClicksUnlessLoading()
	{
		lobby = new Play(false);
		// While busy is set, no click gets through.
		InteractiveCamera.busy = true;
		Assert.DoesNotContain("OpenURL", lobby.Do("tap Rate"));
		InteractiveCamera.busy = false;
		// The overlay collider sits in front of the blocking camera, which is then given to the
		// GUI camera, so a tap on Rate is expected to be stopped.
		GameObject overlay = Scenes.Make("Overlay", null);
		overlay.transform.position = new Vector3(0, 100, 0);
		overlay.AddComponent<BoxCollider>().size = new Vector3(40, 40, 1);
		GameObject blocking = Scenes.Make("Blocking Camera", null);
		blocking.transform.position = new Vector3(0, 100, -10);
		blocking.AddComponent<Camera>();
		Play.Get<InteractiveCamera>("GUI Camera").blockingCamera = blocking.AddComponent<InteractiveCamera>();
		Assert.DoesNotContain("OpenURL", lobby.Do("tap Rate"));
		// While loading, the click gets through despite the blocking camera.
		LoadingController.isLoading = true;
		Assert.Contains("OpenURL", lobby.Do("tap Rate"));
	}

	[Fact]
	public void AButtonAtTheSceneRootClicks()
	{
		lobby = new Play(false);
		// Detaching Rate from its parent checks that a button at the scene root still clicks.
		Play.Get<InteractiveGuiObjectUrl>("Rate").transform.parent = null;
		Assert.Contains("OpenURL", lobby.Do("tap Rate"));
	}

	[Fact]
	public void OnADesktopTheMouseClicks()
	{
		lobby = new Play(false);
		// On a non-Android platform, taps arrive as mouse clicks.
		Application.platform = RuntimePlatform.LinuxPlayer;
		Assert.Contains("OpenURL", lobby.Do("tap Rate"));
	}

	[Fact]
	public void MessageButtonsSendTheirMessageWithItsParameterButNotTheShopOne()
	{
		lobby = new Play(false);
		InteractiveGuiObjectMessage start = Play.Get<InteractiveGuiObjectMessage>("Start Screen Gui");
		// onAdInsertShow with "1" adds 30 CC to the 100 set by Play, giving 130.
		start.message = "onAdInsertShow";
		start.parameter = "1";
		lobby.Do("tap \"Start Screen Gui\"");
		Assert.Equal(130, GameController.cc);
		start.message = "OnOpenShopButton";
		// The shop message is not sent, so no receiver line is printed.
		Assert.DoesNotContain("receiver", lobby.Do("tap \"Start Screen Gui\""));
	}

	[Fact]
	public void AVanishingButtonDeliversItsMessageOnceAndHides()
	{
		lobby = new Play(false);
		GameObject go = Scenes.Make("Vanish", Host.Find("Lobby GUI").transform);
		go.transform.position = new Vector3(5, 2, 0);
		go.AddComponent<BoxCollider>();
		InteractiveGuiObjectMessageButtonVanish vanish = go.AddComponent<InteractiveGuiObjectMessageButtonVanish>();
		// The target is the Lobby Controller, which handles onAdInsertShow.
		vanish.target = Host.Find("Lobby Controller");
		vanish.message = "onAdInsertShow";
		vanish.parameter = "1";
		lobby.Do("tap Vanish");
		Assert.Equal(130, GameController.cc);
		// After delivering its message, the button deactivates its own object.
		Assert.False(go.activeSelf);
	}

	[Fact]
	public void UpgradeButtonsTargetTheLobbyAndRecordTheCardsVehicle()
	{
		lobby = new Play(false);
		VehicleAsset excavator = Play.Get<VehicleAsset>("Excavator");
		excavator.isPurchased = true;
		lobby.Do("tap \"Start Screen Gui\"", "tap Machines", "tap \"Upgrade Button\"");
		Assert.Same(excavator, LobbyController.currentVehicleAsset);
		Assert.Same(Host.Find("Lobby Controller"), Play.Get<InteractiveGuiObjectUnlockUpgradeButton>("Unlock Upgrade").target);
	}

	[Fact]
	public void StartHidesSocialButtonsAndTheAdTypeDecidesTheLanguageAndBuyButtons()
	{
		lobby = new Play(false);
		// With no ad type, the social and language buttons are hidden and Buy Ad is shown.
		Assert.False(Host.Find("Car mechanic").activeSelf || Host.Find("Facebook").activeSelf || Host.Find("Toggle Language").activeSelf);
		Assert.True(Host.Find("Buy Ad").activeSelf);
		// Ad type "2" shows the language toggle with this label, hides Buy Ad and moves the buy
		// icon to y 0.6.
		lobby = new Play(false, "2");
		Assert.True(Host.Find("Toggle Language").activeSelf);
		Assert.Equal("免费\n金币", Play.Get<TextMesh>("Toggle Language").text);
		Assert.False(Host.Find("Buy Ad").activeSelf);
		Assert.Equal(0.6f, Host.Find("Buy Icon").transform.position.y, 3);
	}

	[Fact]
	public void TheSwipeStripFollowsPastAThresholdFlingsAndStaysInItsLimits()
	{
		lobby = new Play(false);
		InteractiveGuiObjectSwipe swipe = Play.Get<InteractiveGuiObjectSwipe>("Swipe");
		Transform strip = swipe.swipableObject.transform;
		// A 0.1 drag stays under the threshold, so the strip does not move.
		lobby.Do("touch Swipe 0 0", "touch Swipe 0.1 0");
		Assert.Equal(0, strip.position.x);
		lobby.Do("touch Swipe 1 0");
		// While following, the strip trails the target position; that gap is the lag.
		float lag = swipe.currentPositionX - strip.position.x;
		Assert.NotEqual(0, lag, 3);
		float target = swipe.currentPositionX;
		lobby.Do("lift Swipe");
		// On lift the target flings on by four times the last lag.
		Assert.Equal(target + 4 * lag, swipe.currentPositionX, 4);
		// A 3.9 drag pushes past the limit, and after 0.5 s the strip rests at xMax.
		lobby.Do("touch Swipe 0 0", "touch Swipe 3.9 0", "wait 0.5");
		Assert.Equal(swipe.xMax, strip.localPosition.x);
	}
}
