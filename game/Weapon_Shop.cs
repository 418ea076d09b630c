/*
 * Connects the Billing plugin to a remove-ads purchase: Start calls Billing.init, RemoveAds asks
 * for the "remove_ads" product, and a restored transaction for that product sets PlayerPrefs
 * "Inapp" to 1, which the gun store checks before showing ads. Handlers are attached in OnEnable
 * and detached in OnDisable, so events reach this object only while it is enabled. Failure
 * handlers log the error and keep the latest message in _label.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public class Weapon_Shop : MonoBehaviour {

	/// <summary>
	/// Product identifier passed to the purchase call and compared in OnTransactionRestored.
	/// </summary>
	private const string SKU_REMOVE_ADS = "remove_ads";

	private string dummytext;

	// Use this for initialization
	void Start () {
		
		Initialize ();
		
		// _isInitialized becomes true only in billingSupportedEvent, which billing reports when it
		// is supported.
		if (!_isInitialized)
			return;
		
	}
	

	public void RemoveAds(){
		Billing.purchaseProduct (SKU_REMOVE_ADS);
	}

	
	/// <summary>
	/// Waits 0.4 seconds, shows the large activity spinner and then loads the "Shop" scene.
	/// </summary>
	private IEnumerator waitforMenu () {
		
		yield return new WaitForSeconds(0.4f);
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator ();
		Application.LoadLevel ("Shop");
		
	}

	
	bool _isInitialized = false;

	/// <summary>
	/// Every subscription added here has a matching removal in OnDisable; keep the two lists in
	/// step.
	/// </summary>
	void OnEnable(){
		Billing.billingSupportedEvent += billingSupportedEvent;
		Billing.billingNotSupportedEvent += billingNotSupportedEvent;
		Billing.queryInventoryFailedEvent += queryInventoryFailedEvent;
		Billing.purchaseFailedEvent += purchaseFailedEvent;
		Billing.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		Billing.transactionRestoredEvent += OnTransactionRestored;
	}
	void OnDisable(){
		Billing.billingSupportedEvent -= billingSupportedEvent;
		Billing.billingNotSupportedEvent -= billingNotSupportedEvent;
		Billing.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		Billing.purchaseFailedEvent -= purchaseFailedEvent;
		Billing.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
		Billing.transactionRestoredEvent -= OnTransactionRestored;
	}
	
	private void Initialize(){
		Billing.init ();
	}
	
	//Called when user has bought something before
	private void OnTransactionRestored(string Sku){
		
		Debug.Log ("OnTransactionRestored");
		// Any other restored product is only logged.
		if (Sku == SKU_REMOVE_ADS)
			PlayerPrefs.SetInt ("Inapp", 1);
	}
	string _label = string.Empty;
	private void billingSupportedEvent() {
		_isInitialized = true;
		Debug.Log( "billingSupportedEvent" );
	}
	private void billingNotSupportedEvent( string error ) {
		Debug.Log( "billingNotSupportedEvent: " + error );
	}
	private void queryInventoryFailedEvent( string error ) {
		Debug.Log( "queryInventoryFailedEvent: " + error );
		// Holds the latest inventory, purchase or consume error text, with a prefix naming the
		// failed step.
		_label = error;
	}
	private void purchaseFailedEvent( int errorCode, string errorMessage ) {
		Debug.Log("purchaseFailedEvent: " + errorMessage );
		_label = "Purchase Failed: " + errorMessage;
	}
	
	
	private void consumePurchaseFailedEvent( string error ) {
		Debug.Log( "consumePurchaseFailedEvent: " + error );
		_label = "Consume Failed: " + error;
	}

}
