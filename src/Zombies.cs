/*
 * Loads the GameOver scene when this object touches anything tagged Muertos.
 */
using UnityEngine;

public class Zombies : MonoBehaviour {

	void OnTriggerStay2D(Collider2D other){
		
		if(other.transform.tag == "Muertos")
			Application.LoadLevel("GameOver");
}
}
