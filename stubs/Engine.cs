// Stands in for the Unity engine's player loop, run by the host one frame at a time.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal class Call {
			public MonoBehaviour target;
			public string method;
			public float at, rate;
		}

		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<(GameObject go, float at)> doomed = new List<(GameObject, float)>();
		internal static List<Call> calls = new List<Call>();
		internal static int? level;
		static HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();

		public static void Frame() {
			// A fixed step of one sixtieth of a second times timeScale, where Unity measures the
			// real time between frames.
			Time.deltaTime = Time.timeScale / 60;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Input.Frame();
			Collide();
			foreach (var b in Behaviours().Where(b => b.enabled && !b.started)) {
				b.started = true;
				Send(b, "Start");
			}
			foreach (var b in Behaviours().Where(b => b.enabled))
				Send(b, "Update");
			foreach (var c in calls.Where(c => c.at <= Time.time).ToList()) {
				if (c.rate > 0)
					c.at += c.rate;
				else
					calls.Remove(c);
				Send(c.target, c.method);
			}
			GUI.buttons.Clear();
			foreach (var b in Behaviours().Where(b => b.enabled))
				Send(b, "OnGUI");
			GUI.click = null;
			foreach (var d in doomed.Where(d => d.at <= Time.time).ToList()) {
				doomed.Remove(d);
				Remove(d.go);
			}
			if (level is int n)
				Load(n);
		}

		static void Load(int n) {
			level = null;
			foreach (var g in scene.ToList())
				Remove(g);
			doomed.Clear();
			touching.Clear();
			Time.timeSinceLevelLoad = 0;
			Application.loadedLevel = n;
			System.Console.WriteLine("level " + n + " loaded");
			Application.builder(n);
		}

		static void Remove(GameObject g) {
			if (g.destroyed)
				return;
			g.destroyed = true;
			scene.Remove(g);
			calls.RemoveAll(c => c.target.gameObject == g);
			foreach (var child in g.transform.children)
				Remove(child.gameObject);
		}

		static List<MonoBehaviour> Behaviours() => scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		internal static void Awake(Component c) {
			if (c is MonoBehaviour b)
				Send(b, "Awake");
		}

		static void Send(MonoBehaviour b, string method, params object[] args) {
			try {
				b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
			} catch (TargetInvocationException e) {
				Debug.Log(e.InnerException);
			}
		}

		static void Collide() {
			var all = scene.SelectMany(g => g.components.OfType<SphereCollider>()).ToList();
			var now = new HashSet<(SphereCollider, SphereCollider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					var (a, b) = (all[i], all[j]);
					float reach = a.radius + b.radius;
					if ((a.transform.position - b.transform.position).sqrMagnitude >= reach * reach)
						continue;
					// Any two overlapping sphere colliders raise OnCollisionEnter on both, once
					// when they begin to overlap; Unity also needs a Rigidbody on one of them.
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					Hit(a, b);
					Hit(b, a);
				}
			touching = now;
		}

		static void Hit(SphereCollider self, SphereCollider other) {
			var normal = (self.transform.position - other.transform.position).normalized;
			var contact = new ContactPoint { point = other.transform.position + normal * other.radius, normal = normal };
			var collision = new Collision { gameObject = other.gameObject, contacts = new[] { contact } };
			foreach (var b in self.gameObject.components.OfType<MonoBehaviour>().ToList())
				Send(b, "OnCollisionEnter", collision);
		}
	}
}
