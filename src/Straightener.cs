/*
 * Gradually rolls vehicles in its trigger so their up matches its up, keeping their heading.
 */
using UnityEngine;

public class Straightener : MonoBehaviour {
	
	void OnTriggerStay (Collider col) {
		if(col.tag=="VEHICLE"){
		   col.transform.rotation= Quaternion.Slerp(col.transform.rotation,Quaternion.LookRotation(col.transform.forward,transform.up),Time.deltaTime*10);
		}
	}
}
