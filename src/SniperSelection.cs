using UnityEngine;
using System.Collections;

/// <summary>
/// Menu controller for the sniper screen, built like AssaultSelection: child 0 of each button is
/// the locked view, children 1 and 2 are shown once the sniper is owned.
/// </summary>
public class SniperSelection : MonoBehaviour {

	// L96, M14EBR, M107, M200, SR25 in that order.
	public GameObject[] sniperButtons;

	// Use this for initialization
	void Start () {

		for(int i=0;i<sniperButtons.Length;i++)
		{
			sniperButtons[i].transform.GetChild(0).transform.gameObject.SetActive(true);
			sniperButtons[i].transform.GetChild(1).transform.gameObject.SetActive(false);
			sniperButtons[i].transform.GetChild(2).transform.gameObject.SetActive(false);
		}

		StartCoroutine (GunLocking ());
	}

	/// <summary>
	/// After three seconds, unlocks the buttons of every sniper whose saved flag is 1.
	/// </summary>
	public IEnumerator GunLocking()
	{
		yield return new WaitForSeconds(3);
		string[] keys = { Constants.sniperAccuracyL96, Constants.sniperM14EBR, Constants.sniperM107, Constants.sniperM200, Constants.sniperSR25 };
		for(int i=0;i<sniperButtons.Length;i++)
		{
			if(PlayerPrefs.GetInt(keys[i]) == 1)
			{
				sniperButtons[i].transform.GetChild(0).transform.gameObject.SetActive(false);
				sniperButtons[i].transform.GetChild(1).transform.gameObject.SetActive(true);
				sniperButtons[i].transform.GetChild(2).transform.gameObject.SetActive(true);
			}
		}
	}
}
