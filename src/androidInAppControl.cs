/*
 * Wraps Google Play billing through AndroidInAppPurchaseManager for six diamond packs and six
 * ticket packs, crediting StaticValue and PlayerPrefs. Setup is a chain of events: init registers
 * SKUs and listeners and loads the store, billing setup then requests product details, and their
 * arrival consumes any product still owned and marks the class ready. A purchase goes from
 * PurchaseProduct to buyItem to purchase. The purchased event consumes the item, and only the
 * consumed event credits the player.
 */
using UnityEngine;
using UnionAssets.FLE;

public class androidInAppControl : MonoBehaviour {


	/// <summary>
	/// These SKU strings have to match the products set up in the store. Their pack sizes are the
	/// values PurchaseProduct expects in productID.
	/// </summary>
	public const string Diamonds_500 = "diamonds500";
	public const string Diamonds_1000 = "diamonds1000";
	public const string Diamonds_5000 = "diamonds5000";
	public const string Diamonds_10000 = "diamonds10000";
	public const string Diamonds_15000 = "diamonds15000";
	public const string Diamonds_30000 = "diamonds30000";
	
	public const string Tickets_5 = "tickets5";
	public const string Tickets_10 = "tickets10";
	public const string Tickets_15 = "tickets15";
	public const string Tickets_20 = "tickets20";
	public const string Tickets_25 = "tickets25";
	public const string Tickets_30 = "tickets30";
	
	/// <summary>
	/// Set only after product details load successfully; it is read through isInited.
	/// </summary>
	private static bool _isInited = false;
	/// <summary>
	/// Guards init so SKUs and listeners are registered only once, even if init is called again.
	/// </summary>
	private static bool ListnersAdded = false;

	/// <summary>
	/// Callers set this before PurchaseProduct. It holds a pack size such as 500 or 15, not an
	/// index.
	/// </summary>
	public static int productID;

	public static void init() {
		
		if (ListnersAdded) {
			return;
		}

		AndroidInAppPurchaseManager.instance.addProduct(Diamonds_500);
		AndroidInAppPurchaseManager.instance.addProduct(Diamonds_1000);
		AndroidInAppPurchaseManager.instance.addProduct(Diamonds_5000);
		AndroidInAppPurchaseManager.instance.addProduct(Diamonds_10000);
		AndroidInAppPurchaseManager.instance.addProduct(Diamonds_15000);
		AndroidInAppPurchaseManager.instance.addProduct(Diamonds_30000);

		AndroidInAppPurchaseManager.instance.addProduct(Tickets_5);
		AndroidInAppPurchaseManager.instance.addProduct(Tickets_10);
		AndroidInAppPurchaseManager.instance.addProduct(Tickets_15);
		AndroidInAppPurchaseManager.instance.addProduct(Tickets_20);
		AndroidInAppPurchaseManager.instance.addProduct(Tickets_25);
		AndroidInAppPurchaseManager.instance.addProduct(Tickets_30);


		// These three listeners stay attached. The setup and product-retrieval listeners remove
		// themselves after one call.
		AndroidInAppPurchaseManager.instance.addEventListener("on_product_purchased", OnProductPurchased);
		AndroidInAppPurchaseManager.instance.addEventListener("on_product_consumed", OnProductConsumed);
		AndroidInAppPurchaseManager.instance.addEventListener("on_billing_setup_finished", OnBillingConnected);
		
		// loadStore starts the billing connection that ends in OnBillingConnected.
		AndroidInAppPurchaseManager.instance.loadStore();
		
		// Set last, so an exception above leaves init able to run again.
		ListnersAdded = true;
	}
	
	
	public static void purchase(string SKU) {
		
		Debug.Log("purchase : " + SKU);
		
		AndroidInAppPurchaseManager.instance.purchase(SKU);
	}
	
	/// <summary>
	/// The result of a consume arrives through the on_product_consumed event, not as a return
	/// value.
	/// </summary>
	public static void consume(string SKU) {
		AndroidInAppPurchaseManager.instance.consume(SKU);
	}
	
	public static bool isInited {
		get {
			return _isInited;
		}
	}
	
	
	
	
	/// <summary>
	/// Runs after a successful purchase and consumes the same SKU at once. An SKU outside these
	/// twelve is neither consumed nor credited.
	/// </summary>
	private static void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase) {

		switch (purchase.SKU) {
		case Diamonds_500:
			consume (Diamonds_500);
			break;
		case Diamonds_1000:
			consume (Diamonds_1000);
				break;
		case Diamonds_5000:
			consume (Diamonds_5000);
				break;
		case Diamonds_10000:
			consume (Diamonds_10000);
				break;
		case Diamonds_15000:
			consume (Diamonds_15000);
				break;
		case Diamonds_30000:
			consume (Diamonds_30000);
				break;
		case Tickets_5:
			consume (Tickets_5);
			break;
		case Tickets_10:
			consume (Tickets_10);
			break;
		case Tickets_15:
			consume (Tickets_15);
			break;
		case Tickets_20:
			consume (Tickets_20);
			break;
		case Tickets_25:
			consume (Tickets_25);
			break;
		case Tickets_30:
			consume (Tickets_30);
			break;
		}

	}
	
	
	/// <summary>
	/// Credits the reward once consumption succeeds. Diamond packs also pay out the pending
	/// getFreeTickets and reset it to 0; for example, 1000 diamonds with 3 pending gives +1000
	/// diamonds and +3 tickets. Ticket packs add only their own count.
	/// </summary>
	private static void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase) {

		switch (purchase.SKU) {
		case Diamonds_500:
			StaticValue.diamonds += 500;
			PlayerPrefs.SetInt("diamonds",StaticValue.diamonds);

			StaticValue.tickets += StaticValue.getFreeTickets;
			PlayerPrefs.SetInt ("tickets", StaticValue.tickets);
			StaticValue.getFreeTickets = 0;

				break;
		case Diamonds_1000:
			StaticValue.diamonds += 1000;
			PlayerPrefs.SetInt("diamonds",StaticValue.diamonds);

			StaticValue.tickets += StaticValue.getFreeTickets;
			PlayerPrefs.SetInt ("tickets", StaticValue.tickets);
			StaticValue.getFreeTickets = 0;
				break;
		case Diamonds_5000:
			StaticValue.diamonds += 5000;
			PlayerPrefs.SetInt("diamonds",StaticValue.diamonds);

			StaticValue.tickets += StaticValue.getFreeTickets;
			PlayerPrefs.SetInt ("tickets", StaticValue.tickets);
			StaticValue.getFreeTickets = 0;

				break;
		case Diamonds_10000:
			StaticValue.diamonds += 10000;
			PlayerPrefs.SetInt("diamonds",StaticValue.diamonds);

			StaticValue.tickets += StaticValue.getFreeTickets;
			PlayerPrefs.SetInt ("tickets", StaticValue.tickets);
			StaticValue.getFreeTickets = 0;

				break;
		case Diamonds_15000:
			StaticValue.diamonds += 15000;
			PlayerPrefs.SetInt("diamonds",StaticValue.diamonds);

			StaticValue.tickets += StaticValue.getFreeTickets;
			PlayerPrefs.SetInt ("tickets", StaticValue.tickets);
			StaticValue.getFreeTickets = 0;

				break;
		case Diamonds_30000:
			StaticValue.diamonds += 30000;
			PlayerPrefs.SetInt("diamonds",StaticValue.diamonds);

			StaticValue.tickets += StaticValue.getFreeTickets;
			PlayerPrefs.SetInt ("tickets", StaticValue.tickets);
			StaticValue.getFreeTickets = 0;

				break;
		case Tickets_5:
			StaticValue.tickets += 5;
			PlayerPrefs.SetInt ("tickets", StaticValue.tickets);
			break;
		case Tickets_10:
			StaticValue.tickets += 10;
			PlayerPrefs.SetInt ("tickets", StaticValue.tickets);
				break;
		case Tickets_15:
			StaticValue.tickets += 15;
			PlayerPrefs.SetInt ("tickets", StaticValue.tickets);
				break;
		case Tickets_20:
			StaticValue.tickets += 20;
			PlayerPrefs.SetInt ("tickets", StaticValue.tickets);
				break;
		case Tickets_25:
			StaticValue.tickets += 25;
			PlayerPrefs.SetInt ("tickets", StaticValue.tickets);
				break;
		case Tickets_30:
			StaticValue.tickets += 30;
			PlayerPrefs.SetInt ("tickets", StaticValue.tickets);
				break;
		}

		
	}
	
	
	
	/// <summary>
	/// e.data has to be a BillingResult; the as cast gives null for any other type, and reading
	/// isSuccess then throws.
	/// </summary>
	private static void OnProductPurchased(CEvent e) {
		
		BillingResult result = e.data as BillingResult;
		
		if (result.isSuccess) {
			OnProcessingPurchasedProduct(result.purchase);
		} else {
			
			// A failed purchase shows a native dialog and credits nothing.
			AndroidMessage.Create ("Product Purchase Failed", result.response.ToString () + " " + result.message);
			
		}
		
		Debug.Log ("Purchased Responce: " + result.response.ToString () + " " + result.message);
	}
	
	private static void OnProductConsumed(CEvent e) {
		
		
		BillingResult result =  e.data as BillingResult;
		
		// Consumption is the only step that grants rewards. A purchase whose consume fails stays
		// owned until UpdateStoreData finds it after a later store load.
		if (result.isSuccess) {
			OnProcessingConsumeProduct(result.purchase);
		} else {
			
			AndroidMessage.Create ("Product Cousume Failed", result.response.ToString () + " " + result.message);
			
		}
		
		Debug.Log ("Cousume Responce: " + result.response.ToString () + " " + result.message);
		
	}
	
	private static void OnBillingConnected(CEvent e) {
		BillingResult result = e.data as BillingResult;
		
		//If OnBillingConnected event already scheduled, remove it
		AndroidInAppPurchaseManager.instance.removeEventListener("on_billing_setup_finished", OnBillingConnected);
		
		// Product details are requested only when setup succeeded. The listener is attached before
		// the request is sent.
		if (result.isSuccess) {
			AndroidInAppPurchaseManager.instance.addEventListener("on_retrieve_produc_finished", OnRetrieveProductsFinised);          
			AndroidInAppPurchaseManager.instance.retrieveProducDetails();
		}
		
		Debug.Log ("Connection Responce: " + result.response.ToString () + " " + result.message);
	}
	
	
	private static void OnRetrieveProductsFinised(CEvent e) {
		
		BillingResult result = e.data as BillingResult;
		
		// The handler detaches itself, so it runs once per request.
		AndroidInAppPurchaseManager.instance.removeEventListener("on_retrieve_produc_finished", OnRetrieveProductsFinised);
		
		// On failure, _isInited stays false and nothing retries here.
		if (result.isSuccess) {
			UpdateStoreData();
			_isInited = true;
			
		}
		
		
		
		
	}
	
	
	/// <summary>
	/// Logs each loaded product title, then consumes every SKU the inventory still shows as
	/// purchased. Each consume later reaches OnProductConsumed, which grants the reward.
	/// </summary>
	private static void UpdateStoreData() {
		

		foreach (GoogleProductTemplate tpl in AndroidInAppPurchaseManager.instance.inventory.products) {
			Debug.Log("Loaded product: " + tpl.title);

		}
		
		if(AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(Diamonds_500)) {
			consume(Diamonds_500);
		}
		
		if(AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(Diamonds_1000)) {
			consume(Diamonds_1000);
		}
		
		if(AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(Diamonds_5000)) {
			consume(Diamonds_5000);
		}
		
		if(AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(Diamonds_10000)) {
			consume(Diamonds_10000);
		}
		
		if(AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(Diamonds_15000)) {
			consume(Diamonds_15000);
		}

		if(AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(Diamonds_30000)) {
			consume(Diamonds_30000);
		}

		if(AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(Tickets_5)) {
			consume(Tickets_5);
		}
		
		if(AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(Tickets_10)) {
			consume(Tickets_10);
		}
		
		if(AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(Tickets_15)) {
			consume(Tickets_15);
		}

		if(AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(Tickets_20)) {
			consume(Tickets_20);
		}
		
		if(AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(Tickets_25)) {
			consume(Tickets_25);
		}
		
		if(AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(Tickets_30)) {
			consume(Tickets_30);
		}
		
	}

	public static void PurchaseProduct(){
		// Maps the pack size to its SKU: 5-30 are ticket packs and 500-30000 are diamond packs.
		// Any other value buys nothing.
		switch (productID) {
		case 5:
			buyItem(Tickets_5);
			break;
		case 10:
			buyItem(Tickets_10);
			break;
		case 15:
			buyItem(Tickets_15);
			break;
		case 20:
			buyItem(Tickets_20);
			break;
		case 25:
			buyItem(Tickets_25);
			break;
		case 30:
			buyItem(Tickets_30);
			break;
		case 500:
			buyItem(Diamonds_500);
			break;
		case 1000:
			buyItem(Diamonds_1000);
			break;
		case 5000:
			buyItem(Diamonds_5000);
			break;
		case 10000:
			buyItem(Diamonds_10000);
			break;
		case 15000:
			buyItem(Diamonds_15000);
			break;
		case 30000:
			buyItem(Diamonds_30000);
			break;
		}
		// productID is cleared after every call, so each purchase needs a fresh value.
		productID = 0;
	}

	public static void buyItem(string productId){

		purchase (productId);
	}

	
}
