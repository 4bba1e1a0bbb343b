/*
 * Launches an entering vehicle upward and spins it about the pad's up axis, reversed for cars
 * facing against the pad and scaled by how upright they are, then adds one tenth-strength spin
 * 0.15 s later.
 */
using UnityEngine;

public class JumpSpinner : MonoBehaviour {
	
	public float jumpForce = 10f;
	public float rotationSpeed = 10;
	
	Rigidbody rig;
	float waitTimer;
	float multi = 1;
	
	void OnTriggerEnter (Collider col) {
	
		if(col.tag=="VEHICLE"){
		
			col.rigidbody.angularVelocity= Vector3.zero;
			col.rigidbody.AddForce(transform.up*jumpForce,ForceMode.VelocityChange);
			audio.Play();
			
			multi = 1;
			if(Vector3.Dot(col.transform.forward, transform.forward)<0){
				multi = -1;
			}
						
			col.rigidbody.AddTorque(transform.up*rotationSpeed*Mathf.Clamp01(Vector3.Dot(col.transform.up,transform.up))*multi,ForceMode.VelocityChange);
			rig = col.rigidbody;
			waitTimer = Time.time+0.15f;
		}
	}
	void Update () {
		if(rig && waitTimer<Time.time){
			rig.AddTorque(transform.up*rotationSpeed*0.1f*Mathf.Clamp01(Vector3.Dot(rig.transform.up,transform.up))*multi,ForceMode.VelocityChange);
			// Clearing the stored body makes the delayed spin fire only once.
			rig=null;		
		}
	}
}
