// Stand-in for the host program that Unity is: not part of Unity's API. It holds the scene builders
// (the build settings), runs frames of 0.02 s times Time.timeScale of game time, passes mouse
// clicks on, and marks prefabs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due;
			public float repeat;
		}

		internal static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<GameObject> destroying = new List<GameObject>();
		internal static List<Timer> timers = new List<Timer>();
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static string loading;
		internal static double now;
		internal static bool building, clicked;
		static Vector3? click;

		/// <summary>Starts the engine anew: no scene, no stored values, time at 0.</summary>
		public static void Reset()
		{
			scene.Clear();
			timers.Clear();
			PlayerPrefs.values.Clear();
			now = 0;
			Time.time = 0;
			Time.timeScale = 1;
			loading = null;
		}

		public static void AddLevel(string name, Action build)
		{
			levels[name] = build;
		}

		public static IEnumerable<GameObject> Roots { get { return scene.Where(g => g.transform.parent == null).ToList(); } }

		internal static IEnumerable<GameObject> Active() { return scene.Where(g => g.activeInHierarchy); }

		internal static List<Collider> Colliders() { return Active().SelectMany(g => g.components.OfType<Collider>()).ToList(); }

		/// <summary>An original for Instantiate only: it leaves the scene and is never woken.</summary>
		public static void MakePrefab(GameObject original)
		{
			original.prefab = true;
			scene.Remove(original);
			foreach (Transform child in original.transform) MakePrefab(child.gameObject);
		}

		/// <summary>A mouse click at a board point: Input reports it during the next frame.</summary>
		public static void Click(float x, float z)
		{
			click = new Vector3(x, z, 0);
		}

		public static void Run(float seconds)
		{
			for (int frame = 0; frame < Math.Round(seconds / 0.02f); frame++) Frame();
		}

		public static void Load(string name)
		{
			foreach (GameObject g in scene) g.destroyed = true;
			scene.Clear();
			timers.Clear();
			touching.Clear();
			loading = null;
			Application.loadedLevelName = name;
			building = true;
			levels[name]();
			building = false;
			foreach (GameObject root in Roots) Wake(root);
		}

		public static void Frame()
		{
			// Here every frame advances exactly 0.02 s times timeScale, whereas Unity's deltaTime
			// is the measured time since the last frame.
			Time.deltaTime = 0.02f * Time.timeScale;
			now += Time.deltaTime;
			Time.time = (float)now;
			foreach (MonoBehaviour b in Behaviours())
			{
				if (!b.started && b.enabled && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Call(b, "Start");
				}
			}
			if (click != null)
			{
				Input.mousePosition = click.Value;
				clicked = true;
				click = null;
				RaycastHit hit;
				if (Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 1000)) hit.collider.gameObject.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
			}
			Collide();
			Each("Update");
			foreach (Timer t in timers.ToList())
			{
				if (t.owner.gameObject.destroyed) timers.Remove(t);
				if (!timers.Contains(t) || now + 1e-4 < t.due || !t.owner.gameObject.activeInHierarchy) continue;
				if (t.routine != null) Step(t);
				else
				{
					if (t.repeat < 0) timers.Remove(t);
					else t.due += t.repeat;
					Call(t.owner, t.method);
				}
			}
			Each("LateUpdate");
			clicked = false;
			foreach (GameObject g in destroying) Remove(g);
			destroying.Clear();
			if (loading != null) Load(loading);
		}

		static List<MonoBehaviour> Behaviours()
		{
			return Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) Call(b, message);
			}
		}

		// Each pair of overlapping colliders where one has a Rigidbody: trigger messages where either
		// is a trigger, else a collision message; both objects get it.
		static void Collide()
		{
			List<Collider> all = Colliders();
			HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.gameObject.rigidbody == null && b.gameObject.rigidbody == null) continue;
					// Overlap is tested only as one-unit squares on x and z, whatever the
					// collider's shape or size, unlike Unity's physics shapes.
					if (Math.Abs(a.transform.position.x - b.transform.position.x) >= 1 || Math.Abs(a.transform.position.z - b.transform.position.z) >= 1) continue;
					overlaps.Add((a, b));
					if (a.isTrigger || b.isTrigger)
					{
						// Only Enter and Stay are sent here. A pair that stops overlapping gets no
						// OnTriggerExit, and a solid pair gets no OnCollisionEnter or
						// OnCollisionExit; Unity sends all of these.
						string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
						a.gameObject.SendMessage(message, b, SendMessageOptions.DontRequireReceiver);
						b.gameObject.SendMessage(message, a, SendMessageOptions.DontRequireReceiver);
					}
					else
					{
						a.gameObject.SendMessage("OnCollisionStay", new Collision { gameObject = b.gameObject }, SendMessageOptions.DontRequireReceiver);
						b.gameObject.SendMessage("OnCollisionStay", new Collision { gameObject = a.gameObject }, SendMessageOptions.DontRequireReceiver);
					}
				}
			}
			touching = overlaps;
		}

		static void Remove(GameObject g)
		{
			g.destroyed = true;
			scene.Remove(g);
			foreach (Transform child in g.transform) Remove(child.gameObject);
			g.transform.parent = null;
		}

		// Awake once, when the object is first active in a built scene.
		internal static void Wake(GameObject g)
		{
			if (building || g.prefab || !g.activeInHierarchy) return;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
			{
				if (!b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
			}
			foreach (Transform child in g.transform) Wake(child.gameObject);
		}

		internal static void Step(Timer t)
		{
			timers.Remove(t);
			if (!t.routine.MoveNext()) return;
			WaitForSeconds wait = t.routine.Current as WaitForSeconds;
			t.due = now + (wait == null ? 0 : wait.seconds);
			timers.Add(t);
		}

		internal static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag, active = original.active };
			copy.transform.position = original.transform.position;
			copy.transform.eulerAngles = original.transform.eulerAngles;
			copy.transform.parent = parent;
			foreach (Component c in original.components.Where(c => !(c is Transform)))
			{
				// Fields are copied shallowly, so a script field that points into the original
				// hierarchy still points there. Unity's Instantiate instead redirects such
				// references to the matching objects of the copy.
				Component component = (Component)c.Clone();
				component.gameObject = copy;
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (behaviour != null) behaviour.awoken = behaviour.started = false;
				Renderer renderer = component as Renderer;
				if (renderer != null && renderer.material != null) renderer.material = (Material)renderer.material.Clone();
				copy.components.Add(component);
			}
			foreach (Transform child in original.transform) Copy(child.gameObject, copy.transform);
			return copy;
		}

		// Calls a message by name on one behaviour, as Unity does: any access, no parameter or the
		// value. A script's exception is logged and the frame goes on.
		internal static bool Call(MonoBehaviour b, string name, object value = null)
		{
			MethodInfo method = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return false;
			try
			{
				method.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			return true;
		}
	}
}
