/*
 * Turns the object by ten times rotate degrees per second, in local or world space.
 */
using UnityEngine;

public class Rotator : MonoBehaviour {
	
	public Vector3 rotate;
	public bool relativeRotation=true;
	void Update () {
		Space s= Space.World;
		if(relativeRotation) s = Space.Self;
		
		transform.Rotate(rotate*Time.deltaTime*10,s);
	}
}
