/*
 * Drives the lobby's vehicle card for the Excavator through the Play harness. Each test builds a
 * fresh lobby, sets whether the vehicle is owned, opens the Machines window and taps buttons. It
 * then checks what the card shows, how much cash or CC is taken, and which Android calls are
 * printed. The lobby, excavator and card fields are only filled by Open, so every test calls it
 * before anything else.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class CardTests
{
	Play lobby;
	VehicleAsset excavator;
	VehicleContainer card;

	/// <summary>
	/// Builds the whole lobby again, so a second call in one test throws away the earlier scene.
	/// ggType goes to the Play constructor, which puts it in the GG_TYPE environment variable
	/// before the scene is built.
	/// </summary>
	void Open(bool purchased, string ggType = null)
	{
		lobby = new Play(false, ggType);
		excavator = Play.Get<VehicleAsset>("Excavator");
		// Ownership is set before the Machines tap, so the card opens in that state.
		excavator.isPurchased = purchased;
		card = Play.Get<VehicleContainer>("Vehicle Card");
		lobby.Do("tap \"Start Screen Gui\"", "tap Machines");
	}

	/// <summary>
	/// Uses activeInHierarchy, so an object also counts as hidden when any parent is inactive.
	/// </summary>
	static bool IsShown(string name)
	{
		return Host.Find(name).activeInHierarchy;
	}

	[Fact]
	public void StartFillsTheCardFromItsVehicle()
	{
		Open(false);
		Assert.Equal("500", Play.Get<TextMesh>("Price").text);
		Assert.Equal("50", Play.Get<TextMesh>("Price CC").text);
		Assert.Same(excavator.vehicleIconMesh, card.vehicleIcon.mesh);
		Assert.Equal("Buy Excavator for 500?", card.prepareMessage);
		Assert.Equal("Buy Excavator for CC50?", card.prepareMessageCC);
		Assert.Equal("Repair now for CC20?", card.prepareMessageCCRepair);
		Assert.Same(excavator, Play.Get<DurabilityGuiWindow>("Durability Window").currentVehicle);
	}

	[Fact]
	public void BuyingForCashTakesThePriceAndSavesTheVehicle()
	{
		Open(false);
		Assert.True(IsShown("Buy Vehicle") && IsShown("Price") && !IsShown("Upgrade"));
		// 499 is one below the 500 price checked in the first test, so the buy is denied and the
		// vehicle stays unowned.
		GameController.cash = 499;
		lobby.Do("tap \"Buy Vehicle\"");
		Assert.True(IsShown("Deny Window") && !IsShown("Confirm Window") && !excavator.isPurchased);
		GameController.cash = 1000;
		// Deny OK closes the deny window before the retry with 1000 cash.
		lobby.Do("tap \"Deny OK\"", "tap \"Buy Vehicle\"");
		Assert.Equal("Buy Excavator for 500?", Play.Get<TextMesh>("Confirm Window").text);
		lobby.Do("tap Yes");
		// 1000 − 500 leaves 500.
		Assert.Equal(500, GameController.cash);
		Assert.True(excavator.isPurchased && IsShown("Upgrade") && !IsShown("Buy Vehicle") && !IsShown("Buy For CC") && !IsShown("Price"));
		// Takes the last particle system found and expects it to be the buy effect, placed at the
		// card's spawn point.
		ParticleSystem effect = UnityEngine.Object.FindObjectsOfType<ParticleSystem>().Last();
		Assert.Equal("Excavator Buy Effect", effect.name);
		Assert.Equal(card.particleSpawnPoint.transform.position, effect.transform.position);
		Assert.Contains(UnityEngine.Object.FindObjectsOfType<AudioSource>(), sound => sound.clip == card.purchaseSound && sound.isPlaying);
		// A new controller object with an id-2 vehicle child stands for a later run.
		// GameController is added only after the id is set, and the asserts expect the purchase
		// and the 500 cash to be restored.
		VehicleAsset loaded = Scenes.Make("Saved Excavator", new GameObject("New Game Controller").transform).AddComponent<VehicleAsset>();
		loaded.id = 2;
		loaded.transform.parent.gameObject.AddComponent<GameController>();
		Assert.True(loaded.isPurchased);
		Assert.Equal(500, GameController.cash);
	}

	[Fact]
	public void BuyingForCCNeedsTheCC()
	{
		Open(false);
		// 49 CC is one short of the 50 CC price; the refusal appears only as a toast call in the
		// printed output.
		GameController.cc = 49;
		Assert.Contains("currentActivity.ShowToast(您的金币不足)", lobby.Do("tap \"Buy For CC\""));
		Assert.False(IsShown("Confirm Window"));
		GameController.cc = 50;
		lobby.Do("tap \"Buy For CC\"", "tap Yes");
		Assert.True(excavator.isPurchased);
		// 50 − 50 leaves 0.
		Assert.Equal(0, GameController.cc);
	}

	[Fact]
	public void RepairTakesTwoSecondsAPointAndCountsDown()
	{
		Open(true);
		Assert.Equal("Repair\n(2 min)", Play.Get<TextMesh>("Repair Text").text);
		// The short wait gives the window time to close before it is checked.
		lobby.Do("tap \"RepairLobby Close\"", "wait 0.1");
		Assert.False(IsShown("RepairLobby"));
		lobby.Do("tap Repair");
		Assert.Equal(100, excavator.vehicleDurability.durability);
		// Right after the tap the countdown reads 1:59 or 1:58, depending on how far the clock has
		// ticked; the trailing space is part of the format.
		Assert.Matches("^1 : 5[89] $", Play.Get<TextMesh>("Repair Time Left").text);
		// The repair is set to end 30.5 s from now after a 120 s run. After the 0.1 s wait, 30.4 s
		// remain, shown as "0 : 30". The elapsed fraction is (120 − 30.4) / 120 ≈ 0.747, which
		// equals 0.75 to two places.
		excavator.vehicleDurability.repairEndTime = DateTime.Now.AddSeconds(30.5);
		excavator.vehicleDurability.repairStartTime = excavator.vehicleDurability.repairEndTime.AddSeconds(-120);
		lobby.Do("wait 0.1");
		Assert.Equal("0 : 30 ", Play.Get<TextMesh>("Repair Time Left").text);
		Assert.Equal(0.75f, card.repairBarProgress.transform.localScale.x, 2);
		// With the end time at now, the next update finishes the repair.
		excavator.vehicleDurability.repairEndTime = DateTime.Now;
		lobby.Do("wait 0.1");
		Assert.Equal("Repairs complete", Play.Get<TextMesh>("Repair Time Left").text);
		Assert.False(IsShown("Repair") || IsShown("Replace"));
	}

	[Fact]
	public void ReplaceShowsOnlyForBannerAdTypesAndItsAdRepairsAtOnce()
	{
		Open(true);
		// Without an ad type, Replace is hidden and its collider is off, so it cannot be tapped.
		Assert.False(IsShown("Replace Back") || card.replaceButton.GetComponent<BoxCollider>().enabled);
		Open(true, "3");
		Assert.True(IsShown("Replace Back"));
		// The tap only asks for an ad, so durability is still 40 until the ad callback arrives.
		Assert.Contains("currentActivity.ShowAdInsertWJJ(3)", lobby.Do("tap Replace"));
		Assert.Equal(40, excavator.vehicleDurability.durability);
		// Sends the ad-shown callback to the card, which restores full durability.
		lobby.Do("send \"Vehicle Card\" onAdInsertShow 0");
		Assert.Equal(VehicleAsset.maxRepair, excavator.vehicleDurability.durability);
		excavator.vehicleDurability.durability = 40;
		// Calling the confirm handler directly also restores maxRepair, with no ad involved.
		card.OnConfrimYesReplaceButtonClick();
		Assert.Equal(VehicleAsset.maxRepair, excavator.vehicleDurability.durability);
	}

	[Fact]
	public void OpenShopOpensTheGetCoinsWindow()
	{
		Open(false);
		lobby.Do("tap \"Open Shop\"");
		Assert.True(IsShown("Get Coins Window"));
	}
}
