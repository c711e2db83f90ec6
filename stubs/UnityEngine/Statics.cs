// A stand-in for the Unity engine: time, input, saved preferences, resources, the immediate-mode
// GUI (recorded as text, not drawn) and the other static services the scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float time { get { return Engine.frame * deltaTime; } }
		/// <summary>A fixed frame time of 1/50 s.</summary>
		public static float deltaTime { get { return 0.02f; } }
	}

	public static class Screen {
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public static class Debug {
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public static class RenderSettings {
		public static float fogEndDistance;
	}

	public static class Application {
		/// <summary>Loads at the end of the frame with the builder the host registered.</summary>
		public static void LoadLevel(string name) { Engine.levelToLoad = name; }
		public static void Quit() { Engine.quit = true; }
	}

	/// <summary>Buttons and axes by name, as the host holds them.</summary>
	public static class Input {
		internal static Dictionary<string, float> held = new Dictionary<string, float>();
		internal static HashSet<string> before = new HashSet<string>();
		public static bool GetButton(string name) { return held.ContainsKey(name); }
		public static bool GetButtonDown(string name) { return held.ContainsKey(name) && !before.Contains(name); }
		public static bool GetButtonUp(string name) { return !held.ContainsKey(name) && before.Contains(name); }
		public static float GetAxis(string name) { float v; return held.TryGetValue(name, out v) ? v : 0; }
		/// <summary>Mouse button 0 is held as "Mouse0", 1 as "Mouse1".</summary>
		public static bool GetMouseButton(int button) { return GetButton("Mouse" + button); }
	}

	/// <summary>Kept in a tab-separated file: PLAYERPREFS_FILE, or PlayerPrefs.txt in the working
	/// folder.</summary>
	public static class PlayerPrefs {
		static string file;
		static Dictionary<string, object> data;
		internal static bool dirty;
		public static string path {
			get { return file ?? Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"; }
			set { file = value; data = null; }
		}
		static Dictionary<string, object> Data {
			get {
				if (data != null) return data;
				data = new Dictionary<string, object>();
				if (File.Exists(path)) {
					foreach (string line in File.ReadAllLines(path)) {
						string[] f = line.Split('\t');
						if (f.Length < 3) continue;
						data[f[0]] = f[1] == "i" ? int.Parse(f[2]) : f[1] == "f" ? float.Parse(f[2], CultureInfo.InvariantCulture) : (object)f[2];
					}
				}
				return data;
			}
		}
		static T Get<T>(string key, T otherwise) { object v; return Data.TryGetValue(key, out v) && v is T ? (T)v : otherwise; }
		static void Set(string key, object value) { Data[key] = value; dirty = true; }
		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static bool HasKey(string key) { return Data.ContainsKey(key); }
		public static void DeleteKey(string key) { dirty |= Data.Remove(key); }
		public static void DeleteAll() { Data.Clear(); dirty = true; }
		public static void Save() {
			File.WriteAllLines(path, Data.Select(p => p.Key + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
			dirty = false;
		}
	}

	public static class Resources {
		/// <summary>One AudioClip per WAV file in Resources/path beside the program.</summary>
		public static Object[] LoadAll(string path, Type type) {
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (type != typeof(AudioClip) || !Directory.Exists(folder)) return new Object[0];
			return Directory.GetFiles(folder).OrderBy(f => f).Select(f => {
				byte[] wav = File.ReadAllBytes(f);
				return (Object)new AudioClip { name = Path.GetFileNameWithoutExtension(f), length = (wav.Length - 44) / (float)BitConverter.ToInt32(wav, 28) };
			}).ToArray();
		}
	}

	public class GUIStyle {
		public string name = "";
	}

	/// <summary>What one GUI call drew: its kind (box, label, image, button, field), text and style.</summary>
	public class Drawn {
		public string kind;
		public string text;
		public GUIStyle style;
	}

	/// <summary>Records what each frame draws. A button returns true once when the host queued a
	/// click on its text, or on its style's name when it has no text.</summary>
	public static class GUI {
		internal static List<Drawn> drawing = new List<Drawn>();
		internal static string click;
		internal static string typed;
		static void Draw(string kind, string text, GUIStyle style) { drawing.Add(new Drawn { kind = kind, text = text, style = style }); }
		public static void Box(Rect position, string text, GUIStyle style) { Draw("box", text, style); }
		public static void Label(Rect position, string text) { Draw("label", text, null); }
		public static void Label(Rect position, string text, GUIStyle style) { Draw("label", text, style); }
		public static void Label(Rect position, Texture image) { Draw("image", image == null ? "" : image.name, null); }
		public static bool Button(Rect position, string text) { return Button(position, text, null); }
		public static bool Button(Rect position, string text, GUIStyle style) {
			Draw("button", text, style);
			if (click == null || click != (text == "" && style != null ? style.name : text)) return false;
			click = null;
			return true;
		}
		public static bool RepeatButton(Rect position, string text, GUIStyle style) { return Button(position, text, style); }
		/// <summary>Returns the text the host typed this frame, else the text passed in.</summary>
		public static string TextField(Rect position, string text, GUIStyle style) {
			string shown = typed ?? text;
			Draw("field", shown, style);
			return shown;
		}
	}
}
