/*
 * Pushes vehicles in its trigger along its own forward axis, weighted by how well their direction
 * of motion matches that axis, and plays its sound when one enters moving its way.
 */
using UnityEngine;

public class Forcer : MonoBehaviour {

	public float force = 80;
	float timer = 0;
	
	void OnTriggerStay(Collider col) {
	
	if(col.tag=="VEHICLE" ){
			Vector3 carDir = col.transform.forward;
			if(col.rigidbody!=null) carDir = Vector3.Normalize(col.rigidbody.velocity);
			// Motion opposing the zone clamps to zero push.
			float weight = Mathf.Clamp01(Vector3.Dot(transform.forward,carDir));
			col.rigidbody.AddForce(transform.forward*force*Time.deltaTime*weight, ForceMode.VelocityChange);
		}
	}
	void OnTriggerEnter(Collider col) {
	
		if(col.tag=="VEHICLE" && audio!=null){
			Vector3 carDir = col.transform.forward;
			if(col.rigidbody!=null) carDir = Vector3.Normalize(col.rigidbody.velocity);
			if(Vector3.Dot(transform.forward,carDir) >0){
				audio.Play();
			}
		}
	}
}
