using UnityEngine;

public class Credits : MonoBehaviour {
	
	public static bool iniciarCreditos;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Moves up at 30 units per second regardless of frame rate, so the credits scroll at a
		// steady speed.
		transform.Translate(Vector3.up * Time.deltaTime * 30);
	}
}
