/*
 * Spins the object while bobbing it and pulsing its size around its start pose.
 */
using UnityEngine;

public class Cross : MonoBehaviour {	
	Vector3 initPos;
	float initScale;
	
	void Start () {
		initPos = transform.localPosition;
		initScale = transform.localScale.magnitude;
	}
	
	void Update () {
		transform.Rotate(Vector3.up*Time.deltaTime*120,Space.Self);
		float y = Mathf.Sin(Time.time*6);
		transform.localPosition = initPos+Vector3.up*y*0.3f;
		// Each axis swings between 2.2 and 4.2 times the length of the start scale vector.
		transform.localScale = Vector3.one*3.2f*initScale+Vector3.one*(y*1*initScale);
	}
}
