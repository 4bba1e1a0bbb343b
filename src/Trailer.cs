/*
 * Trailer the player picks up, which also crashes crashable cars it meets. While it is the goal's
 * target and the player has no trailer, it becomes a trigger, shows its marker and flashes; the
 * vehicle touching it then attaches it, stops its particles, restores its material and adds 60 to
 * the game timer. Any crashable object entering is crashed with the trailer's last physics
 * velocity plus part of a path follower's speed.
 */
using UnityEngine;

public class Trailer : MonoBehaviour {
	
	public Material flashMaterial;
	public GameObject deliveryParticles;
	
	Material initialMaterial;
	Vector3 lastVel = Vector3.zero;
	PlayerVehicle player;
	Renderer rnd;
	Transform marker;
	
	public float mass = 2000;
	bool state=true;
	
	void Start () {
		player = GameObject.FindGameObjectWithTag("VEHICLE").GetComponent<PlayerVehicle>();
		rnd = renderer;
		if(renderer==null) rnd = GetComponentInChildren<Renderer>();
		initialMaterial = rnd.material;
		marker = transform.FindChild("marker");

	}
	
	void FixedUpdate () {
		// Cached each physics step so the crash uses the last stepped velocity.
		lastVel = rigidbody.velocity;
	}
	
	void Update () {
		// Reset to solid every frame; only the pickup case below turns it back into a trigger.
		collider.isTrigger = false;
		if(!player.HasTrailer() && state && GoalArea.car==transform){
			collider.isTrigger = true;
			marker.gameObject.SetActive(true);
			rnd.material = flashMaterial;
			// Sine remapped to 0..1, so the color cycles white to yellow about every 0.79 s.
			float val = (Mathf.Sin (Time.time*8)+1)/2f;
			flashMaterial.SetColor("_Color",Color.Lerp(Color.white,Color.yellow,val));
			
		}else{
			marker.gameObject.SetActive(false);
		}
	}
	
	void OnTriggerEnter(Collider other){
		if(other.transform.root.tag=="VEHICLE" && state && transform.parent!=player.transform && !player.HasTrailer() && GoalArea.car==transform){
			player.AttachTrailer(transform.root);
			GetComponentInChildren<ParticleSystem>().Stop();
			Singleton<GameManager>.Instance.gameTimer+=60;
			rnd.material = initialMaterial;
			state = false;
		}
		
		CarCrasher target = other.gameObject.GetComponent<CarCrasher>();
		PathFollowerBridge pathBridge = other.gameObject.GetComponent<PathFollowerBridge>();
		
		if(target==null && other.transform.parent!=null){
			target = other.transform.parent.gameObject.GetComponent<CarCrasher>();
		}
		
		if(pathBridge==null && other.transform.parent!=null){
			pathBridge = other.transform.parent.gameObject.GetComponent<PathFollowerBridge>();
		}
		
		if(target!=null && !target.crashed ){
			
			Vector3 hitVelocity = Vector3.zero;
			
			if(pathBridge!=null){
				hitVelocity = other.transform.forward*pathBridge.speed;
			}
			
			float scale = 0;
			// Scale is 1 when both head the same way and 0 head-on; a head-on car's speed goes
			// into pushing the trailer instead.
			if(pathBridge!=null) scale = 1-Mathf.Clamp01(-Vector3.Dot(transform.forward,other.transform.forward));
			
			
			target.Crash(rigidbody,lastVel+scale*hitVelocity);
			rigidbody.AddForce(hitVelocity *Mathf.Clamp01(-Vector3.Dot(transform.forward,other.transform.forward)), ForceMode.VelocityChange);
		}
		
	}
	

}
