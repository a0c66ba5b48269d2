/*
 * Drives one lobby vehicle card from its VehicleAsset. Start finds the shared windows, builds the
 * confirmation texts, sets prices and icon, and rearranges the replace button, hiding it outside
 * the banner ad types. Update shows buy, upgrade, repair and replace controls each frame from
 * purchase state and durability. A buy click checks funds and opens the confirm window with a
 * callback name; the callback checks again, charges, marks the vehicle purchased and saves. Repair
 * starts a timer; replace and the ad callback restore durability at once.
 */
using UnityEngine;

public class VehicleContainer : MonoBehaviour
{

	public TextMesh vehicleName;
	public TextMesh lowCLLText;
	public VehicleAsset vehicleAsset;

	public GameObject showUpdateButton; 
	public ConfirmGuiWindow confirmGuiWindow;
	public GetCoinsGuiWindow getCoinsGuiWindow;
	public DenyGuiWindow denyGuiWindow;

	public GameObject upgradeButton;
	public GameObject buyButton;
	public GameObject buyForCCButton;

	public MeshFilter vehicleIcon;

	public GameObject repairButton;
	public GameObject replaceButton;
	public GameObject repairBarProgress;
	public TextMesh repairTimeLeftText;
	public TextMesh repairText;
	public TextMesh replaceText;
	public TextMesh freeText;
	public TextMesh ccText;
	public AudioClip purchaseSound;

	public TextMesh price;
	public TextMesh priceCC;

	public SoLocalizationText confirmText;
	public SoLocalizationText confirmRepairText;

	public SoLocalizationText repairLocalisedText;
	public SoLocalizationText replaceLocalisedText;
	public SoLocalizationText instantLocalisedText;
	public SoLocalizationText minutesLocalisedText;
	public SoLocalizationText secondsLocalisedText;
	public SoLocalizationText repairsCompleteLocalisedText;

	public string prepareMessage;
	public string prepareMessageCC;
	public string prepareMessageCCRepair;

	public SpriteRenderer vehicleImage;
	public GameObject particleSpawnPoint;
	public bool isBuingForCC;

	/// <summary>
	/// Makes Update set local y to zero once, on the first frame.
	/// </summary>
	private bool loading = true;
	
	void Start()
	{
		getCoinsGuiWindow = FindObjectOfType<GetCoinsGuiWindow>();
		confirmGuiWindow = FindObjectOfType<ConfirmGuiWindow>();
		denyGuiWindow = FindObjectOfType<DenyGuiWindow>();

		// Both purchase prompts use the same template: a price of 500 becomes "500", a CC price of
		// 5 becomes "CC5".
		prepareMessage = confirmText.Text;
		prepareMessage = prepareMessage.Replace("[item]", vehicleAsset.vehicleName.Text);
		prepareMessage = prepareMessage.Replace("[price]", string.Empty + vehicleAsset.price);

		prepareMessageCC = confirmText.Text;
		prepareMessageCC = prepareMessageCC.Replace("[item]", vehicleAsset.vehicleName.Text);
		prepareMessageCC = prepareMessageCC.Replace("[price]", "CC" + vehicleAsset.CCprice);

		prepareMessageCCRepair = confirmRepairText.Text;
		prepareMessageCCRepair = prepareMessageCCRepair.Replace("[price]", "CC" + vehicleAsset.CCrepairCost);

		priceCC.text = string.Empty + vehicleAsset.CCprice;
		price.text = string.Empty + vehicleAsset.price;

		vehicleIcon.mesh = vehicleAsset.vehicleIconMesh;
		DurabilityGuiWindow durabilityGuiWindow = GetComponentInChildren< DurabilityGuiWindow>();

		durabilityGuiWindow.currentVehicle = vehicleAsset;

		// Children are found by index, so the button must keep its child order; the collider is
		// resized to match child 0's new scale and position.
		replaceButton.transform.GetChild (1).gameObject.SetActive (false);
		replaceButton.transform.GetChild (3).gameObject.SetActive (false);
		replaceButton.transform.GetChild (0).localScale = new Vector3 (3.6f, 0.7f, 1);
		replaceButton.transform.GetChild (0).localPosition = new Vector3 (1.2f, 0.1f, 0);
		replaceButton.transform.GetChild (2).localPosition = new Vector3 (-0.35f, 0.3f, 0);

		Debug.Log (replaceButton.transform.localPosition);
		Debug.Log (replaceButton.GetComponent<BoxCollider> ().center + "  " + replaceButton.GetComponent<BoxCollider> ().size);

		replaceButton.GetComponent<BoxCollider> ().size = new Vector3 (3.6f, 0.7f, 0);
		replaceButton.GetComponent<BoxCollider> ().center = new Vector3 (1.2f, 0.1f, 0);

		Debug.Log ("VehicleContainer start " + gameObject.name);

		// The replace button is shown only for the banner ad types.
		if (YAdsController.ggType != YAdsController.GG_TYPE_INSERT_BANNER && YAdsController.ggType != YAdsController.GG_TYPE_INSERT_BANNER_VIDEO) {
			// All four children are hidden and the collider disabled, so the button can neither be
			// seen nor clicked.
			replaceButton.transform.GetChild (0).gameObject.SetActive(false);
			replaceButton.transform.GetChild (1).gameObject.SetActive(false);
			replaceButton.transform.GetChild (2).gameObject.SetActive(false);
			replaceButton.transform.GetChild (3).gameObject.SetActive(false);
			replaceButton.GetComponent<BoxCollider> ().enabled = false;
		}
	}

	void Update()
	{
		if(loading == true)
		{
			loading = false;
			transform.localPosition = new Vector3(transform.localPosition.x, 0, transform.localPosition.z);
		}

		// Checked every frame, so purchase changes made elsewhere appear without a refresh call.
		if (vehicleAsset.isPurchased == false) {
			upgradeButton.SetActive (false);

			price.gameObject.SetActive(true);
		}

		if (vehicleAsset.isPurchased == true) {
			buyButton.SetActive (false);
			lowCLLText.gameObject.SetActive (false);
			upgradeButton.SetActive (true);
			buyForCCButton.SetActive (false);

			price.gameObject.SetActive(false);

			// Repair controls show while durability is below the damage edge or a repair timer
			// runs.
			if (vehicleAsset.vehicleDurability.durability < VehicleAsset.damageEdgeValue
				|| vehicleAsset.vehicleDurability.repairSecondsLeft > 0) {

				TutorialGuiWindow.DisplayTutorial("RepairLobby");

				replaceButton.SetActive (true);
				replaceText.text = replaceLocalisedText.Text;

				if (vehicleAsset.vehicleDurability.repairSecondsLeft > 0) {
					repairButton.SetActive (false);
					// Shown as minutes : seconds without padding; 125 seconds gives 2 : 5.
					repairTimeLeftText.text = Mathf.RoundToInt ((int)vehicleAsset.vehicleDurability.repairSecondsLeft / 60) + " : " + (int)vehicleAsset.vehicleDurability.repairSecondsLeft % 60 + " ";
					// The bar fills as the repair runs: 60 of 240 start seconds left gives an x
					// scale of 0.75.
					repairBarProgress.transform.localScale = new Vector3 (1 - vehicleAsset.vehicleDurability.repairSecondsLeft / vehicleAsset.vehicleDurability.repairStartSeconds, 1, 1);
				} else {
					repairButton.SetActive (true);
					repairTimeLeftText.text = string.Empty;
					// Rounded up to whole minutes, so 90 repair seconds show as 2.
					int repairMinutes = Mathf.CeilToInt(GetRepairSeconds() / 60f);
					repairText.text = repairLocalisedText.Text + "\n(" + repairMinutes + " " + minutesLocalisedText.Text + ")";
					repairBarProgress.transform.localScale = new Vector3 (0, 1, 1);
				}
			} else {
				repairTimeLeftText.text = repairsCompleteLocalisedText.Text;
				repairBarProgress.transform.localScale = new Vector3 (1, 1, 1);
				replaceButton.SetActive (false);
				repairButton.SetActive (false);
			}
		}
	}
	
	void OnRepair()
	{
		// GetRepairSeconds reads the current durability, so it must run before durability is set
		// to 100.
		vehicleAsset.vehicleDurability.repairEndTime = GameController.GetTimeNow();
		vehicleAsset.vehicleDurability.repairEndTime = vehicleAsset.vehicleDurability.repairEndTime.AddSeconds(GetRepairSeconds());
		vehicleAsset.vehicleDurability.durability = 100f;
		vehicleAsset.vehicleDurability.repairStartTime = GameController.GetTimeNow();
		GameController.Save();
	}

	void OnReplace()
	{
		// Hands this object to the ad controller with type "3"; no durability changes here.
		YAdsController.InsertClick ("3", gameObject);
		Debug.Log ("OnReplace prepareMessageCCRepair  " + prepareMessageCCRepair);
	}

	void OpenShop()
	{
		getCoinsGuiWindow.OnActivate();
	}

	int GetRepairSeconds()
	{
		// Two seconds per missing durability point times the asset's multiplier: durability 40
		// with multiplier 1.5 gives 180 seconds.
		return (int)((100f - vehicleAsset.vehicleDurability.durability)
			* 2 * vehicleAsset.damageTimeMultiplier);
	}

	public void OnBuyVehicleButtonClick()
	{
		if (GameController.cash >= vehicleAsset.price) {
			// The confirm window calls the named method on this object; funds are checked again
			// there.
			confirmGuiWindow.ShowConfirm(gameObject, prepareMessage, "OnConfrimYesButtonClick");
		}
		else{
			denyGuiWindow.OnDeny();
		}
	}

	public void OnBuyCCVehicleButtonClick()
	{
		if (GameController.cc >= vehicleAsset.CCprice) {
			isBuingForCC = true;
			confirmGuiWindow.ShowConfirm(gameObject, prepareMessageCC, "OnConfrimYesCCButtonClick");
		}
		else{
			// CC shortfall shows a toast through YAdsController instead of the deny window used
			// for coins.
			YAdsController.ShowToast ("您的金币不足");
		}
	}

	public void OnConfrimYesButtonClick()
	{
		if (GameController.cash >= vehicleAsset.price)
		{
			// Charges and saves this vehicle's state before the effect and sound play.
			GameController.cash -= vehicleAsset.price;
			
			vehicleAsset.isPurchased = true;
			GameController.SaveVehicleState(vehicleAsset.id);
			
			Instantiate(vehicleAsset.particleBuyEffect, particleSpawnPoint.transform.position, particleSpawnPoint.transform.rotation);
			AudioSourceController.PlaySound2D(purchaseSound);
		}
	}
	
	public void OnConfrimYesCCButtonClick()
	{
		if (GameController.cc >= vehicleAsset.CCprice)
		{
			GameController.cc -= vehicleAsset.CCprice;
			
			vehicleAsset.isPurchased = true;
			GameController.SaveVehicleState(vehicleAsset.id);
			
			Instantiate(vehicleAsset.particleBuyEffect, particleSpawnPoint.transform.position, particleSpawnPoint.transform.rotation);
			AudioSourceController.PlaySound2D(purchaseSound);
		}
	}
	
	public void OnConfrimYesReplaceButtonClick()
	{
		// Ends any repair now and sets durability to maxRepair, with no timer.
		vehicleAsset.vehicleDurability.repairEndTime = GameController.GetTimeNow();
		vehicleAsset.vehicleDurability.durability = VehicleAsset.maxRepair;
		
		vehicleAsset.vehicleDurability.repairStartTime = GameController.GetTimeNow();
		GameController.Save();
	}

	/// <summary>
	/// Ad callback doing the same instant restore as a confirmed replace.
	/// </summary>
	public void onAdInsertShow(string type) {
		Debug.Log ("VehicleContainer onAdInsertShow " + type);
		vehicleAsset.vehicleDurability.repairEndTime = GameController.GetTimeNow();
		vehicleAsset.vehicleDurability.durability = VehicleAsset.maxRepair;
		
		vehicleAsset.vehicleDurability.repairStartTime = GameController.GetTimeNow();
		GameController.Save();
	}
	
}
