/*
 * Acts as a projectile: touching a Zombie destroys both, and touching FueraPantalla destroys only
 * this object.
 */
using UnityEngine;


public class BeerElement : MonoBehaviour {
	

	void OnTriggerStay2D(Collider2D other){
		
		if(other.transform.tag == "Zombie" || other.transform.tag=="FueraPantalla") {
			if(other.transform.tag == "Zombie"){
				Destroy(other.transform.gameObject);
				
			}
			Destroy(transform.gameObject);

		}
	}
	
}
