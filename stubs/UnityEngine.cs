// Stand-in for the Unity engine (not here, not rebuilt): what src/, example/ and tests/ call, and
// Engine, the host's part. No physics simulation, no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class HideInInspector : Attribute {}
public enum KeyCode { A }
public struct Quaternion {}
public struct Touch { public Vector2 position; }
public class AudioClip {}
public class Collider2D : Component {}
public class WaitForSeconds { public float seconds; public WaitForSeconds (float s) => seconds = s; }
public class AudioSource : Component { public bool isPlaying; public void Play () => isPlaying = true; }
public class Collision2D { public GameObject gameObject; public Transform transform => gameObject.transform; }
public static class Time { public static float deltaTime = 0.02f, time; }
public static class Screen { public static int width = 800; }

public struct Vector2 {
	public float x, y;
	public Vector2 (float x, float y) { this.x = x; this.y = y; }
	public static Vector2 right => new Vector2(1, 0);
	public static Vector2 operator * (Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
	public static implicit operator Vector2 (Vector3 v) => new Vector2(v.x, v.y);
}

public struct Vector3 {
	public float x, y, z;
	public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
}

public static class Mathf {
	public static float Floor (float f) => MathF.Floor(f);
	public static float Abs (float f) => Math.Abs(f);
	public static float Sign (float f) => f < 0 ? -1 : 1;
}

public static class Input {
	public static List<object> down = new();
	public static Vector3 acceleration;
	public static Touch[] touches = {};
	public static bool GetKeyDown (KeyCode key) => down.Contains(key);
	public static bool GetButtonDown (string button) => down.Contains(button);
	/// <summary>
	/// Always 0 here, unlike Unity, which reads the input axis.
	/// </summary>
	public static float GetAxis (string axis) => 0;
}

public static class LayerMask {
	static List<string> names = new() { "Default" };
	public static int NameToLayer (string name) {
		if (!names.Contains(name)) names.Add(name);
		return names.IndexOf(name);
	}
}

public static class Physics2D {
	// Whether the line's bounds meet the box (position, scale) of a masked collider.
	public static bool Linecast (Vector2 a, Vector2 b, int layerMask) => GameObject.all.Any(g => (layerMask >> g.layer & 1) == 1
		&& g.GetComponent<Collider2D>() != null && meets(a.x, b.x, g.transform.position.x, g.transform.localScale.x)
		&& meets(a.y, b.y, g.transform.position.y, g.transform.localScale.y));
	static bool meets (float a, float b, float centre, float size) => Math.Abs(a + b - 2 * centre) <= Math.Abs(b - a) + Math.Abs(size);
}

public class GameObject {
	internal static List<GameObject> all = new();
	public string name, tag = "Untagged";
	public int layer;
	public bool activeSelf = true;
	public Transform transform;
	List<Component> components = new();

	public GameObject (string name) { this.name = name; all.Add(this); transform = AddComponent<Transform>(); }
	public static GameObject Find (string name) => all.Find(g => g.activeSelf && g.name == name);
	public static GameObject FindGameObjectWithTag (string tag) => all.Find(g => g.activeSelf && g.tag == tag);
	public void SetActive (bool value) => activeSelf = value;
	public T AddComponent<T> () where T : Component, new() { T c = new T { gameObject = this }; components.Add(c); return c; }
	public T GetComponent<T> () where T : Component => components.OfType<T>().FirstOrDefault();
	public T GetComponentInChildren<T> () where T : Component
		=> GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
	public void SendMessage (string methodName, object value = null) {
		foreach (Component c in components.ToArray()) {
			MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
		}
	}
}

public class Component {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public string tag => gameObject.tag;
	public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
	public AudioSource audio => GetComponent<AudioSource>();
	public T GetComponent<T> () where T : Component => gameObject.GetComponent<T>();
}

public class Transform : Component {
	public Vector3 position, localScale = new Vector3(1, 1, 1);
	public Quaternion rotation;
	internal List<Transform> children = new();
	public void SetParent (Transform parent) => parent.children.Add(this);
	public Transform Find (string name) => children.Find(c => c.gameObject.name == name);
}

public class MonoBehaviour : Component {
	public void StartCoroutine (IEnumerator routine) => Engine.resume(routine);
	/// <summary>
	/// Removes the object at once, unlike Unity, which destroys it after the current frame's
	/// updates.
	/// </summary>
	public static void Destroy (GameObject obj) => GameObject.all.Remove(obj);
	public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		=> new GameObject(original.name + "(Clone)") { transform = { position = position } };
}

public class Rigidbody2D : Component {
	public Vector2 velocity;
	public bool isKinematic;
	public void AddForce (Vector2 f) {
		if (!isKinematic) velocity = new Vector2(velocity.x + f.x * Time.deltaTime, velocity.y + f.y * Time.deltaTime);
	}
}

public class Animator : Component {
	public Dictionary<string, object> values = new();
	public void SetBool (string name, bool value) => values[name] = value;
	public void SetFloat (string name, float value) => values[name] = value;
}

public static class Engine {
	static List<(float, IEnumerator)> waiting = new();

	// Awake, Start, Update and FixedUpdate go to every active object.
	public static void Send (string message) {
		foreach (GameObject g in GameObject.all.ToArray())
			if (g.activeSelf) g.SendMessage(message);
	}
	public static void Frame () {
		Send("Update");
		Send("FixedUpdate");
		Input.down.Clear();
		Time.time += Time.deltaTime;
		foreach (var w in waiting.ToArray())
			if (w.Item1 <= Time.time + 0.001f) { waiting.Remove(w); resume(w.Item2); }
	}
	internal static void resume (IEnumerator routine) {
		if (routine.MoveNext()) waiting.Add((Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine));
	}
	public static void Reset () {
		GameObject.all.Clear();
		waiting.Clear();
		Input.touches = new Touch[0];
	}
}
