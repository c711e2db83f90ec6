// A stand-in for the Unity engine: the frame loop a host drives. Each Step runs Start, Update,
// coroutines, LateUpdate, trigger messages and OnGUI for the objects of the scene, then destroys
// what was destroyed, loads a requested scene and saves changed preferences.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		/// <summary>Every object in the scene; a prefab is taken out of it.</summary>
		public static List<GameObject> objects = new List<GameObject>();
		/// <summary>The scene builders, by the names Application.LoadLevel is given.</summary>
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static bool quit;
		/// <summary>What the last frame's OnGUI calls drew.</summary>
		public static List<Drawn> drawn = new List<Drawn>();
		internal static int frame;
		internal static string levelToLoad;
		internal static List<KeyValuePair<Object, float>> dying = new List<KeyValuePair<Object, float>>();
		class Routine { public MonoBehaviour owner; public IEnumerator body; public float wake; }
		static List<Routine> routines = new List<Routine>();
		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static void Reset() {
			objects.Clear();
			scenes.Clear();
			drawn.Clear();
			dying.Clear();
			routines.Clear();
			touching.Clear();
			Input.held.Clear();
			Input.before.Clear();
			quit = false;
			frame = 0;
			levelToLoad = null;
		}

		/// <summary>Takes an object and its children out of the scene: they become an asset to
		/// instantiate, with no messages and not found by tag.</summary>
		public static void Prefab(GameObject go) {
			objects.Remove(go);
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
		}

		public static void Click(string text) { GUI.click = text; }
		public static void Type(string text) { GUI.typed = text; }
		public static void Hold(string name, float value) { Input.held[name] = value; }
		public static void Release(string name) { Input.held.Remove(name); }

		static IEnumerable<MonoBehaviour> Behaviours() {
			foreach (GameObject go in objects.ToArray()) {
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray()) if (mb.enabled) yield return mb;
			}
		}

		static void Send(MonoBehaviour mb, string message, params object[] args) {
			string key = mb.GetType().FullName + "." + message;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				m = mb.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[key] = m;
			}
			if (m == null) return;
			// As in Unity, a script's exception is reported and the frame goes on.
			try { m.Invoke(mb, args); }
			catch (TargetInvocationException e) { Console.Error.WriteLine(mb.GetType().Name + "." + message + ": " + e.InnerException); }
		}

		static void Begin(MonoBehaviour mb) {
			if (mb.started) return;
			mb.started = true;
			Send(mb, "Start");
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator body) {
			if (!body.MoveNext()) return;
			WaitForSeconds wait = body.Current as WaitForSeconds;
			routines.Add(new Routine { owner = owner, body = body, wake = Time.time + (wait == null ? 0 : wait.seconds) });
		}

		public static void Step() {
			frame++;
			foreach (MonoBehaviour mb in Behaviours()) Begin(mb);
			foreach (MonoBehaviour mb in Behaviours()) { Begin(mb); Send(mb, "Update"); }
			foreach (Routine r in routines.ToArray()) {
				if (r.owner.destroyed) routines.Remove(r);
				else if (Time.time >= r.wake - 0.0001f) {
					routines.Remove(r);
					Resume(r.owner, r.body);
				}
			}
			foreach (MonoBehaviour mb in Behaviours().Where(b => b.started)) Send(mb, "LateUpdate");
			Triggers();
			GUI.drawing = new List<Drawn>();
			foreach (MonoBehaviour mb in Behaviours().Where(b => b.started)) Send(mb, "OnGUI");
			drawn = GUI.drawing;
			GUI.click = null;
			GUI.typed = null;
			EndFrame();
		}

		/// <summary>An enabled CharacterController and an enabled Collider of another object tree
		/// trigger while their bounds overlap: Enter on the first frame, Stay on later ones.</summary>
		static void Triggers() {
			List<Collider> all = new List<Collider>();
			foreach (GameObject go in objects) if (go.activeInHierarchy) all.AddRange(go.components.OfType<Collider>().Where(c => c.enabled));
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			foreach (CharacterController mover in all.OfType<CharacterController>().ToArray()) {
				foreach (Collider other in all) {
					if (other is CharacterController || other.transform.root == mover.transform.root || other.destroyed || mover.destroyed) continue;
					if (!mover.bounds.Intersects(other.bounds)) continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(mover, other);
					string message = touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter";
					now.Add(pair);
					foreach (MonoBehaviour mb in mover.gameObject.components.OfType<MonoBehaviour>().Where(b => b.started).ToArray()) Send(mb, message, other);
					foreach (MonoBehaviour mb in other.gameObject.components.OfType<MonoBehaviour>().Where(b => b.started).ToArray()) Send(mb, message, mover);
				}
			}
			touching = now;
		}

		static void EndFrame() {
			foreach (KeyValuePair<Object, float> d in dying.ToArray()) {
				if (d.Value > Time.time + 0.0001f) continue;
				dying.Remove(d);
				Kill(d.Key);
			}
			if (levelToLoad != null) {
				string name = levelToLoad;
				levelToLoad = null;
				foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null && !go.keep) Kill(go);
				scenes[name]();
			}
			Input.before = new HashSet<string>(Input.held.Keys);
			if (PlayerPrefs.dirty) PlayerPrefs.Save();
		}

		static void Kill(Object obj) {
			if (obj.destroyed) return;
			obj.destroyed = true;
			Component part = obj as Component;
			if (part != null) {
				part.gameObject.components.Remove(part);
				return;
			}
			GameObject go = (GameObject)obj;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
			go.transform.parent = null;
			objects.Remove(go);
		}
	}
}
