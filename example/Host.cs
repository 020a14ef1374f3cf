// The host: it does the engine's part for the game's scripts. It builds each scene's objects as
// the scene would, runs frames, takes input from the command line and prints what happened.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Host {

	/// <summary>
	/// Name of the scene last built. It is set only after the build succeeds, so an unknown name
	/// leaves it as it was.
	/// </summary>
	public static string scene;
	/// <summary>
	/// Simulated seconds since Play began. It grows by 0.02 each frame, and Load does not reset it,
	/// so the printed times count from the start of Play.
	/// </summary>
	public static float time;

	/// <summary>
	/// Components that have already had Start. Load clears it, and HashSet.Add is false for a
	/// component already in the set, so each component gets Start once per scene. Copies made by
	/// Instantiate are new components, so they get Start too.
	/// </summary>
	static HashSet<Component> started = new HashSet<Component>();

	/// <summary>
	/// An unknown scene name ends the run with its message and exit code 1 before anything is
	/// printed. The name may come from the first argument or from a later LoadLevel, since Load is
	/// called straight from Frame. Otherwise the final state is printed and the code is 0.
	/// </summary>
	public static int Main(string[] args) {
		try {
			Play(args);
		} catch (ArgumentException e) {
			Console.WriteLine(e.Message);
			return 1;
		}
		Print();
		return 0;
	}

	// Loads the first scene, then takes the inputs in order: a number runs that many seconds, then
	// lets go of the held keys; a KeyCode name holds that key; any other word clicks that button.
	public static void Play(params string[] args) {
		// All this state is static, so without these resets it would carry over from an earlier
		// Play in the same process. Load resets the scene itself.
		time = 0;
		Input.held.Clear();
		GUI.click = null;
		Application.hasQuit = false;
		Load(args[0]);
		// Once the game quits, the remaining words are ignored.
		for (int i = 1; i < args.Length && !Application.hasQuit; i++) {
			float seconds;
			KeyCode key;
			// The invariant culture makes "0.02" parse the same on any locale. The number test
			// comes first because Enum.TryParse would also take a numeric string such as "3" as a
			// KeyCode value.
			if (float.TryParse(args[i], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
				Run(seconds);
				// A key stays held only until the end of the next number. For example,
				// "RightArrow", "1" holds the key for 50 frames and then lets it go, and several
				// key names before one number are held together.
				Input.held.Clear();
			} else if (Enum.TryParse(args[i], out key))
				Input.held.Add(key);
			else
				GUI.click = args[i];
		}
	}

	// Empties the scene and builds the named one; prefabs are kept out of the scene.
	public static void Load(string name) {
		GameObject.scene.Clear();
		started.Clear();
		// Cleared so that the request that led here is not carried out again at the end of every
		// later frame.
		Application.levelAsked = null;
		switch (name) {
		case "MainMenu":
			// The credits object is built but not passed to Add, so it stays out of the scene;
			// MainMenu only gets its Canvas.
			GameObject credits = new GameObject(new Canvas(), new Credits());
			Add(new GameObject(new MainMenu { creditosOrigen = credits.GetComponent<Canvas>() }), 0, 0);
			break;
		case "Introduction1":
			Add(new GameObject(new Duration { duration = 3, scene = "Bathroom" }), 0, 0);
			break;
		case "Bathroom":
			GameObject roll = new GameObject(new MovementAuto { movimiento = MovementAuto.Movimiento.Abajo }, new WaterElements { elemento = WaterElements.WaterElement.Rollo }, new Collider2D());
			GameObject crap = new GameObject(new MovementAuto { movimiento = MovementAuto.Movimiento.Abajo }, new WaterElements { elemento = WaterElements.WaterElement.Mierda }, new Collider2D());
			Add(new GameObject(new Bathroom { ancho = 4, alto = 5, papel = roll, mierda = crap }, new Scores(), new TimeLeft { tiempo = 30 }, new Duration { duration = 30, scene = "Disco" }), 0, 0);
			Player(Movement.Personaje.Personaje1, Movement.Movimiento.Horizontal, null, -2, -3);
			Player(Movement.Personaje.Personaje2, Movement.Movimiento.Horizontal, null, 2, -3);
			Add(new GameObject(new Collider2D { size = new Vector2(20, 1) }) { tag = "FueraPantalla" }, 0, -6);
			break;
		case "Disco":
			GameObject zombie = new GameObject(new MovementAuto { movimiento = MovementAuto.Movimiento.Izquierda }, new Zombies(), new Collider2D()) { tag = "Zombie" };
			GameObject beer = new GameObject(new MovementAuto { movimiento = MovementAuto.Movimiento.Derecha, rotacion = true }, new BeerElement(), new Collider2D());
			Add(new GameObject(new Disco { ancho = 8, alto = 4, zombie = zombie }, new TimeLeft { tiempo = 30 }, new Duration { duration = 30, scene = "Car" }), 0, 0);
			Add(new GameObject(new DiscoLight { duration = 0.5f }, new Light()), 0, 5);
			Player(Movement.Personaje.Personaje1, Movement.Movimiento.Vertical, beer, -5, 1);
			Player(Movement.Personaje.Personaje2, Movement.Movimiento.Vertical, beer, -5, -1);
			Add(new GameObject(new Collider2D { size = new Vector2(1, 20) }) { tag = "Muertos" }, -7, 0);
			Add(new GameObject(new Collider2D { size = new Vector2(1, 20) }) { tag = "FueraPantalla" }, 10, 0);
			break;
		case "Car":
			// Unlike the line template, the light goes into the scene, and Car gets that scene
			// object's own Light.
			GameObject luz = Add(new GameObject(new Light()), 0, 5);
			GameObject line = new GameObject(new MovementAuto { movimiento = MovementAuto.Movimiento.Izquierda });
			Add(new GameObject(new Car { ancho = 10, alto = -3, luz = luz.GetComponent<Light>(), linea = line }, new Duration { duration = 20, scene = "MainMenu" }), 0, 0);
			Add(new GameObject(new Shake()), 0, -1);
			break;
		case "GameOver":
			Add(new GameObject(new Duration { duration = 3, scene = "MainMenu" }), 0, 0);
			break;
		default:
			throw new ArgumentException("There is no scene named " + name + ".");
		}
		// An unknown name has already thrown before this point, leaving the scene emptied and the
		// old name in place.
		scene = name;
		Console.WriteLine(Number(time) + " s: " + name);
	}

	static GameObject Add(GameObject thing, float x, float y) {
		thing.transform.position = new Vector2(x, y);
		GameObject.scene.Add(thing);
		return thing;
	}

	static void Player(Movement.Personaje who, Movement.Movimiento axes, GameObject beer, float x, float y) {
		// The beer template also decides whether a player throws: disparo is true only when a
		// template is given, so Bathroom players have none.
		Movement movement = new Movement { personaje = who, movimiento = axes, disparo = beer != null, proyectil = beer };
		Add(new GameObject(movement, new Collider2D()) { tag = "Personaje" }, x, y);
	}

	// Runs that many seconds at 50 frames a second, or until the game quits.
	public static void Run(float seconds) {
		// The frame count is rounded: 1.9 s gives 95 frames and 0.54 s gives 27, while zero or
		// negative seconds run no frame. The quit flag is checked before each frame.
		for (int n = (int)Math.Round(seconds * 50); n > 0 && !Application.hasQuit; n--)
			Frame();
	}

	// Start for what is new to the scene, Update, the triggers, OnGUI, then the scene asked for.
	static void Frame() {
		// Every frame is exactly 0.02 s, so results do not depend on real time.
		Time.deltaTime = 0.02f;
		time += Time.deltaTime;
		// Parts is rebuilt for each phase. An object created or destroyed during Update is
		// therefore already seen, or already gone, in the trigger and OnGUI phases of the same
		// frame. A new object gets Start at the next frame, before its first Update.
		foreach (Component part in Parts())
			if (started.Add(part))
				Send(part, "Start");
		foreach (Component part in Parts())
			Send(part, "Update");
		// Each unordered pair is tested once, and both objects are told, each given the other's
		// collider. OnTriggerStay2D is sent on every frame the boxes overlap, not only the first.
		List<Collider2D> boxes = All<Collider2D>();
		for (int i = 0; i < boxes.Count; i++)
			for (int j = i + 1; j < boxes.Count; j++)
				if (Overlap(boxes[i], boxes[j])) {
					Touch(boxes[i].gameObject, boxes[j]);
					Touch(boxes[j].gameObject, boxes[i]);
				}
		GUI.drawn.Clear();
		foreach (Component part in Parts())
			Send(part, "OnGUI");
		GUI.click = null;
		// A scene asked for during this frame loads only after every phase, so the old scene
		// finishes the frame first.
		if (Application.levelAsked != null)
			Load(Application.levelAsked);
	}

	// The component of that type on each object in the scene that has one.
	public static List<T> All<T>() where T : Component {
		List<T> found = new List<T>();
		foreach (GameObject thing in GameObject.scene) {
			// GetComponent gives the first component of type T, or of a type derived from it, so
			// at most one per object is listed, in scene order.
			T part = thing.GetComponent<T>();
			if (part != null)
				found.Add(part);
		}
		return found;
	}

	static List<Component> Parts() {
		// Lists every component, Transforms included, in scene order and then in each object's own
		// order; Send skips those without the method.
		List<Component> parts = new List<Component>();
		foreach (GameObject thing in GameObject.scene)
			parts.AddRange(thing.components);
		return parts;
	}

	static bool Overlap(Collider2D a, Collider2D b) {
		Vector3 p = a.transform.position;
		Vector3 q = b.transform.position;
		// Boxes are centred on the positions, and the angle is ignored. Two 1 by 1 boxes at the
		// same y overlap when their centres are 0.9 apart on x, since 1.8 < 2. They do not overlap
		// when exactly 1 apart, because touching edges do not count.
		return Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x && Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y;
	}

	static void Touch(GameObject thing, Collider2D other) {
		foreach (Component part in thing.components)
			Send(part, "OnTriggerStay2D", other);
	}

	// Messages are found by name, as the engine does, since the scripts keep them private.
	static void Send(Component part, string message, params object[] args) {
		// Instance methods of any access are searched. A private method declared only in a base
		// class is not found, since GetMethod does not return a base class's private members.
		MethodInfo method = part.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (method != null)
			method.Invoke(part, args);
	}

	public static void Print() {
		Console.WriteLine("At " + Number(time) + " s the scene holds:");
		foreach (GameObject thing in GameObject.scene) {
			Transform place = thing.transform;
			// A line reads, for example, "  Personaje: Movement Collider2D at (-2, -3)". The turn
			// is added only when it is not 0, and the light only for objects that have one.
			string line = "  " + thing.tag + ":";
			foreach (Component part in thing.components)
				if (part != place)
					line += " " + part.GetType().Name;
			line += " at (" + Number(place.position.x) + ", " + Number(place.position.y) + ")";
			if (place.angle != 0)
				line += " turned " + Number(place.angle);
			Light light = thing.GetComponent<Light>();
			if (light != null)
				line += ", light (" + Number(light.color.r) + ", " + Number(light.color.g) + ", " + Number(light.color.b) + ") at " + Number(light.intensity);
			Console.WriteLine(line);
		}
		Console.WriteLine("The GUI drew:");
		foreach (KeyValuePair<string, Rect> drawn in GUI.drawn) {
			Rect box = drawn.Value;
			Console.WriteLine("  " + drawn.Key + " at (" + Number(box.x) + ", " + Number(box.y) + "), " + Number(box.width) + " by " + Number(box.height));
		}
		Console.WriteLine("Crap bar: " + Number(Scores.barraMierda));
		Console.WriteLine(Application.hasQuit ? "The game quit." : "The game did not quit.");
	}

	static string Number(float value) {
		// Prints up to two decimals with no trailing zeros and a point on any locale: 3 prints as
		// "3", 1.5 as "1.5" and 1/3 as "0.33".
		return value.ToString("0.##", CultureInfo.InvariantCulture);
	}
}
