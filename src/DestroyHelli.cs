using UnityEngine;

/// <summary>
/// A helicopter that counts as one kill when destroyed.
/// </summary>
public class DestroyHelli : MonoBehaviour {
	public bool helliDestroy;
	public int helliLife = 3;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Each call adds a kill, so calling it more than once in the three seconds before removal
	/// counts extra kills. Children 1 and 2 are the explosion effects.
	/// </summary>
	public void DestroyH()
	{

		Constants.killCounter++;
		transform.GetChild(1).gameObject.SetActive(true);
		transform.GetChild(2).gameObject.SetActive(true);
		Destroy (gameObject,3.0f);
	}
}
