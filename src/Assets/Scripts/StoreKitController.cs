/*
 * Sends purchase and restore requests to AppStore through one StoreKitController, which Instance
 * makes on its first call and keeps across scene loads. Each request sets PurchaseInProgress and
 * starts a coroutine that waits a second, clears the flag and asks the store. On a yes it saves
 * the unlock in PlayerPrefs, sets GameManager.gameUnlocked and calls BoughtGame.
 */
using UnityEngine;
using System.Collections;

public class StoreKitController : MonoBehaviour {
	
	private const string unlockGameId = "cgtfm_unlock_game";
	
	private static StoreKitController instance;
	
	public bool PurchaseInProgress { get; private set; }
	
	public static StoreKitController Instance()
	{
		if (instance == null)
		{
			GameObject go = new GameObject("StoreKitController");
			DontDestroyOnLoad(go);
			instance = go.AddComponent<StoreKitController>();
		}
		return instance;
	}
	
	public void StartPurchase(string productId, int quantity)
	{
		PurchaseInProgress = true;
		StartCoroutine(AskStore(() => AppStore.Purchase(productId, quantity)));
	}
	
	public void RestorePurchases()
	{
		PurchaseInProgress = true;
		StartCoroutine(AskStore(() => AppStore.HasPurchased(unlockGameId)));
	}
	
	// The store answers a little later.
	private IEnumerator AskStore(System.Func<bool> paid)
	{
		yield return new WaitForSeconds(1f);
		PurchaseInProgress = false;
		if (paid())
		{
			PlayerPrefs.SetInt(Flags.saveId_gameUnlocked, 1);
			PlayerPrefs.Save();
			GameManager.gameUnlocked = true;
			GameManager.Instance.BoughtGame();
		}
	}
}
