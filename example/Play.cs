// Stands in for the engine's scenes and player loop: registers the scenes (Scenes.cs), loads StartScene and runs
// frames at a fixed step, passing typed commands from standard input to the game, one a line.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

static class Play
{
	const string Accel = "[UI]/OptionPanel/AccelerateTrigger", Left = "[UI]/OptionPanel/LeftTrigger", Right = "[UI]/OptionPanel/RightTrigger";

	static void Main()
	{
		Scenes.Register();
		EngineHost.LoadScene("StartScene");
		EngineHost.Frame();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			try
			{
				if (!Run(line)) break;
			}
			catch (Exception e)
			{
				Console.WriteLine("! " + e.GetType().Name + ": " + e.Message);
				Console.Error.WriteLine(e);
			}
		}
	}

	static bool Run(string line)
	{
		int sp = line.IndexOf(' ');
		string cmd = sp < 0 ? line : line.Substring(0, sp);
		string arg = sp < 0 ? "" : line.Substring(sp + 1).Trim();
		switch (cmd)
		{
			case "quit": return false;
			case "wait": Console.WriteLine("> " + line); Frames(Seconds(arg)); break;
			case "key": Console.WriteLine("> key"); EngineHost.KeyPress(); break;
			case "click": Click(arg, true); break;
			case "down": Pointer(arg, true, true); break;
			case "up": Pointer(arg, false, true); break;
			case "drive": Console.WriteLine("> " + line); Drive(Seconds(arg)); break;
			case "slide":
				{
					int k = arg.LastIndexOf(' ');
					GameObject go = k < 0 ? null : Find(arg.Substring(0, k));
					Slider s = go == null ? null : go.GetComponent<Slider>();
					if (s == null) { Console.WriteLine("no Slider at " + (k < 0 ? arg : arg.Substring(0, k))); break; }
					Console.WriteLine("> " + line);
					s.value = float.Parse(arg.Substring(k + 1), CultureInfo.InvariantCulture);
					break;
				}
			case "text":
				{
					GameObject go = Find(arg);
					Text t = go == null ? null : go.GetComponent<Text>();
					Console.WriteLine(t == null ? "no Text at " + arg : arg + " = " + t.text);
					break;
				}
			case "active":
				{
					GameObject go = Find(arg);
					Console.WriteLine(go == null ? "no object at " + arg : arg + " = " + (go.activeInHierarchy ? "true" : "false"));
					break;
				}
			default: Console.WriteLine("unknown command: " + cmd + " (wait, click, slide, down, up, key, text, active, drive, quit)"); break;
		}
		// one frame lets the command settle; when it loaded a scene, one more runs the new scene's Starts
		GameObject entry = Find("GameEntry");
		EngineHost.Frame();
		if (Find("GameEntry") != entry) EngineHost.Frame();
		return true;
	}

	static float Seconds(string s)
	{
		float f;
		return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0f;
	}

	static void Frames(float seconds)
	{
		int n = (int)Math.Round(seconds / EngineHost.step);
		for (int i = 0; i < n; i++) EngineHost.Frame();
	}

	/// <summary>PATH: the first segment names a root object, the rest is found with transform.Find.</summary>
	static GameObject Find(string path)
	{
		int k = path.IndexOf('/');
		string root = k < 0 ? path : path.Substring(0, k);
		foreach (GameObject go in EngineHost.Roots)
		{
			if (go == null || go.name != root) continue;
			if (k < 0) return go;
			Transform t = go.transform.Find(path.Substring(k + 1));
			if (t != null) return t.gameObject;
		}
		return null;
	}

	static bool Click(string path, bool echo)
	{
		GameObject go = Find(path);
		Button b = go == null ? null : go.GetComponent<Button>();
		if (b == null) { Console.WriteLine((go == null ? "no object at " : "no Button at ") + path); return false; }
		if (!go.activeInHierarchy) { Console.WriteLine("cannot click " + path + ": it is not active"); return false; }
		if (echo) Console.WriteLine("> click " + path);
		b.onClick.Invoke();
		return true;
	}

	/// <summary>Pointer down/up on the handler at path; a press needs the object active, a release always goes through.</summary>
	static bool Pointer(string path, bool down, bool echo)
	{
		GameObject go = Find(path);
		if (go == null) { Console.WriteLine("no object at " + path); return false; }
		if (down)
		{
			IPointerDownHandler h = go.GetComponent<IPointerDownHandler>();
			if (h == null) { Console.WriteLine("no pointer handler at " + path); return false; }
			if (!go.activeInHierarchy) { Console.WriteLine("cannot press " + path + ": it is not active"); return false; }
			if (echo) Console.WriteLine("> down " + path);
			h.OnPointerDown(new PointerEventData(null));
		}
		else
		{
			IPointerUpHandler h = go.GetComponent<IPointerUpHandler>();
			if (h == null) { Console.WriteLine("no pointer handler at " + path); return false; }
			if (echo) Console.WriteLine("> up " + path);
			h.OnPointerUp(new PointerEventData(null));
		}
		return true;
	}

	/// <summary>A player's thumb: holds accelerate and steers with the left/right triggers toward the player boat's
	/// next checkpoint; stops when the result shows or a tutorial stops the game.</summary>
	static void Drive(float seconds)
	{
		GameObject boat = Find("GoManager/BoatsManager/PlayerBoat");
		GameObject option = Find("[UI]/OptionPanel"), result = Find("[UI]/GameResultPanel");
		if (boat == null || option == null) { Console.WriteLine("drive: no race in this scene"); return; }
		TutorialBase[] tutorials = Find("[UI]/TutorialPanel").GetComponentsInChildren<TutorialBase>(true);
		BoatAI ai = boat.GetComponent<BoatAI>();
		BoatController bc = boat.GetComponent<BoatController>();
		string held = null;
		int n = (int)Math.Round(seconds / EngineHost.step);
		for (int f = 0; f < n; f++)
		{
			if (result != null && result.activeInHierarchy)
			{
				Console.WriteLine("  result shown after " + (f * EngineHost.step).ToString("0.0", CultureInfo.InvariantCulture) + " s of driving");
				break;
			}
			// a tutorial that stops the game waits for the user's tap
			if (Time.timeScale == 0f && Array.Exists(tutorials, t => t.showing))
			{
				Console.WriteLine("  the game waits for a tap after " + (f * EngineHost.step).ToString("0.0", CultureInfo.InvariantCulture) + " s of driving");
				break;
			}
			if (!bc.accelerating && option.activeInHierarchy) Pointer(Accel, true, false);
			string want = null;
			CheckPoint cp = ai.NextCheckPoint;
			if (cp != null && option.activeInHierarchy)
			{
				float angle = BoatAI.AngleTo(boat.transform, cp.transform.position);
				if (angle > 8f) want = Right;
				else if (angle < -8f) want = Left;
			}
			if (want != held)
			{
				if (held != null) Pointer(held, false, false);
				if (want != null) Pointer(want, true, false);
				held = want;
			}
			EngineHost.Frame();
		}
		if (held != null) Pointer(held, false, false);
		Pointer(Accel, false, false);
	}
}
