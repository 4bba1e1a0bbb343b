/*
 * Builds a small level by hand: a tagged player car, a terrain setter and master, a Cross and a
 * Rotator, a pile, a trailer and an AI car. It then plays the engine's part, broadcasting Awake
 * and Start and driving the car through each trigger piece frame by frame, printing what each
 * piece left behind. Piece gives every piece its own GameObject with an AudioSource, Send
 * broadcasts one message to every GameObject, and Drive wraps enter, per-frame stay and exit
 * around advancing Time.time. The car's velocity, rotation and spin carry over from one drive to
 * the next.
 */
using static System.Console;
using System.Collections.Generic;
using UnityEngine;

// Plays the engine's part for one small level and prints what each piece did.
class Program {

	/// <summary>
	/// The AudioSource goes on first, so a piece that plays a sound finds one; the object takes the
	/// type's name.
	/// </summary>
	static T Piece<T> () where T : Component {
		GameObject go = new GameObject(typeof(T).Name);
		go.AddComponent<AudioSource>();
		return go.AddComponent<T>();
	}

	static void Send (string message) {
		// FindObjectsOfType gives an array taken at call time, so objects made while a message
		// runs miss it; inactive objects get it too.
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>()) go.SendMessage(message);
	}

	// The car enters the piece and stays inside for that many frames.
	static void Drive (Component piece, Collider car, int frames) {
		piece.gameObject.SendMessage("OnTriggerEnter", car);
		for (int i = 0; i < frames; i++) {
			// Time.time moves before the frame's messages, so with deltaTime 0.02 a 50-frame drive
			// covers one second of game time; with frames 0 the car only enters and exits.
			Time.time += Time.deltaTime;
			Send("FixedUpdate");
			Send("Update");
			piece.gameObject.SendMessage("OnTriggerStay", car);
		}
		piece.gameObject.SendMessage("OnTriggerExit", car);
	}

	static void Main () {
		Time.deltaTime = 0.02f;
		Collider car = Piece<Collider>();
		car.gameObject.tag = "VEHICLE";
		Rigidbody body = car.gameObject.AddComponent<Rigidbody>();
		car.gameObject.AddComponent<PlayerVehicle>();
		// The first Instance read makes the GameManager object, so it is in the scene for the
		// Awake and Start broadcast.
		Singleton<GameManager>.Instance.currentLevelIndex = 10;
		TerrainSetter setter = Piece<TerrainSetter>();
		setter.gameObject.tag = "TERRAINSETTER";
		setter.id = 1;
		GameObject[] terrains = Piece<TerrainMaster>().terrains = new[] { new GameObject("grass"), new GameObject("snow") };
		Cross cross = Piece<Cross>();
		Rotator rotator = Piece<Rotator>();
		rotator.rotate = new Vector3(0, 9, 0);
		Pile pile = Piece<Pile>();
		pile.gameObject.AddComponent<Collider>();
		pile.gameObject.AddComponent<Renderer>();
		Trailer trailer = Piece<Trailer>();
		trailer.gameObject.AddComponent<Rigidbody>();
		trailer.gameObject.AddComponent<Collider>();
		trailer.gameObject.AddComponent<Renderer>().material = new Material();
		trailer.gameObject.AddComponent<ParticleSystem>().Play();
		trailer.flashMaterial = new Material();
		new GameObject("marker").transform.parent = trailer.transform;
		GoalArea.car = trailer.transform;
		CarCrasher ai = Piece<CarCrasher>();
		ai.gameObject.AddComponent<Rigidbody>();
		ai.gameObject.AddComponent<PathFollowerBridge>().speed = 8;
		triggerAiDrive start = Piece<triggerAiDrive>();
		start.aiWheel = new List<WheelCollider> { ai.gameObject.AddComponent<WheelCollider>() };
		// Everything made after this broadcast, such as the pieces passed to Drive, never gets
		// Awake or Start, only the per-frame messages.
		Send("Awake");
		Send("Start");

		body.velocity = new Vector3(0, 0, 10);
		Drive(Piece<Forcer>(), car, 50);
		WriteLine("Forcer: car velocity " + body.velocity);
		WriteLine("Cross: position " + cross.transform.localPosition + ", scale " + cross.transform.localScale + ", forward " + cross.transform.forward);
		WriteLine("Rotator: forward " + rotator.transform.forward);
		WriteLine("Trailer: trigger " + trailer.collider.isTrigger + ", flash blue " + trailer.flashMaterial.color.b);
		car.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 30));
		Drive(Piece<ForcerX>(), car, 10);
		WriteLine("ForcerX: car velocity " + body.velocity + ", up " + car.transform.up);
		Drive(Piece<JumpSpinner>(), car, 10);
		WriteLine("JumpSpinner: car velocity " + body.velocity + ", spin " + body.angularVelocity);
		Drive(Piece<Spinner>(), car, 50);
		WriteLine("Spinner: car spin " + body.angularVelocity + ", wheel turn " + car.GetComponent<PlayerVehicle>().wheelTurnSpin);
		car.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 40));
		Drive(Piece<Straightener>(), car, 10);
		WriteLine("Straightener: car up " + car.transform.up);
		pile.gameObject.SendMessage("OnCollisionEnter", new Collision { transform = car.transform, rigidbody = body, contacts = new ContactPoint[1] });
		WriteLine("Pile: broken " + !pile.renderer.enabled + ", car velocity " + body.velocity);
		WriteLine("TerrainMaster: grass " + terrains[0].activeSelf + ", snow " + terrains[1].activeSelf);
		trailer.rigidbody.velocity = body.velocity;
		// The one frame also sends FixedUpdate and Update to every object, the trailer included,
		// between the hook and the AI crash.
		Drive(trailer, car, 1);
		WriteLine("Trailer: hooked " + (trailer.transform.parent == car.transform) + ", timer " + Singleton<GameManager>.Instance.gameTimer);
		Drive(trailer, ai.gameObject.AddComponent<Collider>(), 0);
		WriteLine("Trailer: AI car crashed " + ai.crashed + ", velocity " + ai.rigidbody.velocity);
		TrailerAttacher hitch = Piece<TrailerAttacher>();
		hitch.transform.parent = new GameObject("caravan").transform;
		Drive(hitch, car, 0);
		WriteLine("TrailerAttacher: caravan hooked " + (hitch.transform.root == car.transform));
		Drive(start, car, 0);
		WriteLine("triggerAiDrive: AI wheel torque " + start.aiWheel[0].motorTorque);
	}
}
