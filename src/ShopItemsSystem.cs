/*
 * Sells coin packs through GoogleIAB. Each Purchase method reads a product id from the scene's
 * ShopItemsSystem and starts a purchase. A successful purchase is consumed at once, and
 * OnConsumeEnded adds the matching amount to GameController.cc or marks a vehicle as purchased
 * only after the consume succeeds. A failure at either step hides loadingCollider, as a finished
 * consume also does. Entry points are static and reach their settings through the lazily found
 * instance.
 */
using UnityEngine;


public class ShopItemsSystem : MonoBehaviour {

	public GameObject loadingCollider;
	public TextMesh pack1ObjectText;
	public TextMesh pack2ObjectText;
	public TextMesh pack3ObjectText;
	public TextMesh pack4ObjectText;
	public TextMesh forkliftObjectText;
	public TextMesh excavatorObjectText;
	public TextMesh craneObjectText;
	
	public static ShopItemsSystem _instance;
	/// <summary>
	/// Found with FindObjectOfType on first use and then cached; with no ShopItemsSystem in the
	/// scene it stays null and any static method that reads instance throws NullReferenceException.
	/// </summary>
	public static ShopItemsSystem instance
	{
		get
		{
			if (_instance == null)
				_instance = FindObjectOfType(typeof(ShopItemsSystem)) as ShopItemsSystem;
			return _instance;
		}
	}
	public string androidRSAkey="YOUR_GOOGLE_PLAY_LICENSE_KEY";

	public string androidPackId1 = "com.dranoria.ccpack1";
	public string androidPackId2 = "com.dranoria.ccpack2";
	public string androidPackId3 = "com.dranoria.ccpack3";
	public string androidPackId4 = "com.dranoria.ccpack4";

	public string iosPackId1 = string.Empty;
	public string iosPackId2 = string.Empty;
	public string iosPackId3 = string.Empty;
	public string iosPackId4 = string.Empty;

	public string iosMachineForklift = string.Empty;
	public string iosMachineExcavator = string.Empty;
	public string iosMachineCrane = string.Empty;
	
	public int packAmount1 = 100;
	public int packAmount2 = 300;
	public int packAmount3 = 700;
	public int packAmount4 = 1000;
	public int testPackAmount = 1000;


	/// <summary>
	/// These subscriptions set the flow: purchase success leads to ConsumeItem, consume success to
	/// OnConsumeEnded, and either failure to OnConsumeError.
	/// </summary>
	private void Start() 
	{
		GoogleIAB.init( androidRSAkey );   
		GoogleIAB.purchaseSucceededEvent += ConsumeItem;
		GoogleIAB.consumePurchaseSucceededEvent += OnConsumeEnded;
		GoogleIAB.purchaseFailedEvent += OnConsumeError;
		GoogleIAB.consumePurchaseFailedEvent += OnConsumeError;
	}
	
	public static void PurchasePack1()
	{
		PurchaseItem( instance.androidPackId1 );
	}
	

	public static void PurchasePack2()
	{
		PurchaseItem( instance.androidPackId2 );
	}
	

	public static void PurchasePack3()
	{
		PurchaseItem( instance.androidPackId3 );
	}
	

	public static void PurchasePack4()
	{
		PurchaseItem( instance.androidPackId4 );
	}
	
	
	public static void PurchaseForklift()
	{
	}
	

	public static void PurchaseExcavator()
	{
	}
	

	public static void PurchaseCrane()
	{
	}
	
	
	public static void PurchaseItem( string purchaseId )
	{
		// In debug mode every purchase requests the fixed test product instead of purchaseId, and
		// OnConsumeEnded rewards it with testPackAmount.
		if( GameController.instance.isDebug ){
			GoogleIAB.purchaseProduct( "android.test.purchased");
			return;
		}
		GoogleIAB.purchaseProduct( purchaseId );

	}
	
	
	/// <summary>
	/// A null or empty productId never matches, so the iOS ids that default to empty match no
	/// purchase.
	/// </summary>
	private static bool IsProduct( string purchaseId, string productId )
	{
		return !string.IsNullOrEmpty( productId ) && purchaseId == productId;
	}
	
	
	public static void OnConsumeEnded( string purchaseId )
	{
		// The collider is hidden before the id is checked, so an empty id still hides it.
		instance.loadingCollider.SetActive( false );
		
		if( string.IsNullOrEmpty( purchaseId ) )
			return;
		
		// Each check is a separate if, so an id equal to several configured ids grants all of
		// them: with androidPackId1 and iosPackId2 both "x", buying "x" adds 100 + 300 = 400.
		if( IsProduct( purchaseId, instance.androidPackId1 ) || IsProduct( purchaseId, instance.iosPackId1 ) )
			GameController.cc += instance.packAmount1;
		
		if( IsProduct( purchaseId, instance.androidPackId2 ) || IsProduct( purchaseId, instance.iosPackId2 ) )
			GameController.cc += instance.packAmount2;
		
		if( IsProduct( purchaseId, instance.androidPackId3 ) || IsProduct( purchaseId, instance.iosPackId3 ) )
			GameController.cc += instance.packAmount3;
		
		if( IsProduct( purchaseId, instance.androidPackId4 ) || IsProduct( purchaseId, instance.iosPackId4 ) )
			GameController.cc += instance.packAmount4;
		
		if( IsProduct( purchaseId, instance.iosMachineForklift ) )
		{
			// Vehicle ids 1, 2 and 3 go with forklift, excavator and crane; each saves the state
			// and sets isPurchased on the matching asset from GetVehicleList.
			GameController.SaveVehicleState( 1 );
			foreach( VehicleAsset vehicleAsset in GameController.GetVehicleList() )
				if( vehicleAsset.id == 1 )
					vehicleAsset.isPurchased = true;
		}
		
		if( IsProduct( purchaseId, instance.iosMachineExcavator ) )
		{
			GameController.SaveVehicleState( 2 );
			foreach( VehicleAsset vehicleAsset in GameController.GetVehicleList() )
				if( vehicleAsset.id == 2 )
					vehicleAsset.isPurchased = true;
		}
		
		if( IsProduct( purchaseId, instance.iosMachineCrane ) )
		{
			GameController.SaveVehicleState( 3 );
			foreach( VehicleAsset vehicleAsset in GameController.GetVehicleList() )
				if( vehicleAsset.id == 3 )
					vehicleAsset.isPurchased = true;
		}
		
		if( purchaseId == "android.test.purchased" )
			GameController.cc += instance.testPackAmount;
	}
	
	
	public static void OnConsumeError( string error )
	{
		instance.loadingCollider.SetActive( false );
	}
	
	
	/// <summary>
	/// Google Play lets a consumable be bought again only after it is consumed, so every successful
	/// purchase is consumed straight away.
	/// </summary>
	public static void ConsumeItem( string purchaseId )
	{
		GoogleIAB.consumeProduct( purchaseId );
	}
	
	
	public static void RestoreCompletedTransactions()
	{
	}
	
	
}
