/*
 * xUnit tests that play the engine by hand for each level piece, sending the messages it expects
 * and checking velocities, rotations and flags against worked numbers. The constructor empties the
 * scene and resets Time before each test, since engine state is static and xUnit builds a new
 * instance per test. Car builds a tagged vehicle with Rigidbody, PlayerVehicle and Collider turned
 * by yaw and roll; Pad builds a piece beside the AudioSource it plays.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests {

	public JobTests () {
		// Destroy drops objects from the scene list, the GameManager among them, so each test's
		// first Instance makes one afresh with timer and level zero.
		foreach (GameObject go in Object.FindObjectsOfType<GameObject>()) Object.Destroy(go);
		Time.time = 1;
		Time.deltaTime = 0.02f;
	}

	static GameObject Make (Transform parent = null) {
		GameObject go = new GameObject("");
		go.transform.parent = parent;
		return go;
	}

	static Collider Car (Vector3 velocity, float yaw = 0, float roll = 0) {
		GameObject car = Make();
		car.tag = "VEHICLE";
		// Euler tilts by the roll about Z before turning to the yaw heading.
		car.transform.rotation = Quaternion.Euler(new Vector3(0, yaw, roll));
		car.AddComponent<Rigidbody>().velocity = velocity;
		car.AddComponent<PlayerVehicle>();
		return car.AddComponent<Collider>();
	}

	static T Pad<T> () where T : Component {
		GameObject pad = Make();
		pad.AddComponent<AudioSource>();
		return pad.AddComponent<T>();
	}

	static void Send (Component target, string message, object value = null) {
		target.gameObject.SendMessage(message, value);
	}

	static void Near (Vector3 expected, Vector3 actual) {
		Assert.True((expected - actual).magnitude < 1e-3f, actual.ToString());
	}

	[Fact]
	public void CrossSpinsBobsAndPulses () {
		Cross cross = Make().AddComponent<Cross>();
		cross.transform.localPosition = new Vector3(1, 2, 3);
		cross.transform.localScale = new Vector3(0, 3, 4);
		Send(cross, "Start");
		Time.time = Time.deltaTime = 0.25f;
		Send(cross, "Update");
		float y = Mathf.Sin(1.5f);
		// With time and step both 0.25, forward shows 30 degrees of yaw and y bobs by 0.3
		// sin(1.5). The scale goes uniform at 5, the length of (0, 3, 4), times 3.2 plus sin(1.5).
		Near(new Vector3(0.5f, 0, 0.866f), cross.transform.forward);
		Near(new Vector3(1, 2 + 0.3f * y, 3), cross.transform.localPosition);
		Near(Vector3.one * 5 * (3.2f + y), cross.transform.localScale);
	}

	[Fact]
	public void RotatorTurnsAboutItsOwnOrTheWorldsAxes () {
		Time.deltaTime = 1;
		foreach (bool relative in new[] { true, false }) {
			Rotator rotator = Make().AddComponent<Rotator>();
			// Pitched 90 degrees, forward is (0, -1, 0): a turn about the world's Y leaves it, a
			// quarter turn about its own Y swings it to (1, 0, 0).
			rotator.transform.rotation = Quaternion.Euler(new Vector3(90, 0, 0));
			rotator.rotate = new Vector3(0, 9, 0);
			rotator.relativeRotation = relative;
			Send(rotator, "Update");
			Near(relative ? new Vector3(1, 0, 0) : new Vector3(0, -1, 0), rotator.transform.forward);
		}
	}

	[Fact]
	public void ForcerBoostsByHowFarTheCarTravelsItsWay () {
		Forcer forcer = Pad<Forcer>();
		Collider against = Car(new Vector3(0, 0, -10)), slant = Car(new Vector3(8.66f, 0, 5));
		foreach (Collider car in new[] { against, slant }) {
			// Checked before each car enters, so the car heading against the pad must leave the
			// sound off and only the slanting one starts it.
			Assert.False(forcer.audio.isPlaying);
			Send(forcer, "OnTriggerEnter", car);
			Send(forcer, "OnTriggerStay", car);
		}
		Assert.True(forcer.audio.isPlaying);
		// The slanting car, 5 of its 10 along the pad's z, gains 0.8 there; the backward one gains
		// nothing.
		Near(new Vector3(0, 0, -10), against.rigidbody.velocity);
		Near(new Vector3(8.66f, 0, 5.8f), slant.rigidbody.velocity);
	}

	[Fact]
	public void ForcerXPushesEveryCarAndRightsOnesFacingAcross () {
		ForcerX pusher = Pad<ForcerX>();
		Collider backwards = Car(new Vector3(0, 0, -10), 180), across = Car(Vector3.zero, 70, 40);
		Send(pusher, "OnTriggerEnter", backwards);
		Assert.True(pusher.audio.isPlaying);
		Send(pusher, "OnTriggerStay", backwards);
		Send(pusher, "OnTriggerStay", across);
		// Both cars gain 1.6 along z whatever their heading; the one yawed 70 degrees also gains
		// 0.32 upward and its up is tipped toward vertical.
		Near(new Vector3(0, 0, -8.4f), backwards.rigidbody.velocity);
		Near(new Vector3(0, 0.32f, 1.6f), across.rigidbody.velocity);
		Near(new Vector3(-0.1391f, 0.9135f, 0.3822f), across.transform.up);
	}

	[Fact]
	public void JumpSpinnerLaunchesSpinsByUprightnessAndKicksOnce () {
		JumpSpinner jump = Pad<JumpSpinner>();
		// Crossing backwards and tilted by 60 degrees: half the spin, the other way.
		Collider car = Car(Vector3.zero, 180, 60);
		car.rigidbody.angularVelocity = new Vector3(3, 3, 3);
		Send(jump, "OnTriggerEnter", car);
		Assert.True(jump.audio.isPlaying);
		Near(new Vector3(0, 10, 0), car.rigidbody.velocity);
		// Through 1.1 the spin is (0, -5, 0), the starting (3, 3, 3) replaced; from 1.2 one extra
		// -0.5, not repeated at 1.3.
		foreach (float time in new[] { 1, 1.1f, 1.2f, 1.3f }) {
			Time.time = time;
			Send(jump, "Update");
			Near(new Vector3(0, time < 1.15f ? -5 : -5.5f, 0), car.rigidbody.angularVelocity);
		}
	}

	[Fact]
	public void SpinnerRampsTheSpinAndTheWheelsAndResetsOnLeaving () {
		Spinner spinner = Pad<Spinner>();
		Collider car = Car(Vector3.zero, 180);
		Time.deltaTime = 0.1f;
		Send(spinner, "OnTriggerEnter", car);
		// Backwards: the ramp 0, 0.2 ... 0.8, 1, 1 ... sums to -10; the wheels' -100 is held at -70.
		for (int i = 0; i < 13; i++) Send(spinner, "OnTriggerStay", car);
		Near(new Vector3(0, -10, 0), car.rigidbody.angularVelocity);
		Assert.Equal(-70, car.GetComponent<PlayerVehicle>().wheelTurnSpin, 3);
		Send(spinner, "OnTriggerExit", car);
		// A stay after the exit adds nothing: the spin is still -10.
		Send(spinner, "OnTriggerStay", car);
		Near(new Vector3(0, -10, 0), car.rigidbody.angularVelocity);
	}

	[Fact]
	public void StraightenerTipsTheCarUpKeepingItsHeading () {
		Collider car = Car(Vector3.zero, 90, 40);
		Send(Pad<Straightener>(), "OnTriggerStay", car);
		// Up starts at (0, 0.766, 0.643), 40 degrees off vertical; one stay leaves it 32 degrees
		// off, a fifth of the way, with forward still (1, 0, 0).
		Near(new Vector3(1, 0, 0), car.transform.forward);
		Near(new Vector3(0, 0.848f, 0.5299f), car.transform.up);
	}

	[Fact]
	public void PileBreaksOnceAtKillSpeed () {
		Pile pile = Pad<Pile>();
		pile.gameObject.AddComponent<ParticleSystem>();
		pile.gameObject.AddComponent<Renderer>();
		pile.gameObject.AddComponent<Collider>();
		GameObject rock = Make(pile.transform);
		Send(pile, "Start");
		Collider car = Car(new Vector3(0, 0, 9));
		Collision hit = new Collision { transform = car.transform, rigidbody = car.rigidbody, contacts = new ContactPoint[1] };
		// At 9 the pile holds; at 20 it breaks and adds 10 along the car's travel, and the second
		// hit at 20 adds nothing more.
		Send(pile, "OnCollisionEnter", hit);
		Assert.True(pile.collider.enabled);
		car.rigidbody.velocity = new Vector3(0, 0, 20);
		Send(pile, "OnCollisionEnter", hit);
		Send(pile, "OnCollisionEnter", hit);
		Near(new Vector3(0, 0, 30), car.rigidbody.velocity);
		Assert.True(pile.audio.isPlaying && pile.GetComponent<ParticleSystem>().isPlaying);
		Assert.False(pile.collider.enabled || pile.renderer.enabled || rock.activeSelf);
	}

	[Fact]
	public void TerrainMasterKeepsTheChosenTerrainOrTerrainZero () {
		// With the id 1 setter, terrain 1 stays on; without one, the first Awake having removed
		// it, terrain 0 does.
		foreach (bool chosen in new[] { true, false }) {
			if (chosen) {
				GameObject setter = Make();
				setter.tag = "TERRAINSETTER";
				setter.AddComponent<TerrainSetter>().id = 1;
			}
			TerrainMaster master = Make().AddComponent<TerrainMaster>();
			master.terrains = new[] { Make(), Make() };
			foreach (GameObject terrain in master.terrains) terrain.SetActive(false);
			Send(master, "Awake");
			Assert.Equal(new[] { !chosen, chosen }, System.Array.ConvertAll(master.terrains, t => t.activeSelf));
			Assert.Null(GameObject.FindWithTag("TERRAINSETTER"));
		}
	}

	static Trailer MakeTrailer () {
		Trailer trailer = Make().AddComponent<Trailer>();
		trailer.gameObject.AddComponent<Rigidbody>();
		trailer.gameObject.AddComponent<Collider>();
		trailer.gameObject.AddComponent<Renderer>().material = new Material();
		trailer.flashMaterial = new Material();
		Make(trailer.transform).name = "marker";
		Make(trailer.transform).AddComponent<ParticleSystem>().Play();
		Send(trailer, "Start");
		return trailer;
	}

	[Fact]
	public void TrailerFlashesUntilThePlayerHooksItOnce () {
		Collider player = Car(Vector3.zero);
		Trailer trailer = MakeTrailer();
		Material own = trailer.renderer.material;
		GameObject marker = trailer.transform.FindChild("marker").gameObject;
		GoalArea.car = trailer.transform;
		Time.time = 3.14159f / 16;
		Send(trailer, "Update");
		Assert.True(trailer.collider.isTrigger && marker.activeSelf);
		Assert.Equal(0, trailer.flashMaterial.color.b, 3);
		// Two entries still give one hook: a game timer of 60, the trailer under the player, its
		// own material back, and the particles, trigger and marker off.
		Send(trailer, "OnTriggerEnter", player);
		Send(trailer, "OnTriggerEnter", player);
		Send(trailer, "Update");
		Assert.Same(player.transform, trailer.transform.parent);
		Assert.Equal(60, Singleton<GameManager>.Instance.gameTimer);
		Assert.Same(own, trailer.renderer.material);
		Assert.False(trailer.GetComponentInChildren<ParticleSystem>().isPlaying || trailer.collider.isTrigger || marker.activeSelf);
	}

	[Fact]
	public void TrailerCrashesAnAiCarOnceWithItsLastVelocityAndPathSpeed () {
		Car(Vector3.zero);
		Trailer trailer = MakeTrailer();
		CarCrasher slanting = Make().AddComponent<CarCrasher>();
		slanting.gameObject.AddComponent<Rigidbody>();
		slanting.gameObject.AddComponent<PathFollowerBridge>().speed = 5;
		Collider body = Make(slanting.transform).AddComponent<Collider>();
		slanting.transform.rotation = body.transform.rotation = Quaternion.Euler(new Vector3(0, 135, 0));
		trailer.rigidbody.velocity = new Vector3(0, 0, 10);
		Send(trailer, "FixedUpdate");
		trailer.rigidbody.velocity = new Vector3(0, 0, 12);
		// 45 degrees off head-on: 0.29 of the path speed goes to the car, 0.71 is taken off the trailer.
		Send(trailer, "OnTriggerEnter", body);
		Send(trailer, "OnTriggerEnter", body);
		Assert.True(slanting.crashed);
		// FixedUpdate recorded 10 along z; the car gets that plus 0.29 of its path velocity (3.54,
		// 0, -3.54), and the trailer its current 12 plus 0.71 of it, reaching (2.5, 0, 9.5).
		Near(new Vector3(1.0355f, 0, 8.9645f), slanting.rigidbody.velocity);
		Near(new Vector3(2.5f, 0, 9.5f), trailer.rigidbody.velocity);
	}

	[Fact]
	public void TrailerAttacherHooksItsRootToTheVehicleOfTheColliderRoot () {
		Collider player = Car(Vector3.zero);
		Collider wheel = Make(player.transform).AddComponent<Collider>();
		GameObject caravan = Make();
		// Collider and attacher both sit below their roots, yet the caravan root ends up under the
		// car.
		Send(Make(caravan.transform).AddComponent<TrailerAttacher>(), "OnTriggerEnter", wheel);
		Assert.Same(player.transform, caravan.transform.parent);
	}

	[Fact]
	public void TriggerAiDriveSetsTheTorqueForTheLevelOnce () {
		foreach (int level in new[] { 10, 15, 3 }) {
			Singleton<GameManager>.Instance.currentLevelIndex = level;
			triggerAiDrive trigger = Make().AddComponent<triggerAiDrive>();
			trigger.aiWheel = new List<WheelCollider> { Make().AddComponent<WheelCollider>() };
			trigger.aiWheel[0].motorTorque = 5;
			Send(trigger, "OnTriggerEnter", Car(Vector3.zero));
			// Back on level 10 a second entry changes nothing, so a level-3 wheel keeps its 5
			// instead of taking 80.
			Singleton<GameManager>.Instance.currentLevelIndex = 10;
			Send(trigger, "OnTriggerEnter", Car(Vector3.zero));
			Assert.Equal(level == 10 ? 80 : level == 15 ? 25 : 5, trigger.aiWheel[0].motorTorque);
		}
	}
}
