// Stands in for the Unity player and the game's scene. It builds the scene (the music and sound
// objects, and the object that carries GuiCS with its inspector fields filled), calls Start once,
// then runs frames as Unity does (Update, then OnGUI once for each GUI event), prints what each
// shown frame's repaint drew, and reads commands from standard input. The tests drive the same
// class through Start, Command, Text and FindButton.
//
// Printed frame:  --- frame N ---      then, in drawing order:
//   [N] text                a button (a button without text shows its style's name)
//   text                    a label; labels in one GUILayout.BeginHorizontal row share a line
//   <name>                  a texture (unnamed ones are not printed)
//   <slider V (top..bottom)>
//   ERROR in M: ...         the game threw in M during this command (in full in Player.log)
// and then a line ">" as the prompt.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Player
{
	public static GuiCS gui;
	public static bool quit;

	static int frame;
	static bool echo;
	static Stopwatch clock;
	static float lastPassTime;
	static List<string> errors = new List<string>();
	static List<DrawnItem> shown = new List<DrawnItem>();
	static string shownText = "";

	const string help = "commands: N (click button N) | slider V | pad O|A|U|Y|SYS|DPAD_UP|DPAD_DOWN | stick LX|LY|RY V | key Tab | key shift+Tab | empty line (next frame) | quit";

	public static void Main(string[] args)
	{
		echo = true;
		Start("PlayerPrefs.txt");
		while (!quit)
		{
			Console.WriteLine(">");
			string line = Console.ReadLine();
			if (line == null)
				line = "quit";
			Command(line);
		}
	}

	// Builds the scene from scratch with its prefs in prefsPath, runs the game's Start and the
	// first frame, and shows that frame.
	public static void Start(string prefsPath)
	{
		quit = false;
		frame = 0;
		errors.Clear();
		shown.Clear();
		shownText = "";
		Input.Clear();
		OuyaInputManager.Clear();
		GUI.ResetState();
		Application.quitRequested = false;

		// Before GuiCS is made: its field initializers read the screen.
		Screen.width = 1280;
		Screen.height = 720;
		PlayerPrefs.Use(prefsPath);
		GameObject.ClearScene();
		GuiCS.puschaseStatus = GuiCS.PurchaseStatus.noPurchase;

		GameObject music = new GameObject("MusicObj");
		music.AddComponent<AudioSource>();
		GameObject sfx = new GameObject("GUISFXObj");
		sfx.AddComponent<AudioSource>();

		GameObject guiObject = new GameObject("GUI");
		gui = guiObject.AddComponent<GuiCS>();
		// The button sounds must differ: playRandomButtonSound draws until it gets a new one.
		gui.buttonClicks[0] = Clip("ButtonClick1");
		gui.buttonClicks[1] = Clip("ButtonClick2");
		gui.buttonClicks[2] = Clip("ButtonClick3");
		gui.MusicTravel = Clip("MusicTravel");
		gui.MusicBattle = Clip("MusicBattle");
		gui.MusicMenu = Clip("MusicMenu");
		// Screen places as ratios of the screen (0..1); the lower part is the HUD.
		gui.planetPos[0] = new Vector2(0.2f, 0.35f);
		gui.planetPos[1] = new Vector2(0.31f, 0.1f);
		gui.planetPos[2] = new Vector2(0.62f, 0.25f);
		gui.shipPositions[0] = new Vector2(0.2f, 0.39f);
		gui.shipPositions[1] = new Vector2(0.31f, 0.14f);
		gui.shipPositions[2] = new Vector2(0.62f, 0.29f);
		gui.shipPositions[3] = new Vector2(0.45f, 0.44f);
		gui.planetLabelPos[0] = new Vector2(0.2f, 0.45f);
		gui.planetLabelPos[1] = new Vector2(0.31f, 0.2f);
		gui.planetLabelPos[2] = new Vector2(0.62f, 0.35f);
		gui.planetLabelPos[3] = new Vector2(0.45f, 0.5f);
		gui.homePos = new Vector2(0.45f, 0.4f);
		gui.planetSizeRatio = 0.1f;
		gui.shipSizeRatio = 0.04f;

		clock = Stopwatch.StartNew();
		lastPassTime = 0f;
		Time.time = 0f;
		Time.deltaTime = 0f;
		Call("Start");
		Pass();
		if (!CheckQuit())
			Show();
	}

	// Does what the line does when typed.
	public static void Command(string line)
	{
		if (quit)
			return;
		errors.Clear();
		string[] w = line.Trim().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		float v;
		int n;
		if (w.Length == 0)
		{
			Pass();
			if (!CheckQuit())
				Show();
		}
		else if (w.Length == 1 && w[0] == "quit")
		{
			EndGame();
		}
		else if (w.Length == 1 && int.TryParse(w[0], NumberStyles.None, CultureInfo.InvariantCulture, out n))
		{
			if (!HasButton(n))
			{
				Say("there is no button " + n + " on this screen");
				return;
			}
			GUI.click = n;
			Step();
		}
		else if (w.Length == 2 && w[0] == "slider" && ParseFloat(w[1], out v))
		{
			GUI.sliderGiven = true;
			GUI.sliderValue = v;
			Step();
		}
		else if (w.Length == 2 && w[0] == "pad" && IsOneOf(w[1].ToUpperInvariant(), "O A U Y SYS DPAD_UP DPAD_DOWN"))
		{
			OuyaInputManager.buttonsHeld.Add(w[1].ToUpperInvariant());
			Step();
		}
		else if (w.Length == 3 && w[0] == "stick" && IsOneOf(w[1].ToUpperInvariant(), "LX LY RY") && ParseFloat(w[2], out v))
		{
			OuyaInputManager.axes[w[1].ToUpperInvariant()] = v;
			Step();
		}
		else if (w.Length == 2 && w[0] == "key" && w[1].ToLowerInvariant() == "tab")
		{
			Input.keysDown.Add(KeyCode.Tab);
			Step();
		}
		else if (w.Length == 2 && w[0] == "key" && w[1].ToLowerInvariant() == "shift+tab")
		{
			Input.keysDown.Add(KeyCode.Tab);
			Input.keysDown.Add(KeyCode.LeftShift);
			Step();
		}
		else
		{
			Say(help);
		}
	}

	// The last shown frame, as printed (without the prompt).
	public static string Text()
	{
		return shownText;
	}

	// The number of the first button of the last shown frame whose text contains text, or -1.
	public static int FindButton(string text)
	{
		for (int i = 0; i < shown.Count; i++)
		{
			if (shown[i].kind == "button" && shown[i].text.Contains(text))
				return shown[i].number;
		}
		return -1;
	}

	static AudioClip Clip(string name)
	{
		AudioClip c = new AudioClip();
		c.name = name;
		return c;
	}

	// The frame that takes the command, then the next one, which is shown.
	static void Step()
	{
		Pass();
		if (CheckQuit())
			return;
		Pass();
		if (!CheckQuit())
			Show();
	}

	// One frame: the platform's delayed answers, the clock, Update, then OnGUI for each event as
	// Unity sends them: a click's mouse-up or a key's key-down, each after a layout event, then a
	// layout and the repaint, whose drawing is the one shown.
	static void Pass()
	{
		try
		{
			PlatformDependent.Tick();
		}
		catch (Exception e)
		{
			Error("PlatformDependent.Tick", e);
		}
		float now = (float)clock.Elapsed.TotalSeconds;
		Time.deltaTime = now - lastPassTime;
		Time.time = now;
		lastPassTime = now;
		frame++;
		Call("Update");
		bool mouse = GUI.click >= 0 || GUI.sliderGiven;
		Input.mouseButtonDown = mouse;
		if (mouse || Input.keysDown.Count > 0)
		{
			GUIEvent(EventType.Layout);
			GUIEvent(mouse ? EventType.MouseUp : EventType.KeyDown);
		}
		GUIEvent(EventType.Layout);
		GUIEvent(EventType.Repaint);
		GUI.click = -1;
		GUI.sliderGiven = false;
		Input.Clear();
		OuyaInputManager.Clear();
	}

	// The only key the commands press is Tab.
	static void GUIEvent(EventType type)
	{
		Event.current.type = type;
		Event.current.keyCode = type == EventType.KeyDown ? KeyCode.Tab : KeyCode.None;
		GUI.BeginPass();
		Call("OnGUI");
		GUI.EndPass();
	}

	// After a frame in which the game asked to quit, ends as Unity ends.
	static bool CheckQuit()
	{
		if (!Application.quitRequested)
			return false;
		EndGame();
		return true;
	}

	static void EndGame()
	{
		if (quit)
			return;
		Call("OnApplicationQuit");
		quit = true;
		for (int e = 0; e < errors.Count; e++)
			Say(errors[e]);
		Say("--- quit ---");
	}

	// Unity calls these by name, private or not; an exception is logged and the player goes on.
	static void Call(string method)
	{
		MethodInfo m = gui.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (m == null)
			return;
		try
		{
			m.Invoke(gui, null);
		}
		catch (TargetInvocationException e)
		{
			Error(method, e.InnerException);
		}
	}

	static void Error(string where, Exception e)
	{
		UnityEngine.Debug.Log(e.ToString());
		string at = "";
		if (e.StackTrace != null)
		{
			string[] lines = e.StackTrace.Split('\n');
			at = " " + lines[0].Trim();
		}
		// An OnGUI that throws in each event of a frame is shown once.
		string error = "ERROR in " + where + ": " + e.GetType().Name + ": " + e.Message + at;
		if (!errors.Contains(error))
			errors.Add(error);
	}

	static void Show()
	{
		shown = new List<DrawnItem>(GUI.drawn);
		StringBuilder sb = new StringBuilder();
		sb.Append("--- frame ").Append(frame).Append(" ---\n");
		int i = 0;
		while (i < shown.Count)
		{
			DrawnItem d = shown[i];
			if (d.kind == "label" && d.row >= 0)
			{
				// The labels of one row, e.g. "12<red> -3</red>" drawn as "12" and " -3".
				string joined = "";
				while (i < shown.Count && shown[i].kind == "label" && shown[i].row == d.row)
				{
					joined += shown[i].text;
					i++;
				}
				AddLine(sb, joined);
				continue;
			}
			if (d.kind == "label")
				AddLine(sb, d.text);
			else if (d.kind == "button")
				AddLine(sb, "[" + d.number + "] " + d.text);
			else if (d.kind == "texture" && d.text.Length > 0)
				AddLine(sb, "<" + d.text + ">");
			else if (d.kind == "slider")
				AddLine(sb, "<slider " + Number(d.value) + " (" + Number(d.top) + ".." + Number(d.bottom) + ")>");
			i++;
		}
		for (int e = 0; e < errors.Count; e++)
			AddLine(sb, errors[e]);
		shownText = sb.ToString();
		if (echo)
			Console.Write(shownText);
	}

	// Empty labels are not printed.
	static void AddLine(StringBuilder sb, string text)
	{
		if (text.Trim().Length == 0)
			return;
		sb.Append(text.TrimEnd()).Append('\n');
	}

	static string Number(float f)
	{
		return f.ToString("0.##", CultureInfo.InvariantCulture);
	}

	static bool HasButton(int n)
	{
		for (int i = 0; i < shown.Count; i++)
		{
			if (shown[i].kind == "button" && shown[i].number == n)
				return true;
		}
		return false;
	}

	static bool ParseFloat(string s, out float v)
	{
		return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v);
	}

	static bool IsOneOf(string word, string words)
	{
		string[] list = words.Split(' ');
		for (int i = 0; i < list.Length; i++)
		{
			if (list[i] == word)
				return true;
		}
		return false;
	}

	static void Say(string text)
	{
		if (echo)
			Console.WriteLine(text);
	}
}
