/*
 * Reveals the current level's objective letter by letter before play begins. On start it hides the
 * player controls and the crosshair. It picks the objective text and the enemy count from the
 * level number, the selected scene and, for "assault", story mode, and stores both in shared
 * Constants fields. A coroutine then appends one character every 0.13 seconds, playing a sound per
 * letter when sound is on. It waits two seconds, turns off the GameController's tempCam, restores
 * the controls and crosshair, and deactivates this object.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ShowObjectives : MonoBehaviour {
    public GameObject playerControls;
    public Text objectiveText;
    /// <summary>
    /// Index of the next character to reveal; the coroutine increments it once per loop pass, in
    /// step with its own counter j.
    /// </summary>
    private int i;
    private string letter;

	public AudioClip LetterSound;
	public GameObject tempCam;

	public GameObject crossHair;
	
void Start () {

	// Controls stay hidden until the coroutine finishes the reveal and turns them back on.
	playerControls.SetActive(false);

		// Every branch reads the text from the first child's changeLanguageText entry for
		// Constants.language, and only the enemy count differs; for example, sniper level 3 sets 3
		// enemies. If no branch matches, both Constants fields keep whatever values they already
		// had.
		if(Constants.Level == 1 && MenuScript.selectedScene == "sniper")
		{
			Constants.objectiveText = this.transform.GetChild(0).gameObject.GetComponent<changeLanguageText>().textInLanguage[Constants.language];
			Constants.totalNumberOfEnemies = 1;
		}
		if(Constants.Level == 2 && MenuScript.selectedScene == "sniper")
		{
			Constants.objectiveText = this.transform.GetChild(0).gameObject.GetComponent<changeLanguageText>().textInLanguage[Constants.language];
			Constants.totalNumberOfEnemies = 2;
		}
		if(Constants.Level == 3 && MenuScript.selectedScene == "sniper")
		{
			Constants.objectiveText = this.transform.GetChild(0).gameObject.GetComponent<changeLanguageText>().textInLanguage[Constants.language];
			Constants.totalNumberOfEnemies = 3;
		}
		if(Constants.Level == 4 && MenuScript.selectedScene == "sniper")
		{
			Constants.objectiveText = this.transform.GetChild(0).gameObject.GetComponent<changeLanguageText>().textInLanguage[Constants.language];
			Constants.totalNumberOfEnemies = 2;
		}
		if(Constants.Level == 5 && MenuScript.selectedScene == "sniper")
		{
			Constants.objectiveText = this.transform.GetChild(0).gameObject.GetComponent<changeLanguageText>().textInLanguage[Constants.language];
			Constants.totalNumberOfEnemies = 5;
		}



		// Assault enemy counts depend on story mode: non-story level 4 and story level 2 need 6,
		// and every other assault level needs 5.
		if(Constants.Level == 1 && MenuScript.selectedScene == "assault" && MenuScript.isStoryMode == false)
		{
			Constants.objectiveText = this.transform.GetChild(0).gameObject.GetComponent<changeLanguageText>().textInLanguage[Constants.language];
			Constants.totalNumberOfEnemies = 5;
		}
		if(Constants.Level == 2 && MenuScript.selectedScene == "assault" && MenuScript.isStoryMode == false)
		{
			Constants.objectiveText = this.transform.GetChild(0).gameObject.GetComponent<changeLanguageText>().textInLanguage[Constants.language];
			Constants.totalNumberOfEnemies = 5;
		}
		if(Constants.Level == 3 && MenuScript.selectedScene == "assault" && MenuScript.isStoryMode == false)
		{
			Constants.objectiveText = this.transform.GetChild(0).gameObject.GetComponent<changeLanguageText>().textInLanguage[Constants.language];
			Constants.totalNumberOfEnemies = 5;
		}
		if(Constants.Level == 4 && MenuScript.selectedScene == "assault" && MenuScript.isStoryMode == false)
		{
			Constants.objectiveText = this.transform.GetChild(0).gameObject.GetComponent<changeLanguageText>().textInLanguage[Constants.language];
			Constants.totalNumberOfEnemies = 6;
		}
		if(Constants.Level == 5 && MenuScript.selectedScene == "assault" && MenuScript.isStoryMode == false)
		{
			Constants.objectiveText = this.transform.GetChild(0).gameObject.GetComponent<changeLanguageText>().textInLanguage[Constants.language];
			Constants.totalNumberOfEnemies = 5;
		}




		if(Constants.Level == 1 && MenuScript.selectedScene == "assault" && MenuScript.isStoryMode == true)
		{
			Constants.objectiveText = this.transform.GetChild(0).gameObject.GetComponent<changeLanguageText>().textInLanguage[Constants.language];
			Constants.totalNumberOfEnemies = 5;
		}
		if(Constants.Level == 2 && MenuScript.selectedScene == "assault" && MenuScript.isStoryMode == true)
		{
			Constants.objectiveText = this.transform.GetChild(0).gameObject.GetComponent<changeLanguageText>().textInLanguage[Constants.language];
			Constants.totalNumberOfEnemies = 6;
		}
		if(Constants.Level == 3 && MenuScript.selectedScene == "assault" && MenuScript.isStoryMode == true)
		{
			Constants.objectiveText = this.transform.GetChild(0).gameObject.GetComponent<changeLanguageText>().textInLanguage[Constants.language];
			Constants.totalNumberOfEnemies = 5;
		}
		if(Constants.Level == 4 && MenuScript.selectedScene == "assault" && MenuScript.isStoryMode == true)
		{
			Constants.objectiveText = this.transform.GetChild(0).gameObject.GetComponent<changeLanguageText>().textInLanguage[Constants.language];
			Constants.totalNumberOfEnemies = 5;
		}
		if(Constants.Level == 5 && MenuScript.selectedScene == "assault" && MenuScript.isStoryMode == true)
		{
			Constants.objectiveText = this.transform.GetChild(0).gameObject.GetComponent<changeLanguageText>().textInLanguage[Constants.language];
			Constants.totalNumberOfEnemies = 5;
		}


		// Cleared so the coroutine builds the text up from empty.
		objectiveText.text = string.Empty;
		 StartCoroutine(waitForNext());



		 // Found by its clone name, so the crosshair must already exist when Start runs; it stays
		 // hidden until the reveal ends.
		 crossHair = GameObject.Find("Crosshair(Clone)");
		 crossHair.SetActive(false);

		
	}

	
	void Update () {
		
		
	}

IEnumerator waitForNext()
{
	// The length comes from Constants.objectiveText as set in Start; a 20-character objective
	// takes 20 × 0.13 = 2.6 seconds before the 2-second pause.
	for(int j=0; j<Constants.objectiveText.Length; j++)
	{
		yield return new WaitForSeconds(0.13f);
		// The wait comes before each letter, so the first character appears after 0.13 seconds.
		letter = string.Empty + Constants.objectiveText[i];
		
		
		i++;
		objectiveText.text = objectiveText.text + letter;

		// A sound plays only when the PlayerPrefs entry named by Constants.soundOn equals 1, and
		// it needs an AudioSource on this object.
		if(PlayerPrefs.GetInt(Constants.soundOn) == 1)
		{
		this.GetComponent<AudioSource>().PlayOneShot(LetterSound);
		}



	}

	yield return new WaitForSeconds(2);

	// Switches away from the intro camera; an object named GameController must exist.
	GameObject.Find("GameController").GetComponent<GameController>().tempCam.SetActive(false);

	playerControls.SetActive(true);
	// The crosshair line after this still runs, because deactivating the object only halts the
	// coroutine at its next yield, and none follows.
	this.gameObject.SetActive(false);

	crossHair.SetActive(true);
}


}
