/*
 * Marks an AI car crashed and sets its rigidbody's velocity.
 */
using UnityEngine;

public class CarCrasher : MonoBehaviour {
	
	public bool crashed;
	
	public void Crash (Rigidbody hitBy, Vector3 velocity) {
		crashed = true;
		rigidbody.velocity = velocity;
	}
}
