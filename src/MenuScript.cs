using UnityEngine;

/// <summary>
/// Menu controller: holds the mode of the next match and opens the consumable (gem) store.
/// </summary>
public class MenuScript : MonoBehaviour {

	// Scene name of the chosen mode; story play is "assault" with isStoryMode set.
	public static string selectedScene = "sniper";
	public static bool isStoryMode;

	public GameObject consumeableStore;

	public void ConsumeableStoreButtonPress()
	{
		consumeableStore.SetActive (true);
	}
}
