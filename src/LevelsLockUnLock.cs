using UnityEngine;
using System.Collections;

/// <summary>
/// Level screen of one mode. Child 0 of each level button is its locked view; level n is open
/// while n - 1 is not greater than the mode's saved last complete level.
/// </summary>
public class LevelsLockUnLock : MonoBehaviour {

	public GameObject[] levelButtons;
	public string lastCompleteLevelKey;
	public string sceneName;
	public bool storyMode;

	// Use this for initialization
	void Start () {

		StartCoroutine (waitForLoad ());
	}

	public IEnumerator waitForLoad()
	{
		yield return null;
		for(int i=0;i<levelButtons.Length;i++)
		{
			levelButtons[i].transform.GetChild(0).transform.gameObject.SetActive(i > PlayerPrefs.GetInt(lastCompleteLevelKey));
		}
	}

	/// <summary>
	/// A locked level changes nothing.
	/// </summary>
	public void SelectLevel(int level)
	{
		if (level - 1 > PlayerPrefs.GetInt (lastCompleteLevelKey))
			return;
		Constants.Level = level;
		MenuScript.selectedScene = sceneName;
		MenuScript.isStoryMode = storyMode;
	}
}
