/*
 * Checks the site scene's driving controls. Touch pads for gas, rail and steering feed joystick
 * axes on the Loader, the camera orbits on an axis and rises near a wall, and a toggle switches
 * the current vehicle. The first test builds a bare loader on a cleared engine and steps frames by
 * hand. The other tests use the site scene built by the field initialisers, which xUnit runs again
 * for each test.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DrivingTests
{
	[Fact]
	public void LoaderDrivenForwardMovesAlongItsForward()
	{
		Engine.Clear();
		GameObject go = new GameObject("Loader");
		// A yaw of 90 degrees turns forward toward +x, so forward driving should change x and
		// leave z at 0.
		go.transform.rotation = Quaternion.Euler(0, 90, 0);
		FrontEndVehicle loader = go.AddComponent<FrontEndVehicle>();
		loader.frontPart = new GameObject("Front Part");
		loader.shovelAnimator = go.AddComponent<Animator>();
		loader.joyAxisY = 1;
		// 30 frames of 1/30 s make one second, so the x distance should equal speed.
		for (int frame = 0; frame < 30; frame++)
			Engine.Frame(1 / 30f);
		Assert.Equal(loader.speed, go.transform.position.x, 3);
		Assert.Equal(0, go.transform.position.z, 3);
	}

	Play site = new Play(true);
	FrontEndVehicle loader = Play.Get<FrontEndVehicle>("Loader");

	[Fact]
	public void GasFollowsItsCurveAndEasesBackWhenReleasedLow()
	{
		// A touch at 0.75 gives an axis of 0.5, while the rail below maps 1.4 to 1.4/1.5, so the
		// gas pad does not map linearly.
		site.Do("touch Gas 0 0.75", "wait 1");
		Assert.Equal(0.5f, loader.joyAxisY, 3);
		Assert.Equal(0.75f, Host.Find("Gas Marker").transform.localPosition.y, 3);
		Assert.InRange(loader.transform.position.z, 2, 3);
		// The marker stops at −1.35 although the touch is at −1.45.
		site.Do("touch Gas 0 -1.45");
		Assert.Equal(-0.9667f, loader.joyAxisY, 3);
		Assert.Equal(-1.35f, Host.Find("Gas Marker").transform.localPosition.y, 3);
		// After the lift the marker eases back to −0.6, not to 0, and the axis drops to 0.
		site.Do("lift Gas", "wait 1");
		Assert.Equal(-0.6f, Host.Find("Gas Marker").transform.localPosition.y, 2);
		Assert.Equal(0, loader.joyAxisY);
	}

	[Fact]
	public void RailGivesInputOnlyWhileHeld()
	{
		// Activates the rail and closes the gas pad, so only the rail feeds joyAxisY.
		site.Do("send \"Rail Controls\" OnActivate", "send \"Gas Controls\" OnDeactivateFast", "touch Rail 0 1.4");
		Assert.Equal(1.4f / 1.5f, loader.joyAxisY, 3);
		Assert.Equal(1.4f, Host.Find("Rail Marker").transform.localPosition.y, 3);
		site.Do("lift Rail");
		Assert.Equal(0, loader.joyAxisY);
	}

	[Fact]
	public void SteeringTurnsTheMovingLoaderAndSwingsItsFrontPart()
	{
		// Gas is held while steering, so the loader is moving as it turns.
		site.Do("touch Gas 0 0.75", "touch Steer 1.2 0", "wait 1");
		Assert.Equal(1, loader.joyAxisX);
		Assert.InRange(loader.transform.rotation.eulerAngles.y, 10, 30);
		Assert.Equal(21, loader.frontPart.transform.localEulerAngles.y, 0);
		site.Do("lift Steer");
		Assert.Equal(0, loader.joyAxisX);
	}

	[Fact]
	public void CameraOrbitsByTheAxisAndRisesOverTheWall()
	{
		Transform view = Host.Find("Loader Camera").transform;
		// A wall close in front lifts the camera to about 15; moved far away, the camera settles
		// at about 5.
		site.Do("move Wall 0 2 -5", "wait 2");
		Assert.Equal(15, view.position.y, 0);
		site.Do("move Wall 0 0 -40", "wait 3");
		Assert.Equal(5, view.position.y, 0);
		Input.axes["Horizontal2"] = 1;
		site.Do("wait 1");
		Assert.Equal(3, loader.thirdPersonCamera.targetRotation, 3);
		Assert.NotEqual(0, view.position.x, 1);
	}

	[Fact]
	public void DragsOnTheRotatePadAddUpAndATapResets()
	{
		// The first drag covers 2 units (−1 to 1) and the second covers 1 unit (0 to 1), adding up
		// to the targetRotation of 3.
		site.Do("touch \"Camera Rotate\" -1 0", "touch \"Camera Rotate\" 1 0", "lift \"Camera Rotate\"");
		site.Do("touch \"Camera Rotate\" 0 0", "touch \"Camera Rotate\" 1 0", "lift \"Camera Rotate\"");
		Assert.Equal(3, loader.thirdPersonCamera.targetRotation, 3);
		// A tap with no drag sets the rotation back to 0.
		site.Do("tap \"Camera Rotate\"");
		Assert.Equal(0, loader.thirdPersonCamera.targetRotation);
	}

	[Fact]
	public void TheToggleCyclesVehiclesAndHidesWithFewerThanTwo()
	{
		site.Do("tap \"Vehicle Toggle\"");
		Assert.Same(Play.Get<WheeledVehicle>("Truck"), PlayerController.currentVehicle);
		Assert.True(Host.Find("Truck Camera").activeSelf && !Host.Find("Loader Camera").activeSelf);
		Assert.True(Play.Get<Animation>("Vehicle Toggle").isPlaying);
		site.Do("tap \"Vehicle Toggle\"");
		Assert.Same(loader, PlayerController.currentVehicle);
		// With only one vehicle left, the toggle hides on the next update.
		PlayerController.playerController.vehiclesOnScene = new WheeledVehicle[] { loader };
		site.Do("wait 0.1");
		Assert.False(Host.Find("Vehicle Toggle").activeSelf);
	}
}
