/*
 * On the first trigger entry only, sets motor torque on the listed wheels by level: 80 at level
 * index 10, 25 at 15, unchanged otherwise.
 */
using UnityEngine;
using System.Collections.Generic;

public class triggerAiDrive : MonoBehaviour {
	public List<WheelCollider> aiWheel;
	bool triggered = false;
	void OnTriggerEnter () {
		if(!triggered){
			triggered=true;
			foreach(WheelCollider w in aiWheel){
				switch (Singleton<GameManager>.Instance.currentLevelIndex) {
					case 10:
			        	w.motorTorque = 80;break;
					case 15:
			        	w.motorTorque = 25;break;
			    }
			}
		}
	}
}
