/*
 * Moves an object steadily in one fixed direction at 3 units per second times a speed factor, and
 * can spin it as it goes.
 */
using UnityEngine;

public class MovementAuto : MonoBehaviour {
	
	public Movimiento movimiento;
	public bool rotacion;
	public float incrementarVelocidad;
	
	public enum Movimiento{
		Izquierda,
		Derecha,
		Arriba,
		Abajo
	}
	
	// Use this for initialization
	void Start () {
	
		// A factor of 0, the default when unset, would leave the object still, so it becomes 1.
		// For example, a factor of 2 gives 6 units per second.
		if(incrementarVelocidad == 0)
			incrementarVelocidad = 1;
		
	}
	
	// Update is called once per frame
	void Update () {
			
		if(movimiento.Equals(Movimiento.Izquierda))
		{
			transform.Translate(Vector3.left*Time.deltaTime*3*incrementarVelocidad,Space.World);
		}else if(movimiento.Equals(Movimiento.Derecha)){
			transform.Translate(Vector3.right*Time.deltaTime*3*incrementarVelocidad,Space.World);
		}else if(movimiento.Equals(Movimiento.Abajo)){
			transform.Translate(Vector3.down*Time.deltaTime*3*incrementarVelocidad,Space.World);
		}else if(movimiento.Equals(Movimiento.Arriba))
		{
			transform.Translate(Vector3.up*Time.deltaTime*3*incrementarVelocidad,Space.World);
		}
		
		// Rotating by −360 degrees per second around the Z axis makes one full turn each second.
		if(rotacion)
			transform.Rotate(Vector3.forward, -360 * Time.deltaTime);
	}
}
