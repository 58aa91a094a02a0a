// Stands in for the Unity engine: objects, components, the scene, Instantiate and Destroy.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		internal static bool Dead(Object o) => o is null || o.destroyed || o is Component c && c.gameObject.destroyed;
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || Dead(a) && Dead(b);
		public static bool operator !=(Object a, Object b) => !(a == b);

		/// <summary>
		/// Takes only a GameObject here, while Unity's Destroy also removes single components.
		/// </summary>
		public static void Destroy(GameObject o, float t = 0) => Engine.doomed.Add((o, Time.time + t));
		public static void DestroyObject(GameObject o) => Destroy(o);

		public static Object Instantiate(Object original) {
			var t = Root(original).transform;
			return Instantiate(original, t.position, t.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<Object, Object>();
			var copy = Root(original).Copy(map, null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var c in map.Values.OfType<Component>())
				foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (f.GetValue(c) is Object v && map.TryGetValue(v, out var w))
						f.SetValue(c, w);
			foreach (var g in map.Values.OfType<GameObject>())
				g.Enter();
			return map[original];
		}

		public static T[] FindObjectsOfType<T>() where T : Component => Engine.scene.SelectMany(g => g.components.OfType<T>()).ToArray();

		static GameObject Root(Object o) => o as GameObject ?? ((Component)o).gameObject;
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		bool live;

		/// <summary>
		/// A true second argument keeps the object out of the scene, as an asset that only
		/// Instantiate brings in; Unity's constructor has no such flag and always adds the object
		/// to the scene.
		/// </summary>
		public GameObject(string name, bool prefab = false) {
			this.name = name;
			AddComponent<Transform>();
			if (!prefab)
				Enter();
		}

		public Transform transform => (Transform)components[0];
		public GUITexture guiTexture => GetComponent<GUITexture>();

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			if (live)
				Engine.Awake(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		public static GameObject Find(string path) => Engine.scene.FirstOrDefault(g => ("/" + g.Path()).EndsWith("/" + path));
		/// <summary>
		/// A tag that no object has gives null, as in Unity, but an undefined tag also gives null
		/// here, where Unity throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.Where(g => g.tag == tag).ToArray();

		string Path() => (transform.parent == null ? "" : transform.parent.gameObject.Path() + "/") + name;

		internal void Enter() {
			live = true;
			Engine.scene.Add(this);
			foreach (var c in components.ToArray())
				Engine.Awake(c);
		}

		internal GameObject Copy(Dictionary<Object, Object> map, Transform parent) {
			var g = new GameObject(name, true) { tag = tag };
			map[this] = g;
			map[transform] = g.transform;
			g.transform.parent = parent;
			g.transform.localPosition = transform.localPosition;
			g.transform.localRotation = transform.localRotation;
			foreach (var c in components.Skip(1)) {
				var k = c.Clone();
				k.gameObject = g;
				g.components.Add(k);
				map[c] = k;
			}
			foreach (var child in transform.children)
				child.gameObject.Copy(map, g.transform);
			return g;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public GUIText guiText => gameObject.GetComponent<GUIText>();
		public GUITexture guiTexture => gameObject.GetComponent<GUITexture>();
		public Renderer renderer => gameObject.GetComponent<Renderer>();
		internal Component Clone() => (Component)MemberwiseClone();
	}

	public class MonoBehaviour : Component {
		public bool enabled = true;
		internal bool started;

		public void Invoke(string method, float delay) => InvokeRepeating(method, delay, 0);
		public void InvokeRepeating(string method, float delay, float rate) => Engine.calls.Add(new Engine.Call { target = this, method = method, at = Time.time + delay, rate = rate });
	}

	public class Transform : Component {
		Transform p;
		internal List<Transform> children = new List<Transform>();
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;

		public Transform parent {
			get => p;
			set {
				var (at, turn) = (position, rotation);
				p?.children.Remove(this);
				p = value;
				p?.children.Add(this);
				position = at;
				rotation = turn;
			}
		}

		public Vector3 position {
			get => p == null ? localPosition : p.position + p.rotation * localPosition;
			set => localPosition = p == null ? value : Quaternion.Inverse(p.rotation) * (value - p.position);
		}

		public Quaternion rotation {
			get => p == null ? localRotation : p.rotation * localRotation;
			set => localRotation = p == null ? value : Quaternion.Inverse(p.rotation) * value;
		}

		public void Translate(Vector3 v, Space space) => position += space == Space.Self ? rotation * v : v;
		public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
	}
}
