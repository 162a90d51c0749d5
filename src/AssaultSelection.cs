/*
 * Drives the assault-rifle screen: it marks which of five rifles is selected, shows whether each
 * is owned, and buys a rifle with gems, gold or cash held in PlayerPrefs. The price setters
 * (buyWeaponsCash, buyWeaponsGold, buyWeaponsGems) write prices into static Constants fields and
 * fill the buy popup. BuySniper records which rifle the popup is for. BuySniperGun then reads both
 * values to charge the balance, set the rifle's owned flag and close the popup. Start resets each
 * entry in assaultButtons, GunLocking later restores owned rifles from PlayerPrefs, and
 * SelectSniper writes the choice to Constants.selectedRifle.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AssaultSelection : MonoBehaviour {

	public GameObject buyButton;
	public GameObject selectionButton;
	public GameObject playButton;

	/// <summary>
	/// Indexed by rifle: 0 M4, 1 AK47, 2 MP5, 3 MK17, 4 AS50, as fixed by BuySniperGun and
	/// GunLocking. Each entry needs at least three children: child 0 is shown while the rifle is
	/// not owned, and children 1 and 2 once it is.
	/// </summary>
	public GameObject[] assaultButtons;
	/// <summary>
	/// Labels that SelectSniper indexes from 0 to 4, so it needs at least five entries.
	/// </summary>
	public Text[] selectionText;
	/// <summary>
	/// cashText, goldText and gemsText each sit two levels below the row object that this class's
	/// buyWeapons methods show or hide.
	/// </summary>
	public Text cashText;
	public Text goldText;
	public Text gemsText;
	/// <summary>
	/// Holds the Animation with the BuyPopupAnim clip, played forward to open the popup and
	/// backward to close it.
	/// </summary>
	public GameObject buyTextPopup;
	public GameObject storeBackButton;
	public GameObject storeBg;
	public GameObject goldButton;
	public GameObject cashButton;
	public GameObject gemsButton;

	/// <summary>
	/// Fetched again from buyTextPopup each time the popup is animated; nothing else reads it.
	/// </summary>
	Animation anim;

	// Use this for initialization
	void Start () {

		// Puts every rifle entry in its not-owned state first, so GunLocking only has to switch on
		// the owned ones.
		for(int i=0;i<assaultButtons.Length;i++)
		{
			assaultButtons[i].transform.GetChild(0).transform.gameObject.SetActive(true);
			assaultButtons[i].transform.GetChild(1).transform.gameObject.SetActive(false);
			assaultButtons[i].transform.GetChild(2).transform.gameObject.SetActive(false);
		}

		// Owned rifles are restored three seconds later; until then every entry shows child 0.
		StartCoroutine (GunLocking ());
	
		// Selects rifle 5 each time the screen starts, overwriting any Constants.selectedRifle
		// value set earlier.
		SelectSniper (5);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Stores the chosen rifle code, 5 to 9, and relabels the slots only when Constants.language is
	/// 0. Code n marks selectionText[n - 5].
	/// </summary>
	public void SelectSniper(int gunName)
	{
		// Written before the language check, so the selection is kept even when the labels are not
		// updated.
		Constants.selectedRifle = gunName;
		Debug.Log (Constants.selectedRifle);
		if (Constants.language == 0) {
				
			// Resets every label first so at most one reads SELECTED; a code outside 5 to 9 leaves
			// all of them as SELECT.
			for (int i=0;i<selectionText.Length;i++)
			{	
				selectionText[i].text = "SELECT";
			}
			// Example: SelectSniper(7) resets all labels, then sets selectionText[2]; codes 5, 6,
			// 8 and 9 go to indexes 0, 1, 3 and 4.
			if(gunName == 7)
			{
				selectionText[2].text = "SELECTED";
			}

			if(gunName == 9)
			{
				selectionText[4].text = "SELECTED";				
			}

			if(gunName == 5)
			{
				selectionText[0].text = "SELECTED";				
			}
			if(gunName == 6)
			{
				selectionText[1].text = "SELECTED";				
			}

			if(gunName == 8)
			{
				selectionText[3].text = "SELECTED";				
			}
		}
	}

	public void Play()
	{
		// Loads the scene named GamePlay by name; static Constants values such as selectedRifle
		// keep their values across the load.
		Application.LoadLevel ("GamePlay");
	}

	/// <summary>
	/// Rifle key the next BuySniperGun acts on. It must equal one of the Constants rifle key
	/// strings, and the starting value "gun" matches none, so a purchase made before BuySniper
	/// changes nothing.
	/// </summary>
	public string gunsName = "gun";
	/// <summary>
	/// Only records the rifle. Pricing and charging happen in the buyWeapons setters and
	/// BuySniperGun, which must run after this call.
	/// </summary>
	public void BuySniper(string gunName)
	{
		gunsName = gunName;
	}
	/// <summary>
	/// Charges the price stored in Constants for the chosen currency. If the balance covers it,
	/// this sets the rifle's PlayerPrefs flag to 1, shows the owned children and deducts the price.
	/// The currency must be exactly gems, gold or cash, and an unknown rifle or currency does
	/// nothing. With too small a balance nothing is charged, and ConsumeableStoreButtonPress is
	/// called on the Canvas object's MenuScript instead.
	/// </summary>
	public void BuySniperGun(string selectedCurrency)
	{
		// The MP5 branch updates slot 2 of assaultButtons.
		if (gunsName == "rifleMP5") {
			if (selectedCurrency == "gems") {
				// The test is inclusive: a price of 500 with 500 gems succeeds and leaves 0, while
				// 499 gems fails. A missing totalGems key reads as 0.
				if (Constants.buyGemsAmount <= PlayerPrefs.GetInt (Constants.totalGems)) {
					// The owned flag is written to PlayerPrefs before the balance is reduced.
					PlayerPrefs.SetInt (Constants.rifleMP5, 1);
					assaultButtons [2].transform.GetChild (0).transform.gameObject.SetActive (false);
					assaultButtons [2].transform.GetChild (1).transform.gameObject.SetActive (true);
					assaultButtons [2].transform.GetChild (2).transform.gameObject.SetActive (true);
					// Re-reads the balance and subtracts the price: 800 gems and a price of 500
					// leave 300.
					PlayerPrefs.SetInt (Constants.totalGems, PlayerPrefs.GetInt (Constants.totalGems) - Constants.buyGemsAmount);
				} else {
					// Looks up the object named Canvas at call time; the call fails if there is no
					// such object or it has no MenuScript.
					GameObject.Find ("Canvas").GetComponent<MenuScript> ().ConsumeableStoreButtonPress ();
				}

				// Closing the popup sits outside the balance check, so it runs after success and
				// failure alike.
				anim = buyTextPopup.GetComponent<Animation> ();
				// A negative speed, with time set to the clip's length, plays BuyPopupAnim
				// backward from its end and undoes the opening played by buyWeaponsCash.
				anim["BuyPopupAnim"].speed = -1;
				anim["BuyPopupAnim"].time = anim["BuyPopupAnim"].length;
				anim.Play("BuyPopupAnim");
			}

			// Gold prices come from Constants.buyGoldAmount but are paid from the totalCoins
			// balance, not from a gold key.
			if (selectedCurrency == "gold") {
				if (Constants.buyGoldAmount <= PlayerPrefs.GetInt (Constants.totalCoins)) {
					PlayerPrefs.SetInt (Constants.rifleMP5, 1);
					assaultButtons [2].transform.GetChild (0).transform.gameObject.SetActive (false);
					assaultButtons [2].transform.GetChild (1).transform.gameObject.SetActive (true);
					assaultButtons [2].transform.GetChild (2).transform.gameObject.SetActive (true);
					PlayerPrefs.SetInt (Constants.totalCoins, PlayerPrefs.GetInt (Constants.totalCoins) - Constants.buyGoldAmount);
				} else {
					GameObject.Find ("Canvas").GetComponent<MenuScript> ().ConsumeableStoreButtonPress ();
				}
				
				anim = buyTextPopup.GetComponent<Animation> ();
				anim["BuyPopupAnim"].speed = -1;
				anim["BuyPopupAnim"].time = anim["BuyPopupAnim"].length;
				anim.Play("BuyPopupAnim");
			}

			// Cash compares Constants.buyCashAmount with the totalCash balance.
			if (selectedCurrency == "cash") {
				if (Constants.buyCashAmount <= PlayerPrefs.GetInt (Constants.totalCash)) {
					PlayerPrefs.SetInt (Constants.rifleMP5, 1);
					assaultButtons [2].transform.GetChild (0).transform.gameObject.SetActive (false);
					assaultButtons [2].transform.GetChild (1).transform.gameObject.SetActive (true);
					assaultButtons [2].transform.GetChild (2).transform.gameObject.SetActive (true);
					PlayerPrefs.SetInt (Constants.totalCash, PlayerPrefs.GetInt (Constants.totalCash) - Constants.buyCashAmount);
				} else {
					GameObject.Find ("Canvas").GetComponent<MenuScript> ().ConsumeableStoreButtonPress ();
				}
				
				anim = buyTextPopup.GetComponent<Animation> ();
				anim["BuyPopupAnim"].speed = -1;
				anim["BuyPopupAnim"].time = anim["BuyPopupAnim"].length;
				anim.Play("BuyPopupAnim");
			}
		}

		// The AK47 branch uses the same three currency branches but updates slot 1.
		if (gunsName == "rifleAK47") {
			if (selectedCurrency == "gems") {
				if (Constants.buyGemsAmount <= PlayerPrefs.GetInt (Constants.totalGems)) {
					PlayerPrefs.SetInt (Constants.rifleAK47, 1);
					assaultButtons [1].transform.GetChild (0).transform.gameObject.SetActive (false);
					assaultButtons [1].transform.GetChild (1).transform.gameObject.SetActive (true);
					assaultButtons [1].transform.GetChild (2).transform.gameObject.SetActive (true);
					PlayerPrefs.SetInt (Constants.totalGems, PlayerPrefs.GetInt (Constants.totalGems) - Constants.buyGemsAmount);
				} else {
					GameObject.Find ("Canvas").GetComponent<MenuScript> ().ConsumeableStoreButtonPress ();
				}
				
				anim = buyTextPopup.GetComponent<Animation> ();
				anim["BuyPopupAnim"].speed = -1;
				anim["BuyPopupAnim"].time = anim["BuyPopupAnim"].length;
				anim.Play("BuyPopupAnim");
			}
			
			if (selectedCurrency == "gold") {
				if (Constants.buyGoldAmount <= PlayerPrefs.GetInt (Constants.totalCoins)) {
					PlayerPrefs.SetInt (Constants.rifleAK47, 1);
					assaultButtons [1].transform.GetChild (0).transform.gameObject.SetActive (false);
					assaultButtons [1].transform.GetChild (1).transform.gameObject.SetActive (true);
					assaultButtons [1].transform.GetChild (2).transform.gameObject.SetActive (true);
					PlayerPrefs.SetInt (Constants.totalCoins, PlayerPrefs.GetInt (Constants.totalCoins) - Constants.buyGoldAmount);
				} else {
					GameObject.Find ("Canvas").GetComponent<MenuScript> ().ConsumeableStoreButtonPress ();
				}
				
				anim = buyTextPopup.GetComponent<Animation> ();
				anim["BuyPopupAnim"].speed = -1;
				anim["BuyPopupAnim"].time = anim["BuyPopupAnim"].length;
				anim.Play("BuyPopupAnim");
			}
			
			if (selectedCurrency == "cash") {
				if (Constants.buyCashAmount <= PlayerPrefs.GetInt (Constants.totalCash)) {
					PlayerPrefs.SetInt (Constants.rifleAK47, 1);
					assaultButtons [1].transform.GetChild (0).transform.gameObject.SetActive (false);
					assaultButtons [1].transform.GetChild (1).transform.gameObject.SetActive (true);
					assaultButtons [1].transform.GetChild (2).transform.gameObject.SetActive (true);
					PlayerPrefs.SetInt (Constants.totalCash, PlayerPrefs.GetInt (Constants.totalCash) - Constants.buyCashAmount);
				} else {
					GameObject.Find ("Canvas").GetComponent<MenuScript> ().ConsumeableStoreButtonPress ();
				}
				
				anim = buyTextPopup.GetComponent<Animation> ();
				anim["BuyPopupAnim"].speed = -1;
				anim["BuyPopupAnim"].time = anim["BuyPopupAnim"].length;
				anim.Play("BuyPopupAnim");
			}
		}

		// The M4 branch updates slot 0.
		if (gunsName == "rifleM4") {
			if (selectedCurrency == "gems") {
				if (Constants.buyGemsAmount <= PlayerPrefs.GetInt (Constants.totalGems)) {
					PlayerPrefs.SetInt (Constants.rifleM4, 1);
					assaultButtons [0].transform.GetChild (0).transform.gameObject.SetActive (false);
					assaultButtons [0].transform.GetChild (1).transform.gameObject.SetActive (true);
					assaultButtons [0].transform.GetChild (2).transform.gameObject.SetActive (true);
					PlayerPrefs.SetInt (Constants.totalGems, PlayerPrefs.GetInt (Constants.totalGems) - Constants.buyGemsAmount);
				} else {
					GameObject.Find ("Canvas").GetComponent<MenuScript> ().ConsumeableStoreButtonPress ();
				}
				
				anim = buyTextPopup.GetComponent<Animation> ();
				anim["BuyPopupAnim"].speed = -1;
				anim["BuyPopupAnim"].time = anim["BuyPopupAnim"].length;
				anim.Play("BuyPopupAnim");
			}
			
			if (selectedCurrency == "gold") {
				if (Constants.buyGoldAmount <= PlayerPrefs.GetInt (Constants.totalCoins)) {
					PlayerPrefs.SetInt (Constants.rifleM4, 1);
					assaultButtons [0].transform.GetChild (0).transform.gameObject.SetActive (false);
					assaultButtons [0].transform.GetChild (1).transform.gameObject.SetActive (true);
					assaultButtons [0].transform.GetChild (2).transform.gameObject.SetActive (true);
					PlayerPrefs.SetInt (Constants.totalCoins, PlayerPrefs.GetInt (Constants.totalCoins) - Constants.buyGoldAmount);
				} else {
					GameObject.Find ("Canvas").GetComponent<MenuScript> ().ConsumeableStoreButtonPress ();
				}
				
				anim = buyTextPopup.GetComponent<Animation> ();
				anim["BuyPopupAnim"].speed = -1;
				anim["BuyPopupAnim"].time = anim["BuyPopupAnim"].length;
				anim.Play("BuyPopupAnim");
			}
			
			if (selectedCurrency == "cash") {
				if (Constants.buyCashAmount <= PlayerPrefs.GetInt (Constants.totalCash)) {
					PlayerPrefs.SetInt (Constants.rifleM4, 1);
					assaultButtons [0].transform.GetChild (0).transform.gameObject.SetActive (false);
					assaultButtons [0].transform.GetChild (1).transform.gameObject.SetActive (true);
					assaultButtons [0].transform.GetChild (2).transform.gameObject.SetActive (true);
					PlayerPrefs.SetInt (Constants.totalCash, PlayerPrefs.GetInt (Constants.totalCash) - Constants.buyCashAmount);
				} else {
					GameObject.Find ("Canvas").GetComponent<MenuScript> ().ConsumeableStoreButtonPress ();
				}
				
				anim = buyTextPopup.GetComponent<Animation> ();
				anim["BuyPopupAnim"].speed = -1;
				anim["BuyPopupAnim"].time = anim["BuyPopupAnim"].length;
				anim.Play("BuyPopupAnim");
			}
		}
	
		// The MK17 branch updates slot 3.
		if (gunsName == "rifleMK17") {
			if (selectedCurrency == "gems") {
				if (Constants.buyGemsAmount <= PlayerPrefs.GetInt (Constants.totalGems)) {
					PlayerPrefs.SetInt (Constants.rifleMK17, 1);
					assaultButtons [3].transform.GetChild (0).transform.gameObject.SetActive (false);
					assaultButtons [3].transform.GetChild (1).transform.gameObject.SetActive (true);
					assaultButtons [3].transform.GetChild (2).transform.gameObject.SetActive (true);
					PlayerPrefs.SetInt (Constants.totalGems, PlayerPrefs.GetInt (Constants.totalGems) - Constants.buyGemsAmount);
				} else {
					GameObject.Find ("Canvas").GetComponent<MenuScript> ().ConsumeableStoreButtonPress ();
				}
				
				anim = buyTextPopup.GetComponent<Animation> ();
				anim["BuyPopupAnim"].speed = -1;
				anim["BuyPopupAnim"].time = anim["BuyPopupAnim"].length;
				anim.Play("BuyPopupAnim");
			}
			
			if (selectedCurrency == "gold") {
				if (Constants.buyGoldAmount <= PlayerPrefs.GetInt (Constants.totalCoins)) {
					PlayerPrefs.SetInt (Constants.rifleMK17, 1);
					assaultButtons [3].transform.GetChild (0).transform.gameObject.SetActive (false);
					assaultButtons [3].transform.GetChild (1).transform.gameObject.SetActive (true);
					assaultButtons [3].transform.GetChild (2).transform.gameObject.SetActive (true);
					PlayerPrefs.SetInt (Constants.totalCoins, PlayerPrefs.GetInt (Constants.totalCoins) - Constants.buyGoldAmount);
				} else {
					GameObject.Find ("Canvas").GetComponent<MenuScript> ().ConsumeableStoreButtonPress ();
				}
				
				anim = buyTextPopup.GetComponent<Animation> ();
				anim["BuyPopupAnim"].speed = -1;
				anim["BuyPopupAnim"].time = anim["BuyPopupAnim"].length;
				anim.Play("BuyPopupAnim");
			}
			
			if (selectedCurrency == "cash") {
				if (Constants.buyCashAmount <= PlayerPrefs.GetInt (Constants.totalCash)) {
					PlayerPrefs.SetInt (Constants.rifleMK17, 1);
					assaultButtons [3].transform.GetChild (0).transform.gameObject.SetActive (false);
					assaultButtons [3].transform.GetChild (1).transform.gameObject.SetActive (true);
					assaultButtons [3].transform.GetChild (2).transform.gameObject.SetActive (true);
					PlayerPrefs.SetInt (Constants.totalCash, PlayerPrefs.GetInt (Constants.totalCash) - Constants.buyCashAmount);
				} else {
					GameObject.Find ("Canvas").GetComponent<MenuScript> ().ConsumeableStoreButtonPress ();
				}
				
				anim = buyTextPopup.GetComponent<Animation> ();
				anim["BuyPopupAnim"].speed = -1;
				anim["BuyPopupAnim"].time = anim["BuyPopupAnim"].length;
				anim.Play("BuyPopupAnim");
			}
		}
	
		// The AS50 branch updates slot 4. The rifle checks are separate ifs on one gunsName value,
		// so at most one of them runs.
		if (gunsName == "rifleAS50") {
			if (selectedCurrency == "gems") {
				if (Constants.buyGemsAmount <= PlayerPrefs.GetInt (Constants.totalGems)) {
					PlayerPrefs.SetInt (Constants.rifleAS50, 1);
					assaultButtons [4].transform.GetChild (0).transform.gameObject.SetActive (false);
					assaultButtons [4].transform.GetChild (1).transform.gameObject.SetActive (true);
					assaultButtons [4].transform.GetChild (2).transform.gameObject.SetActive (true);
					PlayerPrefs.SetInt (Constants.totalGems, PlayerPrefs.GetInt (Constants.totalGems) - Constants.buyGemsAmount);
				} else {
					GameObject.Find ("Canvas").GetComponent<MenuScript> ().ConsumeableStoreButtonPress ();
				}
				
				anim = buyTextPopup.GetComponent<Animation> ();
				anim["BuyPopupAnim"].speed = -1;
				anim["BuyPopupAnim"].time = anim["BuyPopupAnim"].length;
				anim.Play("BuyPopupAnim");
			}
			
			if (selectedCurrency == "gold") {
				if (Constants.buyGoldAmount <= PlayerPrefs.GetInt (Constants.totalCoins)) {
					PlayerPrefs.SetInt (Constants.rifleAS50, 1);
					assaultButtons [4].transform.GetChild (0).transform.gameObject.SetActive (false);
					assaultButtons [4].transform.GetChild (1).transform.gameObject.SetActive (true);
					assaultButtons [4].transform.GetChild (2).transform.gameObject.SetActive (true);
					PlayerPrefs.SetInt (Constants.totalCoins, PlayerPrefs.GetInt (Constants.totalCoins) - Constants.buyGoldAmount);
				} else {
					GameObject.Find ("Canvas").GetComponent<MenuScript> ().ConsumeableStoreButtonPress ();
				}
				
				anim = buyTextPopup.GetComponent<Animation> ();
				anim["BuyPopupAnim"].speed = -1;
				anim["BuyPopupAnim"].time = anim["BuyPopupAnim"].length;
				anim.Play("BuyPopupAnim");
			}
			
			if (selectedCurrency == "cash") {
				if (Constants.buyCashAmount <= PlayerPrefs.GetInt (Constants.totalCash)) {
					PlayerPrefs.SetInt (Constants.rifleAS50, 1);
					assaultButtons [4].transform.GetChild (0).transform.gameObject.SetActive (false);
					assaultButtons [4].transform.GetChild (1).transform.gameObject.SetActive (true);
					assaultButtons [4].transform.GetChild (2).transform.gameObject.SetActive (true);
					PlayerPrefs.SetInt (Constants.totalCash, PlayerPrefs.GetInt (Constants.totalCash) - Constants.buyCashAmount);
				} else {
					GameObject.Find ("Canvas").GetComponent<MenuScript> ().ConsumeableStoreButtonPress ();
				}
				
				anim = buyTextPopup.GetComponent<Animation> ();
				anim["BuyPopupAnim"].speed = -1;
				anim["BuyPopupAnim"].time = anim["BuyPopupAnim"].length;
				anim.Play("BuyPopupAnim");
			}
		}
	
			
	}

	/// <summary>
	/// Restores owned state from the five rifle flags in PlayerPrefs, using the same slot mapping
	/// as BuySniperGun. A flag other than 1, including a missing key that reads as 0, leaves the
	/// entry as Start set it.
	/// </summary>
	public IEnumerator GunLocking()
	{
		// Waits three seconds of scaled game time. A purchase made sooner is already shown and is
		// simply applied again.
		yield return new WaitForSeconds(3);
		if(PlayerPrefs.GetInt(Constants.rifleAK47) == 1)
		{
			assaultButtons[1].transform.GetChild(0).transform.gameObject.SetActive(false);
			assaultButtons[1].transform.GetChild(1).transform.gameObject.SetActive(true);
			assaultButtons[1].transform.GetChild(2).transform.gameObject.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt(Constants.rifleAS50) == 1)
		{
			assaultButtons[4].transform.GetChild(0).transform.gameObject.SetActive(false);
			assaultButtons[4].transform.GetChild(1).transform.gameObject.SetActive(true);
			assaultButtons[4].transform.GetChild(2).transform.gameObject.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt(Constants.rifleM4) == 1)
		{
			assaultButtons[0].transform.GetChild(0).transform.gameObject.SetActive(false);
			assaultButtons[0].transform.GetChild(1).transform.gameObject.SetActive(true);
			assaultButtons[0].transform.GetChild(2).transform.gameObject.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt(Constants.rifleMK17) == 1)
		{
			assaultButtons[3].transform.GetChild(0).transform.gameObject.SetActive(false);
			assaultButtons[3].transform.GetChild(1).transform.gameObject.SetActive(true);
			assaultButtons[3].transform.GetChild(2).transform.gameObject.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt(Constants.rifleMP5) == 1)
		{
			assaultButtons[2].transform.GetChild(0).transform.gameObject.SetActive(false);
			assaultButtons[2].transform.GetChild(1).transform.gameObject.SetActive(true);
			assaultButtons[2].transform.GetChild(2).transform.gameObject.SetActive(true);
		}
	}	
					
	/// <summary>
	/// Fills the cash price and opens the buy popup. The row two levels above cashText shows the
	/// price, and Constants.buyCashAmount becomes the amount BuySniperGun charges. Only this setter
	/// plays the popup forward; the gold and gems setters only fill their rows.
	/// </summary>
	public void buyWeaponsCash(int cash)
	{
		cashText.gameObject.transform.parent.transform.gameObject.transform.parent.transform.gameObject.SetActive (true);
		anim = buyTextPopup.GetComponent<Animation> ();
		// Speed 1 undoes the reverse speed left by a close, so the clip runs forward again from
		// its start.
		anim["BuyPopupAnim"].speed = 1;
		anim.Play("BuyPopupAnim");
		cashText.text = "" + cash;
		// Stored even when zero, so a later cash purchase compares 0 with the balance.
		Constants.buyCashAmount = cash;

		// For a price of 0 the row is shown and then hidden at once, so no cash price is offered.
		if (cash == 0) {
			cashText.gameObject.transform.parent.transform.gameObject.transform.parent.transform.gameObject.SetActive (false);		
		}
	}
		
	/// <summary>
	/// Sets the gold row and Constants.buyGoldAmount the same way, hiding the row for 0, without
	/// touching the popup animation.
	/// </summary>
	public void buyWeaponsGold(int gold)
	{	
		goldText.gameObject.transform.parent.transform.gameObject.transform.parent.transform.gameObject.SetActive (true);
		goldText.text = "" + gold;
		Constants.buyGoldAmount = gold;
		
		if (gold == 0) {
			goldText.gameObject.transform.parent.transform.gameObject.transform.parent.transform.gameObject.SetActive (false);		
		}
	}

	/// <summary>
	/// Sets the gems row and price; like the gold setter, it relies on the popup being opened
	/// elsewhere.
	/// </summary>
	public void buyWeaponsGems(int gems)
	{
		gemsText.gameObject.transform.parent.transform.gameObject.transform.parent.transform.gameObject.SetActive (true);		
		gemsText.text = "" + gems;
		Constants.buyGemsAmount = gems;
		
		if (gems == 0) {
			gemsText.gameObject.transform.parent.transform.gameObject.transform.parent.transform.gameObject.SetActive (false);		
		}
	}

	/// <summary>
	/// Closes the popup without buying by playing BuyPopupAnim backward from its end; the stored
	/// prices and gunsName keep their values.
	/// </summary>
	public void ClosePressed()
	{
		anim = buyTextPopup.GetComponent<Animation> ();
		anim["BuyPopupAnim"].speed = -1;
		anim["BuyPopupAnim"].time = anim["BuyPopupAnim"].length;
		anim.Play("BuyPopupAnim");	

	}

}
