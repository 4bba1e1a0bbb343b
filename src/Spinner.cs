/*
 * Spins vehicles inside its trigger about its up axis, reversed for cars facing against it, and
 * feeds the same spin to the vehicle's wheel-turn effect.
 */
using UnityEngine;

public class Spinner : MonoBehaviour {
	
	public float rotationSpeed = 10;
	
	float force;
	float multi = 1;
	
	void OnTriggerEnter (Collider col) {
		
		if(col.tag=="VEHICLE"){
			
			multi = 1;
			if(Vector3.Dot(col.transform.forward, transform.forward)<0){
				multi = -1;
			}
			
		}
	}
	
	void OnTriggerExit (Collider col) {
	
		if(col.tag=="VEHICLE"){
		
			force = 0;
			
		}
	}
	
	void OnTriggerStay (Collider col) {
	
		if(col.tag=="VEHICLE"){
		
			col.rigidbody.AddTorque(transform.up*rotationSpeed*Time.deltaTime*Mathf.Clamp01(Vector3.Dot(col.transform.up,transform.up))*multi*force,ForceMode.VelocityChange);
			
			PlayerVehicle player = col.gameObject.GetComponent<PlayerVehicle>();
			player.AddWheelTurnSpin(rotationSpeed*multi*force,70);
			
			// Ramps from 0 to 1 over half a second; exiting resets it to 0.
			force = Mathf.MoveTowards(force,1,Time.deltaTime*2);
			
		}
	}
	
}
