using UnityEngine;

public class Disco : MonoBehaviour {
	
	public float ancho;
	public float alto;
	
	public GameObject zombie;
	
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
	    // One zombie per second, starting on the first frame since timer starts at zero.
	    if ( timer <= 0 ) {
	        Generar(zombie); 
	        timer = startTime;
	    }
	}
	
	private void Generar(GameObject objeto)
	{
	    // Spawns at fixed x ancho with a random y within plus or minus alto.
	    float posIni = Random.Range(-alto, alto);
	    Instantiate(objeto, new Vector2(ancho, posIni), Quaternion.identity);
	}
}
