/*
 * Builds the Menu and GamePlay scenes in code: Register files a builder under each scene name, and
 * Application.LoadLevel calls it after clearing the old scene. Menu wires the store's callbacks to
 * PurchaseHandler and makes the gem store, three five-level screens and the rifle and sniper
 * screens, then hands their objects to the handler. GamePlay makes the objective, helicopter,
 * rocket, flash and hit effect. Make and MakeButton hang each object under the parent given, so
 * Find reaches it by name only while its ancestors are active.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Sdkbox;

/// <summary>
/// Builds the objects, components and field values that the editor's Menu and GamePlay scenes hold.
/// Prices, texts and clip lengths are the start's own choice.
/// </summary>
public static class Scenes {

	public static void Register()
	{
		Application.levels["Menu"] = Menu;
		Application.levels["GamePlay"] = GamePlay;
	}

	static void Menu()
	{
		IAP iap = Make ("IAP").AddComponent<IAP> ();
		PurchaseHandler handler = Make ("PurchaseHandler").AddComponent<PurchaseHandler> ();
		// Each handler is bound to this PurchaseHandler now, so the store reports purchases,
		// restores and failures straight to it.
		iap.onSuccess = handler.onSuccess;
		iap.onFailure = handler.onFailure;
		iap.onRestored = handler.onRestored;
		iap.onRestoreComplete = handler.onRestoreComplete;
		iap.onProductRequestFailure = handler.onProductRequestFailure;

		MenuScript menu = Make ("Canvas").AddComponent<MenuScript> ();
		menu.consumeableStore = Make ("ConsumeableStore", menu.gameObject);
		// The store starts inactive, so Find sees none of its product buttons until Store is
		// pressed.
		menu.consumeableStore.SetActive (false);
		foreach (string item in new[] { "fistfultopaz", "handfultopaz", "stacktopaz", "sacktopaz", "vaulttopaz", "unlocklevels", "unlockassault", "unlocksnipers" })
			MakeButton (item, menu.consumeableStore, () => handler.Purchase (item));
		MakeButton ("Restore", menu.consumeableStore, handler.Restore);
		MakeButton ("Refresh", menu.consumeableStore, handler.Refresh);
		MakeButton ("Store", menu.gameObject, menu.ConsumeableStoreButtonPress);

		handler.levelsLockScriptGameObject = Levels ("RifleLevels", "Rifle", Constants.lastCompleteLevelRifle, "assault", false);
		handler.levelsLock1ScriptGameObject = Levels ("SniperLevels", "Sniper", Constants.lastCompleteLevelSniper, "sniper", false);
		handler.levelsLock2ScriptGameObject = Levels ("StoryLevels", "Story", Constants.lastCompleteLevelStory, "assault", true);
		handler.assaultLockScriptGameObject = Rifles ();
		handler.sniperLockScriptGameObject = Snipers ();
	}

	static GameObject Levels(string name, string buttonName, string key, string sceneName, bool storyMode)
	{
		LevelsLockUnLock levels = Make (name).AddComponent<LevelsLockUnLock> ();
		levels.lastCompleteLevelKey = key;
		levels.sceneName = sceneName;
		levels.storyMode = storyMode;
		levels.levelButtons = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			int level = i + 1;
			// Level is copied on each pass, so each button selects its own number from 1 to 5
			// rather than the loop's last value.
			levels.levelButtons[i] = MakeButton (buttonName + " " + level, levels.gameObject, () => levels.SelectLevel (level));
			// Made right after the button, so it is child 0, the locked view that LevelsLockUnLock
			// switches.
			Make ("Locked", levels.levelButtons[i]);
		}
		return levels.gameObject;
	}

	static GameObject Rifles()
	{
		AssaultSelection assault = Make ("AssaultSelection").AddComponent<AssaultSelection> ();
		// Cash, gold and gems prices of M4, AK47, MP5, MK17 and AS50; a price of 0 hides that option.
		int[,] prices = { { 500, 0, 10 }, { 1000, 200, 20 }, { 1500, 300, 0 }, { 2000, 400, 40 }, { 3000, 600, 60 } };
		assault.selectionText = new Text[5];
		// The buy action of weapon i, for example AK47, first names the gun ("rifleAK47") and then
		// passes the three prices from row i: 1000, 200 and 20.
		assault.assaultButtons = Weapons (assault.gameObject, new[] { "M4", "AK47", "MP5", "MK17", "AS50" }, (i, rifle) => () => {
			assault.BuySniper ("rifle" + rifle);
			assault.buyWeaponsCash (prices[i, 0]);
			assault.buyWeaponsGold (prices[i, 1]);
			assault.buyWeaponsGems (prices[i, 2]);
		});
		for (int i = 0; i < 5; i++)
		{
			int index = i;
			// Child 1 is the Select object made by Weapons. Clicking it selects slot 5 + i, so M4
			// is 5 and MP5 is 7, and its Text holds that rifle's selection label.
			GameObject select = assault.assaultButtons[i].transform.GetChild (1).gameObject;
			select.AddComponent<Button> ().onClick = () => assault.SelectSniper (5 + index);
			assault.selectionText[i] = select.AddComponent<Text> ();
		}

		assault.buyTextPopup = Make ("BuyPopup", assault.gameObject);
		assault.buyTextPopup.AddComponent<Animation> ().AddClip ("BuyPopupAnim", 0.5f);
		// Each option nests popup, option, a button paying in that currency and its price text, as
		// in BuyPopup/CashOption/Cash/CashText.
		assault.cashText = Make ("CashText", MakeButton ("Cash", Make ("CashOption", assault.buyTextPopup), () => assault.BuySniperGun ("cash"))).AddComponent<Text> ();
		assault.goldText = Make ("GoldText", MakeButton ("Gold", Make ("GoldOption", assault.buyTextPopup), () => assault.BuySniperGun ("gold"))).AddComponent<Text> ();
		assault.gemsText = Make ("GemsText", MakeButton ("Gems", Make ("GemsOption", assault.buyTextPopup), () => assault.BuySniperGun ("gems"))).AddComponent<Text> ();
		MakeButton ("Close", assault.buyTextPopup, assault.ClosePressed);
		MakeButton ("Play", assault.gameObject, assault.Play);
		return assault.gameObject;
	}

	static GameObject Snipers()
	{
		SniperSelection selection = Make ("SniperSelection").AddComponent<SniperSelection> ();
		// The buy logic and its sound source live on the selection object itself.
		BuyWeapons buy = selection.gameObject.AddComponent<BuyWeapons> ();
		buy.soundAS = selection.gameObject.AddComponent<AudioSource> ();
		buy.buttonSound = new AudioClip ("ButtonClick");
		// Cash, gold and gems prices of L96, M14EBR, M107, M200 and SR25.
		int[,] prices = { { 800, 100, 0 }, { 1200, 250, 25 }, { 1800, 0, 35 }, { 2500, 450, 50 }, { 3500, 700, 80 } };
		// Unlike the rifle actions, a sniper's buy action sets only the three prices and names no
		// gun.
		selection.sniperButtons = Weapons (selection.gameObject, new[] { "L96", "M14EBR", "M107", "M200", "SR25" }, (i, sniper) => () => {
			buy.buyWeaponsCash (prices[i, 0]);
			buy.buyWeaponsGold (prices[i, 1]);
			buy.buyWeaponsGems (prices[i, 2]);
		});

		buy.buyTextPopup = Make ("SniperBuyPopup", selection.gameObject);
		buy.buyTextPopup.AddComponent<Animation> ().AddClip ("SniperBuyPopupAnim", 0.5f);
		// The sniper popup gets option objects and price texts only, with no pay or close button
		// under them.
		buy.cashText = Make ("SniperCashText", Make ("SniperCashOption", buy.buyTextPopup)).AddComponent<Text> ();
		buy.goldText = Make ("SniperGoldText", Make ("SniperGoldOption", buy.buyTextPopup)).AddComponent<Text> ();
		buy.gemsText = Make ("SniperGemsText", Make ("SniperGemsOption", buy.buyTextPopup)).AddComponent<Text> ();
		return selection.gameObject;
	}

	/// <summary>
	/// A button a weapon: child 0 "<name> Buy" calls the weapon's buy action, then "<name> Select"
	/// and "<name> Owned".
	/// </summary>
	static GameObject[] Weapons(GameObject parent, string[] names, Func<int, string, Action> buy)
	{
		GameObject[] buttons = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			// Children keep the order in which they are made, so Buy, Select and Owned are
			// children 0, 1 and 2. These are the indices that the selection scripts and the rifle
			// loop above read.
			buttons[i] = Make (names[i], parent);
			MakeButton (names[i] + " Buy", buttons[i], buy (i, names[i]));
			Make (names[i] + " Select", buttons[i]);
			Make (names[i] + " Owned", buttons[i]);
		}
		return buttons;
	}

	static void GamePlay()
	{
		Make ("Constants").AddComponent<Constants> ();
		GameController controller = Make ("GameController").AddComponent<GameController> ();
		controller.tempCam = Make ("TempCam");
		GameObject playerControls = Make ("PlayerControls");
		// The crosshair exists in the scene only as the clone named Crosshair(Clone).
		UnityEngine.Object.Instantiate (Prefab ("Crosshair"), new Vector3 (), new Quaternion ());

		ShowObjectives objectives = Make ("Objectives").AddComponent<ShowObjectives> ();
		objectives.gameObject.AddComponent<AudioSource> ();
		objectives.playerControls = playerControls;
		objectives.tempCam = controller.tempCam;
		objectives.LetterSound = new AudioClip ("Letter");
		// English is at index 0 and German at index 1.
		Make ("ObjectiveTexts", objectives.gameObject).AddComponent<changeLanguageText> ().textInLanguage = new[] { "Destroy the enemy helicopter", "Zerstoere den feindlichen Hubschrauber" };
		objectives.objectiveText = Make ("ObjectiveText", objectives.gameObject).AddComponent<Text> ();

		GameObject helicopter = Make ("Helicopter");
		helicopter.AddComponent<DestroyHelli> ();
		Make ("Body", helicopter);
		Make ("Explosion", helicopter).SetActive (false);
		Make ("Fire", helicopter).SetActive (false);

		GameObject rocket = Make ("Rocket");
		// Kept out of the scene by Prefab, so only its copies, named RocketExplosion(Clone), can
		// be found.
		rocket.AddComponent<MGE_rocketExplosionOnContactCSharp> ().Explosion_Prefab = Prefab ("RocketExplosion");
		rocket.AddComponent<AudioSource> ().clip = new AudioClip ("RocketHit");
		rocket.AddComponent<Rigidbody> ();

		Light flash = Make ("Flash").AddComponent<Light> ();
		flash.intensity = 1f;
		flash.gameObject.AddComponent<csLightControl> ()._lihgt = flash;

		Make ("HitEffect").AddComponent<DestroyEffect> ();
	}

	static GameObject Make(string name, GameObject parent = null)
	{
		GameObject obj = new GameObject (name);
		if (parent != null)
			obj.transform.parent = parent.transform;
		return obj;
	}

	static GameObject MakeButton(string name, GameObject parent, Action onClick)
	{
		GameObject obj = Make (name, parent);
		obj.AddComponent<Button> ().onClick = onClick;
		return obj;
	}

	/// <summary>
	/// A prefab is kept out of the scene; Instantiate puts copies in.
	/// </summary>
	static GameObject Prefab(string name)
	{
		GameObject obj = new GameObject (name);
		// Once it is off the root list, Scene() never reaches it, so Find cannot see it and no
		// frame runs its components.
		Application.roots.Remove (obj);
		return obj;
	}
}
