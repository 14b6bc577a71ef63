// The host's part: builds each scene's objects and scripts, runs frames of 1/60 s and turns the lines typed
// on standard input into a player's input.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// The current scene's root object, which Load sets; press sends every message here and never
	/// to the button named in the command.
	/// </summary>
	static GameObject root;

	static void Main()
	{
		Run(Console.In);
	}
	/// <summary>
	/// quitting is reset first because it is static and an earlier run may have ended with Quit.
	/// The splash is then queued and built before the first line is read, and lines are read until
	/// Quit is called or the input ends.
	/// </summary>
	public static void Run(TextReader input)
	{
		Application.quitting = false;
		Application.LoadLevel("splash");
		Load();
		string line;
		while(!Application.quitting && (line = input.ReadLine()) != null)
			Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
	}
	static void Command(string[] words)
	{
		if(words.Length == 0)
			return;
		switch(words[0])
		{
		case "wait":
			// Seconds become whole frames: wait 1.5 gives 1.5 / (1/60) = 90 frames, rounded so
			// float error can't drop one; a wait under half a frame runs none.
			for(int frames = (int)Math.Round(Number(words[1]) / Time.deltaTime); frames > 0; frames--)
				Frame();
			break;
		case "press":
			// A click on the button sends its message to the scene's root, as the button's wiring does.
			if(!GameObject.Find(words[1]).GetComponent<tk2dButton>().enabled)
			{
				Console.WriteLine(words[1] + " is disabled");
				break;
			}
			// The button's name only decides whether the press is allowed. An optional fourth word
			// is passed as an int, so press f_3 s_mixture 3 calls s_mixture(3) on the root's
			// scripts, and one frame runs afterwards.
			root.SendMessage(words[2], words.Length > 3 ? int.Parse(words[3]) : null);
			Frame();
			break;
		case "drag":
			GameObject piece = GameObject.Find(words[1]);
			if(!piece.GetComponent<BoxCollider>().enabled)
			{
				Console.WriteLine(words[1] + " can't be grabbed: its collider is off");
				break;
			}
			// The mouse starts on the piece, moves to the target point and is released there, and
			// each of the three events is followed by a frame; Mouse checks the collider again
			// before each event, so a script that turns it off mid-drag stops the remaining
			// events.
			Input.mousePosition = piece.transform.position;
			Mouse(piece, "OnMouseDown");
			Input.mousePosition = new Vector2(Number(words[2]), Number(words[3]));
			Mouse(piece, "OnMouseDrag");
			Mouse(piece, "OnMouseUp");
			break;
		case "tap":
			Input.mousePosition = new Vector2(Number(words[1]), Number(words[2]));
			// The button counts as pressed for exactly one frame, so GetMouseButtonDown is true in
			// one round of Updates only.
			Input.buttonDown = true;
			Frame();
			Input.buttonDown = false;
			break;
		case "key":
			// Parsing ignores case, so key escape gives KeyCode.Escape; the key is held for one
			// frame, and a name the enum lacks throws.
			Input.held.Add((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
			Frame();
			Input.held.Clear();
			break;
		case "show":
			// Every object with that name is printed, so duplicates give several lines and a
			// missing one gives none.
			foreach(GameObject obj in Engine.objects.ToArray())
			{
				if(obj.name == words[1])
					Console.WriteLine(Describe(obj));
			}
			break;
		default:
			Console.WriteLine("unknown command: " + words[0]);
			break;
		}
	}
	// Mouse events reach an object only while its collider is on.
	static void Mouse(GameObject piece, string message)
	{
		if(piece.GetComponent<BoxCollider>().enabled)
			piece.SendMessage(message);
		Frame();
	}
	static void Frame()
	{
		Engine.Frame();
		// A LoadLevel called during the frame is built right after it, so the next command already
		// sees the new scene.
		if(Application.levelToLoad != null)
			Load();
	}
	static void Load()
	{
		// The queue is emptied before the build, so a load that a script asks for while the new
		// scene is being built is kept for the next frame instead of being wiped.
		string scene = Application.loadedLevelName = Application.levelToLoad;
		Application.levelToLoad = null;
		// Destroys every object of the previous scene and drops its scripts and coroutines before
		// the new ones are made.
		Engine.Clear();
		Console.WriteLine("scene " + scene);
		switch(scene)
		{
		case "splash":
			root = new GameObject("splash");
			root.AddComponent<splash>();
			root.AddComponent<loading>();
			break;
		case "mainpage":
			root = Root("mainpage");
			root.AddComponent<mainscript>();
			root.AddComponent<exit_script>();
			break;
		case "kitchenScene":
			// Drag finds kitchenscript by this name.
			root = Root("Candyobject");
			root.AddComponent<kitchenscript>().tm = GameObject.Find("timer").GetComponent<Text>();
			break;
		case "mouldscene":
			root = Root("mouldscene");
			root.AddComponent<mouldscript>();
			break;
		case "decoration":
			// Drag1 keeps each piece inside the play area by its tag.
			for(int i = 1; i <= 26; i++)
				new GameObject("a" + i).tag = "alphab";
			for(int i = 1; i <= 8; i++)
				new GameObject("co_" + i).tag = "colors";
			for(int i = 1; i <= 12; i++)
				new GameObject("fe_" + i).tag = "funyex";
			root = new GameObject("decoration");
			root.AddComponent<decorationscript>();
			break;
		default:
			root = new GameObject(scene);
			break;
		}
		// Added after the root's script, which hides child 1 before the loading bar can start.
		if(root.transform.childCount > 1)
			root.transform.GetChild(1).gameObject.AddComponent<loading>();
	}
	/// <summary>
	/// The children keep this order, panel as child 0 and loading as child 1, which Load relies on.
	/// </summary>
	static GameObject Root(string name)
	{
		GameObject obj = new GameObject(name);
		new GameObject("panel").transform.SetParent(obj.transform);
		new GameObject("loading").transform.SetParent(obj.transform);
		return obj;
	}
	static string Describe(GameObject obj)
	{
		Vector3 position = obj.transform.position, scale = obj.transform.localScale;
		// For example, an object at the origin with only a button gives "exit at 0,0 scale 1,1,1
		// active, button on". Components follow the order in which they were added, and the
		// Transform matches no branch, so it adds nothing.
		string line = obj.name + " at " + Show(position.x) + "," + Show(position.y) + " scale " + Show(scale.x) + "," + Show(scale.y) + "," + Show(scale.z) + (obj.activeInHierarchy ? " active" : " inactive");
		foreach(Component component in obj.components)
		{
			if(component is tk2dSprite sprite)
				line += ", sprite " + sprite.spriteName + " alpha " + Show(sprite.color.a);
			else if(component is Renderer renderer)
				line += ", renderer " + OnOff(renderer.enabled);
			else if(component is BoxCollider collider)
				line += ", collider " + OnOff(collider.enabled);
			else if(component is tk2dButton button)
				line += ", button " + OnOff(button.enabled);
			else if(component is AudioSource audio)
				line += ", audio " + (audio.isPlaying ? "playing" : "stopped");
			else if(component is ParticleSystem particles)
				line += ", particles " + (particles.isPlaying ? "playing" : "stopped");
			else if(component is Text text)
				line += ", text \"" + text.text + "\"";
			else if(component is Image image)
				line += ", fill " + Show(image.fillAmount);
			else if(component is MonoBehaviour)
				line += ", " + component.GetType().Name;
		}
		return line;
	}
	/// <summary>
	/// For example, 0.899 gives 0.9, and -0.001 rounds to -0, which adding 0f turns into 0.
	/// </summary>
	static string Show(float value)
	{
		// Rounded to hundredths, without a sign on zero.
		return ((float)Math.Round(value, 2) + 0f).ToString(CultureInfo.InvariantCulture);
	}
	static string OnOff(bool value)
	{
		return value ? "on" : "off";
	}
	static float Number(string word)
	{
		// Invariant culture makes 1.5 parse the same on every machine; a malformed number throws
		// out of Run.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}
}
