/*
 * Attaches its root object as a trailer to any vehicle whose root enters its trigger.
 */
using UnityEngine;

public class TrailerAttacher : MonoBehaviour {
	void OnTriggerEnter (Collider col) {
	
		if(col.transform.root.tag=="VEHICLE"){
		
			PlayerVehicle target = col.transform.root.gameObject.GetComponent<PlayerVehicle>();
			target.AttachTrailer(transform.root);
		}
	}
}
