/*
 * Pushes vehicles in its trigger along its forward axis at full strength, and plays its sound
 * whenever any vehicle enters.
 */
using UnityEngine;

public class ForcerX : MonoBehaviour {

	public float force = 80;
	float timer = 0;
	
	void OnTriggerStay(Collider col) {
	
		if(col.tag=="VEHICLE"){
			Vector3 carDir = col.transform.forward;
			if(col.rigidbody!=null) carDir = Vector3.Normalize(col.rigidbody.velocity);
			col.rigidbody.AddForce(transform.forward*force*Time.deltaTime, ForceMode.VelocityChange);
			
			// A car facing between 60 and 120 degrees off the axis also gets a small upward push
			// and has its up eased toward the zone's up.
			if(Mathf.Abs(Vector3.Dot(transform.forward,col.transform.forward))<=0.5f){
				col.rigidbody.AddForce(transform.up*force*Time.deltaTime*0.2f, ForceMode.VelocityChange);
				col.transform.rotation= Quaternion.Slerp(col.transform.rotation,Quaternion.LookRotation(col.transform.forward,transform.up),Time.deltaTime*20);
			}
		}
	}
	void OnTriggerEnter(Collider col) {
	
		if(col.tag=="VEHICLE" && audio!=null){
			audio.Play();
		}
	}
}
