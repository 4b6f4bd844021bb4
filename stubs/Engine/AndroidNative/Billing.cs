// Stand-in for Stan's Android Native plugin: Google Play billing. It connects and lists the added
// products with no purchases. Every purchase answers unpaid (a failed BillingResult); only a test's
// own call (ApproveNextPurchase, visible to the test assembly alone) makes the next one succeed.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BillingResult
{
	public int response;
	public string message;
	public GooglePurchaseTemplate purchase;
	public bool isSuccess { get { return response == 0; } }
	public BillingResult(int response, string message, GooglePurchaseTemplate purchase = null)
	{
		this.response = response; this.message = message; this.purchase = purchase;
	}
}

public class GooglePurchaseTemplate { public string SKU; }
public class GoogleProductTemplate { public string SKU; public string title; }

public class AndroidInventory
{
	public List<GoogleProductTemplate> products = new List<GoogleProductTemplate>();
	public List<GooglePurchaseTemplate> purchases = new List<GooglePurchaseTemplate>();
	public bool IsProductPurchased(string SKU) { return purchases.Any(p => p.SKU == SKU); }
}

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager>
{
	readonly List<string> skus = new List<string>();
	bool approveNext;
	public AndroidInventory inventory = new AndroidInventory();

	/// <summary>For tests only: the next purchase is paid.</summary>
	internal void ApproveNextPurchase() { approveNext = true; }

	public void addProduct(string SKU) { skus.Add(SKU); }

	public void loadStore()
	{
		Debug.Log("Billing: connected");
		dispatch("on_billing_setup_finished", new BillingResult(0, "Setup successful."));
	}

	public void retrieveProducDetails()
	{
		inventory.products = skus.Select(s => new GoogleProductTemplate { SKU = s, title = s }).ToList();
		dispatch("on_retrieve_produc_finished", new BillingResult(0, "Inventory refresh done."));
	}

	public void purchase(string SKU)
	{
		if (!approveNext)
		{
			Debug.Log("Billing: purchase " + SKU + " not paid");
			dispatch("on_product_purchased", new BillingResult(1, "Purchase not paid"));
			return;
		}
		approveNext = false;
		GooglePurchaseTemplate p = new GooglePurchaseTemplate { SKU = SKU };
		inventory.purchases.Add(p);
		Debug.Log("Billing: purchase " + SKU + " paid");
		dispatch("on_product_purchased", new BillingResult(0, "Purchase successful.", p));
	}

	public void consume(string SKU)
	{
		GooglePurchaseTemplate p = inventory.purchases.FirstOrDefault(x => x.SKU == SKU);
		if (p == null) { dispatch("on_product_consumed", new BillingResult(8, "Item not owned")); return; }
		inventory.purchases.Remove(p);
		Debug.Log("Billing: consumed " + SKU);
		dispatch("on_product_consumed", new BillingResult(0, "Successfully consumed", p));
	}
}
