// The example that plays the engine's part: it makes each scene's objects, runs the frames and
// takes a user's clicks, drags and taps as typed commands, one a line (see README.md).
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Example
{
	/// <summary>
	/// Game seconds per frame; "wait 1" runs about fifty frames, and every WaitForSeconds counts
	/// these steps, not real time.
	/// </summary>
	public const float frameTime = 0.02f;
	/// <summary>
	/// Screen pixel of the simulated finger: "touch" sets it, each "move" adds its delta, and it
	/// persists between commands.
	/// </summary>
	static Vector2 touchPosition;

	public static void Main()
	{
		Load("home");
		// Reads until input ends, so piped commands end the run when they run out.
		for (string line; (line = Console.ReadLine()) != null;)
		{
			try
			{
				if (!Run(line))
					return;
			}
			catch (Exception e)
			{
				// Reflection calls such as SendMessage and Broadcast wrap a script's exception in
				// a TargetInvocationException, so the inner message is printed; the loop then goes
				// on with the next line.
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
		}
	}

	/// <summary>Carries out one command; false once the program has quit.</summary>
	public static bool Run(string line)
	{
		// Words are split on single spaces, so a missing argument throws IndexOutOfRange and is
		// reported by Main.
		string[] words = line.Trim().Split(' ');
		switch (words[0])
		{
			case "load":
				Load(words[1]);
				return true;
			case "wait":
				// Frames run until the summed time reaches the given seconds, so "wait 0" runs
				// none; a frame that quits ends the wait at once.
				for (float t = 0; t < Number(words[1]); t += frameTime)
					if (!Frame())
						return false;
				return true;
			case "click":
				// In pixels from the top left; the next frame's OnGUI consumes it, and Step clears
				// it if no control took it.
				GUI.click = new Vector2(Number(words[1]), Number(words[2]));
				return Frame();
			case "type":
				// Everything after "type ", inner spaces kept, goes to the focused text field on
				// the next frame.
				GUI.typed = line.Trim().Substring(5);
				return Frame();
			case "drag":
				// Start, move and end go out in one call with no frame between, so no Update sees
				// the card mid-drag; the drop is the screen pixel over world (x, z).
				GameObject dragged = GameObject.Find(words[1]);
				Gesture gesture = new Gesture { pickObject = dragged, position = ToScreen(dragged.transform.position) };
				dragged.SendMessage("On_DragStart", gesture);
				gesture.position = ToScreen(new Vector3(Number(words[2]), 0, Number(words[3])));
				dragged.SendMessage("On_Drag", gesture);
				dragged.SendMessage("On_DragEnd", gesture);
				return true;
			case "tap":
				GameObject.Find(words[1]).SendMessage("On_SimpleTap", new Gesture { pickObject = GameObject.Find(words[1]) });
				return true;
			case "touch":
				// Begins over world (x, z) with no movement; each phase lasts one frame because
				// Step clears Input.touches.
				touchPosition = ToScreen(new Vector3(Number(words[1]), 0, Number(words[2])));
				return Touch(TouchPhase.Began, new Vector2());
			case "move":
				// Deltas are screen pixels; at 500 pixels a unit, "move 0 200" shifts the finger
				// 0.4 along world z.
				return Touch(TouchPhase.Moved, new Vector2(Number(words[1]), Number(words[2])));
			case "release":
				return Touch(TouchPhase.Ended, new Vector2());
			case "show":
				foreach (GameObject o in GameObject.All())
					Console.WriteLine(o.name + " [" + o.tag + "] at " + o.transform.position + " scale " + o.transform.localScale + " angles " + o.transform.eulerAngles);
				foreach (string control in GUI.drawn)
					Console.WriteLine("gui " + control);
				Console.WriteLine("banners: " + string.Join(", ", admob.Admob.banners));
				return true;
			case "quit":
				Quit();
				return false;
			case "":
				return true;
		}
		Console.WriteLine("unknown command: " + words[0]);
		return true;
	}

	/// <summary>
	/// Invariant culture, so "0.5" parses the same under any locale.
	/// </summary>
	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	/// <summary>The screen pixel over a world point, the other way round from Camera's mapping.</summary>
	static Vector2 ToScreen(Vector3 p)
	{
		// Inverse of Camera.ScreenToWorldPoint, dropping height: world x 0.1 gives 0.1 * 500 + 500
		// = 550, and z -0.6 gives -0.6 * 500 + 650 = 350.
		return new Vector2(p.x * Camera.pixelsPerUnit + Screen.width / 2, p.z * Camera.pixelsPerUnit + Screen.height / 2);
	}

	static bool Touch(TouchPhase phase, Vector2 delta)
	{
		touchPosition = new Vector2(touchPosition.x + delta.x, touchPosition.y + delta.y);
		Input.touches.Add(new Touch { phase = phase, position = touchPosition, deltaPosition = delta });
		return Frame();
	}

	/// <summary>One frame, then the scene load or quit that a script asked for during it.</summary>
	static bool Frame()
	{
		Engine.Step(frameTime);
		// Quit is checked first, so a frame that asks for both quits without loading.
		if (Application.quitRequested)
		{
			Quit();
			return false;
		}
		if (Application.levelToLoad != null)
			Load(Application.levelToLoad);
		return true;
	}

	static void Quit()
	{
		Engine.Broadcast("OnApplicationQuit");
		Console.WriteLine("quit");
	}

	/// <summary>Makes the scene's objects, as Application.LoadLevel names it, then calls Awake and Start.</summary>
	public static void Load(string scene)
	{
		// Drops the previous scene's objects, coroutines and GUI state before anything is made.
		Engine.Reset();
		Console.WriteLine("scene " + scene);
		if (scene == "home")
		{
			Add<Camera>(Make("Main Camera", "MainCamera", new Vector3(0, 3.64f, 0.12f)));
			GameObject background = Make("BackGroundImage");
			Add<homeGUI>(background);
			Add<AudioSource>(background);
			Add<FirebaseAdMob>(background);
			foreach (string suit in new[] { "clubs", "cups", "golds", "swords" })
				Add<homeCardController>(Make("card_" + suit + "_1", "card_" + suit + "_1", new Vector3(0, 1.3f, -2), new Vector3(0.25f, 0.1f, 0.4f)));
			Make("3dTextProVersion", position: new Vector3(0, 1, 0.6f));
			Make("3dTextCasino", position: new Vector3(0, 1, 0.8f), scale: new Vector3(0.01f, 0.01f, 1));
		}
		else if (scene == "help" || scene == "options")
		{
			GameObject screen = Make(scene);
			if (scene == "help")
				Add<helpGui>(screen);
			else
				Add<optionsGUI>(screen);
			Add<AudioSource>(screen);
		}
		else if (scene == "main")
		{
			GameObject camera = Make("Main Camera", "MainCamera", new Vector3(0, 3, 0));
			Add<Camera>(camera);
			Add<carteMovements>(camera);
			GameObject game = Make("Game");
			Add<gameController>(game);
			Add<AudioSource>(game);
			Add<FirebaseADMobInterstitial>(game);
			GameObject deck = Make("Deck");
			Add<deckController>(deck);
			// Forty cards tagged Deck under the Deck object, below the table at y -1; carteValue
			// is set right after AddComponent, before Awake and Start run.
			foreach (string suit in new[] { "clubs", "cups", "golds", "swords" })
				for (int value = 1; value <= 10; value++)
					Add<carteController>(Make("card_" + suit + "_" + value, "Deck", new Vector3(0, -1, 0), new Vector3(0.1875f, 0.1f, 0.3f), deck)).carteValue = value;
			Add<tableController>(Make("Table"));
			Add<playerController>(Make("Player"));
			Add<serverController>(Make("Server"));
			GameObject dorso = Make("CardDorso");
			for (int i = 0; i < 3; i++)
				Add<halfCardDorsoController>(Make("CardDorso" + i, "Untagged", new Vector3(0.33f, -1, 0.65f), new Vector3(0.125f, 0.1f, 0.2f), dorso));
			Add<animCardMovement>(Make("animCard")).moveFreq = 0.5f;
			GameObject text = Make("3dText");
			// No scale, so these have no raycast box and are reached only by tap.
			Add<carteController>(Make("ScoreArea0", parent: text));
			Add<carteController>(Make("ScoreArea1", parent: text));
			Make("3dTextScore0", "3dTextScore0", new Vector3(0.3537f, 0.5f, 0.235f), new Vector3(0.1f, 0.1f, 0.05f), text);
			Make("3dTextScore1", "3dTextScore1", new Vector3(-0.36f, 0.5f, -0.278f), new Vector3(0.1f, 0.1f, 0.05f), text);
			spotLightMovement spotLight = Add<spotLightMovement>(Make("Spotlight", position: new Vector3(0, 2, 0)));
			spotLight.spotLightWiggle = new Vector2(0.2f, 0.2f);
			spotLight.spotLightSpeed = 0.1f;
		}
		else
			throw new ArgumentException("no scene " + scene);
		// Awake on every behaviour, then Start on every behaviour, both after all objects exist,
		// so a Find in Start sees the whole scene.
		Engine.Broadcast("Awake");
		Engine.Broadcast("Start");
	}

	/// <summary>An object without a box for raycasts unless it is given a scale.</summary>
	static GameObject Make(string name, string tag = "Untagged", Vector3 position = new Vector3(), Vector3 scale = new Vector3(), GameObject parent = null)
	{
		GameObject o = new GameObject(name) { tag = tag };
		o.transform.position = position;
		// An unset scale stays zero rather than Transform's (1, 1, 1), and a zero box never holds
		// a ray in Physics.Raycast.
		o.transform.localScale = scale;
		if (parent)
			o.transform.parent = parent.transform;
		return o;
	}

	/// <summary>Adds a component with its Inspector images: a blank Texture2D named after each field, and a skin.</summary>
	static T Add<T>(GameObject o) where T : Component, new()
	{
		T component = o.AddComponent<T>();
		// Public fields only; each Texture2D is named after its field, so GUI.Button records
		// "button" plus that field's name.
		foreach (FieldInfo field in typeof(T).GetFields())
		{
			if (field.FieldType == typeof(Texture2D))
				field.SetValue(component, new Texture2D { name = field.Name });
			if (field.FieldType == typeof(GUISkin))
				field.SetValue(component, new GUISkin());
		}
		return component;
	}
}
