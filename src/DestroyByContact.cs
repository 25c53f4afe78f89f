/*
 * Ends the round when the hero touches an object tagged Boundary or Enemy while power.OnShield is
 * false, or when it is no longer visible to any camera. DestroyHero clears the GameController
 * flags, spawns the explosion, hides the mesh, disables the collider and plays the sound.
 */
using UnityEngine;

public class DestroyByContact : MonoBehaviour {

	public GameObject explosion;
	public GameObject playerExplosion;
	MeshRenderer hero;
	public PowerUpController power;

	// Use this for initialization
	void Start () {

		hero = gameObject.GetComponentInChildren<MeshRenderer>();
	}
	
	void OnCollisionStay (Collision other) {
		if(other.gameObject.tag == "Boundary" || other.gameObject.tag == "Enemy"){
			if(!power.OnShield){
				DestroyHero();
			}
		}
	}



	void OnBecameInvisible() {
		DestroyHero();
	}

	void DestroyHero(){

		GameController.instance.GameOver = true;
		GameController.instance.StartGame = false;
		GameController.instance.GoCountDown = false;
		Instantiate (explosion, transform.position, transform.rotation);
		hero.enabled = false;
		// Without this, OnCollisionStay would keep firing on every physics step and run
		// DestroyHero again.
		gameObject.GetComponentInChildren<Collider>().enabled = false;
		audio.Play ();
	}
}
