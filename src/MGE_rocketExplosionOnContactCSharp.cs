/*
 * On collision, plays its sound, spawns a detached explosion at its pose, and removes itself after
 * one second.
 */
using UnityEngine;

public class MGE_rocketExplosionOnContactCSharp : MonoBehaviour {

	public GameObject Explosion_Prefab;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnCollisionEnter(Collision collision )
	{
		GetComponent<AudioSource>().Play ();
		GameObject ClonedExplosion_Prefab = Instantiate (Explosion_Prefab, transform.position, transform.rotation);

		ClonedExplosion_Prefab.transform.parent = null;

		// Dropping the Rigidbody halts physics at once, while the object itself lingers one more
		// second.
		Destroy (GetComponent<Rigidbody> ());
		Destroy (gameObject, 1f);

	}
}
