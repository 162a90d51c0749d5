using UnityEngine;

public class GameController : MonoBehaviour {

	// The camera shown while the objective is typed.
	public GameObject tempCam;
}
