/*
 * Builds the scenes in code. Make and Add create named objects under a parent, and Gui places
 * interactive objects on a grid around origin. Button wires a message and target onto such an
 * object. GuiCamera resets the grid, so Lobby and Site each call it before any Gui, and return its
 * camera.
 */
using UnityEngine;

// The two scenes, built from the game's classes as the Unity editor would load them; art is blank.
// Each returns the GUI camera, through which the host touches the GUI.
public class Scenes
{
	/// <summary>
	/// Next free grid cell; GuiCamera sets it back to 0.
	/// </summary>
	static int slot;
	/// <summary>
	/// Centre of the GUI grid, also where the GUI camera looks from 10 units back.
	/// </summary>
	static Vector3 origin;

	/// <summary>
	/// A null parent leaves the object at the root.
	/// </summary>
	public static GameObject Make(string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}

	static T Add<T>(string name, Transform parent) where T : Component, new()
	{
		return Make(name, parent).AddComponent<T>();
	}

	static TextMesh Text(string name, Transform parent, string text)
	{
		TextMesh textMesh = Add<TextMesh>(name, parent);
		textMesh.text = text;
		return textMesh;
	}

	/// <summary>
	/// Unlike the other helpers, this adds the text to the parent itself, so several texts can
	/// share one object.
	/// </summary>
	static SoLocalizationText Localized(Transform parent, string text)
	{
		SoLocalizationText localized = parent.gameObject.AddComponent<SoLocalizationText>();
		localized.Text = text;
		return localized;
	}

	/// <summary>
	/// Windows start open; a closed one goes through OnDeactivateFast, so it is inactive with
	/// activated false.
	/// </summary>
	static T Window<T>(string name, Transform parent, bool open) where T : GuiWindow, new()
	{
		T window = Add<T>(name, parent);
		if (!open)
			window.OnDeactivateFast();
		return window;
	}

	// A GUI object with its collider, in a free place of the screen unless it is given one.
	static T Gui<T>(string name, Transform parent, float width = 0.7f, float height = 0.7f) where T : InteractiveGuiObject, new()
	{
		GameObject go = Make(name, parent);
		// Twenty columns 0.8 apart from x -7.6 to 7.6, rows 0.8 apart from y -4 up: slot 23 is
		// column 3, row 1, at (-5.2, -3.2) from origin. Callers that then move the object still
		// use up a slot.
		go.transform.position = origin + new Vector3(slot % 20 * 0.8f - 7.6f, slot / 20 * 0.8f - 4, 0);
		slot++;
		// The default 0.7 by 0.7 box fits inside one 0.8 cell, so neighbours do not overlap.
		go.AddComponent<BoxCollider>().size = new Vector3(width, height, 0.1f);
		// The object's name becomes its text, which show then reports.
		go.AddComponent<TextMesh>().text = name;
		return go.AddComponent<T>();
	}

	static T Button<T>(string name, Transform parent, string message, Component target) where T : InteractiveGuiObjectMessage, new()
	{
		T button = Gui<T>(name, parent);
		button.message = message;
		// The target is the component's object, which then gets the message.
		button.target = target.gameObject;
		return button;
	}

	static Camera GuiCamera(Vector3 position)
	{
		slot = 0;
		origin = position;
		GameObject go = new GameObject("GUI Camera");
		// The camera sits 10 units behind the origin along z.
		go.transform.position = position + new Vector3(0, 0, -10);
		Camera camera = go.AddComponent<Camera>();
		go.AddComponent<InteractiveCamera>();
		return camera;
	}

	/// <summary>
	/// Every vehicle gets the same prices: 500 cash, 50 CC and 20 CC for repair.
	/// </summary>
	static VehicleAsset Vehicle(Transform parent, int id, string name, bool purchased, float durability)
	{
		VehicleAsset vehicle = Add<VehicleAsset>(name, parent);
		vehicle.id = id;
		vehicle.isPurchased = purchased;
		vehicle.vehicleDurability.durability = durability;
		vehicle.price = 500;
		vehicle.CCprice = 50;
		vehicle.CCrepairCost = 20;
		vehicle.vehicleName = Localized(vehicle.transform, name);
		vehicle.vehicleIconMesh = new Mesh { name = name + " Icon" };
		vehicle.particleBuyEffect = Add<ParticleSystem>(name + " Buy Effect", vehicle.transform).gameObject;
		return vehicle;
	}

	// GameController with a bought loader and an unbought, worn excavator; the LobbyController with
	// its windows and buttons; the excavator's card in the machines window; the shop and the GUI.
	public static Camera Lobby()
	{
		Camera camera = GuiCamera(Vector3.zero);
		Transform gui = new GameObject("Lobby GUI").transform;
		Transform game = new GameObject("Game Controller").transform;
		// The loader is bought and whole; the excavator is unbought at 40, below the 50 durability
		// where repair is needed.
		Vehicle(game, 1, "Loader", true, 100);
		VehicleAsset excavator = Vehicle(game, 2, "Excavator", false, 40);
		// GameController looks its vehicles up among its children, so they are made under it
		// first.
		game.gameObject.AddComponent<GameController>();

		LobbyController lobby = new GameObject("Lobby Controller").AddComponent<LobbyController>();
		// A button in a window whose message goes to the lobby controller.
		void ToLobby(string name, Component window, string message) { Button<InteractiveGuiObjectMessage>(name, window.transform, message, lobby); }
		// The start screen is itself a button with a GuiWindow on the same object; touching
		// anywhere on it sends OnStartTouch.
		InteractiveGuiObjectMessage start = Button<InteractiveGuiObjectMessage>("Start Screen Gui", gui, "OnStartTouch", lobby);
		lobby.startGuiWindow = start.gameObject.AddComponent<GuiWindow>();
		Text("Text Touch", start.transform, "Touch to start");
		// The info text starts hidden.
		Text("Text Info", start.transform, "Build your site").gameObject.SetActive(false);
		lobby.lobbyGuiWindow = Window<GuiWindow>("Lobby Window", gui, true);
		lobby.weatherGuiWindow = Window<GuiWindow>("Weather Window", gui, true);
		lobby.portraitGuiWindow = Window<GuiWindow>("Portrait Window", gui, true);
		lobby.optionsGuiWindow = Window<GuiWindow>("Options Window", gui, true);
		lobby.parcelGuiWindow = Window<ParcelsGuiWindow>("Parcels Window", gui, true);
		lobby.parcelToBuyGuiWindow = Window<ParcelsToBuyGuiWindow>("Parcels To Buy Window", gui, true);
		lobby.parcelsSummaryGuiWindow = Window<GuiWindow>("Parcels Summary Window", gui, true);
		lobby.machinesGuiWindow = Window<MachinesGuiWindow>("Machines Window", gui, true);
		lobby.taskGuiWindow = Window<TaskGuiWindow>("Warehouse Window", gui, true);
		lobby.upgradeGuiWindow = Window<UpgradeGuiWindow>("Upgrade Window", gui, true);
		lobby.confirmGuiWindow = Window<ConfirmGuiWindow>("Confirm Window", gui, true);
		lobby.denyGuiWindow = Window<DenyGuiWindow>("Deny Window", gui, true);
		// These four windows start closed; all before them start open.
		lobby.requestsGuiWindow = Window<GuiWindow>("Requests Window", gui, false);
		lobby.daySummaryGuiWindow = Window<GuiWindow>("Day Summary Window", gui, false);
		lobby.levelSummaryGuiWindow = Window<GuiWindow>("Level Summary Window", gui, false);
		lobby.parcelCompletedGuiWindow = Window<ParcelCompletedGuiWindow>("Parcel Completed Window", gui, false);
		// The confirm text is on the confirm window's own object.
		lobby.confirmGuiWindow.confirmText = lobby.confirmGuiWindow.gameObject.AddComponent<TextMesh>();
		ToLobby("Parcels", lobby.lobbyGuiWindow, "OnParcelButtonClick");
		ToLobby("Machines", lobby.lobbyGuiWindow, "OnMachinesButtonClick");
		ToLobby("Warehouse", lobby.lobbyGuiWindow, "OnTaskButtonClick");
		ToLobby("Buy", lobby.lobbyGuiWindow, "OnBuyButtonClick");
		ToLobby("Quit", lobby.lobbyGuiWindow, "OnQuitButtonClick");
		ToLobby("Parcels Back", lobby.parcelGuiWindow, "OnBackButtonClick");
		ToLobby("Parcels To Buy", lobby.parcelGuiWindow, "OnShowParcelsToBuyButtonClick");
		ToLobby("Finished Parcels", lobby.parcelGuiWindow, "OnShowFinishedParcelsButtonClick");
		ToLobby("Back From Parcels To Buy", lobby.parcelToBuyGuiWindow, "OnBackFromParcelsToBuyButtonClick");
		ToLobby("Back From Finished Parcels", lobby.parcelsSummaryGuiWindow, "OnBackFromFinishedParcelsButtonClick");
		ToLobby("Machines Back", lobby.machinesGuiWindow, "OnBackButtonClick");
		ToLobby("Warehouse Back", lobby.taskGuiWindow, "OnBackButtonClick");
		ToLobby("Back From Upgrade", lobby.upgradeGuiWindow, "OnBackFromUpgradeButtonClick");
		Button<InteractiveGuiObjectUnlockUpgradeButton>("Unlock Upgrade", lobby.upgradeGuiWindow.transform, "OnAcceptButtonClick", lobby);
		ToLobby("Parcel From Requests", lobby.requestsGuiWindow, "OnParcelFromRequestsButtonClick");
		// Yes goes to the confirm window, which passes the stored message on to whoever asked,
		// while No goes to the lobby.
		Button<InteractiveGuiObjectMessage>("Yes", lobby.confirmGuiWindow.transform, "OnYesButtonClick", lobby.confirmGuiWindow);
		ToLobby("No", lobby.confirmGuiWindow, "OnNoButtonClick");
		// Deny OK and the close buttons below send OnDeactivateFast straight to their own window.
		Button<InteractiveGuiObjectMessage>("Deny OK", lobby.denyGuiWindow.transform, "OnDeactivateFast", lobby.denyGuiWindow);
		GetCoinsGuiWindow getCoins = Window<GetCoinsGuiWindow>("Get Coins Window", gui, false);
		Button<InteractiveGuiObjectMessage>("Get Coins Close", getCoins.transform, "OnDeactivateFast", getCoins);
		// Tutorials are found by object name, so these names are the keys DisplayTutorial is
		// called with; each starts closed with a close button.
		foreach (string name in new[] { "FirstTutorial", "ParcelButton", "RepairLobby" })
		{
			TutorialGuiWindow tutorial = Window<TutorialGuiWindow>(name, gui, false);
			Button<InteractiveGuiObjectMessage>(name + " Close", tutorial.transform, "OnDeactivateFast", tutorial);
		}

		// The only vehicle card, for the excavator, inside the machines window.
		VehicleContainer card = Add<VehicleContainer>("Vehicle Card", lobby.machinesGuiWindow.transform);
		Transform cardTransform = card.transform;
		card.vehicleAsset = excavator;
		card.vehicleName = Text("Vehicle Name", cardTransform, "Excavator");
		card.lowCLLText = Text("Low CLL Text", cardTransform, "Level too low");
		// The upgrade holder is plain; its button is a child.
		card.upgradeButton = Make("Upgrade", cardTransform);
		Button<InteractiveGuiObjectUpgradeButton>("Upgrade Button", card.upgradeButton.transform, "OnShowUpgradeButtonClick", lobby);
		card.buyButton = Button<InteractiveGuiObjectMessage>("Buy Vehicle", cardTransform, "OnBuyVehicleButtonClick", card).gameObject;
		card.buyForCCButton = Button<InteractiveGuiObjectMessage>("Buy For CC", cardTransform, "OnBuyCCVehicleButtonClick", card).gameObject;
		card.repairButton = Button<InteractiveGuiObjectMessage>("Repair", cardTransform, "OnRepair", card).gameObject;
		card.replaceButton = Button<InteractiveGuiObjectMessage>("Replace", cardTransform, "OnReplace", card).gameObject;
		foreach (string part in new[] { "Replace Back", "Replace Icon", "Replace Label", "Replace Price" })
			Make(part, card.replaceButton.transform);
		Button<InteractiveGuiObjectMessage>("Open Shop", cardTransform, "OpenShop", card);
		card.vehicleIcon = Add<MeshFilter>("Vehicle Icon", cardTransform);
		card.vehicleImage = Add<SpriteRenderer>("Vehicle Image", cardTransform);
		card.particleSpawnPoint = Make("Particle Spawn Point", cardTransform);
		card.repairBarProgress = Make("Repair Bar", cardTransform);
		card.repairTimeLeftText = Text("Repair Time Left", cardTransform, string.Empty);
		card.repairText = Text("Repair Text", cardTransform, string.Empty);
		card.replaceText = Text("Replace Text", cardTransform, string.Empty);
		card.freeText = Text("Free Text", cardTransform, "Free");
		card.ccText = Text("CC Text", cardTransform, "CC");
		card.price = Text("Price", cardTransform, string.Empty);
		card.priceCC = Text("Price CC", cardTransform, string.Empty);
		card.purchaseSound = new AudioClip { name = "Purchase" };
		// The confirm and status texts below all go on this one object through Localized.
		Transform texts = Make("Card Texts", cardTransform).transform;
		card.confirmText = Localized(texts, "Buy [item] for [price]?");
		card.confirmRepairText = Localized(texts, "Repair now for [price]?");
		card.repairLocalisedText = Localized(texts, "Repair");
		card.replaceLocalisedText = Localized(texts, "Replace");
		card.instantLocalisedText = Localized(texts, "Instant");
		card.minutesLocalisedText = Localized(texts, "min");
		card.secondsLocalisedText = Localized(texts, "s");
		card.repairsCompleteLocalisedText = Localized(texts, "Repairs complete");
		Add<DurabilityGuiWindow>("Durability Window", cardTransform);

		// The shop gets a child object as its loading collider.
		ShopItemsSystem shop = new GameObject("Shop").AddComponent<ShopItemsSystem>();
		shop.loadingCollider = Make("Loading Collider", shop.transform);
		// Plain GUI objects with no message or behaviour of their own.
		Gui<InteractiveGuiObject>("Toggle Language", gui);
		Gui<InteractiveGuiObject>("Car mechanic", gui);
		Gui<InteractiveGuiObject>("Facebook", gui);
		Transform buyButton = Gui<InteractiveGuiObject>("BuyButton", Make("Buy Button Container", gui).transform).transform;
		foreach (string part in new[] { "Buy Icon", "Buy Label", "Buy Ad" })
			Make(part, buyButton);
		// Rate gets an Android address to open.
		Gui<InteractiveGuiObjectUrl>("Rate", gui).urlAndroid = "https://example.com/rate";
		// A wide 8 by 1 strip moved above the grid, with a child strip that stays between x -3 and
		// 3.
		InteractiveGuiObjectSwipe swipe = Gui<InteractiveGuiObjectSwipe>("Swipe", gui, 8, 1);
		swipe.transform.position = new Vector3(0, 4, 0);
		swipe.swipableObject = Make("Swipe Strip", swipe.transform);
		swipe.xMin = -3;
		swipe.xMax = 3;
		return camera;
	}

	/// <summary>
	/// A root object on the given layer with a box collider, solid or a trigger.
	/// </summary>
	static GameObject Solid(string name, Vector3 position, Vector3 size, int layer, bool trigger)
	{
		GameObject go = Make(name, null);
		go.transform.position = position;
		go.layer = layer;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return go;
	}

	static T Vehicle<T>(string name, Vector3 position) where T : WheeledVehicle, new()
	{
		// Vehicles are 2 by 2 by 3 solid boxes on layer 0.
		T vehicle = Solid(name, position, new Vector3(2, 2, 3), 0, false).AddComponent<T>();
		vehicle.thirdPersonCamera = Add<SimpleVehicleCamera>(name + " Camera", vehicle.transform);
		// The vehicle's camera follows from 5 up and 10 behind.
		vehicle.thirdPersonCamera.transform.localPosition = new Vector3(0, 5, -10);
		vehicle.thirdPersonCamera.target = vehicle.gameObject;
		return vehicle;
	}

	static GameObject Marker(string name, Transform control, float x, float y)
	{
		GameObject marker = Make(name, control);
		marker.transform.localPosition = new Vector3(x, y, 0);
		return marker;
	}

	// PlayerController with a front loader and a truck; a sand pile, a rock, a drop spot, a wall and a
	// lifted object with its marker; the driving GUI (the rail is the other throttle, switched off).
	public static Camera Site()
	{
		// The site GUI sits 1000 units along x, away from the world objects near the origin.
		Camera camera = GuiCamera(new Vector3(1000, 0, 0));
		Transform gui = Make("Site GUI", null).transform;
		// The GUI root is placed at the grid's centre.
		gui.position = origin;
		PlayerController player = new GameObject("Player Controller").AddComponent<PlayerController>();
		FrontEndVehicle loader = Vehicle<FrontEndVehicle>("Loader", Vector3.zero);
		// The loader is first, so it is the vehicle driven at start.
		player.vehiclesOnScene = new WheeledVehicle[] { loader, Vehicle<WheeledVehicle>("Truck", new Vector3(20, 0, 0)) };
		loader.frontPart = Make("Front Part", loader.transform);
		loader.shovelAnimator = loader.gameObject.AddComponent<Animator>();
		loader.sandDropParticle = Add<ParticleSystem>("Sand Drop", loader.transform);
		loader.sandDropParticle.gameObject.AddComponent<AudioSource>();
		loader.rockDropParticle = Add<ParticleSystem>("Rock Drop", loader.transform);
		loader.rockDropParticle.gameObject.AddComponent<AudioSource>();
		loader.loadMeshRock = Add<MeshRenderer>("Load Rock", loader.transform).gameObject;
		MeshRenderer sand = Add<MeshRenderer>("Load Sand", loader.transform);
		// Both load meshes start hidden; the sand one is tagged.
		sand.gameObject.tag = "fel sand";
		sand.enabled = loader.loadMeshRock.renderer.enabled = false;
		loader.hydraulicsAudio = Add<AudioSourceController>("Hydraulics", loader.transform);
		loader.hydraulicsAudio.gameObject.AddComponent<AudioSource>();

		// Two trigger dig sites, sand by the enum's default and rock set explicitly, each giving
		// loads of 0.1.
		Solid("Sand Pile", new Vector3(0, 0, 10), new Vector3(2, 2, 2), 0, true).AddComponent<DigOnCollision>();
		Solid("Rock", new Vector3(-10, 0, 10), new Vector3(2, 2, 2), 0, true).AddComponent<DigOnCollision>().loadType = DigOnCollision.LoadTypes.Rock;
		// The drop spot is solid on layer 15; the wall below is on layer 13.
		Solid("Drop Spot", new Vector3(10, 0, 10), new Vector3(2, 2, 2), 15, false).AddComponent<ExcavatorDropSpot>();
		Solid("Wall", new Vector3(0, 0, -40), new Vector3(10, 10, 1), 13, false);
		// The block starts 5 units from its marker, whose renderer starts hidden.
		LiftedObject block = Solid("Lifted Block", new Vector3(5, 0, -5), new Vector3(1, 1, 1), 0, false).AddComponent<LiftedObject>();
		block.constructionMarker = Add<ConstructionMarker>("Block Marker", null);
		block.constructionMarker.transform.position = new Vector3(5, 0, -10);
		block.constructionMarker.gameObject.AddComponent<MeshRenderer>().enabled = false;
		// Objectives count the block and the drop spot: two in all.
		new GameObject("Objectives").AddComponent<ObjectivesController>();

		GuiController guiController = new GameObject("GUI Controller").AddComponent<GuiController>();
		guiController.vehicleGuiSpot = Make("Vehicle GUI Spot", gui);
		// The vehicle toggle lives under the vehicle GUI spot.
		InteractiveGuiObjectVehicleToggle toggle = Gui<InteractiveGuiObjectVehicleToggle>("Vehicle Toggle", guiController.vehicleGuiSpot.transform);
		toggle.gameObject.AddComponent<MeshRenderer>();
		toggle.gameObject.AddComponent<Animation>();
		// The action button sends OnButton0 to the loader.
		Button<InteractiveGuiObjectMessage>("Action", gui, "OnButton0", loader);
		InteractiveGuiObjectGas gas = Gui<InteractiveGuiObjectGas>("Gas", Window<GuiWindow>("Gas Controls", gui, true).transform, 1, 3);
		gas.transform.position = origin + new Vector3(-6, 0, 0);
		// The gas marker sits 0.6 below the gas centre.
		gas.marker = Marker("Gas Marker", gas.transform, 0, -0.6f);
		// The curve keys map -0.5 to -1, 0.5 to 0 and 1.5 to 1.
		gas.valueChangeCurve = new AnimationCurve(new Keyframe(-0.5f, -1), new Keyframe(0.5f, 0), new Keyframe(1.5f, 1));
		// The rail's window starts closed, so the rail is off.
		InteractiveGuiObjectRail rail = Gui<InteractiveGuiObjectRail>("Rail", Window<GuiWindow>("Rail Controls", gui, false).transform, 1, 3);
		rail.transform.position = origin + new Vector3(-4, 0, 0);
		rail.marker = Marker("Rail Marker", rail.transform, 0, 0);
		// Steer is 3 by 1 and camera rotate 4 by 1, each moved off the grid.
		InteractiveGuiObjectSteer steer = Gui<InteractiveGuiObjectSteer>("Steer", gui, 3, 1);
		steer.transform.position = origin + new Vector3(4, -2, 0);
		steer.marker = Marker("Steer Marker", steer.transform, 0, 0);
		Gui<InteractiveGuiObjectCameraRotate>("Camera Rotate", gui, 4, 1).transform.position = origin + new Vector3(0, 3, 0);
		return camera;
	}
}
