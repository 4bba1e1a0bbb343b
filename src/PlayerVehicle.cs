using UnityEngine;

public class PlayerVehicle : MonoBehaviour {
	
	public float wheelTurnSpin;
	
	Transform trailer;
	
	public void AttachTrailer (Transform target) {
		trailer = target;
		// Hung under the vehicle so it goes where the vehicle goes.
		trailer.parent = transform;
	}
	
	public bool HasTrailer () {
		return trailer != null;
	}
	
	public void AddWheelTurnSpin (float spin, float max) {
		wheelTurnSpin = Mathf.Clamp(wheelTurnSpin+spin,-max,max);
	}
}
