using UnityEngine;

public class Bathroom : MonoBehaviour {
	
	public float ancho;
	public float alto;
	
	public GameObject papel;
	public GameObject mierda;
	
	private float startTime;
	private float timer; // El timer lo gestionaremos manualmente a través del método Update
	
	
	// Use this for initialization
	void Start () {
		startTime = 1;
		timer = 0;
	}
	
	// Update is called once per frame
	void Update () {
	  	timer -= Time.deltaTime;
		if ( timer <= 0 ) {
			
			// Range(0,100) gives 0 to 99, so 51 of 100 rolls pick papel and 49 pick mierda.
			int n = Random.Range(0,100);
			
	    		if(n <= 50)
	        		Generar(papel); 
			else
				Generar(mierda); 
			
	        	// One spawn per second; the first comes on the first frame because timer starts at
	        	// zero.
	        	timer = startTime;
    		}
	}
	
	private void Generar(GameObject objeto)
	{
	    // Spawns at a random x within plus or minus ancho, at fixed height alto.
	    float posIni = Random.Range(-ancho, ancho);
	    Instantiate(objeto, new Vector2(posIni, alto), Quaternion.identity);
	}

}
