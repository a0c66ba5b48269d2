/*
 * Checks placement of the site's lifted block. DisableObject picks it up, turning its collider off
 * and its marker on, and EnableObject sets it down. The block counts as placed only near its
 * marker, and it snaps to the marker only while correctPlaced holds. The last test links a placed
 * block and a drop at the drop spot to the lobby's summary flag.
 */
using UnityEngine;
using Xunit;

public class LiftedObjectTests
{
	Play site = new Play(true);
	LiftedObject block = Play.Get<LiftedObject>("Lifted Block");
	Renderer marker = Play.Get<Renderer>("Block Marker");

	[Fact]
	public void SetDownNearItsMarkerItIsPlacedAndSnapped()
	{
		site.Do("send \"Lifted Block\" DisableObject");
		Assert.False(block.collider.enabled);
		Assert.True(marker.enabled);
		site.Do("move \"Lifted Block\" 5.5 0 -10", "send \"Lifted Block\" EnableObject");
		Assert.True(block.collider.enabled && block.isPlaced);
		Assert.False(marker.enabled);
		// Set down at x 5.5, the block snaps to the marker at x 5.
		Assert.Equal(new Vector3(5, 0, -10), block.transform.position);
		// With correctPlaced false, the block still counts as placed but keeps x 5.5.
		block.correctPlaced = false;
		site.Do("send \"Lifted Block\" DisableObject");
		Assert.False(block.isPlaced);
		site.Do("move \"Lifted Block\" 5.5 0 -10", "send \"Lifted Block\" EnableObject");
		Assert.True(block.isPlaced);
		Assert.Equal(new Vector3(5.5f, 0, -10), block.transform.position);
	}

	[Fact]
	public void SetDownFarFromItsMarkerItIsNotPlaced()
	{
		// At x 7 the block is 2 units from the marker, against 0.5 before, so it is not placed and
		// does not move.
		site.Do("send \"Lifted Block\" DisableObject", "move \"Lifted Block\" 7 0 -10", "send \"Lifted Block\" EnableObject");
		Assert.False(block.isPlaced);
		Assert.Equal(new Vector3(7, 0, -10), block.transform.position);
	}

	[Fact]
	public void AllObjectivesMetAsksForTheDaySummary()
	{
		site.Do("send \"Lifted Block\" LoadPlaced");
		Assert.Equal(1, ObjectivesController.instance.objectivesMet);
		Assert.False(LobbyController.summaryPending);
		// Dropping 0.2 at the spot meets the remaining objective and sets summaryPending.
		Play.Get<ExcavatorDropSpot>("Drop Spot").OnDrop(0.2f);
		Assert.True(LobbyController.summaryPending);
	}
}
