/*
 * Every duration seconds, switches this object's light to a random colour that differs from the
 * current one.
 */
using UnityEngine;

public class DiscoLight : MonoBehaviour {

	public float duration;
 
	private float timer;
	
	// Use this for initialization
	void Start () {
		timer = duration;
		
	}
	
	// Update is called once per frame
	void Update () {
	  timer -= Time.deltaTime;
	    if ( timer <= 0 ) {
	        Color currentColor = light.color;
	        // Redrawing until the colour differs makes each period bring a visible change.
	        while(light.color == currentColor)
	            light.color = ObtenerColor();
	        timer = duration;
	    }
	}
    public Color ObtenerColor()
	{
    		// Range(0, 8) returns 0 to 7, so both 6 and 7 fall through to white. That gives white
    		// twice the chance of any other colour.
    		int num = Random.Range(0, 8);
      
    		switch(num) {
					case (0):
						return Color.red;
					case (1):
						return Color.yellow;
					case (2):
						return Color.blue;
					case (3):
						return Color.green;
					case (4):
						return Color.cyan;
					case (5):
						return Color.magenta;
						default:
						return Color.white;
			}
	}

}
