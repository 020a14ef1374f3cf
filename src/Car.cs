/*
 * Pulses a light and spawns line objects at one fixed point. The timer ramps up and down between 0
 * and 0.5 seconds, and the light intensity follows it at timer × 6, so from 0 to 3.
 */
using UnityEngine;

public class Car : MonoBehaviour {
	
	public float ancho;
	public float alto;
	
	public Light luz;
	public GameObject linea;
	
	private float timer;
	private bool incrementar;
	
	// Use this for initialization
	void Start () {
		
		timer = 0;
		incrementar = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(incrementar)
			timer += Time.deltaTime;
		else
	  		timer -= Time.deltaTime;
		
		luz.intensity = timer*6;
		
		// A line spawns at each turnaround, so roughly one every half second.
		if ( timer <= 0 ) {
	    		Generar(linea); 
	        	incrementar = true;
    		}else if(timer >=0.5){
			Generar(linea);
			incrementar = false;
		}
	}
	
	private void Generar(GameObject objeto)
	{
	    Instantiate(objeto, new Vector2(ancho, alto), Quaternion.identity);
	}
}
