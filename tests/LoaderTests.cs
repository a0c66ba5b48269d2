/*
 * Covers the front loader's shovel and load cycle on the site. The Action button moves the shovel
 * and plays a hydraulics sound, driving into sand or rock fills the shovel, and moving near the
 * drop spot empties the load into the spot. Each test gets a fresh site scene from the field
 * initialisers. "move" commands place the loader directly to set off collisions.
 */
using UnityEngine;
using Xunit;

public class LoaderTests
{
	Play site = new Play(true);
	FrontEndVehicle loader = Play.Get<FrontEndVehicle>("Loader");
	GameObject sand = Host.Find("Load Sand");

	[Fact]
	public void TheActionButtonMovesTheShovelOnceASecondAndDownHalvesReverse()
	{
		site.Do("tap Action");
		Assert.False(loader.shovelAnimator.GetBool("isUp"));
		Assert.True(Play.Get<AudioSource>("Hydraulics").isPlaying);
		// A second tap right after the first is ignored, so the shovel stays down.
		site.Do("tap Action");
		Assert.False(loader.shovelAnimator.GetBool("isUp"));
		site.Do("touch Gas 0 -1.45", "wait 1");
		Assert.InRange(loader.transform.position.z, -2.6f, -2.2f);
		// Reversing for a second and then tapping Action raises the shovel.
		site.Do("lift Gas", "tap Action");
		Assert.True(loader.shovelAnimator.GetBool("isUp"));
	}

	[Fact]
	public void DrivingIntoTheSandFillsTheShovelInTwoLoadsAndTheRockInOne()
	{
		// Closes the gas pad, so the joyAxisY set on the next line is not overwritten.
		site.Do("send \"Gas Controls\" OnDeactivateFast");
		loader.joyAxisY = 1;
		site.Do("wait 2");
		// Hitting the sand gives 0.1 fullness and sets the axis to 0.
		Assert.Equal(0.1f, loader.fullness, 3);
		Assert.Equal(0, loader.joyAxisY);
		Assert.True(sand.renderer.enabled);
		// A partial load shows the sand mesh at 0.7 in y and z.
		Assert.Equal(new Vector3(1, 0.7f, 0.7f), sand.transform.localScale);
		// Moving out and back in adds the second load: the shovel is full, raised, and the sand is
		// at full scale.
		site.Do("move Loader 0 0 0", "move Loader 0 0 8");
		Assert.True(loader.isLoadFull && loader.shovelAnimator.GetBool("isUp"));
		Assert.Equal(new Vector3(1, 1, 1), sand.transform.localScale);
		// Waiting over a second between taps lets both taps act.
		site.Do("tap Action", "wait 1.1", "tap Action");
		Assert.True(loader.shovelAnimator.GetBool("isUp"));
		site.Do("move Loader -10 0 8");
		Assert.Equal(DigOnCollision.LoadTypes.Rock, loader.currentLoadType);
		Assert.True(loader.loadMeshRock.renderer.enabled);
	}

	[Fact]
	public void ALoadNearTheDropSpotIsDroppedOnceAndClearedASecondLater()
	{
		ExcavatorDropSpot spot = Play.Get<ExcavatorDropSpot>("Drop Spot");
		// Fills the shovel from the sand, then moves it near the drop spot.
		site.Do("move Loader 0 0 8", "move Loader 10 0 6");
		Assert.True(loader.shovelAnimator.GetBool("isDroppingLoad"));
		Assert.Equal(90, loader.sandDropParticle.emissionRate);
		Assert.True(loader.sandDropParticle.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(0.1f, spot.load, 3);
		Assert.Equal(2, ObjectivesController.instance.objectivesCount);
		// After 1.1 s the spot load is still 0.1, so the load was dropped only once, and the
		// loader is cleared.
		site.Do("wait 1.1");
		Assert.Equal(0.1f, spot.load, 3);
		Assert.False(loader.isLoadFull || sand.renderer.enabled || loader.shovelAnimator.GetBool("isDroppingLoad"));
		Assert.Equal(0, loader.fullness);
		Assert.Equal(0, loader.sandDropParticle.emissionRate);
		// A rock load dropped at the spot uses the rock particles and fills the spot.
		site.Do("move Loader -10 0 8", "move Loader 10 0 6");
		Assert.Equal(30, loader.rockDropParticle.emissionRate);
		Assert.True(spot.isFilled);
	}
}
