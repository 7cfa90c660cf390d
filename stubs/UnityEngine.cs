// Stand-in for the Unity engine (4-era API): a plain replacement written from what the scripts
// call, not Unity's code, so that they build and run where Unity is not. The board is seen from
// above and every collider is a one-unit box; the host's side (scenes, frames, clicks) is Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		public string name { get; set; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Quaternion.identity is the only rotation the scripts pass.
			GameObject copy = Host.Copy((GameObject)original, null);
			copy.transform.position = position;
			// The rotation argument is ignored and the angles are reset to zero, whereas Unity
			// applies the given rotation.
			copy.transform.eulerAngles = new Vector3();
			Host.Wake(copy);
			return copy;
		}

		public static void Destroy(Object obj)
		{
			// Only a GameObject can be destroyed here, because a component fails the cast; Unity's
			// Destroy removes just that component.
			Host.destroying.Add((GameObject)obj);
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return Host.Active().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
		}

		internal Object Clone()
		{
			return (Object)MemberwiseClone();
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool active = true, destroyed, prefab;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Host.scene.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public void SetActive(bool value)
		{
			active = value;
			Host.Wake(this);
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			Host.Wake(this);
			return component;
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				received |= Host.Call(behaviour, methodName, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find(string name)
		{
			// Only the whole name is matched here, whereas Unity's Find also accepts a path of
			// parent and child names joined by a slash.
			return Host.Active().FirstOrDefault(g => g.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ConstantForce constantForce { get { return GetComponent<ConstantForce>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, -1);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.timers.Add(new Host.Timer { owner = this, method = methodName, due = Host.now + time, repeat = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			Host.timers.RemoveAll(t => t.owner == this && t.method == methodName);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Host.Step(new Host.Timer { owner = this, routine = routine });
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 position;
		Vector3 angles;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 eulerAngles
		{
			get { return angles; }
			set { angles = value; angles.y = (value.y % 360 + 360) % 360; }
		}

		public Vector3 forward { get { return Turn(0); } }
		public Vector3 right { get { return Turn(90); } }

		Vector3 Turn(float degrees)
		{
			double radians = (angles.y + degrees) * Math.PI / 180;
			// Rounded to six places so that axis directions come out exact, whereas Unity returns
			// the unrounded vector.
			return new Vector3((float)Math.Round(Math.Sin(radians), 6), 0, (float)Math.Round(Math.Cos(radians), 6));
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToList().GetEnumerator();
		}
	}

	public struct Vector2
	{
		public float x, y;
		public static Vector2 zero { get { return new Vector2(); } }
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public override string ToString() { return string.Format("({0:0.##}, {1:0.##})", x + 0f, y + 0f); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		// Adding 0 turns -0 into 0, so a direction reads (0, 0, -1), not (-0, -0, -1).
		public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x + 0f, y + 0f, z + 0f); }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color blue { get { return new Color(0, 0, 1); } }
		public static Color yellow { get { return new Color(1, 1, 0); } }
		public override string ToString() { return string.Format("RGBA({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a); }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public class Material : Object
	{
		public Color color;
		Vector2 offset;
		/// <summary>
		/// One offset is kept for every property name, whereas Unity keeps a separate offset for
		/// each texture property.
		/// </summary>
		public void SetTextureOffset(string propertyName, Vector2 offset) { this.offset = offset; }
		public Vector2 GetTextureOffset(string propertyName) { return offset; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
		public Material[] materials { get { return new[] { material }; } }
	}

	/// <summary>
	/// Rigidbody and ConstantForce only hold data here: nothing moves a body, while Unity applies
	/// gravity and the constant force on each physics step.
	/// </summary>
	public class Rigidbody : Component { }
	public class ConstantForce : Behaviour { public Vector3 force; }
	public class Collider : Component { public bool isTrigger; }
	public class Collision { public GameObject gameObject; }

	public class AudioClip : Object { }
	public class AudioListener : Behaviour { }

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool loop;
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Play makes no sound, and isPlaying stays true until Pause. Unity's isPlaying turns false
		/// when a clip that does not loop ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { return Host.Active().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }

		// A screen point (x, y) is the board point (x, z).
		public Ray ScreenPointToRay(Vector3 position) { return new Ray { point = new Vector3(position.x, 0, position.y) }; }
	}

	public struct Ray { internal Vector3 point; }

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			// The distance argument is ignored and triggers are never hit, unlike Unity, whose
			// raycasts hit triggers by default.
			hit.collider = Host.Colliders()
				.Where(c => !c.isTrigger && Math.Abs(c.transform.position.x - ray.point.x) <= 0.5f && Math.Abs(c.transform.position.z - ray.point.z) <= 0.5f)
				.OrderByDescending(c => c.transform.position.y).FirstOrDefault();
			return hit.collider != null;
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Host.clicked; }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key) { int value; return values.TryGetValue(key, out value) ? value : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name)
		{
			if (Host.levels.ContainsKey(name)) Host.loading = name;
			else Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
