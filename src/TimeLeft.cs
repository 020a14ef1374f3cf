/*
 * Counts down from tiempo and draws a blue bar across the top of the screen. The bar's width is
 * the fraction of time still remaining.
 */
using UnityEngine;

public class TimeLeft : MonoBehaviour {
	
	public float tiempo;
	private float tiempoRestante; 
	private Texture2D fondo;


	// Use this for initialization
	void Start () {
	
		tiempoRestante = tiempo;
		fondo = MakeTex(2, 2,  Color.blue);
	}
	
	// Update is called once per frame
	void Update () {
	
		tiempoRestante -= Time.deltaTime;
	
	}

	void OnGUI()
	{	
		GUIStyle style = new GUIStyle(GUI.skin.box);
		// The texture is built once, in Start.
		style.normal.background = fondo;

		// With tiempo set to 60, after 15 seconds the bar is 45/60 = 0.75 of the screen width.
		Rect rectStyle = new Rect(1.0f, 1.0f,Screen.width*(tiempoRestante/tiempo),Screen.height*0.05f);
		GUI.Box(rectStyle, "Time left",style);
	}
	
	/// <summary>
	/// Builds a solid-colour texture for the box background. Apply copies the set pixels into the
	/// texture so it can be drawn.
	/// </summary>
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
