using UnityEngine;
using System.Collections.Generic;
using Soomla.Store;
/// <summary>
/// 
/// Script to handle the in app purchase transactionas
/// 
/// </summary>
public class StoreInitializeScript : MonoBehaviour{

	// Event called at the start of the game
	void Start ()
	{
        //Checking whether the in-app purchase store is initialized or not
        if (!SoomlaStore.Initialized) {

			// Kept alive across scene loads so the purchase events still reach this object after
			// the player leaves the home scene.
			DontDestroyOnLoad (gameObject);
			StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
			StoreEvents.OnRestoreTransactionsStarted += onRestoreTransactionsStarted;
			StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactionsFinished;
			SoomlaStore.Initialize (new Storeitems ());		// initializing the store class by providing the list of data.
			// These handlers are attached after Initialize is called, so purchase events raised
			// during initialization are not received here.
			StoreEvents.OnMarketPurchase += onMarketPurchase;	//to handle the purchase events of the player
			StoreEvents.OnItemPurchased += onItemPurchased;		// To handle the event of the item purchased
		}


	}

	/// <summary>
	/// On Soomla store initialized.
	/// </summary>
	public void onSoomlaStoreInitialized() {
		Debug.Log ("Soomla Inititalized Successfully");
	}

	/// <summary>
	/// Removes the ads.
    /// It will initiate the ads purchase transaction.
	/// </summary>
	public void Remove_Ads(){
		StoreInventory.BuyItem ( Storeitems.NO_ADS_LTVG.ItemId);
	}

	/// <summary>
	/// When we click on this button this transactions will be restored
    /// It will restore the prevoisly purchased item only for the permantent product
	/// </summary>
	public void RestoreTransactions(){
		SoomlaStore.RestoreTransactions();
	}

	/// <summary>
	/// This Function called when click on 10 Hint In App Purchase Button
    /// It will initiate the 10 hint pack purchase action.
	/// </summary>
	public void Buy_10_Hints(){
		StoreInventory.BuyItem ( Storeitems.Hints_10_Pack.ItemId);
	}
	
	/// <summary>
	/// This Function called when click on 25 Hint In App Purchase Button
	/// It will initiate the 25 hint pack purchase action.
	/// </summary>
	public void Buy_25_Hints(){
		StoreInventory.BuyItem ( Storeitems.Hints_25_Pack.ItemId);
	}
	
	/// <summary>
	/// This Function called when click on 45 Hint In App Purchase Button
	/// It will initiate the 45 hint pack purchase action.
	/// </summary>
	public void Buy_45_Hints(){
		StoreInventory.BuyItem ( Storeitems.Hints_45_Pack.ItemId);
	}

	/// <summary>
	/// On market purchase.
    /// This methods are implemented to handle the cases after the transactions are successfully finished.
    /// 
    /// For each item it checks what item is purchaed and give the rewards based on the hinst for the player.
	/// </summary>
	/// <param name="pvi">Pvi.</param>
	/// <param name="payload">Payload.</param>
	/// <param name="extra">Extra.</param>
	public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra){
		if (pvi.ItemId == Storeitems.Hints_10_Pack.ItemId) {
            StringValues.TotalHintRemain += 10;     // incrementing the hint for the player
			StringValues.SaveData ();               // saving the current details
        }else if(pvi.ItemId == Storeitems.Hints_25_Pack.ItemId)
        {
            StringValues.TotalHintRemain += 25;     // incrementing the hint for the player
            StringValues.SaveData ();                   // saving the current details
        }else if(pvi.ItemId == Storeitems.Hints_45_Pack.ItemId)
        {
            StringValues.TotalHintRemain += 45;     // incrementing the hint for the player
            StringValues.SaveData ();                   // saving the current details
        }else if(pvi.ItemId == Storeitems.NO_ADS_LTVG.ItemId)
        {
            StringValues.RemoveAds = 1;             // assigning the value to 1 to remove the ads on screen
            StringValues.SaveData ();                   // saving the current details
        }

    }

	/// <summary>
	/// To handle the consumable items
	/// </summary>
	/// <param name="pvi">Pvi.</param>
	/// <param name="payload">Payload.</param>
	public void onItemPurchased(PurchasableVirtualItem pvi, string payload) {
	}


    /// <summary>
    /// Ons the restore transactions started.
    /// </summary>
    		public void onRestoreTransactionsStarted(){
			// Function to decide that the restore transactions are started
		}
        /// <summary>
        /// This function is called when it is decided that the "restore transactions" process has finished.
        /// In any case, the purchases state in the end of the process is the accepted one.
        /// Since these are the previously bought items, this should award the rewards
        /// </summary>
        /// <param name="success"></param>

 public void onRestoreTransactionsFinished(bool success){


        int balance = StoreInventory.GetItemBalance(Storeitems.NO_ADS_LTVG.ItemId);     // Getting the balance of the
        if (balance > 0)
        {


            StringValues.RemoveAds = 1;
            StringValues.SaveData();
        }
	}
}
