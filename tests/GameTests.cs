/*
 * Checks menu and gameplay behaviour end to end. The constructor resets saved values, paid items
 * and the statics, then loads Menu. Each test sends Program.Command lines through Run, which
 * captures console output, and then asserts on active objects, PlayerPrefs and statics. Time moves
 * only through "wait" commands at 0.02 s a frame, so a one-frame wait lets Start run before the
 * first click.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads the start's own scenes and drives them with the start's own commands.
/// </summary>
public class GameTests {

	static readonly string[] rifles = { "M4", "AK47", "MP5", "MK17", "AS50" };
	// The statics of Constants and MenuScript as the game starts them, read before any test runs.
	static readonly FieldInfo[] statics = typeof(Constants).GetFields (BindingFlags.Public | BindingFlags.Static).Concat (typeof(MenuScript).GetFields (BindingFlags.Public | BindingFlags.Static)).ToArray ();
	static readonly object[] firstValues = statics.Select (f => f.GetValue (null)).ToArray ();

	public GameTests()
	{
		// As the game starts: empty PlayerPrefs, the statics' first values and nothing paid.
		PlayerPrefs.DeleteAll ();
		Sdkbox.IAP.paidItems.Clear ();
		// Static fields outlive each test instance, so this step undoes a value an earlier test
		// set, such as Constants.language = 1.
		for (int i = 0; i < statics.Length; i++)
			statics[i].SetValue (null, firstValues[i]);
		Scenes.Register ();
		Application.LoadLevel ("Menu");
	}

	static string Run(params string[] commands)
	{
		StringWriter output = new StringWriter ();
		TextWriter console = Console.Out;
		Console.SetOut (output);
		// Commands run without Main's catch, so a failing command fails the test; finally puts the
		// real console back either way.
		try {
			foreach (string command in commands)
				Program.Command (command);
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	static GameObject Child(string name, int index)
	{
		return GameObject.Find (name).transform.GetChild (index).gameObject;
	}

	static bool Locked(string button)
	{
		return Child (button, 0).activeSelf;
	}

	static string Text(string name)
	{
		return GameObject.Find (name).GetComponent<Text> ().text;
	}

	static string[] Labels()
	{
		return rifles.Select (r => Child (r, 1).GetComponent<Text> ().text).ToArray ();
	}

	static AnimationState Popup()
	{
		return GameObject.Find ("BuyPopup").GetComponent<Animation> ()["BuyPopupAnim"];
	}

	[Fact]
	public void RifleScreenOpensLockedAndUnlocksOwnedRiflesAfterThreeSeconds()
	{
		PlayerPrefs.SetInt (Constants.rifleAK47, 1);
		// The unlock routine starts in this run's first frame and waits three seconds. The first
		// 145 frames stop short of it, and 10 more pass it.
		Run ("wait 2.9");
		Assert.All (rifles, r => Assert.True (Locked (r)));
		// With the statics at their first values, M4's slot is the selected one.
		Assert.Equal (new[] { "SELECTED", "SELECT", "SELECT", "SELECT", "SELECT" }, Labels ());
		Run ("wait 0.2");
		Assert.False (Locked ("AK47"));
		Assert.True (Child ("AK47", 2).activeSelf);
		Assert.True (Locked ("M4"));
	}

	[Fact]
	public void SelectingARifleMarksItsSlotAndStoresIt()
	{
		// One frame lets Start run. Slot 7 is index 7 − 5 = 2, the MP5, which is why the third
		// label changes.
		Run ("wait 0.02", "send AssaultSelection SelectSniper 7");
		Assert.Equal (7, Constants.selectedRifle);
		Assert.Equal (new[] { "SELECT", "SELECT", "SELECTED", "SELECT", "SELECT" }, Labels ());
	}

	[Fact]
	public void BuyShowsThePricesHidesAZeroPriceAndCloseRewindsThePopup()
	{
		// M4's prices are 500, 0 and 10. The zero gold price leaves no GoldOption to find, and 0.1
		// s of forward play moves the clip past its start.
		Run ("wait 0.02", "click M4 Buy", "wait 0.1");
		Assert.Equal ("500", Text ("CashText"));
		Assert.Equal ("10", Text ("GemsText"));
		Assert.Null (GameObject.Find ("GoldOption"));
		Assert.Equal (1f, Popup ().speed);
		Assert.True (Popup ().time > 0f);
		// Close reverses the clip (speed −1), so one frame moves its time back below its length.
		Run ("click Close", "wait 0.02");
		Assert.Equal (-1f, Popup ().speed);
		Assert.True (Popup ().time < Popup ().length);
		Run ("click AK47 Buy");
		Assert.NotNull (GameObject.Find ("GoldOption"));
	}

	[Fact]
	public void BuyingARifleWithGemsOwnsItOrOpensTheStoreWhenShort()
	{
		PlayerPrefs.SetInt (Constants.totalGems, 30);
		// AK47 costs 20 gems: 30 − 20 leaves 10, the rifle is owned and unlocked at once, and the
		// gem store stays closed.
		Run ("wait 0.02", "click AK47 Buy", "click Gems");
		Assert.Equal (1, PlayerPrefs.GetInt (Constants.rifleAK47));
		Assert.False (Locked ("AK47"));
		Assert.Equal (10, PlayerPrefs.GetInt (Constants.totalGems));
		Assert.Null (GameObject.Find ("ConsumeableStore"));

		// MK17 costs 40 gems, more than the 10 left, so nothing is spent and the gem store opens
		// instead.
		Run ("click MK17 Buy", "click Gems");
		Assert.Equal (0, PlayerPrefs.GetInt (Constants.rifleMK17));
		Assert.True (Locked ("MK17"));
		Assert.Equal (10, PlayerPrefs.GetInt (Constants.totalGems));
		Assert.NotNull (GameObject.Find ("ConsumeableStore"));
	}

	[Fact]
	public void PlayLoadsGamePlay()
	{
		Run ("click Play");
		Assert.Equal ("GamePlay", Application.loadedLevelName);
		Assert.NotNull (GameObject.Find ("Objectives"));
		Assert.Null (GameObject.Find ("AssaultSelection"));
	}

	[Fact]
	public void SniperPopupShowsPricesAndClicksOnlyWithSoundOn()
	{
		// soundOn is unset, so GetInt gives 0 and no click sound is written.
		Assert.DoesNotContain ("ButtonClick", Run ("click M14EBR Buy"));
		Assert.Equal ("1200", Text ("SniperCashText"));
		Assert.Equal ("SniperBuyPopupAnim", GameObject.Find ("SniperBuyPopup").GetComponent<Animation> ().lastPlayed.name);
		PlayerPrefs.SetInt (Constants.soundOn, 1);
		Assert.Contains ("sound ButtonClick", Run ("click M107 Buy"));
		// M107's prices are 1800, 0 and 35, so the gold text reads 0, the gold option is hidden
		// and the cash amount is 1800.
		Assert.Equal ("0", GameObject.Find ("SniperSelection").GetComponent<BuyWeapons> ().goldText.text);
		Assert.Null (GameObject.Find ("SniperGoldOption"));
		Assert.Equal (1800, Constants.buyCashAmount);
		Run ("click M14EBR Buy");
		Assert.NotNull (GameObject.Find ("SniperGoldOption"));
	}

	[Fact]
	public void InAppPurchasesGrantOnlyWhatIsPaidAndRestoreGrantsItAgain()
	{
		string[] products = { "fistfultopaz", "handfultopaz", "stacktopaz", "sacktopaz", "vaulttopaz", "unlocklevels", "unlockassault", "unlocksnipers" };
		// The Store click activates the gem store so its buttons can be found. Each purchase is
		// refused because nothing is paid, and 3.1 s lets the three-second unlock checks run.
		Run (new[] { "wait 0.02", "click Store" }.Concat (products.Select (p => "click " + p)).Append ("wait 3.1").ToArray ());
		Assert.Equal (0, PlayerPrefs.GetInt (Constants.totalGems));
		Assert.True (Locked ("Rifle 2"));
		Assert.True (Locked ("AS50"));

		Sdkbox.IAP.paidItems.AddRange (products);
		Run (products.Select (p => "click " + p).Append ("wait 3.1").ToArray ());
		Assert.Equal (2540, PlayerPrefs.GetInt (Constants.totalGems));
		Assert.All (new[] { "Rifle 5", "Sniper 5", "Story 5" }, l => Assert.False (Locked (l)));
		Assert.All (rifles, r => Assert.False (Locked (r)));
		Assert.All (new[] { "L96", "M14EBR", "M107", "M200", "SR25" }, s => Assert.False (Locked (s)));

		PlayerPrefs.DeleteAll ();
		// With every saved value wiped, Restore replays each paid item through onRestored. The
		// test expects the same 2540 gems and the unlocks back.
		Run ("click Restore");
		Assert.Equal (2540, PlayerPrefs.GetInt (Constants.totalGems));
		Assert.Equal (6, PlayerPrefs.GetInt (Constants.lastCompleteLevelStory));
		Assert.Equal (1, PlayerPrefs.GetInt (Constants.sniperSR25));
	}

	[Fact]
	public void LevelScreensOpenUpToTheLevelAfterTheLastCompleteOne()
	{
		PlayerPrefs.SetInt (Constants.lastCompleteLevelSniper, 2);
		// Two frames are needed: waitForLoad yields once in Start's frame and runs its loop the
		// frame after. Level n stays locked while n − 1 > 2, so Sniper 4 and 5 stay locked.
		Run ("wait 0.04");
		Assert.Equal (new[] { false, false, false, true, true }, Enumerable.Range (1, 5).Select (l => Locked ("Sniper " + l)));
		Assert.True (Locked ("Rifle 2"));

		Run ("click Story 1");
		Assert.Equal ("assault", MenuScript.selectedScene);
		Assert.True (MenuScript.isStoryMode);
		Run ("click Sniper 3");
		Assert.Equal (3, Constants.Level);
		Assert.Equal ("sniper", MenuScript.selectedScene);
		Assert.False (MenuScript.isStoryMode);
		// Both levels are locked (1 > 0 and 3 > 2), so SelectLevel returns early and the choices
		// made by Sniper 3 remain.
		Run ("click Rifle 2", "click Sniper 4");
		Assert.Equal (3, Constants.Level);
		Assert.Equal ("sniper", MenuScript.selectedScene);
	}

	[Fact]
	public void SniperScreenUnlocksOwnedSnipersAfterThreeSeconds()
	{
		PlayerPrefs.SetInt (Constants.sniperM200, 1);
		Run ("wait 2.9");
		Assert.True (Locked ("M200"));
		Run ("wait 0.2");
		Assert.False (Locked ("M200"));
		Assert.True (Child ("M200", 1).activeSelf);
		Assert.True (Locked ("M107"));
	}

	[Fact]
	public void ObjectiveIsTypedLetterByLetterThenPlayBegins()
	{
		PlayerPrefs.SetInt (Constants.lastCompleteLevelRifle, 3);
		PlayerPrefs.SetInt (Constants.soundOn, 1);
		// A saved rifle level of 3 opens Rifle 4 (4 − 1 ≤ 3), and Play then loads GamePlay.
		Run ("wait 0.02", "click Rifle 4", "click Play");
		string typing = Run ("wait 0.5");
		Assert.Equal ("Des", Text ("ObjectiveText"));
		// Each typed letter writes one "sound Letter" line, so splitting on it gives one more
		// piece than letters typed: three after 0.5 s.
		Assert.Equal (3, typing.Split ("sound Letter").Length - 1);
		Assert.Equal (6, Constants.totalNumberOfEnemies);
		Assert.Null (GameObject.Find ("PlayerControls"));
		Assert.Null (GameObject.Find ("Crosshair(Clone)"));

		// After 6.2 s in all, the temporary camera and objectives are gone and the controls and
		// crosshair are active.
		Run ("wait 5.7");
		Assert.Null (GameObject.Find ("TempCam"));
		Assert.Null (GameObject.Find ("Objectives"));
		Assert.NotNull (GameObject.Find ("PlayerControls"));
		Assert.NotNull (GameObject.Find ("Crosshair(Clone)"));
	}

	[Fact]
	public void GamePlayResetsThePerMatchValues()
	{
		Constants.killCounter = 4;
		Constants.headShots = 2;
		Constants.gameFail = true;
		Constants.gameComplete = true;
		Run ("click Play", "wait 0.02");
		Assert.Equal (0, Constants.killCounter);
		Assert.Equal (0, Constants.headShots);
		Assert.False (Constants.gameFail);
		Assert.False (Constants.gameComplete);
	}

	[Fact]
	public void DestroyedHelicopterCountsAKillExplodesAndIsGoneAfterThreeSeconds()
	{
		Application.LoadLevel ("GamePlay");
		// The removal falls three seconds after DestroyH, between the 2.9 s and 3.1 s checks.
		// Until then the Explosion and Fire children, made inactive, stay active.
		Run ("wait 0.02", "send Helicopter DestroyH", "wait 2.9");
		Assert.Equal (1, Constants.killCounter);
		Assert.NotNull (GameObject.Find ("Explosion"));
		Assert.NotNull (GameObject.Find ("Fire"));
		Run ("wait 0.2");
		Assert.Null (GameObject.Find ("Helicopter"));
	}

	[Fact]
	public void RocketHitExplodesDropsItsRigidbodyAndIsGoneAfterASecond()
	{
		Application.LoadLevel ("GamePlay");
		Assert.Contains ("sound RocketHit", Run ("wait 0.02", "hit Rocket"));
		Assert.NotNull (GameObject.Find ("RocketExplosion(Clone)"));
		// At 0.9 s the Rigidbody is gone but the rocket remains; by 1.1 s the rocket is gone too.
		Run ("wait 0.9");
		Assert.Null (GameObject.Find ("Rocket").GetComponent<Rigidbody> ());
		Run ("wait 0.2");
		Assert.Null (GameObject.Find ("Rocket"));
	}

	[Fact]
	public void OnlyTheEffectKeysRemoveTheHitEffect()
	{
		Application.LoadLevel ("GamePlay");
		// A press reads as down in the next frame only, so A is spent long before 0.1 s ends; one
		// frame after Z is enough for the effect to go.
		Run ("key A", "wait 0.1");
		Assert.NotNull (GameObject.Find ("HitEffect"));
		Run ("key Z", "wait 0.02");
		Assert.Null (GameObject.Find ("HitEffect"));
	}

	[Fact]
	public void FlashKeepsItsIntensityForHalfASecondThenFadesToZero()
	{
		Application.LoadLevel ("GamePlay");
		Light flash = GameObject.Find ("Flash").GetComponent<Light> ();
		// 0.48 s is 24 frames, still within the steady half second. The intensity is about half at
		// 0.98 s and 0 at 1.98 s.
		Run ("wait 0.48");
		Assert.Equal (1f, flash.intensity);
		Run ("wait 0.5");
		Assert.InRange (flash.intensity, 0.4f, 0.6f);
		Run ("wait 1");
		Assert.Equal (0f, flash.intensity);
	}

	[Fact]
	public void PurchaseRulesOnLanguageNamesAndGold()
	{
		// Another language leaves the labels but still stores the rifle.
		Run ("wait 0.02");
		// Slot 9 is index 9 − 5 = 4, the AS50, yet label 0 keeps SELECTED.
		Constants.language = 1;
		Run ("send AssaultSelection SelectSniper 9");
		Assert.Equal (9, Constants.selectedRifle);
		Assert.Equal ("SELECTED", Labels ()[0]);

		// An unknown gun or currency buys nothing.
		PlayerPrefs.SetInt (Constants.totalGems, 100);
		// The Buy click names rifleMP5 and the later message names rifleXM8, so the gems payment
		// comes after an unknown name. The test expects nothing spent and nothing owned.
		Run ("click MP5 Buy", "send AssaultSelection BuySniperGun diamonds", "send AssaultSelection BuySniper rifleXM8", "send AssaultSelection BuySniperGun gems");
		Assert.Equal (100, PlayerPrefs.GetInt (Constants.totalGems));
		Assert.Equal (0, PlayerPrefs.GetInt (Constants.rifleMP5));

		// Gold spends from totalCoins.
		PlayerPrefs.SetInt (Constants.totalCoins, 500);
		// AK47's gold price is 200, so 500 coins fall to 300.
		Run ("click AK47 Buy", "click Gold");
		Assert.Equal (1, PlayerPrefs.GetInt (Constants.rifleAK47));
		Assert.Equal (300, PlayerPrefs.GetInt (Constants.totalCoins));
	}
}
