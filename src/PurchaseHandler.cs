/*
 * Forwards purchase, refresh and restore requests to the scene's Sdkbox IAP object, and grants
 * rewards when a product succeeds or is restored. Rewards are written to PlayerPrefs and saved.
 * The unlock products then start a coroutine on the referenced lock or selection object. Product
 * names not listed in the switch change nothing. Each request method does nothing if Start found
 * no IAP instance.
 */
using UnityEngine;
using System.Collections.Generic;
using Sdkbox;

public class PurchaseHandler : MonoBehaviour {
    
    public GameObject levelsLockScriptGameObject;
	public GameObject levelsLock1ScriptGameObject;
	public GameObject levelsLock2ScriptGameObject;

	public GameObject assaultLockScriptGameObject;
	public GameObject sniperLockScriptGameObject;
	private Sdkbox.IAP _iap;

	void Start()
	{
		_iap = FindObjectOfType<Sdkbox.IAP>();

		if (_iap == null)
		{
			Debug.Log("Failed to find IAP instance");
		}
	}

    /// <summary>
    /// No result is returned here; granting happens only in onSuccess or onRestored.
    /// </summary>
    public void Purchase(string item)
    {
		if (_iap != null)
		{
			Debug.Log("About to purchase " + item);
			_iap.purchase(item);
		}
	}

	public void Refresh()
    {
		if (_iap != null)
		{
			Debug.Log("About to refresh");
			_iap.refresh();
		}
	}

	public void Restore()
    {
		if (_iap != null)
		{
			Debug.Log("About to restore");
			_iap.restore();
		}
	}

    public void onInitialized(bool status) { }

    private static Dictionary<string, int> cc;
    public void onSuccess(Product product)
    {
		// The case strings must match product.name exactly, including letter case.
		switch (product.name)
		{
		case "unlocklevels":
			PlayerPrefs.SetInt(Constants.lastCompleteLevelRifle, 6);
			PlayerPrefs.SetInt(Constants.lastCompleteLevelSniper, 6);
			PlayerPrefs.SetInt(Constants.lastCompleteLevelStory, 6);
			PlayerPrefs.Save();
			// Each of the three level-lock objects must carry a LevelsLockUnLock component, or
			// GetComponent returns null and this line throws.
			StartCoroutine(levelsLockScriptGameObject.GetComponent<LevelsLockUnLock>().waitForLoad());
			StartCoroutine(levelsLock1ScriptGameObject.GetComponent<LevelsLockUnLock>().waitForLoad());
			StartCoroutine(levelsLock2ScriptGameObject.GetComponent<LevelsLockUnLock>().waitForLoad());
			break;
		case "unlockassault":
			PlayerPrefs.SetInt(Constants.rifleAK47, 1);
			PlayerPrefs.SetInt(Constants.rifleAS50, 1);
			PlayerPrefs.SetInt(Constants.rifleM4, 1);
			PlayerPrefs.SetInt(Constants.rifleMK17, 1);
			PlayerPrefs.SetInt(Constants.rifleMP5, 1);
			PlayerPrefs.Save();
			StartCoroutine(assaultLockScriptGameObject.GetComponent<AssaultSelection>().GunLocking());
			break;
		case "unlocksnipers":
			PlayerPrefs.SetInt(Constants.sniperAccuracyL96, 1);
			PlayerPrefs.SetInt(Constants.sniperM107, 1);
			PlayerPrefs.SetInt(Constants.sniperM14EBR, 1);
			PlayerPrefs.SetInt(Constants.sniperM200, 1);
			PlayerPrefs.SetInt(Constants.sniperSR25, 1);
			PlayerPrefs.Save();
			StartCoroutine(sniperLockScriptGameObject.GetComponent<SniperSelection>().GunLocking());
			break;
		case "fistfultopaz":
			// Adds to the stored total; a missing key reads as 0, so a first fistful gives 0 + 50
			// = 50 gems.
			PlayerPrefs.SetInt(Constants.totalGems, PlayerPrefs.GetInt(Constants.totalGems)+50);
			PlayerPrefs.Save();
			break;
		case "handfultopaz":
			PlayerPrefs.SetInt(Constants.totalGems, PlayerPrefs.GetInt(Constants.totalGems)+120);
			PlayerPrefs.Save();
			break;
		case "stacktopaz":
			PlayerPrefs.SetInt(Constants.totalGems, PlayerPrefs.GetInt(Constants.totalGems)+270);
			PlayerPrefs.Save();
			break;
		case "sacktopaz":
			PlayerPrefs.SetInt(Constants.totalGems, PlayerPrefs.GetInt(Constants.totalGems)+600);
			PlayerPrefs.Save();
			break;
		case "vaulttopaz":
			PlayerPrefs.SetInt(Constants.totalGems, PlayerPrefs.GetInt(Constants.totalGems)+1500);
			PlayerPrefs.Save();
			break;
		}
    }
    public void onFailure(Product product, string message) { }
    public void onCanceled(Product product) { }
    /// <summary>
    /// Restored products take the same path as purchases, so each restore reapplies its grant.
    /// </summary>
    public void onRestored(Product product)
    {
        onSuccess(product);
    }
    public void onProductRequestSuccess(Product[] products) { }
    public void onProductRequestFailure(string message) { }
    public void onRestoreComplete(string message) { }
}
