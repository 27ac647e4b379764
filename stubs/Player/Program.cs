// Stands in for the Unity player: builds each scene's objects, runs the frame loop and feeds a person's commands to the game.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using System.Text;
using FairyGUI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	/// <summary>
	/// Each frame passes this fixed step to EngineLoop.Tick, where the Unity player's frame time
	/// follows the real clock. So wait 0.1 runs 3 frames and wait 30 runs 900.
	/// </summary>
	const float Dt = 1f / 30f;
	const string Usage = @"Commands, one a line (game time runs only through commands):
  click <path>     tap a UI object: child names under GRoot joined by '/', e.g. click MainUI/btn_start;
                   a number that is no child's name picks a child by index, as tree shows it (list
                   items: click SignInUI/com/sign_list/2); a name may carry the code's m_ prefix;
                   of equal names the topmost visible one is taken
  key <KeyCode>    press and release a key (key Return, key F1, key M, key Escape); Return also types
                   a new line into the text input that has the focus
  type <text>      type text into the focused text input (the topmost visible one is tapped first if
                   none has the focus), e.g. key M, type gold=500, key Return
  down <x> <y>     touch the aim surface at screen pixels (720x1280, y up)
  drag <dx> <dy>   move that touch by dx, dy pixels
  up               release the touch (fires)
  wait <seconds>   run that much game time
  tree             print the visible UI tree: index, name, [kind], text, controller pages; then
                   the music and whether it is on (each sound prints a line as it plays)
  pause | resume   send the app to the background and back (OnApplicationPause)
  quit             leave the app (it is paused first, as a phone does) and end
  help             this text
Each command is echoed and followed by 0.1 s of game time. Without input the game runs to the main
menu; at the end of input it runs 30 s more of game time, prints the tree and ends.
Argument -q mutes the game's log.";

	static readonly StringBuilder _out = new StringBuilder();
	static readonly HashSet<string> _errors = new HashSet<string>();
	static PointerEventData _touch;
	static bool _paused, _quit, _live;
	static Func<string, string> _world;
	static AssemblyLoadContext _alc;

	public static int Main(string[] args)
	{
		EngineLoop.LogEnabled = Array.IndexOf(args, "-q") < 0;
		_live = true;
		if (!Console.IsInputRedirected)
			Say(Usage);
		Boot();
		string line;
		while (!Ended && (line = Console.ReadLine()) != null)
			Run(line);
		if (!Ended)
		{
			Run("wait 30");
			Run("tree");
		}
		return 0;
	}

	/// <summary>
	/// Starts the game afresh, as a new process would (new statics, same save files), and runs it to
	/// the main menu; returns what the Player printed. Later Run calls go to this game.
	/// </summary>
	public static string Start()
	{
		if (_alc != null)
			_alc.Unload();
		_alc = new World();
		Type program = _alc.LoadFromAssemblyPath(typeof(Program).Assembly.Location).GetType("Program");
		_world = (Func<string, string>)Delegate.CreateDelegate(typeof(Func<string, string>), program.GetMethod("Run"));
		return (string)program.GetMethod("Boot", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
	}

	/// <summary>Runs one command line (see the usage text) and returns what the Player printed.</summary>
	public static string Run(string command)
	{
		if (_world != null)
			return _world(command);
		command = command.Trim();
		Say("> " + command);
		string[] parts = command.Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
		try
		{
			if (Ended)
				Say("the game has ended");
			else if (parts.Length > 0)
				Do(parts[0].ToLowerInvariant(), parts.Length > 1 ? parts[1].Trim() : "");
		}
		catch (IndexOutOfRangeException)
		{
			Say("missing arguments (help lists the commands)");
		}
		catch (Exception e)
		{
			Say("error: " + (e.InnerException ?? e).Message);
		}
		return Flush();
	}

	class World : AssemblyLoadContext
	{
		static readonly string Dir = Path.GetDirectoryName(typeof(Program).Assembly.Location);

		public World() : base("game", true) { }

		protected override Assembly Load(AssemblyName name)
		{
			string path = Path.Combine(Dir, name.Name + ".dll");
			return File.Exists(path) ? LoadFromAssemblyPath(path) : null;
		}
	}

	static bool Ended { get { return _quit || EngineLoop.QuitRequested; } }

	static string Boot()
	{
		EngineLoop.SceneBuilder = Build;
		EngineLoop.SoundPlayed = s => Say("sound " + s.clip.name + (s.mute ? " (muted)" : ""));
		SceneManager.LoadScene(0);
		// A frame takes real time, as on a phone, so that the loading's worker thread gets its turn.
		for (float t = 0; t < 120f && !MenuUp() && !Ended; t += Dt)
		{
			Frame();
			System.Threading.Thread.Sleep(1);
		}
		Frames(1f);
		Say(MenuUp() ? string.Format(CultureInfo.InvariantCulture, "main menu up at {0:0.0} s", Time.time) : "the main menu did not come up");
		return Flush();
	}

	static bool MenuUp()
	{
		for (int i = 0; i < GRoot.inst.numChildren; i++)
			if (GRoot.inst.GetChildAt(i) is ZhuJieMian.UI_MainUI && GRoot.inst.GetChildAt(i).visible)
				return true;
		return false;
	}

	static void Do(string verb, string arg)
	{
		string[] words = arg.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		switch (verb)
		{
			case "click": Click(arg); break;
			case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), arg, true)); break;
			case "type": TypeText(arg); break;
			case "down": Touch(0, Num(words[0]), Num(words[1])); break;
			case "drag": Touch(1, Num(words[0]), Num(words[1])); break;
			case "up": Touch(2, 0, 0); break;
			case "wait": Frames(Num(arg)); return;
			case "tree":
				Tree(GRoot.inst, "");
				foreach (AudioSource s in Object.FindObjectsOfType<AudioSource>())
					if (s.loop)
						Say("music " + s.clip.name + (s.mute ? " off" : " on"));
				return;
			case "pause":
				_paused = true;
				EngineLoop.Pause(true);
				return;
			case "resume":
				_paused = false;
				EngineLoop.Pause(false);
				break;
			case "quit":
				if (!_paused)
					EngineLoop.Pause(true);
				_quit = true;
				return;
			case "help": Say(Usage); return;
			default: Say("unknown command (help lists them)"); return;
		}
		Frames(0.1f);
	}

	static float Num(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static void Frames(float seconds)
	{
		if (_paused)
		{
			Say("(paused: no frames run until resume)");
			return;
		}
		for (int i = Mathf.RoundToInt(seconds / Dt); i > 0 && !Ended; i--)
			Frame();
	}

	static void Frame()
	{
		try
		{
			EngineLoop.Tick(Dt);
		}
		catch (Exception e)
		{
			if (_errors.Add(e.ToString()))
				Say("frame error: " + e);
		}
	}

	// The console program prints at once, so the game's log lines fall in order; tests get the text back.
	static void Say(string text)
	{
		if (_live)
			Console.WriteLine(text);
		else
			_out.Append(text).Append('\n');
	}

	static string Flush()
	{
		string s = _out.ToString();
		_out.Clear();
		return s;
	}

	// Scenes: only the objects, components and inspector links the code looks up. Roots are built
	// inactive and switched on together once wired, so Awake sees its inspector fields as in Unity.
	static void Build(int index)
	{
		var roots = new List<GameObject>();
		Func<string, Transform, GameObject> make = (n, parent) =>
		{
			var go = new GameObject(n);
			if (parent == null)
			{
				go.SetActive(false);
				roots.Add(go);
			}
			else
				go.transform.SetParent(parent, false);
			return go;
		};
		Func<string, Transform, Transform> cam = (n, parent) => make(n, parent).AddComponent<Camera>().transform;
		if (index == 0)
			make("BXChannelLogo", null).AddComponent<BXChannelLogoBase>();
		else if (index == 1)
			make("Spine_cover", null);
		else
		{
			// CameraControl (cameraRoot) / CameraOffset / CameraMain (gun, gold and gun cameras), Camera (aim), DummyMain
			Transform root = make("CameraControl", null).AddComponent<CameraControl>().transform;
			Transform offset = make("CameraOffset", root).transform;
			Transform main = cam("CameraMain", offset);
			make("GunManager", main).AddComponent<GunManager>();
			cam("GoldCamera", main);
			cam("GunCamera", main);
			Transform sight = cam("Camera", offset);
			sight.GetComponent<Camera>().enabled = false;
			make("DummyMain", offset);
			Transform light = make("Directional Light", null).AddComponent<Light>().transform;
			MapManager map = make("MapManager", null).AddComponent<MapManager>();
			map.cameraRoot = root;
			map.cameraOffset = offset;
			map.mainCamera = main;
			map.sightCamera = sight;
			map.sceneLight = light;
			make("PhysxConfiguration", null).AddComponent<PhysxConfiguration>();
			make("TempMapDataMgr", null).AddComponent<TempMapDataMgr>()._list = new List<TextAsset>();
			make("TeldanexManager", null).AddComponent<TeldanexManager>();
			// The aim surface: a touch Image with CameraDrag, and the scope images beside it.
			Transform shoot = make("ShootUI", null).transform;
			GameObject touch = make("Touch", shoot);
			touch.AddComponent<Image>();
			touch.AddComponent<CameraDrag>();
			foreach (string s in new[] { "bg", "mask", "aim" })
				make(s, shoot).AddComponent<Image>();
		}
		foreach (GameObject go in roots)
			go.SetActive(true);
	}

	// Input

	static void Click(string path)
	{
		GObject o = Find(path);
		if (o == null)
			return;
		if (!Shown(o))
		{
			Say("not clickable (hidden or not touchable): " + path);
			return;
		}
		Stage.isTouchOnUI = true;
		try
		{
			o.SimulateClick();
		}
		finally
		{
			Stage.isTouchOnUI = false;
		}
	}

	static GObject Find(string path)
	{
		GObject o = GRoot.inst;
		foreach (string seg in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
		{
			GComponent c = o as GComponent;
			GObject next = null;
			for (int i = c == null ? -1 : c.numChildren - 1; i >= 0; i--)
			{
				GObject child = c.GetChildAt(i);
				if ((child.name == seg || "m_" + child.name == seg) && (next == null || !next.visible && child.visible))
					next = child;
			}
			int index;
			if (next == null && c != null && int.TryParse(seg, out index) && index >= 0 && index < c.numChildren)
				next = c.GetChildAt(index);
			if (next == null)
			{
				Say("no '" + seg + "' in " + path + " (tree lists the names)");
				return null;
			}
			o = next;
		}
		return o;
	}

	// On screen: not disposed, under GRoot, and it and its parents visible and touchable.
	static bool Shown(GObject o)
	{
		for (; o != null; o = o.parent)
		{
			if (o.isDisposed || !o.shown || !o.touchable)
				return false;
			if (o == GRoot.inst)
				return true;
		}
		return false;
	}

	static void Key(KeyCode key)
	{
		EngineLoop.PressKey(key);
		GTextInput input = Stage.focus as GTextInput;
		if (key == KeyCode.Return && Shown(input))
			input.inputTextField.ReplaceSelection("\n");
	}

	static void TypeText(string text)
	{
		GTextInput input = Stage.focus as GTextInput;
		if (!Shown(input))
		{
			input = TopInput(GRoot.inst);
			if (input == null)
			{
				Say("no text input on screen");
				return;
			}
			input.SimulateClick();
		}
		input.inputTextField.ReplaceSelection(text);
	}

	static GTextInput TopInput(GComponent c)
	{
		for (int i = c.numChildren - 1; i >= 0; i--)
		{
			GObject o = c.GetChildAt(i);
			GTextInput found = o.shown ? o as GTextInput ?? (o is GComponent ? TopInput((GComponent)o) : null) : null;
			if (found != null)
				return found;
		}
		return null;
	}

	// phase 0 down, 1 drag, 2 up: the EventSystem's calls on the aim surface's CameraDrag.
	static void Touch(int phase, float x, float y)
	{
		// The touch always goes to the CameraDrag found in the scene, wherever its position lies.
		// Unity's EventSystem instead sends pointer events to whatever its raycasters hit at that
		// point.
		CameraDrag drag = Object.FindObjectOfType<CameraDrag>();
		if (drag == null)
		{
			Say("no aim surface in this scene");
			return;
		}
		if (phase > 0 && _touch == null)
		{
			Say("no touch is down");
			return;
		}
		Stage.isTouchOnUI = false;
		if (phase == 0)
		{
			_touch = new PointerEventData { position = new Vector2(x, y) };
			drag.OnPointerDown(_touch);
		}
		else if (phase == 1)
		{
			_touch.delta = new Vector2(x, y);
			_touch.position += _touch.delta;
			drag.OnDrag(_touch);
		}
		else
		{
			_touch.delta = Vector2.zero;
			drag.OnPointerUp(_touch);
			_touch = null;
		}
	}

	// UI tree

	static void Tree(GComponent c, string indent)
	{
		for (int i = 0; i < c.numChildren; i++)
		{
			GObject o = c.GetChildAt(i);
			if (!o.shown)
				continue;
			Say(indent + i + " " + o.name + " [" + o.GetType().Name + "]" + Describe(o));
			if (o is GComponent)
				Tree((GComponent)o, indent + "  ");
		}
	}

	static string Describe(GObject o)
	{
		var s = new StringBuilder();
		string text = o is GTextField ? ((GTextField)o).text : null;
		if (!string.IsNullOrEmpty(text))
			s.Append(" \"").Append(text.Replace("\n", "\\n")).Append('"');
		GProgressBar bar = o as GProgressBar;
		if (bar != null)
			s.Append(string.Format(CultureInfo.InvariantCulture, " {0:0.#}/{1:0.#}", bar.value, bar.max));
		GComponent c = o as GComponent;
		if (c != null)
			foreach (Controller ctrl in c.Controllers)
				s.Append(' ').Append(ctrl.name).Append('=').Append(ctrl.selectedIndex);
		if (o.grayed)
			s.Append(" grayed");
		if (!o.touchable)
			s.Append(" untouchable");
		if (Stage.focus == o)
			s.Append(" focused");
		return s.ToString();
	}
}
