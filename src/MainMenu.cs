/*
 * Draws the main menu with IMGUI buttons. New Game loads the first scene. Credits spawns a copy of
 * a credits canvas and scrolls this object upward. Escape closes the credits, or quits if none are
 * showing. The credits flag controls menu drawing, scrolling and what Escape does.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	bool credits;
	Canvas creditos;
	public Canvas creditosOrigen;
	public Texture backimg;
  
	float timer;
	
	
	// Use this for initialization
	void OnStart () {
	
		timer = 0.0f;
		credits = false ;
	}
	
	void OnGUI()
	{
		if(!credits){
        CreateGUI();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		timer -= Time.deltaTime;
		
		// EndCredits sets the timer to half a second, so an Escape key still held does not quit
		// the game right after closing the credits.
		if(timer <= 0 && Input.GetKey(KeyCode.Escape)){
			
			if(credits)
				EndCredits();
			else
				Application.Quit();
		}
		
		if(credits)
			transform.Translate(Vector3.up*Time.deltaTime*10);
	}
	
	private void CreateGUI(){
	 	if (GUI.Button(new Rect(Screen.width *0.25f, Screen.height * 0.2f, Screen.width *0.5f, Screen.height * 0.1f), "New Game"))
       	 	{	
			Application.LoadLevel("Introduction1");
        	}
		
		if (GUI.Button(new Rect(Screen.width *0.25f, Screen.height * 0.4f, Screen.width *0.5f, Screen.height * 0.1f), "Credits"))
        	{	
		credits = true;
		StartCredits();
        	}

		if (GUI.Button(new Rect(Screen.width *0.25f, Screen.height * 0.6f, Screen.width *0.5f, Screen.height * 0.1f), "Exit"))
        	{	
				Application.Quit();
        	}
	}
	
	private void StartCredits(){
		creditos = Instantiate(creditosOrigen) as Canvas;
	}
	
	private void EndCredits(){
		credits = false;
		timer = 0.5f;
		// Destroys the whole copy, not just its Canvas.
		Destroy (creditos.gameObject);
	}
}
