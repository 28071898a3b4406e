// Stand-in for the store billing bridge (StoreKitHandler): a store that never takes payment; only a test's own call marks the purchase paid.
using strange.extensions.signal.impl;
using UnityEngine;

// QueryInventory answers with the price (productsReceivedSignal; productListErrorSignal when offline),
// PurchaseDowntown is declined (no signal), RestorePurchases reports false. The purchase is the PlayerPrefs key
// DOWNTOWN_IAP_PREF, read anew on every access; only MarkPurchasedForTest writes it, with a token of this process, so no
// saved or hand-written prefs file passes for a purchase.
public class StoreKitHandler : MonoBehaviour
{
	public const string DOWNTOWN_IAP_PREF = "DowntownIAP";
	public const string DOWNTOWN_PRICE = "$2.99";

	public Signal productsReceivedSignal = new Signal();
	public Signal productListErrorSignal = new Signal();
	public Signal productPurchasedSignal = new Signal();
	public Signal<bool> restorePurchasesSignal = new Signal<bool>();

	static readonly string sTestToken = System.Guid.NewGuid().ToString();

	public static bool isDowntownIAPPurchased { get { return PlayerPrefs.GetString(DOWNTOWN_IAP_PREF) == sTestToken; } }

	// For tests only: the purchase as the real store would record it.
	public static void MarkPurchasedForTest() { PlayerPrefs.SetString(DOWNTOWN_IAP_PREF, sTestToken); }

	public void QueryInventory()
	{
		Engine.Log("store: query");
		if (Application.internetReachability == NetworkReachability.NotReachable) productListErrorSignal.Dispatch();
		else productsReceivedSignal.Dispatch();
	}

	public string GetDowntownPrice() { return DOWNTOWN_PRICE; }

	public void PurchaseDowntown() { Engine.Log("store: purchase declined"); }

	public void RestorePurchases()
	{
		Engine.Log("store: restore failed");
		restorePurchasesSignal.Dispatch(false);
	}
}
