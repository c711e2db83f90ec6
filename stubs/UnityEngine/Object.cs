// A stand-in for the Unity engine: objects, components and the transform hierarchy, with only
// what the scripts in src/ and the example host call. It renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name = "";
		internal bool destroyed;

		static bool Alive(Object o) { return (object)o != null && !o.destroyed; }
		// A destroyed object compares equal to null and is false as a bool, as in Unity.
		public static bool operator ==(Object a, Object b) { return Alive(a) && Alive(b) ? ReferenceEquals(a, b) : Alive(a) == Alive(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Clones a GameObject with its children and components; a component given as the
		/// original returns the clone's matching component.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Component part = original as Component;
			GameObject source = part != null ? part.gameObject : (GameObject)original;
			GameObject copy = source.Clone(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return part != null ? (Object)copy.components[source.components.IndexOf(part)] : copy;
		}
		public static void Destroy(Object obj, float seconds = 0) {
			if (obj) Engine.dying.Add(new KeyValuePair<Object, float>(obj, Time.time + seconds));
		}
		/// <summary>
		/// Marks the root of the object's tree, so a child keeps its whole tree across loads; Unity
		/// keeps only root objects and ignores a child with a warning.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj) {
			Component part = obj as Component;
			GameObject go = part != null ? part.gameObject : (GameObject)obj;
			go.transform.root.gameObject.keep = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal bool active = true;
		internal bool keep;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}
		void Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
		}
		internal GameObject Clone(Transform parent) {
			GameObject go = new GameObject(parent == null ? name + "(Clone)" : name);
			go.tag = tag;
			go.active = active;
			go.components.Clear();
			foreach (Component c in components) {
				Component k = c.Copy();
				k.gameObject = go;
				go.components.Add(k);
			}
			go.transform = go.GetComponent<Transform>();
			go.transform.children = new List<Transform>();
			go.transform.parent = parent;
			foreach (Transform child in transform.children) child.gameObject.Clone(go.transform);
			return go;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			return c;
		}
		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component {
			List<T> found = new List<T>();
			if (!includeInactive && !activeInHierarchy) return found.ToArray();
			foreach (Component c in components) if (c is T) found.Add((T)c);
			foreach (Transform child in transform.children) found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
			return found.ToArray();
		}
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Sends no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		static GameObject FindNewest(string tag) {
			List<GameObject> found = FindAll(tag);
			return found.Count == 0 ? null : found[found.Count - 1];
		}
		static List<GameObject> FindAll(string tag) {
			List<GameObject> found = new List<GameObject>();
			// A tag that is not defined just finds nothing here, unlike Unity, which throws.
			foreach (GameObject go in Engine.objects) if (go.tag == tag && go.activeInHierarchy) found.Add(go);
			return found;
		}
		// The newest match wins, so a freshly loaded start-up scene's objects are found before
		// the old ones that wait to be destroyed.
		public static GameObject FindWithTag(string tag) { return FindNewest(tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindNewest(tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return FindAll(tag).ToArray(); }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		/// <summary>
		/// A shallow copy, so the copy's fields still point at the original's objects, unlike
		/// Unity's Instantiate, which points references inside the copied tree at the copies.
		/// </summary>
		internal virtual Component Copy() { return (Component)MemberwiseClone(); }

		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Camera camera { get { return gameObject.camera; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
		public GUIText guiText { get { return gameObject.guiText; } }
	}

	public enum Space { World, Self }

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		Transform up;

		/// <summary>Setting the parent keeps the local position and rotation.</summary>
		public Transform parent {
			get { return up; }
			// Unity instead keeps the world position and rotation when parent is set.
			set {
				if (up != null) up.children.Remove(this);
				up = value;
				if (up != null) up.children.Add(this);
			}
		}
		public Transform root { get { return up == null ? this : up.root; } }
		public Vector3 position {
			get { return up == null ? localPosition : up.position + up.rotation * localPosition; }
			// Ignores localScale both ways, unlike Unity, which applies the parents' scale.
			set { localPosition = up == null ? value : Quaternion.Inverse(up.rotation) * (value - up.position); }
		}
		public Quaternion rotation {
			get { return up == null ? localRotation : up.rotation * localRotation; }
			set { localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value; }
		}
		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }
		/// <summary>The rotation as degrees about x, y and z, the inverse of Quaternion.Euler.</summary>
		public Vector3 eulerAngles {
			// Gives angles from -180 to 180 (x from -90 to 90), unlike Unity, whose eulerAngles
			// run from 0 to 360.
			get {
				Quaternion q = rotation;
				return new Vector3((float)Math.Asin(Math.Max(-1, Math.Min(1, 2 * (q.w * q.x - q.y * q.z)))), Mathf.Atan2(2 * (q.w * q.y + q.x * q.z), 1 - 2 * (q.x * q.x + q.y * q.y)),
					Mathf.Atan2(2 * (q.w * q.z + q.x * q.y), 1 - 2 * (q.x * q.x + q.z * q.z))) * Mathf.Rad2Deg;
			}
		}
		public void Rotate(Vector3 eulerAngles, Space relativeTo = Space.Self) {
			if (relativeTo == Space.Self) localRotation = localRotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
			else rotation = Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z) * rotation;
		}
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		/// <summary>A direct child by name, active or not.</summary>
		public Transform Find(string name) {
			// Matches only a direct child's exact name, unlike Unity's Find, which also takes a
			// path such as a/b.
			foreach (Transform child in children) if (child.gameObject.name == name) return child;
			return null;
		}
		public Transform FindChild(string name) { return Find(name); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		internal override Component Copy() {
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.started = false;
			return copy;
		}
		/// <summary>Runs the routine to its first yield now; the frame loop resumes it after each
		/// wait, until this object is destroyed.</summary>
		public void StartCoroutine(IEnumerator routine) { Engine.Resume(this, routine); }
	}
}
