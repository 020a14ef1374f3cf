using UnityEngine;

public class Shake : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		// Four random pushes per frame with integer steps 0 to 3 that mostly cancel out, making a
		// jitter.
		transform.Translate(Vector3.left*Time.deltaTime*(Random.Range(0,4)));
		transform.Translate(Vector3.right*Time.deltaTime*(Random.Range(0,4)));
		transform.Translate(Vector3.up*Time.deltaTime*(Random.Range(0,4)));
		transform.Translate(Vector3.down*Time.deltaTime*(Random.Range(0,4)));
	}
}
