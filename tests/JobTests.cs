/*
 * Drives a fresh Scene per test by sending engine messages by hand, then checks what the stubs
 * record: played clip names, summed force and torque, animator bools and destroyed flags. xUnit
 * creates a new instance, and so a new Scene, for each test. Dispose destroys that scene's
 * objects; GameObject.all is static and keeps them, and only the destroyed flag keeps Find and
 * OverlapCircleAll from seeing them in later tests.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class, so the tests run one at a time.
public class JobTests : System.IDisposable {
	readonly Scene scene = new();
	Rigidbody2D Body => scene.bike.GetComponent<Rigidbody2D>();

	public void Dispose() { foreach (var g in scene.all) Object.Destroy(g); }

	static void Hit(GameObject crate, GameObject by) => crate.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = by });

	[Fact]
	public void Button_click_plays_its_sound() {
		scene.Start();
		scene.button.GetComponent<Button>().onClick.Invoke();
		Assert.Equal(new[] { "fx_button" }, scene.sound.GetComponent<AudioSource>().played);
		// Passes only if Start on a UISoundBtn with no Button throws nothing.
		new GameObject("NoButton").AddComponent<UISoundBtn>().gameObject.SendMessage("Start");
	}

	[Fact]
	public void Camera_takes_target_x_and_y_and_keeps_its_z() {
		// Set before Start, so the camera follows this position: x and y come from the bike, and z
		// stays -10 from the Scene.
		scene.bike.transform.position = new Vector3(5, 7, 3);
		scene.Start();
		scene.cam.SendMessage("FixedUpdate");
		Assert.Equal(new Vector3(5, 7, -10), scene.cam.transform.position);
	}

	[Fact]
	public void Tire_sets_crate_off_once() {
		var crate = scene.crate1;
		var otherCrate = scene.crate2.AddComponent<Rigidbody2D>();
		scene.Start();
		// A hit from an object tagged "ground" must not explode the crate.
		Hit(crate, new GameObject("Ground") { tag = "ground" });
		Assert.Equal(0f, Body.torque);
		Hit(crate, scene.tire);
		Hit(crate, scene.tire);
		crate.SendMessage("OnTriggerEnter2D", scene.bike.GetComponent<Collider2D>());
		Assert.Equal(new[] { "fx_mineExplode" }, scene.sound.GetComponent<AudioSource>().played);
		// These are the push of a single explosion; the second tire hit and the bike's trigger add
		// nothing.
		Assert.Equal((new Vector2(675000, 886500), 100f), (Body.force, Body.torque));
		Assert.Equal(0f, otherCrate.torque);
		Assert.True(crate.GetComponent<BoxCollider2D>().isTrigger);
		Assert.True(crate.GetComponent<Animator>().bools["exploded"]);
	}

	// With no SoundManager, the crates still explode and push, silently.
	[Fact]
	public void Bike_body_sets_crate_off_once_by_overlap_or_collision() {
		Object.Destroy(scene.sound);
		scene.Start();
		scene.crate1.SendMessage("OnTriggerEnter2D", scene.bike.GetComponent<Collider2D>());
		Hit(scene.crate2, scene.bike);
		// Two crates with 100 torque each give 200. A second contact with each crate, by the other
		// route, must leave it at 200.
		Assert.Equal(200f, Body.torque);
		Hit(scene.crate1, scene.bike);
		scene.crate2.SendMessage("OnTriggerEnter2D", scene.bike.GetComponent<Collider2D>());
		Assert.Equal(200f, Body.torque);
		// The destroyed SoundManager object's AudioSource still exists in the stub, so this checks
		// that nothing reached it.
		Assert.Empty(scene.sound.GetComponent<AudioSource>().played);
	}

	[Fact]
	public void DestroyTNT_removes_the_crate() {
		scene.crate1.SendMessage("destroyTNT");
		// The implicit bool conversion is false once destroyTNT has marked the crate.
		Assert.False(scene.crate1);
		Assert.Null(GameObject.Find("TNT1"));
	}
}
