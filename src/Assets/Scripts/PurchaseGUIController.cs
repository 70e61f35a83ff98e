/*
 * Switches between the store GUI and a purchase-in-progress panel based on StoreKitController's
 * PurchaseInProgress flag. Start picks the panel once, and Update polls every frame to swap panels
 * when the flag changes. When a purchase ends, SetGUI hides the unlock button and text if the game
 * is unlocked.
 */
using UnityEngine;

public class PurchaseGUIController : MonoBehaviour {
	
	public GameObject guiRoot;
	
	public GameObject purchaseInProgressRoot;
	
	public GameObject removeAllLevelsBuyButton;
	
	public GameObject textObj;
	
	
	// Use this for initialization
	void Start () 
	{
		if (StoreKitController.Instance().PurchaseInProgress)
		{	
			purchaseInProgressRoot.SetActiveRecursively(true);
			guiRoot.SetActiveRecursively(false);
		}
		else
		{
			purchaseInProgressRoot.SetActiveRecursively(false);
			guiRoot.SetActiveRecursively(true);
			// The buy button and its text show only while GameManager.gameUnlocked is false.
			removeAllLevelsBuyButton.SetActiveRecursively(!GameManager.gameUnlocked);
			textObj.SetActiveRecursively(!GameManager.gameUnlocked);
		}
	}
	
	public void Update()
	{
		// The active checks make each swap happen once per change, not every frame.
		if (guiRoot.active && StoreKitController.Instance().PurchaseInProgress)
		{
			guiRoot.SetActiveRecursively(false);
			purchaseInProgressRoot.SetActiveRecursively(true);
		}
		
		if (purchaseInProgressRoot.active && !StoreKitController.Instance().PurchaseInProgress)
		{
			guiRoot.SetActiveRecursively(true);
			purchaseInProgressRoot.SetActiveRecursively(false);
			// Reapplies the unlock state, since the finished purchase may have changed
			// gameUnlocked.
			SetGUI();
		}
	}
	
	public void UnlockGame()
	{
		// Requests one unit of the unlock product. The button and text are hidden at once, before
		// the purchase finishes; SetGUI later shows them again if the game is still locked.
		StoreKitController.Instance().StartPurchase("cgtfm_unlock_game", 1);
		
		removeAllLevelsBuyButton.SetActiveRecursively(false);	
		textObj.SetActiveRecursively(false);
   	}
	
	private void SetGUI()
	{
		Debug.Log("ShopGUIController.SetGUI: Setting GUI");
		
		removeAllLevelsBuyButton.SetActiveRecursively(!GameManager.gameUnlocked);	
		textObj.SetActiveRecursively(!GameManager.gameUnlocked);
   	}
	
   	public void RestorePurchases() 
   	{
       Debug.Log("Start to restore all purchases");
       StoreKitController.Instance().RestorePurchases();
    }
}
