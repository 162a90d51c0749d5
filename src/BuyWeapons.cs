/*
 * Sets weapon prices for a buy popup. Each setter plays a click sound when the soundOn preference
 * is 1, shows or hides its price row, writes the price text and stores it in the matching static
 * Constants amount for a later purchase. Only the cash setter plays the popup's animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyWeapons : MonoBehaviour {
	public Text cashText;
	public Text goldText;
	public Text gemsText;
	public GameObject buyTextPopup;
	public GameObject storeBackButton;
	public GameObject storeBg;
	public AudioClip buttonSound;
	public AudioSource soundAS;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void buyWeaponsCash(int cash)
	{
		if (PlayerPrefs.GetInt (Constants.soundOn) == 1) {
			soundAS.clip = buttonSound;
			soundAS.Play ();
		}
		// Here the row is cashText's direct parent; it is shown, then hidden again if the price is
		// 0.
		cashText.gameObject.transform.parent.transform.gameObject.SetActive (true);
		if (cash == 0) {
			cashText.gameObject.transform.parent.transform.gameObject.SetActive (false);
		}
		// Plays the popup's default clip, so the cash setter is the one that opens it.
		buyTextPopup.GetComponent<Animation> ().Play ();
		cashText.text = "" + cash;
		Constants.buyCashAmount = cash;
	}
	
	public void buyWeaponsGold(int gold)
	{
		if (PlayerPrefs.GetInt (Constants.soundOn) == 1) {
			soundAS.clip = buttonSound;
			soundAS.Play ();
		}
		goldText.gameObject.transform.parent.transform.gameObject.SetActive (true);
		if (gold == 0) {
			goldText.gameObject.transform.parent.transform.gameObject.SetActive (false);
		}
		goldText.text = "" + gold;
		Constants.buyGoldAmount = gold;
	}
	
	public void buyWeaponsGems(int gems)
	{
		if (PlayerPrefs.GetInt (Constants.soundOn) == 1) {
			soundAS.clip = buttonSound;
			soundAS.Play ();
		}
		gemsText.gameObject.transform.parent.transform.gameObject.SetActive (true);
		if (gems == 0) {
			gemsText.gameObject.transform.parent.transform.gameObject.SetActive (false);
		}
		gemsText.text = "" + gems;
		Constants.buyGemsAmount = gems;
	}


}
