/*
 * Runs an in-app billing flow and shows the last 20 log lines on screen. Start maps logical SKU
 * names to per-store ids and initialises the library; OnEnable subscribes to its events and
 * OnDisable removes every subscription. The handlers chain the steps: when billing is supported,
 * the inventory is queried; a successful query consumes the "restore" purchase; a successful
 * consume starts a purchase of "level1". Unity log messages are also captured into the on-screen
 * list.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using OnePF;

/**
 * Test app for developer & QA
 */
public class OpenIABTestNokia : MonoBehaviour
{
	private List<string> logs = new List<string>();

	void Start()
	{
		// Debug.Log messages reach HandleLog through this callback, so they appear in the
		// on-screen list too.
		Application.RegisterLogCallback(HandleLog);
		Log("Hello world!");
		Debug.Log("Hello world there too");

		// Each logical name gets its own id for each store, so the calls further down can use the
		// logical names only.
		OpenIAB.mapSku("level1", OpenIAB_Android.STORE_NOKIA, "1023608");
		OpenIAB.mapSku("level1", OpenIAB_Android.STORE_GOOGLE, "android.test.purchased");
		OpenIAB.mapSku("restore", OpenIAB_Android.STORE_NOKIA, "1023623");
		OpenIAB.mapSku("restore", OpenIAB_Android.STORE_GOOGLE, "android.test.refunded");
		OpenIAB.mapSku("fail", OpenIAB_Android.STORE_NOKIA, "1023626");
		OpenIAB.mapSku("fail", OpenIAB_Android.STORE_GOOGLE, "android.test.item_unavailable");


		// Initialize store using singleton
		string storekey = "key";

		// The dictionary keys are store names, and each value is the key for that store.
		var options = new Dictionary<string,string>();
		options.Add(OpenIAB_Android.STORE_GOOGLE, storekey);
		OpenIAB.init(options);
	}

	void Update() {
		
		// On Android, pressing Back key will show Android Messagebox with ability to Exit or stay in your app.
		// To simulate the same behavior in Unity Editor we Application.Quit() here:
		
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	private void HandleLog(string logString, string stackTrace, LogType type)
	{
		Log(logString);
	}

	private void Log(string msg) 
	{
		// On Android there is problem in reading log
		// so for testing purpose log also to screen
		var now = System.DateTime.Now;
		// Prefixes a zero-padded time; at 9:05:03 and 7 ms the line reads "09:05:03.007 - msg".
		logs.Add(string.Format("{1:D2}:{2:D2}:{3:D2}.{4:D3} - {0}", msg, now.Hour, now.Minute, now.Second, now.Millisecond));
		// Removes the oldest lines until at most 20 remain.
		while (logs.ToArray().Length > 20) 
		{
			logs.RemoveAt(0);
		}
	}

	void OnGUI()
	{
		// Joins the lines, oldest first, into one label that fills the screen below a 50-pixel top
		// margin.
		GUI.Label(new Rect(10, 50, Screen.width - 20, Screen.height - 60), string.Join("\n", logs.ToArray()));
	}

	void OnEnable()
	{
		// Listen to all events for illustration purposes
		OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}

	void OnDisable()
	{
		// Remove all event handlers
		OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}

	// Event handler examples
	#region Billing, inventory and purchases events

	private void billingSupportedEvent() 
	{
		Log("billingSupportedEvent");
		// Starts the chain: the inventory is queried only after billing is reported as supported.
		OpenIAB.queryInventory();
	}

	private void billingNotSupportedEvent(string error) {
		Log("billingNotSupportedEvent; "+error);
	}

	private void queryInventorySucceededEvent(Inventory inventory) 
	{
		Log("queryInventorySucceededEvent: " + inventory);

		// Consuming "restore" leads to consumePurchaseSucceededEvent, which then starts the
		// "level1" purchase.
		OpenIAB.consumeProduct(inventory.GetPurchase("restore"));
	}

	private void queryInventoryFailedEvent(string error) {
		Log("queryInventoryFailedEvent: " + error);
	}

	private void purchaseSucceededEvent(Purchase purchase) {
		Log("purchaseSucceededEvent: " + purchase);
		Log("All OK!");
	}

	private void purchaseFailedEvent(string error) {
		Log("purchaseFailedEvent: " + error);
	}
	
	private void consumePurchaseSucceededEvent(Purchase purchase) {
		Log("consumePurchaseSucceededEvent: " + purchase);
		// Last step of the chain that billingSupportedEvent starts.
		OpenIAB.purchaseProduct("level1", string.Empty);
	}

	private void consumePurchaseFailedEvent(string error) {
		Log("consumePurchaseFailedEvent: " + error);
	}

	#endregion
}
