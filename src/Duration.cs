using UnityEngine;

public class Duration : MonoBehaviour {
	
	public float duration;
	public string scene;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Loads the given scene once duration seconds have passed since the scene started.
		duration -= Time.deltaTime;
		
		if(duration <=0)
			Application.LoadLevel(scene);
	}
}
