/*
 * Holds just a speed value; it has no behaviour of its own.
 */
using UnityEngine;

public class PathFollowerBridge : MonoBehaviour {
	
	public float speed;
}
