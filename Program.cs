// Does the engine's part: builds the scene and sends the engine's messages in order.
using UnityEngine;
using UnityEngine.UI;

// Building the Scene adds every component. Start sends Awake to all objects before it sends Start
// to any, so SoundManager.instance is set before other scripts' Start runs.
var scene = new Scene();
scene.Start();
// The stub's onClick only calls listeners added with AddListener, so invoking it before Start
// would do nothing.
scene.button.GetComponent<Button>().onClick.Invoke();
// FixedUpdate is sent by hand once, because the stub runs no physics step.
scene.cam.SendMessage("FixedUpdate");
// Crate1 is hit by the tire through a collision, and crate2 is entered by the bike's collider as a
// trigger.
scene.crate1.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = scene.tire });
scene.crate2.SendMessage("OnTriggerEnter2D", scene.bike.GetComponent<Collider2D>());
scene.crate1.SendMessage("destroyTNT");
scene.crate2.SendMessage("destroyTNT");

// The stub's AddForce and AddTorque only add up what they get, so these values are the sums of
// every push from both crates.
var body = scene.bike.GetComponent<Rigidbody2D>();
Debug.Log($"Camera at {scene.cam.transform.position}");
Debug.Log($"Bike body got {body.force}, torque {body.torque}");
// Prints true only if both crates were marked destroyed, because Object's implicit bool turns
// false after Destroy.
Debug.Log($"Crates gone: {!scene.crate1 && !scene.crate2}");

// The smallest scene that the jobs need; the tests use it too.
public class Scene {
	public GameObject sound = new("SoundManager"), button = new("Button"), bike = new("BikeBody") { tag = "bikebody" },
		tire = new("Tire") { tag = "tire" }, cam = new("Camera"), crate1 = Crate("TNT1"), crate2 = Crate("TNT2");
	/// <summary>
	/// A new array is built on each call, in a fixed order; Start and the tests' Dispose walk it.
	/// </summary>
	public GameObject[] all => new[] { sound, button, bike, tire, cam, crate1, crate2 };

	public Scene() {
		sound.AddComponent<AudioSource>();
		sound.AddComponent<SoundManager>();
		button.AddComponent<Button>();
		button.AddComponent<UISoundBtn>();
		// The crates keep the default position (0, 0, 0), so the bike starts 50 units from both
		// crates.
		bike.transform.position = new Vector3(50, 0, 0);
		bike.AddComponent<Collider2D>();
		bike.AddComponent<Rigidbody2D>();
		// The camera test expects this z of -10 to stay after following the bike.
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<SmoothFollow2D>().target = bike.transform;
	}

	public void Start() {
		foreach (var message in new[] { "Awake", "Start" })
			foreach (var g in all) g.SendMessage(message);
	}

	/// <summary>
	/// Each crate's TNTScriptjs gets the crate's own collider and animator, and its TNTTrigger
	/// points back to that script; tag "tnt" is set on every crate.
	/// </summary>
	static GameObject Crate(string name) {
		var g = new GameObject(name) { tag = "tnt" };
		var tnt = g.AddComponent<TNTScriptjs>();
		tnt.myCollider = g.AddComponent<BoxCollider2D>();
		tnt.animat = g.AddComponent<Animator>();
		g.AddComponent<TNTTrigger>().tntscript = tnt;
		return g;
	}
}
