// The example host: it does the Unity engine's part for the scripts in src/. It builds the
// start-up scene and the prefabs in code with blank placeholder art, runs the frames, takes typed
// commands as the player's input and prints what the GUI draws.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Game {
	static GameObject player, powerUp, poisonCloud, minimapCamera, cameraTarget;
	static GameObject[,] styles = new GameObject[4, 11];
	static string[] letters = { "A", "B", "C", "D" };

	public static void Main(string[] args) {
		Console.WriteLine(Boot(args));
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit") {
			if (line.Trim() == "") continue;
			Console.WriteLine("---- " + line.Trim());
			Console.WriteLine(Run(line));
		}
	}

	/// <summary>Builds the prefabs and the start-up scene and runs its first frame. With the
	/// argument AddPlayerPrefs, the start-up scene's levelMain also carries that script.</summary>
	public static string Boot(params string[] args) {
		Engine.Reset();
		BuildPrefabs();
		bool seeding = args.Contains("AddPlayerPrefs");
		Engine.scenes["StartupScene"] = () => StartupScene(seeding);
		Engine.scenes["01_02"] = () => { };
		StartupScene(seeding);
		Engine.Step();
		return Show();
	}

	/// <summary>Runs one console command and returns the screen after it.</summary>
	public static string Run(string command) {
		string[] w = command.Trim().Split(' ');
		string rest = string.Join(" ", w.Skip(1));
		switch (w[0]) {
		case "click": Engine.Click(rest); Frames(3); break;
		case "type": Engine.Type(rest); Frames(3); break;
		case "press": Hold(rest, 1); Frames(1); Release(rest); Frames(2); break;
		case "hold":
			// A name may hold a space (Mouse X): it runs up to the first number.
			int n = Array.FindIndex(w, 1, t => t.Length > 0 && char.IsDigit(t[0]));
			string name = string.Join(" ", w.Skip(1).Take(n - 1));
			Hold(name, w.Length > n + 1 ? float.Parse(w[n + 1], CultureInfo.InvariantCulture) : 1);
			Frames(Count(w[n]));
			Release(name);
			Frames(1);
			break;
		case "wait": Frames(Count(w[1])); break;
		case "look": return Look(w.Length > 1 ? w[1] : null);
		default: return "commands: click TEXT, type TEXT, press NAME[+NAME], hold NAME[+NAME] SECONDS [VALUE], wait SECONDS, look [TAG], quit";
		}
		return Show();
	}

	/// <summary>Names joined by + are held, and released, together.</summary>
	static void Hold(string names, float value) {
		foreach (string name in names.Split('+')) Engine.Hold(name, value);
	}
	static void Release(string names) {
		foreach (string name in names.Split('+')) Engine.Release(name);
	}

	static int Count(string seconds) { return (int)Math.Round(float.Parse(seconds, CultureInfo.InvariantCulture) / Time.deltaTime); }
	static void Frames(int n) {
		for (int i = 0; i < n && !Engine.quit; i++) Engine.Step();
	}

	/// <summary>The last frame's GUI: buttons as [text] (or [style] with no text, and the style
	/// after them when it is not the plain mainButton), images as &lt;name&gt;, text fields as
	/// {text}, other texts as they are, then the active pop-up texts.</summary>
	public static string Show() {
		StringBuilder s = new StringBuilder();
		foreach (Drawn d in Engine.drawn) {
			string style = d.style == null ? "" : d.style.name;
			if (d.kind == "button") s.AppendLine(d.text == "" ? "[" + style + "]" : "[" + d.text + "]" + (style == "mainButton" || style == "" ? "" : " (" + style + ")"));
			else if (d.kind == "image") s.AppendLine("<" + d.text + ">");
			else if (d.kind == "field") s.AppendLine("{" + d.text + "}");
			else if (d.text.Trim() != "") s.AppendLine(d.text.Trim());
		}
		foreach (GameObject go in Engine.objects) {
			if (go.activeInHierarchy && go.guiText != null) s.AppendLine(go.guiText.text);
		}
		return Engine.quit ? s + "(the game has ended)" : s.ToString();
	}

	static string Look(string tag) {
		StringBuilder s = new StringBuilder();
		foreach (GameObject go in Engine.objects) {
			if (!go.activeInHierarchy || go.tag == "Untagged" || (tag != null && go.tag != tag)) continue;
			Vector3 f = go.transform.forward;
			s.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} heading {3:F0}", go.name, go.tag, go.transform.position, Mathf.Atan2(f.x, f.z) * Mathf.Rad2Deg));
		}
		return s.ToString();
	}

	static GameObject Make(string name, string tag, GameObject parent, params Type[] parts) {
		GameObject go = new GameObject(name);
		if (tag != null) go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		foreach (Type t in parts) go.AddComponent(t);
		return go;
	}
	static GameObject Box(GameObject go, float size) {
		go.AddComponent<Collider>().size = new Vector3(size, 4, size);
		return go;
	}
	static GameObject Prefab(GameObject go) {
		Fill(go);
		Engine.Prefab(go);
		return go;
	}

	/// <summary>Blank placeholder art: each empty GUIStyle, Texture, Material and AudioClip field,
	/// and each Texture array entry, gets a blank one named after the field.</summary>
	static void Fill(GameObject go) {
		foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(true)) {
			foreach (FieldInfo f in mb.GetType().GetFields()) {
				object art = f.GetValue(mb);
				Texture[] icons = art as Texture[];
				if (icons != null) for (int i = 0; i < icons.Length; i++) icons[i] = new Texture { name = f.Name + i };
				if (art != null) continue;
				if (f.FieldType == typeof(GUIStyle)) f.SetValue(mb, new GUIStyle { name = f.Name });
				if (f.FieldType == typeof(Texture)) f.SetValue(mb, new Texture { name = f.Name });
				if (f.FieldType == typeof(Material)) f.SetValue(mb, new Material(f.Name));
				if (f.FieldType == typeof(AudioClip)) f.SetValue(mb, new AudioClip { name = f.Name });
			}
		}
	}

	static void BuildPrefabs() {
		for (int s = 0; s < 4; s++) {
			string l = letters[s];
			GameObject platform = Make("platform" + l, null, null);
			Box(Make("creationCollider", "creationCollider", platform), 6);
			Box(Make("geyser", "geyser", platform), 1);
			GameObject tree = Make("tree" + l, null, null);
			Box(Make("creationCollider", "creationCollider", tree), 2);
			styles[s, 0] = Prefab(platform);
			styles[s, 1] = Prefab(Make("mountains" + l, null, null));
			styles[s, 2] = Prefab(Make("ground" + l, null, null));
			styles[s, 3] = Prefab(tree);
			for (int b = 0; b < 4; b++) {
				GameObject building = Box(Make("building" + l + (b + 1), "building", null), 2);
				Box(Make("creationCollider", "creationCollider", building), 3);
				styles[s, 4 + b] = Prefab(building);
			}
			styles[s, 8] = Prefab(Make("rock" + l + "1", null, null));
			styles[s, 9] = Prefab(Make("rock" + l + "2", null, null));
			styles[s, 10] = Prefab(Make("explosion" + l, null, null, typeof(ShockwaveCore), typeof(Animation)));
		}
		powerUp = Make("powerUp", null, null, typeof(PowerUp), typeof(Animation));
		Box(Make("Heart001", "heart", powerUp), 1.5f);
		Box(Make("Clock001", "clock", powerUp), 1.5f).SetActive(false);
		Box(Make("Chest001", "chest", powerUp), 1.5f).SetActive(false);
		Box(Make("creationCollider", "creationCollider", powerUp), 2);
		Prefab(powerUp);
		poisonCloud = Box(Make("poisonCloud", null, null, typeof(PoisonCloudHealthAdjustment), typeof(SmokeAnimation), typeof(Animation), typeof(Renderer)), 4);
		poisonCloud.renderer.sharedMaterial = new Material("smoke");
		Prefab(poisonCloud);
		GUIText[] popUps = new[] { typeof(GUIHealthIncrease), typeof(GUIPointIncrease), typeof(GUITimeIncrease) }
			.Select(t => Prefab(Make(t.Name, null, null, typeof(GUIText), t, typeof(Animation))).guiText).ToArray();
		minimapCamera = Prefab(Make("miniMapCamera", "miniMapCamera", null, typeof(Camera), typeof(CameraFollow)));
		cameraTarget = Prefab(Make("cameraTarget", null, null));

		player = Make("player", "Player", null, typeof(PlayerHealth), typeof(CharacterControllercs), typeof(CharacterController));
		PlayerHit hit = Make("buildingCollider", null, player, typeof(CharacterController), typeof(PlayerHit), typeof(AudioSource)).GetComponent<PlayerHit>();
		Make("MaleOgreModel", null, Make("MaleOgre001", null, player, typeof(Animation)), typeof(Renderer)).renderer.sharedMaterial = new Material("ogreSkin");
		Make("SprintTrail", null, player, typeof(ParticleSystem), typeof(Renderer)).renderer.enabled = false;
		Box(Make("creationCollider", "creationCollider", player), 4);
		for (int s = 0; s < 4; s++) typeof(PlayerHit).GetField("explosionPrefab" + letters[s]).SetValue(hit, styles[s, 10]);
		hit.poisonCloudPrefab = poisonCloud;
		hit.GUITexts = popUps;
		Prefab(player);
	}

	/// <summary>"StartupScene": levelMain with the game's scripts, the music system and the main
	/// camera with its inactive BarnDoor.</summary>
	static void StartupScene(bool seeding) {
		GameObject levelMain = Make("levelMain", "levelMain", null, typeof(CreatePlatforms), typeof(Achievements), typeof(AudioSource));
		if (seeding) levelMain.AddComponent<AddPlayerPrefs>();
		CreatePlatforms main = levelMain.GetComponent<CreatePlatforms>();
		string[] suffix = { "", "B", "C", "D" };
		for (int s = 0; s < 4; s++) {
			Set(main, (s == 0 ? "platform" : "platform" + suffix[s]), styles[s, 0]);
			Set(main, "mountainsPrefab" + suffix[s], styles[s, 1]);
			Set(main, "groundPrefab" + suffix[s], styles[s, 2]);
			Set(main, "treePrefab" + suffix[s], styles[s, 3]);
			Set(main, "buildings" + letters[s], new[] { styles[s, 4], styles[s, 5], styles[s, 6], styles[s, 7] });
			Set(main, "rockPrefabs" + suffix[s], new[] { styles[s, 8], styles[s, 9] });
		}
		main.powerUpPrefab = powerUp;
		main.playerPrefab = player;
		main.tempTargetPrefab = cameraTarget;
		main.minimapCameraPrefab = minimapCamera;
		Fill(levelMain);
		Fill(Make("musicSystem", "musicSystem", null, typeof(MusicSystem), typeof(AudioSource)));
		GameObject camera = Make("Main Camera", "MainCamera", null, typeof(Camera), typeof(CameraControllercs));
		Make("BarnDoor", null, camera).SetActive(false);
	}
	static void Set(CreatePlatforms main, string field, object value) { typeof(CreatePlatforms).GetField(field).SetValue(main, value); }
}
