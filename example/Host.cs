// The example host: it does the part of the Unity player that the engine stand-in leaves out. It
// builds each scene's objects with the names, tags and inspector values that the scripts read, plays
// a player's moves as touches at 50 frames a second, reports contacts and places the car as a
// physics engine would, and prints what happened.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public class Host
{
	/// <summary>
	/// The usage text, printed for an unknown move and for a move whose words can't be parsed
	/// (missing words, a bad number, or a finger that isn't down).
	/// </summary>
	public const string Moves = "moves: tap NAME, hold NAME, drag NAME X Y, lift NAME, back, wait SECONDS, hit TAG [NAME], place X Z SPEED, show [NAME]";
	/// <summary>
	/// Equal to Player's fixed step, so at timeScale 1 each frame runs exactly one FixedUpdate;
	/// "wait 1" becomes 50 frames.
	/// </summary>
	public const float FrameTime = 0.02f;
	/// <summary>
	/// Touches keyed by the name of the object pressed. Touch is a struct, so every change is read,
	/// edited and written back.
	/// </summary>
	readonly Dictionary<string, Touch> fingers = new Dictionary<string, Touch>();
	readonly StringBuilder output = new StringBuilder();
	/// <summary>
	/// What Place moves together: the car, its wheel colliders, its sensors, the camera and, in
	/// garage levels, the trailer. LevelScene refills it each time a level is built.
	/// </summary>
	readonly List<GameObject> rig = new List<GameObject>();
	/// <summary>
	/// Counters as last seen, so Step reports each load or ad once, in the frame it happened.
	/// </summary>
	int loads, adsLoaded, adsShown;

	/// <summary>
	/// Registers the 18 scenes, keeps the save file in saveFolder and loads scene 0.
	/// </summary>
	public Host(string saveFolder)
	{
		// The player's scene list and objects are static, so they are cleared before this host
		// registers its scenes; the ad counters live on, so only changes from here are reported.
		Player.Reset();
		adsLoaded = AdmobAd.Instance().interstitialsLoaded;
		adsShown = AdmobAd.Instance().interstitialsShown;
		Directory.CreateDirectory(saveFolder);
		Application.persistentDataPath = saveFolder;
		// Scene indices: 0 main menu, 1 to 15 levels, 16 level select, 17 next/again.
		Player.scenes.Add(MainMenuScene);
		for (int level = 1; level <= 15; level++)
			Player.scenes.Add(LevelScene);
		Player.scenes.Add(LevelSelectScene);
		Player.scenes.Add(NextAgainScene);
		// LoadLevel only marks the level as pending: the first frame loads the scene at its end
		// and calls Awake, the second runs Start and Update. The "scene 0 loaded" report is
		// dropped, since Do clears the output first.
		Application.LoadLevel(0);
		Step(2);
	}

	public static void Main(string[] args)
	{
		// The first argument, else the environment variable, else "save".
		string folder = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_SAVE_DIR") ?? "save";
		Host host = new Host(folder);
		Console.Write(host.Do("show"));
		string line;
		// Reads moves until the game quits or input ends.
		while (!Player.quit && (line = Console.ReadLine()) != null)
			Console.Write(host.Do(line));
	}

	/// <summary>
	/// Plays one move; each move's own frames are followed by one more frame.
	/// </summary>
	public string Do(string move)
	{
		output.Clear();
		string[] w = move.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// The rest of the words, so names with spaces such as "Steering Wheel" work.
		string rest = string.Join(" ", w.Skip(1));
		try
		{
			switch (w.Length > 0 ? w[0] : "")
			{
				// The touch is sent as Began for one frame, then Ended for one frame, then one
				// frame with the finger gone.
				case "tap": Press(rest); Step(1); Lift(rest); Step(2); break;
				// The finger stays down, Stationary, until a lift.
				case "hold": Press(rest); Step(2); break;
				case "lift": Lift(rest); Step(2); break;
				case "drag":
					// All words but the first and the last two: "drag Steering Wheel 100 200"
					// names "Steering Wheel" and moves it to pixel (100, 200). A finger that isn't
					// down gives the usage text.
					string name = string.Join(" ", w.Skip(1).Take(w.Length - 3));
					Touch t = fingers[name];
					t.position = new Vector2(Number(w[w.Length - 2]), Number(w[w.Length - 1]));
					t.phase = TouchPhase.Moved;
					fingers[name] = t;
					Step(2);
					break;
				// Escape is held for five frames, but GetKeyDown is true only in the first, since
				// the player copies the held keys at the end of each frame.
				case "back": Input.keys.Add(KeyCode.Escape); Step(5); Input.keys.Clear(); Step(1); break;
				case "wait": Step((int)Math.Round(Number(w[1]) / FrameTime)); break;
				case "hit":
					GameObject other = GameObject.FindGameObjectWithTag(w[1]);
					// The first object with the tag, against the named object or the car; both get
					// OnCollisionEnter. The name is looked up first, so a missing name is reported
					// before a missing tag.
					Player.Contact(Find(w.Length > 2 ? string.Join(" ", w.Skip(2)) : "Car"), other ? other : throw new ArgumentException("nothing tagged " + w[1]));
					Step(1);
					break;
				case "place": Place(Number(w[1]), Number(w[2]), Number(w[3])); Step(2); break;
				case "show": Show(rest); break;
				case "": break;
				default: output.AppendLine(Moves); break;
			}
		}
		catch (Exception e) when (e is ArgumentException || e is KeyNotFoundException || e is IndexOutOfRangeException || e is FormatException)
		{
			// An ArgumentException carries its own message; other errors print the usage.
			output.AppendLine(e is ArgumentException ? e.Message : Moves);
		}
		return output.ToString();
	}

	static float Number(string s)
	{
		// Invariant culture, so "1.5" parses whatever the machine's locale.
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static GameObject Find(string name)
	{
		GameObject g = GameObject.Find(name);
		return g ? g : throw new ArgumentException("no " + name + " here");
	}

	void Press(string name)
	{
		// Only a GUITexture can be touched; the touch lands on the centre of its screen rectangle.
		GUITexture gui = Find(name).guiTexture;
		if (!gui)
			throw new ArgumentException(name + " has no texture to touch");
		int id = 0;
		// The lowest id not in use: hold "Gas Pad" then tap "Steering Wheel" gives ids 0 and 1,
		// and a lifted finger's id is reused. Pressing a name already down replaces its touch, and
		// as the old id is still counted, the new one differs.
		while (fingers.Values.Any(f => f.fingerId == id))
			id++;
		fingers[name] = new Touch { position = gui.GetScreenRect().center, phase = TouchPhase.Began, fingerId = id };
	}

	void Lift(string name)
	{
		Touch t = fingers[name];
		t.phase = TouchPhase.Ended;
		fingers[name] = t;
	}

	/// <summary>
	/// Runs frames with the fingers as they are, then moves each finger on to its next phase.
	/// </summary>
	void Step(int frames)
	{
		// Stops early once the game quits.
		for (int i = 0; i < frames && !Player.quit; i++)
		{
			Input.touches = fingers.Values.OrderBy(f => f.fingerId).ToArray();
			Player.Frame(FrameTime);
			// After each frame an Ended finger is removed and every other one becomes Stationary,
			// so Began and Moved last exactly one frame. ToList allows changing the dictionary
			// inside the loop.
			foreach (string name in fingers.Keys.ToList())
			{
				Touch t = fingers[name];
				if (t.phase == TouchPhase.Ended)
					fingers.Remove(name);
				else
					fingers[name] = new Touch { position = t.position, phase = TouchPhase.Stationary, fingerId = t.fingerId };
			}
			// Player.loads counts loads, so a change means the frame ended with a level load.
			if (Player.loads != loads)
				output.AppendLine("scene " + Application.loadedLevel + " loaded");
			if (AdmobAd.Instance().interstitialsLoaded != adsLoaded)
				output.AppendLine("ad: interstitial loaded");
			if (AdmobAd.Instance().interstitialsShown != adsShown)
				output.AppendLine("ad: interstitial shown");
			if (Player.quit)
				output.AppendLine("the game quit");
			loads = Player.loads;
			adsLoaded = AdmobAd.Instance().interstitialsLoaded;
			adsShown = AdmobAd.Instance().interstitialsShown;
		}
	}

	/// <summary>
	/// Moves the car with all that is fixed to it, and sets its speed and its wheels' rpm.
	/// </summary>
	void Place(float x, float z, float speed)
	{
		GameObject car = Find("Car");
		// Only x and z change; the car keeps its height. A car at (0, 0.5, 0) placed at 3 10 moves
		// everything by (3, 0, 10).
		Vector3 by = new Vector3(x, car.transform.position.y, z) - car.transform.position;
		foreach (GameObject g in rig)
		{
			g.transform.position = g.transform.position + by;
			WheelCollider wheel = g.GetComponent<WheelCollider>();
			if (wheel)
				wheel.rpm = speed * 60 / (2 * (float)Math.PI * wheel.radius);
		}
		// Along +z, whatever the car's rotation.
		car.rigidbody.velocity = new Vector3(0, 0, speed);
	}

	void Show(string name)
	{
		if (name == "")
		{
			output.AppendLine("scene " + Application.loadedLevel + ", timeScale " + Time.timeScale);
			Rect screen = new Rect(0, 0, Screen.width, Screen.height);
			// Only enabled, textured GUITextures that overlap the 800 by 480 screen are listed. A
			// wheel moved to viewport (-10, -10) sits at x -8080 and is left out.
			foreach (GUITexture gui in UnityEngine.Object.FindObjectsOfType(typeof(GUITexture)))
			{
				if (gui.enabled && gui.texture && Overlaps(gui.GetScreenRect(), screen))
					output.AppendLine("  " + gui.name + ": " + gui.texture.name);
			}
			// Labels drawn by the last frame's OnGUI.
			foreach (KeyValuePair<Rect, string> label in GUI.labels.Where(l => Overlaps(l.Key, screen)))
				output.AppendLine("  label: " + label.Value);
			return;
		}
		GameObject o = Find(name);
		output.AppendLine(name + " at " + o.transform.position + ", rotation " + o.transform.eulerAngles + (o.tag != "Untagged" ? ", tag " + o.tag : "") + (o.guiTexture ? ", on screen " + o.guiTexture.GetScreenRect() : ""));
		// Transform is skipped, as position and rotation are already on the first line. Only
		// public instance fields are listed; properties are not.
		foreach (Component c in o.GetComponents(typeof(Component)).Where(c => !(c is Transform)))
		{
			IEnumerable<string> fields = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + "=" + Text(f.GetValue(c)));
			output.AppendLine("  " + c.GetType().Name + ": " + string.Join(", ", fields));
		}
	}

	static bool Overlaps(Rect a, Rect b)
	{
		// Strict comparisons: rectangles that only share an edge don't overlap.
		return a.x < b.x + b.width && b.x < a.x + a.width && a.y < b.y + b.height && b.y < a.y + a.height;
	}

	static string Text(object value)
	{
		// A destroyed Unity object tests false and prints "null", not its stale name.
		if (value is UnityEngine.Object)
			return (UnityEngine.Object)value ? ((UnityEngine.Object)value).name : "null";
		return value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	static Texture2D Texture(string name)
	{
		// A 1 by 1 texture that only carries a name, which Show prints.
		Texture2D t = new Texture2D(1, 1);
		t.name = name;
		return t;
	}

	static GameObject Make(string name, string tag, float x, float y, float z)
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// A texture on the screen, centred on the viewport point (x, y), w by h pixels.
	/// </summary>
	static GameObject Gui(string name, float x, float y, float w, float h, string texture = null)
	{
		GameObject g = Make(name, "Untagged", x, y, 0);
		GUITexture gui = g.AddComponent<GUITexture>();
		// pixelInset is centred on the viewport point. Gui("Play", 0.5, 0.6, 200, 60) covers x 300
		// to 500 and y 258 to 318, as 0.6 * 480 = 288.
		gui.pixelInset = new Rect(-w / 2, -h / 2, w, h);
		gui.texture = texture == null ? null : Texture(texture);
		return g;
	}

	/// <summary>
	/// Adds a script as the inspector sets it up: its textures button1, button2, ... in order, and a
	/// click sound of its own.
	/// </summary>
	static T Add<T>(GameObject g, params string[] textures) where T : Component, new()
	{
		T c = g.AddComponent<T>();
		for (int i = 0; i < textures.Length; i++)
			typeof(T).GetField("button" + (i + 1)).SetValue(c, Texture(textures[i]));
		FieldInfo click = typeof(T).GetField("clickSound");
		// Scripts without a clickSound field get no AudioSource.
		if (click != null)
			click.SetValue(c, g.AddComponent<AudioSource>());
		return c;
	}

	static void MainMenuScene()
	{
		new GameObject("Sfx").AddComponent<Sfx>();
		Gui("BackButton", 0.5f, 0.5f, 800, 480, "loading").AddComponent<backButton>();
		GameObject music = new GameObject("BackgroundMusic");
		music.AddComponent<BackgroundMusic>().backgroundMusic = music.AddComponent<AudioSource>();
		Add<Menu>(Gui("Play", 0.5f, 0.6f, 200, 60), "play", "play pressed");
		Add<Menu>(Gui("Quit", 0.5f, 0.4f, 200, 60), "quit", "quit pressed").isQuit = true;
		Add<MuteMusic>(Gui("MusicButton", 0.9f, 0.85f, 64, 64), "music on", "music on pressed", "music off", "music off pressed");
	}

	static void LevelSelectScene()
	{
		new GameObject("SaveLoad").AddComponent<SaveFile>();
		for (int level = 1; level <= 15; level++)
			Add<SelectMenu>(Gui("Level " + level, 0.2f + 0.15f * ((level - 1) % 5), 0.75f - 0.2f * ((level - 1) / 5), 80, 80), "level " + level, "level " + level + " pressed", "locked").LevelNr = level;
		Add<MainMenu>(Gui("MainMenu", 0.1f, 0.1f, 120, 50), "menu", "menu pressed");
	}

	static void NextAgainScene()
	{
		Add<NextAgain>(Gui("NextAgain", 0.5f, 0.5f, 200, 80), "again", "next", "again pressed", "next pressed");
		Add<MainMenu>(Gui("MainMenu", 0.1f, 0.1f, 120, 50), "menu", "menu pressed");
	}

	/// <summary>
	/// A level: the car on the ground at the origin, facing +z, with a place to park 20 m ahead: a
	/// parking spot in odd levels, a garage in even ones, where the car also pulls a trailer.
	/// </summary>
	void LevelScene()
	{
		// Load sets loadedLevel before calling the builder, so this is the new level: 2, 4, ...,
		// 14 have a garage and 1, 3, ..., 15 a parking spot.
		bool garage = Application.loadedLevel % 2 == 0;
		// The last level's objects are already destroyed, so the list starts over.
		rig.Clear();
		Make("game", "game", 0, 0, 0).AddComponent<game>().timeLeft = 60;
		// A 1 m thick box with its top at y 0.
		Make("Ground", "Untagged", 0, -0.5f, 0).AddComponent<Collider>().size = new Vector3(200, 1, 200);
		GameObject car = Make("Car", "car", 0, 0.5f, 0);
		rig.Add(car);
		car.AddComponent<Collider>().size = new Vector3(2, 1, 4);
		car.AddComponent<Rigidbody>();
		Car carScript = car.AddComponent<Car>();
		carScript.motorSound = car.AddComponent<AudioSource>();
		carScript.maxAngle = 30;
		carScript.brakeTorque = 1000;
		WheelCollider[] wheels = new WheelCollider[4];
		string[] corners = { "FrontRight", "FrontLeft", "BackRight", "BackLeft" };
		for (int i = 0; i < 4; i++)
		{
			// i 0 to 3 is front right (+x, +z), front left, back right, back left (-x, -z).
			float x = i % 2 == 0 ? 1 : -1, z = i < 2 ? 1 : -1;
			GameObject w = Make(corners[i], "Untagged", 0.8f * x, 0.5f, 1.3f * z);
			wheels[i] = w.AddComponent<WheelCollider>();
			wheels[i].radius = 0.35f;
			wheels[i].suspensionDistance = 0.2f;
			Make("Wheel " + corners[i], "Untagged", 0.8f * x, 0.35f, 1.3f * z).AddComponent<Wheel>().wCollider = wheels[i];
			rig.Add(w);
			// Sensors sit just outside the corners, 1.9 m ahead of or behind the centre.
			rig.Add(Make("Sensor " + corners[i], "carsensor", 0.9f * x, 0.5f, 1.9f * z));
		}
		carScript.frontRight = wheels[0];
		carScript.frontLeft = wheels[1];
		carScript.backRight = wheels[2];
		carScript.backLeft = wheels[3];
		// The camera is in the rig so Place keeps it behind the car.
		GameObject camera = Make("Main Camera", "Untagged", 0, 3, -7);
		camera.transform.rotation = Quaternion.Euler(15, 0, 0);
		camera.AddComponent<CameraZConst>();
		rig.Add(camera);

		Gui("Steering Wheel", 0.15f, 0.25f, 160, 160, "steering wheel").AddComponent<Joystick3>();
		Gui("Gas Pad", 0.9f, 0.2f, 100, 140, "gas").AddComponent<Joystick2>().touchPad = true;
		Gui("Brake Pad", 0.75f, 0.2f, 100, 140, "brake").AddComponent<Joystick2>().touchPad = true;
		Add<MuteEffects>(Gui("SfxButton", 0.1f, 0.9f, 64, 64), "effects on", "effects on pressed", "effects off", "effects off pressed");
		Add<Messages>(Gui("Messages", 0.5f, 0.8f, 300, 80), "well done", "crashed", "out of time");
		Add<PauseMenu>(Gui("Pause Button", 0.9f, 0.9f, 64, 64), "pause", "pause pressed");
		string[] pauseButtons = { "Resume", "Restart", "MainMenu" };
		for (int i = 0; i < 3; i++)
			Add<PauseButton>(Gui(pauseButtons[i], 0.5f, 0.6f - 0.15f * i, 200, 50), pauseButtons[i].ToLower(), pauseButtons[i].ToLower() + " pressed").buttonNr = i + 1;
		Gui("PauseBackground", 0.5f, 0.5f, 800, 480, "pause background").AddComponent<PauseBg>();
		new GameObject("SaveLoad").AddComponent<SaveFile>();

		string[] obstacles = { "cone", "baricade", "crate", "fence", "pole", "wall", "block", "pipe" };
		for (int i = 0; i < obstacles.Length; i++)
			Make(obstacles[i], obstacles[i], i % 2 == 0 ? 6 : -6, 0.5f, 4 * i).AddComponent<Collider>();
		if (!garage)
		{
			GameObject spot = Make("Parking Spot", "Untagged", 0, 0.5f, 20);
			spot.AddComponent<Collider>().size = new Vector3(3, 2, 5);
			spot.AddComponent<CarParkingSpot>();
			return;
		}
		// Behind the car and in the rig, so Place drags it along.
		GameObject trailer = Make("Trailer", "Untagged", 0, 0.5f, -4.5f);
		trailer.AddComponent<Collider>().size = new Vector3(2, 1, 3);
		trailer.AddComponent<Trailer>();
		rig.Add(trailer);
		// The tag is spelled "garadge", so "hit garadge" reaches it.
		GameObject garageObject = Make("Garage", "garadge", 0, 1, 20);
		garageObject.AddComponent<Collider>().size = new Vector3(3, 3, 5);
		garageObject.AddComponent<Garage>();
	}
}
