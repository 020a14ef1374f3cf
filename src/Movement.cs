/*
 * Moves an object by keyboard at 3 units per second, limited to horizontal, vertical or both axes,
 * and can fire a projectile from its position. Start picks one of two key sets from the character
 * enum. Update reads those keys every frame and allows one shot per second.
 */
using UnityEngine;

public class Movement : MonoBehaviour {
	
	public Personaje personaje;
	public Movimiento movimiento;
	public bool disparo;
	public GameObject proyectil;
	
	private KeyCode left;
	private KeyCode right;
	private KeyCode up;
	private KeyCode down;
  	private KeyCode action;
	
	private float startTime;
	private float timer; 
	
	
	public enum Personaje{ 
		Personaje1,
		Personaje2 
	}
	
	public enum Movimiento{
		Vertical,
		Horizontal,
		Total
	}
	
	// Use this for initialization
	void Start () {
		
		startTime = 1;
		timer = 0;
		
		if(personaje.Equals(Personaje.Personaje1)){
			left = KeyCode.LeftArrow;
			right = KeyCode.RightArrow;
			up = KeyCode.UpArrow;
			down = KeyCode.DownArrow;
	  		action = KeyCode.Keypad0;
		}
		else if(personaje.Equals(Personaje.Personaje2)){
			left = KeyCode.A;
			right = KeyCode.D;
			up = KeyCode.W;
			down = KeyCode.S;
			action = KeyCode.Space;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		timer -= Time.deltaTime;
		
		if(movimiento.Equals(Movimiento.Total) || movimiento.Equals(Movimiento.Horizontal))
		{
				// If both opposite keys are held, both moves apply in the same frame and cancel
				// out.
				if (Input.GetKey(left))
				{
					// Moving in world space keeps the object on the screen axes even when it is
					// rotated.
					transform.Translate(Vector3.left*Time.deltaTime*3,Space.World);
				}
					
				if (Input.GetKey(right))
				{
					transform.Translate(Vector3.right*Time.deltaTime*3,Space.World);
				}
	
		}
		
		if(movimiento.Equals(Movimiento.Total) ||movimiento.Equals(Movimiento.Vertical)){
			if (Input.GetKey(up))
			{
				transform.Translate(Vector3.up*Time.deltaTime*3,Space.World);
			}
					
			if(Input.GetKey(down))
			{
				transform.Translate(Vector3.down*Time.deltaTime*3,Space.World);
			}
		}
		
		// The timer starts at 0, so the first shot fires at once. Each shot then resets it to 1
		// second, so holding the key fires about once per second.
		if(disparo)
		if(timer <= 0 && Input.GetKey(action)){
			
			timer = startTime;
		
			Instantiate(proyectil,transform.position,Quaternion.identity);
			
		}
	}
}
