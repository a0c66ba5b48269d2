/*
 * Tests the CC pack purchase flow against GoogleIAB, whose paid flag the test sets. Unpaid
 * purchases fail, paid ones are consumed into CC, and consume callbacks for a machine product
 * unlock its vehicle. Output is captured with Play.Output.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
	Play lobby = new Play(false);
	GameObject loading = Host.Find("Loading Collider");

	static string Purchase()
	{
		return Play.Output(ShopItemsSystem.PurchasePack2);
	}

	[Fact]
	public void UnpaidPurchaseFailsAndHidesTheLoadingCollider()
	{
		Assert.Contains("GoogleIAB purchaseProduct com.dranoria.ccpack2", Purchase());
		// A failed purchase hides the loading collider and leaves CC at 100.
		Assert.False(loading.activeSelf);
		Assert.Equal(100, GameController.cc);
	}

	[Fact]
	public void PaidPackIsConsumedIntoCC()
	{
		GoogleIAB.paid = true;
		Assert.Contains("GoogleIAB consumeProduct com.dranoria.ccpack2", Purchase());
		// The pack adds 300: 100 becomes 400.
		Assert.Equal(400, GameController.cc);
		// In debug mode the purchase uses the test product id and adds 1000, giving 1400.
		GameController.instance.isDebug = true;
		Assert.Contains("GoogleIAB purchaseProduct android.test.purchased", Purchase());
		Assert.Equal(1400, GameController.cc);
	}

	[Fact]
	public void MachineProductUnlocksItsVehicleAndUnknownOnesAddNothing()
	{
		ShopItemsSystem.instance.iosMachineExcavator = "excavator";
		ShopItemsSystem.OnConsumeEnded("excavator");
		Assert.True(Play.Get<VehicleAsset>("Excavator").isPurchased);
		// The unlock is saved under the PlayerPrefs key Vehicle2.
		Assert.Equal(1, PlayerPrefs.GetInt("Vehicle2", 0));
		loading.SetActive(true);
		// Neither the empty id nor the unknown id adds CC, and after them the loading collider is
		// hidden.
		ShopItemsSystem.OnConsumeEnded(string.Empty);
		ShopItemsSystem.OnConsumeEnded("unknown");
		Assert.False(loading.activeSelf);
		Assert.Equal(100, GameController.cc);
	}
}
