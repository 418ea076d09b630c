// Stand-in for the store's in-app billing plugin, with only what Weapon_Shop needs. It answers
// unpaid: a purchase fails. Only a test's own call (owned, visible to the tests alone) marks a
// product owned; init and a purchase then report it as restored.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Billing
{
	internal static HashSet<string> owned = new HashSet<string>();
	public static event Action billingSupportedEvent;
#pragma warning disable CS0067 // billing is always supported here, and nothing is queried or consumed
	public static event Action<string> billingNotSupportedEvent, queryInventoryFailedEvent, consumePurchaseFailedEvent, transactionRestoredEvent;
	public static event Action<int, string> purchaseFailedEvent;
#pragma warning restore CS0067

	public static void init()
	{
		Debug.Log("Billing: init");
		billingSupportedEvent?.Invoke();
		foreach (var sku in owned) transactionRestoredEvent?.Invoke(sku);
	}

	public static void purchaseProduct(string sku)
	{
		Debug.Log("Billing: purchase " + sku);
		if (owned.Contains(sku)) transactionRestoredEvent?.Invoke(sku);
		else purchaseFailedEvent?.Invoke(1, sku + " was not paid");
	}
}
