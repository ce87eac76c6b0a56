using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 
/// Script to handle the click events of the different in-app purchase events
/// 
/// </summary>
public class StoreButtonsClick : MonoBehaviour {

	public GameObject initializestore;
	public GameObject removeadspannel;

    public static GameObject StoreCanvas;       // Reference to the store canvas
  
    public Text HintText;                       // Total Hint Remain Text

    void Start(){
		// Finds the object by the name GameHome gives it, so this works only after the home scene
		// has created the store object.
		initializestore = GameObject.Find ("InitializeStore");
	}

	
	public void ShowAdsPannel(){
		if(!removeadspannel.activeInHierarchy)
		{
			removeadspannel.SetActive(true);
		}
	}

	public void HideAdsPannel(){
		if(removeadspannel.activeInHierarchy)
		{
			removeadspannel.SetActive(false);
		}
	}


	public void HideStorePannel()
	{
        StoreCanvas.SetActive(false);   // To hide the store canvas
        // The hint counter is refreshed only in the game scene, because HintText is expected to be
        // set there; a purchase can change the hint count while the store is open.
        if (Application.loadedLevelName == "GameScene")
        {

            HintText.text = StringValues.TotalHintRemain + string.Empty;      // Changing the hint text to reflect

        }
    }
	
	public void RemoveAds_Click(){
        // SendMessage calls the method with this exact name on StoreInitializeScript, so renaming
        // either side breaks the call silently at runtime.
        initializestore.SendMessage ("Remove_Ads");  // Asking the application stoe to remove the ads
	}

	public void Restore_Transactions_Click(){
			initializestore.SendMessage ("RestoreTransactions");   // Restoring user unlocked content

	}
	
	public void Hints_10_Pack_Click(){
        initializestore.SendMessage ("Buy_10_Hints"); // Asking the application store to purchase the 10 hints
	}
	
	public void Hints_25_Pack_Click(){
        initializestore.SendMessage ("Buy_25_Hints");    // Asking the application store to purchase the 25 hints

	}
	
	public void Hints_45_Pack_Click(){
        initializestore.SendMessage ("Buy_45_Hints");          // Asking the application store to purchase the 45 hints
	}
}
