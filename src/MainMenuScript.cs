/*
 * Runs the main menu. Start finds the help, exit and rating dialogs and hides them, counts menu
 * visits so the rating prompt appears every seventh time, and shows ads unless the remove-ads flag
 * is saved. The isMainMenuEnable flag is shared by the button handlers: opening a dialog clears it
 * so menu taps are ignored, and closing one sets it again. OnEnable starts Google Play billing and
 * subscribes the billing callbacks, and OnDisable removes them. Both a successful purchase and an
 * inventory that lists the remove-ads product end in remove_ads, which saves the flag and hides
 * the banner.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class MainMenuScript : MonoBehaviour
{
		
		private GameObject helpScreen;
		private GameObject ExitDialog;
		/// <summary>
		/// Gates the menu buttons. It is false while a dialog is open or a scene load has begun, so
		/// taps behind a dialog do nothing.
		/// </summary>
		private bool isMainMenuEnable;
		private GameObject RateUs;
		private GameObject ModeSelect;

    

		void Start ()
	
		{
				// GameObject.Find only returns active objects, so each dialog is looked up before
				// it is deactivated.
				helpScreen = GameObject.Find ("HelpScreen");
				ModeSelect = GameObject.Find ("ModeSelect");
                helpScreen.SetActive(false);

				ExitDialog = GameObject.Find ("ExitDialog");
				RateUs = GameObject.Find ("RateUs");
				isMainMenuEnable = true;
				ExitDialog.SetActive (false);
				RateUs.SetActive (false);

				// The counter is seeded to 0 on first launch. After this increment, visits 7, 14,
				// 21 and so on pass the modulo test below and open the rating dialog.
				int CurrentOccurance = PlayerPrefs.GetInt ("rating_dialog",0);
				PlayerPrefs.SetInt("rating_dialog",CurrentOccurance+1);

				if (PlayerPrefs.GetInt ("rating_dialog",0) % 7 == 0) {
						RateUs.SetActive (true);
						isMainMenuEnable = false;
						
				}
    // The banner is hidden unconditionally and shown again only when the remove-ads flag is not
    // saved.
    GSSdk.Instance.HideBanner();
    if (!PlayerPrefsX.GetBool("ctss_unlock_remove_ads"))
    {
        GSSdk.Instance.ShowSequence(0);
        GSSdk.Instance.ShowBanner();
    
    }
   
    GSSdk.Instance.LogScreen("MainMenuScreen");
         }

		void Update ()
	
		{

				// On Android the back button arrives as Escape. While it is held, the exit dialog
				// opens and the menu stays locked until NoButtonUp.
				if (Application.platform == RuntimePlatform.Android) {

						if (Input.GetKey (KeyCode.Escape)) {
								ExitDialog.SetActive (true);
								isMainMenuEnable = false;
						}
				}



		}
		public void RaceBtnUp ()
	
		{
				// The flag is cleared before loading scene 1, so a second tap cannot start another
				// load.
				if (isMainMenuEnable) {
						isMainMenuEnable = false;
						Application.LoadLevel (1);

        
				}
		}


		/// <summary>
		/// Stores the chosen mode on the shared GameManager for later scenes. Unlike the other
		/// buttons, it is not gated by isMainMenuEnable.
		/// </summary>
		public void SelectMode(int mode)
    {
        GameManager.Instance.selectedMode = mode;
        GSSdk.Instance.LogEvent("ButtonClick", "BuyCoinsScreen", "RaceButtonUp", 0);
    }



		public  void HelpBtnUp ()
	
		{
				if (isMainMenuEnable) {
						isMainMenuEnable = false;
						helpScreen.SetActive (true);
    
    GSSdk.Instance.LogEvent("ButtonClick", "BuyCoinsScreen", "HelpButtonUp", 0);
				}
		}

		public void HideHelpScreen ()
	
		{
				isMainMenuEnable = true;
				helpScreen.SetActive (false);
		}

		/// <summary>
		/// Slides the mode panel to local x -8 instead of deactivating it, then re-enables the
		/// menu.
		/// </summary>
		public void HideModeScreen ()
	
		{
				isMainMenuEnable = true;
				animateDialog (ModeSelect, new Vector3 (-8, 0, 0));
		}




		public void YesButtonUp ()
	
		{
				Application.Quit ();



		}

		public void NoButtonUp ()
	
		{

				ExitDialog.SetActive (false);

				isMainMenuEnable = true;
		}

		public void HideUpdateScreen ()
    
		{
				animateDialog (GameObject.Find ("NewUpdate"), new Vector3 (-8, 0, 0));
				isMainMenuEnable = true;
		}

		/// <summary>
		/// Closes the rating dialog and opens a mailto link to the SDK's support address, with an
		/// escaped subject and an empty body.
		/// </summary>
		public void SendEmail ()
	
		{
				isMainMenuEnable = true;

				RateUs.SetActive (false);
    string email = GSSdk.Instance.supportEmail;
				string subject = MyEscapeURL ("Feeback");
				string body = MyEscapeURL ("");
				Application.OpenURL ("mailto:" + email + "?subject=" + subject + "&body=" + body);

    GSSdk.Instance.LogEvent("ButtonClick", "MainMenuScreen", "LaterButtonpress", 0);
		}

		string MyEscapeURL (string url)
	
		{
				return WWW.EscapeURL (url).Replace ("+", "%20");
		}
		/// <summary>
		/// Saves the current time as text under RatingDate, then opens the store page for the SDK's
		/// bundle identifier.
		/// </summary>
		public void RateUsBtn ()
	
		{

				isMainMenuEnable = true;
				RateUs.SetActive (false);

				PlayerPrefs.SetString ("RatingDate", DateTime.Now.ToString ());
    
				Application.OpenURL ("https://play.google.com/store/apps/details?id="+GSSdk.Instance.bundleIdentifier);
    GSSdk.Instance.LogEvent("ButtonClick", "MainMenuScreen", "RateUs", 0);
		}


		/// <summary>
		/// Each subscription here has a matching removal in OnDisable. The events are static, so a
		/// handler left subscribed would keep a reference to this menu after it is gone.
		/// </summary>
		void OnEnable ()
	
		{
				Debug.Log ("OnEnable called..!");
				GoogleIAB.init ("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
				// Inventory results come back through queryInventorySucceededEvent, which restores
				// the remove-ads unlock for players who already own it.
				GoogleIAB.queryInventory (AppConstants.productList);
				GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
				GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
				GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
				GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
				GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
				GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
				GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
				GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
				GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;

		}
		void OnDisable ()
	
		{
				Debug.Log ("OnDisable called..!");
				GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
				GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
				GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
				GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
				GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
				GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
				GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
				GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
				GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
		}

		void billingSupportedEvent ()
	
		{
				Debug.Log ("**** billingSupportedEvent******");
		}

		void billingNotSupportedEvent (string error)
	
		{
				Debug.Log ("**** billingNotSupportedEvent**** " + error);
		}

		/// <summary>
		/// Scans every owned purchase, and any remove-ads entry calls remove_ads. Repeating that
		/// call is harmless because remove_ads checks the saved flag first.
		/// </summary>
		void queryInventorySucceededEvent (List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	
		{

				Debug.Log (string.Format ("**** queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));

				for (int i = 0; i < purchases.Count; i++) {
						if (purchases [i].productId.Equals ("ctss_unlock_remove_ads")) {
								Debug.Log ("Product Name--" + purchases [i].productId);
								remove_ads ();
						}
		
				}
		}

		void queryInventoryFailedEvent (string error)
	
		{
				Debug.Log ("**** queryInventoryFailedEvent: " + error);
		}

		void purchaseCompleteAwaitingVerificationEvent (string purchaseData, string signature)
	
		{
				Debug.Log ("**** purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
		}

		void purchaseSucceededEvent (GooglePurchase purchase)
	
		{

				// Only the remove-ads product is acted on; every other product id is ignored.
				if (purchase.productId.Equals ("ctss_unlock_remove_ads")) {
						Debug.Log ("Item" + purchase.productId + " Purchsed.");
						remove_ads ();
				} 
				
		}

		void purchaseFailedEvent (string error)
	
		{
				Debug.Log ("**** purchaseFailedEvent: " + error);

		}

		void consumePurchaseSucceededEvent (GooglePurchase purchase)
	
		{
				Debug.Log ("**** consumePurchaseSucceededEvent: " + purchase);

		}

		void consumePurchaseFailedEvent (string error)
	
		{
				Debug.Log ("**** consumePurchaseFailedEvent: " + error);

		}

		/// <summary>
		/// Starts the purchase flow only while the menu is enabled. The outcome arrives later
		/// through purchaseSucceededEvent or purchaseFailedEvent.
		/// </summary>
		public void RemoveAdsUp ()
	
		{
				if (isMainMenuEnable) {
						GoogleIAB.purchaseProduct ("ctss_unlock_remove_ads");
						GSSdk.Instance.LogEvent ("ButtonClick", "Mainmenu", "Removeads", 0);
				}
		}

		/// <summary>
		/// Saves the flag and hides the banner only the first time; later calls do nothing. The
		/// other scenes read this same flag before showing ads.
		/// </summary>
		public void remove_ads ()
	
		{
				if (!PlayerPrefsX.GetBool("ctss_unlock_remove_ads")) {
						PlayerPrefsX.SetBool ("ctss_unlock_remove_ads",true);
      GSSdk.Instance.HideBanner();
						
				}
		}

		/// <summary>
		/// Tweens the object to a local position over half a second with exponential ease in and
		/// out.
		/// </summary>
		void animateDialog (GameObject gameObj, Vector3 points)
	
		{
				iTween.MoveTo (gameObj, iTween.Hash ("position", points, "islocal", true, "easeType", iTween.EaseType.easeInOutExpo, "time", 0.5f));
		}

		public void RestoreBtnUp ()
	
		{
				
		}

		/// <summary>
		/// Slides the rating dialog to local x 10 instead of deactivating it, then re-enables the
		/// menu.
		/// </summary>
		void  Nobtnpress ()
	
		{
				iTween.MoveTo (RateUs, iTween.Hash ("x", 10, "islocal", true, "easeType", iTween.EaseType.easeInOutExpo, "time", 0.5f));
				isMainMenuEnable = true;
		}

		public void MoreFun ()
	
		{
				// Opens the store search page only when no dialog is blocking the menu.
				if (isMainMenuEnable) {

						Application.OpenURL ("https://play.google.com/store/search?q=prirovel&hl=en");
        GSSdk.Instance.LogEvent("ButtonClick", "MainMenuScreen", "MoreFun", 0);
				}
		}

    void OnApplicationPause(bool pauseStatus)
    {
        // Logs the exit event only when the app is paused, not when it resumes.
        if (!pauseStatus) return;
        Debug.Log("Game is exit from MainMenu  scene****************************************************************");
        GSSdk.Instance.LogEvent("ExitGame", "MainMenuScene", "Game is Exit", 0);
    }
}
