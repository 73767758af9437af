// The start: a short console program that plays the engine's part for the game's scripts. It makes
// each scene's few objects in code, sends Start, Update, OnGUI, OnMouseDown and OnCollisionEnter
// by message name, and passes on the commands typed on standard input (see README.md).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Runs the game's scripts without an engine: each line from standard input becomes a command that
/// sets input, runs frames or sends one message. After every command, the host rebuilds the scene
/// if a script loaded another one, then prints a status line. The objects list and the started set
/// hold the current scene. Load clears and refills both whenever Application.loads has moved on,
/// and StartAll sends Start once per component. Messages are found by reflection on the public
/// method name and are skipped for destroyed or inactive targets.
/// </summary>
public class Host
{
	public string scene;
	/// <summary>
	/// Last value of Application.loads that Load acted on; it starts at 0 and the constructor's
	/// LoadLevel raises the counter to 1, so the first Load always builds Menu.
	/// </summary>
	int loads;
	readonly List<GameObject> objects = new List<GameObject>();
	/// <summary>
	/// Components already sent Start; cleared with the objects on each load so that the new scene's
	/// components get Start too.
	/// </summary>
	readonly HashSet<Component> started = new HashSet<Component>();

	public static void Main()
	{
		Host host = new Host();
		string line;
		while((line = Console.ReadLine()) != null)
		{
			host.Command(line);
		}
	}

	public Host()
	{
		Application.LoadLevel("Menu");
		Load();
		Status();
	}

	public void Command(string line)
	{
		// Extra spaces are ignored; an empty line gives cmd "" and falls through to the
		// not-a-command branch.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string cmd = w.Length > 0 ? w[0] : "";
		int n;
		float x, y;
		if(cmd == "frames" && w.Length == 2 && int.TryParse(w[1], out n))
		{
			for(int i = 0; i < n; i++)
			{
				Frame();
			}
		}
		else if(cmd == "key" && w.Length == 2 && w[1] == "space")
		{
			Input.held.Add(KeyCode.Space);
			Frame();
		}
		else if(cmd == "tap" && w.Length == 3 && float.TryParse(w[1], out x) && float.TryParse(w[2], out y))
		{
			// Tap coordinates are GUI points with y running down, while mousePosition runs up, so
			// y is flipped here and GUI.Button flips it back: tap 140 110 gives mousePosition
			// (140, 490), and Button tests (140, 110) against its rect.
			Input.mousePosition = new Vector3(x, Screen.height - y, 0);
			Input.pressed = true;
			Frame();
		}
		else if(cmd == "hit" && w.Length == 2)
		{
			GameObject runner = Find("Player"), other = Find(w[1]);
			if(runner == null || other == null)
			{
				Console.WriteLine("no " + (runner == null ? "Player" : w[1]));
			}
			else
			{
				Send(runner, "OnCollisionEnter", new Collision { gameObject = other });
			}
		}
		else if(cmd == "call" && w.Length == 2)
		{
			// Only public parameterless instance methods declared on Menu itself count as buttons;
			// the message then goes to every component on the Menu object with a public method of
			// that name.
			MethodInfo method = typeof(Menu).GetMethod(w[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
			GameObject menu = Find("Menu");
			if(method == null || menu == null)
			{
				Console.WriteLine("no button " + w[1]);
			}
			else
			{
				Send(menu, w[1]);
			}
		}
		else if(cmd == "show" && w.Length == 2)
		{
			GameObject o = Find(w[1]);
			Rigidbody r = o == null ? null : o.rigidbody;
			Console.WriteLine(o == null ? "no " + w[1] : r == null ? w[1] + " has no body"
				: $"{w[1]} position={r.position} useGravity={r.useGravity} isKinematic={r.isKinematic} rotation={o.transform.eulerAngles}");
		}
		else
		{
			Console.WriteLine("not a command: " + line);
		}
		// Runs after every command, unknown ones included, because call and hit can load a scene
		// without any frame running.
		Load();
		Status();
	}

	public GameObject Find(string name)
	{
		// A destroyed object stays in the list until the next load but can no longer be found.
		return objects.FirstOrDefault(o => o.name == name && !o.destroyed);
	}

	// One frame: Start where not yet sent, a tap's OnMouseDown to the background, then Update and
	// OnGUI on each live component. A scene that a script loads is made after the frame.
	void Frame()
	{
		StartAll();
		GameObject background = Find("Background");
		if(Input.pressed && background != null)
		{
			Send(background, "OnMouseDown");
		}
		// Update reaches every object before any OnGUI, so buttons drawn this frame see the state
		// after all updates.
		foreach(GameObject o in objects.ToList())
		{
			Send(o, "Update");
		}
		foreach(GameObject o in objects.ToList())
		{
			Send(o, "OnGUI");
		}
		// Input lasts exactly one frame; without clearing it, a tap would press buttons again on
		// every later frame.
		Input.pressed = false;
		Input.held.Clear();
		Load();
	}

	void StartAll()
	{
		foreach(GameObject o in objects.ToList())
		{
			foreach(MonoBehaviour c in o.GetComponents<MonoBehaviour>())
			{
				// activeSelf is tested first, so an inactive object's components are not marked
				// and get Start on the first StartAll after the object is activated.
				if(o.activeSelf && started.Add(c))
				{
					Send(c, "Start");
				}
			}
		}
	}

	// Sends a message to each live component of a live, active object that has a method of that name.
	void Send(GameObject o, string message, params object[] args)
	{
		foreach(MonoBehaviour c in o.GetComponents<MonoBehaviour>())
		{
			Send(c, message, args);
		}
	}

	void Send(MonoBehaviour c, string message, params object[] args)
	{
		MethodInfo method = c.GetType().GetMethod(message);
		if(method != null && !c.destroyed && !c.gameObject.destroyed && c.gameObject.activeSelf)
		{
			// DoNotWrapExceptions lets a script's exception surface as itself rather than as a
			// TargetInvocationException.
			method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	// When a scene has been loaded since the last call, drops the old scene's objects (Game's statics
	// stay) and makes the scene that it names.
	void Load()
	{
		// Comparing counts rather than names also rebuilds a scene that loads itself again, such
		// as a restart of level1.
		if(Application.loads == loads)
		{
			return;
		}
		loads = Application.loads;
		scene = Application.loadedLevelName;
		objects.Clear();
		started.Clear();
		// The exact name Level1 is the character choice and must be tested before the StartsWith
		// branch, which would also match it; level1 and other Level names such as Level5 get the
		// running scene.
		if(scene == "Level1")
		{
			Change_character choice = Add("Choice").AddComponent<Change_character>();
			for(int i = 1; i <= 10; i++)
			{
				typeof(Change_character).GetField("icon" + i).SetValue(choice, new Texture2D { name = "icon" + i });
			}
		}
		else if(scene == "level1" || scene.StartsWith("Level"))
		{
			GameObject runner = Body("Player", -50, 450);
			runner.AddComponent<Renderer>();
			runner.AddComponent<AudioSource>();
			move m = runner.AddComponent<move>();
			for(int i = 1; i <= 10; i++)
			{
				// The materials are named skin1 to skin10, which is what Status prints as
				// material.
				typeof(move).GetField("mat" + i).SetValue(m, new Material { name = "skin" + i });
			}
			m.bamm = new AudioClip { name = "bamm" };
			m.vic = new AudioClip { name = "vic" };
			m.blust = new AudioClip { name = "blust" };
			runner.AddComponent<muter>();
			GameObject hint = Add("Hint");
			hint.SetActive(false);
			Add("Background").AddComponent<bg_sc>().gm = hint;
			AddMenu();
			Body("Vertic_fub", 300, 300).AddComponent<Vertic>();
			Body("Gravity_prefab", 500, 300).AddComponent<Gravity_script>();
			Body("Moving_fub", 600, 250).AddComponent<Moving_fub>();
			Body("Obstacle", 400, 450);
			Body("bonus", 200, 450).AddComponent<rotate>();
			Body("up_bonus", 700, 450).AddComponent<rotate>();
		}
		else if(scene == "Game_end")
		{
			Add("End").AddComponent<End_game>();
			AddMenu();
		}
		else if(scene == "Menu" || scene == "AdScreen")
		{
			AddMenu();
		}
		// Start reaches the new scene's components at once, before the next command's frames.
		StartAll();
	}

	void AddMenu()
	{
		Menu menu = Add("Menu").AddComponent<Menu>();
		menu.pauseMenu = Add("PauseMenu");
		menu.pauseMenu.SetActive(false);
		menu.guitMain = Add("GuiMain");
	}

	GameObject Add(string name)
	{
		GameObject o = new GameObject(name);
		objects.Add(o);
		return o;
	}

	GameObject Body(string name, float x, float y)
	{
		GameObject o = Add(name);
		o.AddComponent<Rigidbody>().position = new Vector3(x, y, 5);
		return o;
	}

	void Status()
	{
		string s = $"scene={scene} level={Game.level} st={Game.st} score={Game.score} h_score={Game.h_score} skin={Game.skin}"
			+ $" v_x={Game.v_x} v_j={Game.v_j} v_y={Game.v_y} trig={Game.trig} pause={Game.pause} tr={Game.tr} mute={Game.mute} adCount={Game.adCount}";
		GameObject menu = Find("Menu"), runner = Find("Player");
		if(menu != null)
		{
			s += " pauseMenu=" + menu.GetComponent<Menu>().pauseMenu.activeSelf;
		}
		if(runner != null)
		{
			Vector3 p = runner.rigidbody.position;
			s += $" x={p.x} y={p.y} z={p.z} material={runner.GetComponent<Renderer>().material} hint={Find("Hint").activeSelf}";
		}
		Console.WriteLine(s);
	}
}
