/*
 * Holds static state shared across scenes: match counters and flags, prices for the pending
 * purchase, and the string keys used with PlayerPrefs for settings, balances, owned weapons and
 * level progress. Start resets the match counters and flags whenever an object with this component
 * starts, while language, selections and prices keep their values.
 */
using UnityEngine;

public class Constants : MonoBehaviour {

	public static bool convertLanguage;
	public static int language;
	public static bool zoomedTest;
	public static bool zoomed;

	public static bool gamePause;
	public static bool gameFail;
	public static bool gameComplete;
	public static int killCounter;
	public static int selectedSniper;
	public static bool startFiring;
	public static string objectiveText;
	public static int totalNumberOfEnemies;
	public static int headShots;
	public static float leftTime;
	/// <summary>
	/// Written by the buyWeapons price setters and read by AssaultSelection.BuySniperGun as the
	/// price to charge in each currency.
	/// </summary>
	public static int buyCashAmount;
	public static int buyGemsAmount;
	public static int buyGoldAmount;

	/// <summary>
	/// Each string from here on names a PlayerPrefs entry; it is a key, not a stored value.
	/// </summary>
	public static string rateus = "rateus";
	public static string gameLoad = "gameLoad";
	public static string soundOn = "sound";
	public static string musicOn = "music";
	public static string soundValue = "soundValue";
	public static string musicValue = "musicValue";
	public static string totalGems = "totalGems";
	public static string totalCash = "totalCash";
	public static string totalCoins = "totalCoins";

	/// <summary>
	/// Rifle ownership keys; a stored 1 marks the rifle as owned.
	/// </summary>
	public static string rifleMP5 = "rifleMP5";
	public static string rifleAK47 = "rifleAK47";
	public static string rifleM4 = "rifleM4";
	public static string rifleMK17 = "rifleMK17";
	public static string rifleAS50 = "rifleAS50";
	/// <summary>
	/// Rifle code from 5 to 9, set by SelectSniper; 5 matches the selection made when the rifle
	/// screen starts.
	/// </summary>
	public static int selectedRifle = 5;

	public static string sniperAccuracyL96 = "sniperAccuracyL96";
	public static string sniperM14EBR = "sniperM14EBR";
	public static string sniperM107 = "sniperM107";
	public static string sniperM200 = "sniperM200";
	public static string sniperSR25 = "sniperSR25";

	public static string selectedMission = "selectedMission";
	public static int Level = 1;
	public static string lastCompleteLevelSniper = "lastCompleteLevelSniper";
	public static string lastCompleteLevelRifle = "lastCompleteLevelRifle";
	public static string lastCompleteLevelStory = "lastCompleteLevelStory";


	// Use this for initialization
	void Start () {

		gameFail = false;
		gameComplete = false;
		gamePause = false;
		killCounter = 0;
		totalNumberOfEnemies = 0;
		zoomed = false;
		headShots = 0;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
