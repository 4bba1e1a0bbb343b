/*
 * Breaks once when a vehicle strikes it at killSpeed or faster: it plays its sound and particles,
 * disables its collider, renderer and children, and boosts the car onward.
 */
using UnityEngine;

public class Pile : MonoBehaviour {
	
	AudioSource sound;
	ParticleSystem particles;
	
	public float killSpeed = 10;
	
	bool state = true;
	
	void Start () {
		 sound =  GetComponent<AudioSource>();
		 particles =  GetComponent<ParticleSystem>();
	}
	
	void OnCollisionEnter(Collision col){
		if(state && col.transform.tag=="VEHICLE"){
			Vector3 dir = col.rigidbody.velocity;
			
			Vector3 normal = Vector3.zero;
			foreach (ContactPoint c in col.contacts){
				normal+=c.normal;
			}
			normal/=col.contacts.Length;
			
				if(dir.magnitude >=killSpeed){
				// Clearing state blocks any later hit from breaking it again.
				state = false;
				if(sound!=null){
					sound.Play();
				}
				if(particles!=null){
					particles.Play();
				}
				collider.enabled = false;
				renderer.enabled = false;
				// Adds half the velocity read at contact, so a car at 20 m/s gains 10 more.
				col.rigidbody.AddForce(dir/2, ForceMode.VelocityChange);
				foreach( Transform t in transform){
					t.gameObject.SetActive(false);
				}
			}
		}
	}
}
