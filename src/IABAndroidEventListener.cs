/*
 * Routes the static purchase events of IABAndroidManager to the menu while this component is
 * enabled. It finds the MenuController on the object named "menu", first two seconds after
 * enabling and again inside each purchase handler if it is still missing. Success sends a request
 * with the stored device id and product id, shows the success text and credits the purchase.
 * Cancel and failure show the failure text and, when Globals.gPlayheaven is set, notify the menu.
 * Refund and restore events are only logged.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class IABAndroidEventListener : MonoBehaviour
{

	/// <summary>
	/// Null until init or a purchase handler finds the "menu" object; every handler that uses it
	/// reads this cached reference.
	/// </summary>
	MenuController obj_menuController;
	GameObject go;

	void OnEnable()
	{
		// Listen to all events for illustration purposes
		IABAndroidManager.billingSupportedEvent += billingSupportedEvent;
		IABAndroidManager.purchaseSignatureVerifiedEvent += purchaseSignatureVerifiedEvent;
		IABAndroidManager.purchaseSucceededEvent += purchaseSucceededEvent;
		IABAndroidManager.purchaseCancelledEvent += purchaseCancelledEvent;
		IABAndroidManager.purchaseRefundedEvent += purchaseRefundedEvent;
		// Each subscription here has a matching removal in OnDisable, so a disabled listener stops
		// receiving the static events.
		IABAndroidManager.purchaseFailedEvent += purchaseFailedEvent;
		IABAndroidManager.transactionsRestoredEvent += transactionsRestoredEvent;
		IABAndroidManager.transactionRestoreFailedEvent += transactionRestoreFailedEvent;

		// init runs by name two seconds later. A billingSupportedEvent that arrives sooner sees
		// obj_menuController as null and skips both the menu refresh and the popup.
		Invoke ("init", 2.0f);
		
	}

	void init()
	{

		Globals.DEBUG_LOG ("Here in IABAndroidEventListener init()...................!");

		go = GameObject.Find ("menu");
		
		
		if(go!=null)
		{
			
			Globals.DEBUG_LOG(go.name);
			
			obj_menuController = go.GetComponent<MenuController>();
		}
		else
		{
			Globals.DEBUG_LOG("##########################Not found prefab");
		}


	}
	
	void OnDisable()
	{
		// Remove all event handlers
		IABAndroidManager.billingSupportedEvent -= billingSupportedEvent;
		IABAndroidManager.purchaseSignatureVerifiedEvent -= purchaseSignatureVerifiedEvent;
		IABAndroidManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		IABAndroidManager.purchaseCancelledEvent -= purchaseCancelledEvent;
		IABAndroidManager.purchaseRefundedEvent -= purchaseRefundedEvent;
		IABAndroidManager.purchaseFailedEvent -= purchaseFailedEvent;
		IABAndroidManager.transactionsRestoredEvent -= transactionsRestoredEvent;
		IABAndroidManager.transactionRestoreFailedEvent -= transactionRestoreFailedEvent;
	}
	
	
	void billingSupportedEvent( bool isSupported )
	{
		Globals.DEBUG_LOG( "billingSupportedEvent: " + isSupported );

		// The flag is stored globally first; the check below reads it back to decide whether to
		// show the failure popup.
		Globals.AndriodbillingSupportedEvent = isSupported;
		

		if (obj_menuController != null) {
			obj_menuController.InitNotificationMenu();
		}

		if(!Globals.AndriodbillingSupportedEvent && obj_menuController != null)
		{
			string iaps="";

			Globals.gtxtRresources.TryGetValue("purchase_fail_msg",out iaps);
			
			obj_menuController.ShowNotificationPopup (NotifyPopUp.NOTIFY_OK, iaps, "", null);
		}


	}
	
	
	void purchaseSignatureVerifiedEvent( string signedData, string signature )
	{
	
		Globals.DEBUG_LOG( "purchaseSignatureVerifiedEvent. signedData: " + signedData + ", signature: " + signature);
	
	}
	
	IEnumerator WaitForRequest(WWW www)
	{
		// The coroutine suspends until the request finishes; a null error means the response
		// arrived.
		yield return www;

		// check for errors
		if (www.error == null)
		{
			Globals.DEBUG_LOG("WWW Ok!: " + www.data);
		} else {
			Globals.DEBUG_LOG("WWW Error: "+ www.error);
		}    
	}
	
	void purchaseSucceededEvent( string productId )
	{
	
		Globals.DEBUG_LOG( "purchaseSucceededEvent: " + productId );

		// This local id is only logged; the URL below uses the "device_id" preference that
		// PlayTrailer_2.set_UDID stores.
		string device_id = SystemInfo.deviceUniqueIdentifier; 
		Globals.DEBUG_LOG ("UDID :" + device_id);

		string url = "http://iap.game-server.example/TotalRecall/"+ "enterProductAndroid.php?imi=" + PlayerPrefs.GetString("device_id") +
						"&gid=1" + "&pid="+productId + "&val=0";

		Globals.DEBUG_LOG ("URL :" + url);

		WWW www = new WWW(url);


		// The request is not awaited, so the popup and crediting below run at once, whatever the
		// server returns.
		StartCoroutine(WaitForRequest(www));

		string iaps="";
		
		Globals.gtxtRresources.TryGetValue("purchase_success_msg",out iaps);


		Globals.DEBUG_LOG ("purchaseSucceededEvent()------> obj_menuController :"+ obj_menuController);

		// This repeats init's lookup for the case where the purchase finishes before init found
		// the menu or while it was absent.
		if(obj_menuController == null)
		{
			go=GameObject.Find("menu");
			Globals.DEBUG_LOG("go :"+go);
			
			
			if(go!=null)
			{
				
				Globals.DEBUG_LOG(go.name);
				
				obj_menuController = go.GetComponent<MenuController>();
			}
		}

		obj_menuController.ShowNotificationPopup (NotifyPopUp.NOTIFY_OK, iaps, "", null);

		// The flag picks the crediting path. When it is set and Globals.gPlayheaven is false, no
		// credit call is made.
		if (obj_menuController.IsDoingPlayphoneInApp) {
			Globals.DEBUG_LOG("==== play haven purchase");

			if(Globals.gPlayheaven)
			{
				obj_menuController.UpdateGoldAndCoin_OnPlayHavenPurchase(productId);
			}

		} else {
			obj_menuController.UpdateGoldAndCoinOnPurchase (productId);
		}
	}
	
	void purchaseCancelledEvent( string productId )
	{
		Globals.DEBUG_LOG( "purchaseCancelledEvent: " + productId );

		string iaps = "";
		Globals.gtxtRresources.TryGetValue ("purchase_fail_msg", out iaps);

		Globals.DEBUG_LOG ("purchaseCancelledEvent()------> obj_menuController :"+ obj_menuController);
		
		// The cancel and fail handlers show the same "purchase_fail_msg" text and differ only in
		// which menu callback they make.
		if(obj_menuController == null)
		{
			go=GameObject.Find("menu");
			Globals.DEBUG_LOG("go :"+go);
			
			
			if(go!=null)
			{
				
				Globals.DEBUG_LOG(go.name);
				
				obj_menuController = go.GetComponent<MenuController>();
			}
		}
		
		obj_menuController.ShowNotificationPopup (NotifyPopUp.NOTIFY_OK, iaps, "", null);

		if(Globals.gPlayheaven)
		{
			obj_menuController.PlayhavenPurchaseCancel();
		}

	
	}
	
	void purchaseRefundedEvent( string productId )
	{
	
		Globals.DEBUG_LOG( "purchaseRefundedEvent: " + productId );
	
	}
	
	void purchaseFailedEvent( string productId )
	{
		
		Globals.DEBUG_LOG( "purchaseFailedEvent: " + productId );
		
		string iaps = "";
		Globals.gtxtRresources.TryGetValue ("purchase_fail_msg", out iaps);

		Globals.DEBUG_LOG ("purchaseFailedEvent()------> obj_menuController :"+ obj_menuController);
		
		if(obj_menuController == null)
		{
			go=GameObject.Find("menu");
			Globals.DEBUG_LOG("go :"+go);
			
			
			if(go!=null)
			{
				
				Globals.DEBUG_LOG(go.name);
				
				obj_menuController = go.GetComponent<MenuController>();
			}
		}
		
		obj_menuController.ShowNotificationPopup (NotifyPopUp.NOTIFY_OK, iaps, "", null);


		if(Globals.gPlayheaven)
		{

			obj_menuController.PlayhavenPurchaseFail();
		}

		
	}
	
	void transactionsRestoredEvent()
	{

		Globals.DEBUG_LOG( "transactionsRestoredEvent" );
	
	}
	
	void transactionRestoreFailedEvent( string error )
	{
		Globals.DEBUG_LOG( "transactionRestoreFailedEvent: " + error );
	
	}
	
}
