using UnityEngine;

public class changeLanguageText : MonoBehaviour {

	// One text per language index, Constants.language.
	public string[] textInLanguage;
}
