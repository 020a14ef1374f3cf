/*
 * This item disappears on any trigger contact. Only contact with Personaje changes
 * Scores.barraMierda, which ends the game once it passes 1000.
 */
using UnityEngine;

public class WaterElements : MonoBehaviour {
	
	public WaterElement elemento;
	
	public enum WaterElement{
		Rollo,
		Mierda
	}

	void OnTriggerStay2D(Collider2D other){
		
		if(other.transform.tag == "Personaje"){
			if(elemento.Equals(WaterElement.Mierda)){
				Scores.barraMierda += 100;
			
			}else if(elemento.Equals(WaterElement.Rollo)){
				Scores.barraMierda -= 100;
			}
		}	
		
		Destroy(transform.gameObject);

	}
	
}
