// Plays Unity's part, as the engine and the editor's scenes would: builds each level's objects and the
// prefab "LoadingEkrani", reads commands typed on standard input, feeds their input and runs frames.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Example {
	public static void Main () {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Start();
		string line;
		while ((line = Console.ReadLine()) != null) {
			string shown = Do(line);
			if (shown != null)
				Console.WriteLine(shown);
			// Application.Quit ends the program after the frame.
			if (line.StartsWith("frames") && Engine.Quit)
				break;
		}
	}

	// The game starts in level "Menu"; the prefab is an asset, no object of the level.
	public static void Start () {
		GameObject prefab = new GameObject("LoadingEkrani");
		LoadingEkrani screen = prefab.AddComponent<LoadingEkrani>();
		screen.panel = prefab.AddComponent<RawImage>();
		screen.yazi = prefab.AddComponent<Text>();
		Engine.Objects.Remove(prefab);
		Engine.Assets["LoadingEkrani"] = prefab;
		Engine.BuildLevel = BuildLevel;
		Engine.LoadLevel("Menu");
	}

	// Every level holds the same objects: the scenes are not in the repository.
	static void BuildLevel (string name) {
		new GameObject("Car") { tag = "Player" }.AddComponent<Rigidbody>();
		new GameObject("Target") { tag = "Target" };
		GameObject camera = new GameObject("Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>().fieldOfView = 50;
		camera.AddComponent<CameraPhysics>().prevButtonRight = true;
		CameraPhysicsSettings settings = camera.AddComponent<CameraPhysicsSettings>();
		settings.DistanceBool = settings.ShakeBool = settings.RotationBool = true;
		new GameObject("Buttons").AddComponent<LoadedLevelJava>();
	}

	public static T Find<T> () where T : Component {
		return Engine.Objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c);
	}

	// One command; "frames N" answers with what the scripts did.
	public static string Do (string line) {
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float F (int i) { return float.Parse(w[i], CultureInfo.InvariantCulture); }
		switch (w.FirstOrDefault()) {
		case "car":
			Quaternion heading = Quaternion.Euler(0, F(3), 0);
			foreach (string tag in new[] { "Player", "Target" }) {
				Transform t = GameObject.FindGameObjectWithTag(tag).transform;
				t.position = new Vector3(F(1), 0, F(2));
				t.rotation = heading;
			}
			Find<Rigidbody>().velocity = heading * Vector3.forward * F(4);
			break;
		case "key": Engine.Keys.Add(Enum.Parse<KeyCode>(w[1])); break;
		case "mouse": Engine.Axes["Mouse X"] = F(1); Engine.Axes["Mouse Y"] = F(2); break;
		case "scroll": Engine.Axes["Mouse ScrollWheel"] = F(1); break;
		case "pause": Time.timeScale = 0; AudioListener.pause = true; break;
		case "click": typeof(LoadedLevelJava).GetMethod(w[1]).Invoke(Find<LoadedLevelJava>(), null); break;
		case "frames":
			for (int i = int.Parse(w[1]); i > 0; i--)
				Engine.Frame();
			return Shown();
		default: return "commands: car X Z HEADING SPEED | key V | mouse DX DY | scroll D | pause | click METHOD | frames N";
		}
		return null;
	}

	static string Shown () {
		CameraPhysics orbit = Find<CameraPhysics>();
		Transform camera = orbit.transform;
		string shown = $"level {Application.loadedLevelName} | camera {Show(camera.position)} angles {Show(camera.eulerAngles)}"
			+ $" | distance {orbit.distance:0.##} fov {Find<Camera>().fieldOfView:0.##} height {orbit.targetHeight:0.###} right {orbit.targetRight:0.###}"
			+ $" dampening {orbit.rotationDampening} orbit {orbit.RotationCamera}";
		LoadingEkrani screen = Find<LoadingEkrani>();
		if (screen)
			shown += $" | loading {screen.gameObject.activeSelf} \"{screen.yazi.text}\" alpha {screen.panel.color.a:0.###}";
		return shown + $" | timeScale {Time.timeScale} audio paused {AudioListener.pause} | quit {Engine.Quit}";
	}

	static string Show (Vector3 v) { return $"({v.x:0.##}, {v.y:0.##}, {v.z:0.##})"; }
}
