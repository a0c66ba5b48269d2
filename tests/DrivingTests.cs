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
		go.transform.rotation = Quaternion.Euler(0, 90, 0);
		FrontEndVehicle loader = go.AddComponent<FrontEndVehicle>();
		loader.frontPart = new GameObject("Front Part");
		loader.shovelAnimator = go.AddComponent<Animator>();
		loader.joyAxisY = 1;
		for (int frame = 0; frame < 30; frame++)
			Engine.Frame(1 / 30f);
		Assert.Equal(loader.speed, go.transform.position.x, 3);
		Assert.Equal(0, go.transform.position.z, 3);
	}
}
