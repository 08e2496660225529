// Stand-in for the Unity engine, which is not here: only what this project calls. No physics step, no rendering.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static System.Reflection.BindingFlags;

namespace UnityEngine;

public class Object {
	public string name;
	bool destroyed;
	public static implicit operator bool(Object o) => o != null && !o.destroyed;
	/// <summary>
	/// Destroy marks the object at once and leaves a GameObject's components unmarked, unlike
	/// Unity, which destroys at frame end and takes the components along.
	/// </summary>
	public static void Destroy(Object o) => o.destroyed = true;
}

public class GameObject : Object {
	internal static readonly List<GameObject> all = new();
	readonly List<Component> components = new();
	public string tag;
	public Transform transform;
	public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); all.Add(this); }
	public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	public static GameObject Find(string name) => all.FirstOrDefault(g => g && g.name == name);
	/// <summary>
	/// A component without the method is skipped silently, unlike Unity, which by default logs an
	/// error when nothing receives the message.
	/// </summary>
	public void SendMessage(string method, object arg = null) {
		foreach (var c in components.ToArray())
			c.GetType().GetMethod(method, Public | NonPublic | Instance)
				?.Invoke(c, arg == null ? null : new[] { arg });
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public string tag => gameObject.tag;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }
public class Transform : Component { public Vector3 position; }

public record struct Vector2(float x, float y) {
	public static Vector2 up => new(0, 1);
	public static Vector2 operator *(Vector2 v, float f) => new(v.x * f, v.y * f);
	public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
}

public record struct Vector3(float x, float y, float z) {
	public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
	public Vector3 normalized => this * (1 / magnitude);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
	public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
	public override string ToString() => $"({x}, {y}, {z})";
}

public class Collider2D : Component { public bool isTrigger; }
public class BoxCollider2D : Collider2D { }
public class Collision2D { public GameObject gameObject; }

public class Animator : Component {
	public readonly Dictionary<string, bool> bools = new();
	public void SetBool(string name, bool value) => bools[name] = value;
}

public class Rigidbody2D : Component {
	public Vector2 force;
	public float torque;
	public void AddForce(Vector2 f) => force = new(force.x + f.x, force.y + f.y);
	public void AddTorque(float t) => torque += t;
}

public static class Physics2D {
	/// <summary>
	/// Objects match by transform position alone, unlike Unity, which tests collider shapes.
	/// </summary>
	public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) =>
		GameObject.all.Where(g => g && (g.transform.position - point).magnitude <= radius)
			.Select(g => g.GetComponent<Collider2D>()).OfType<Collider2D>().ToArray();
}

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public class AudioClip : Object { }

public class AudioSource : Component {
	public readonly List<string> played = new();
	public void PlayOneShot(AudioClip clip) {
		Debug.Log(clip ? "Playing " + clip.name : "PlayOneShot: no clip");
		if (clip) played.Add(clip.name);
	}
}

public static class Resources {
	public static Object Load(string path) =>
		File.Exists(AppContext.BaseDirectory + "Assets/Resources/" + path + ".wav")
			? new AudioClip { name = path } : null;
}
