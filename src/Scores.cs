using UnityEngine;

public class Scores : MonoBehaviour {


	public static float barraMierda;
	Texture2D fondo;

	// Use this for initialization
	void Start () {
	
		barraMierda = 0.0f;
		fondo = MakeTex(2, 2,  new Color( 0.36f, 0.30f, 0.001f));
	}
	
	// Update is called once per frame
	void Update () {
	
		// Rises 40 per second, reaching 1000 and game over after 25 seconds if nothing reduces it.
		barraMierda += 40*Time.deltaTime;
		
		if(barraMierda > 1000)
			Application.LoadLevel("GameOver");
	}

	void OnGUI()
	{	
		GUIStyle style = new GUIStyle(GUI.skin.box);
		// The texture is built once, in Start, as OnGUI can run several times per frame.
		style.normal.background = fondo;

		// Bar width is barraMierda divided by 1000 of the screen, so 500 fills half.
		Rect rectStyle = new Rect(1.0f, Screen.height*0.06f, Screen.width*(barraMierda / 1000),Screen.height*0.05f);
		GUI.Box(rectStyle, "Crap bar",style);
	}
	
	private Texture2D MakeTex( int width, int height, Color col ){
    		Color[] pix = new Color[width*height];
    		for(int i = 0; i < pix.Length; i++)
        		pix[i] = col;
    		Texture2D result = new Texture2D( width, height );
    		result.SetPixels(pix);
    		result.Apply();
    		return result;
	}
}
