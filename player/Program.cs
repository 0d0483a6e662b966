// The start program: does the host's part of the engine. It builds the scene, runs frames, feeds
// the typed commands as input and prints what the game prints and shows.
//   dotnet run --project player -- [--scene Level1|Splash|Menu] [--seed N] [--data DIR] [--facebook FILE] [SCRIPT]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using com.soomla.unity;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Last touch position in the game's touch coordinates: the y given in a command is flipped
	/// against Screen.height before it is stored, and a later drag starts from it.
	/// </summary>
	static Vector2? finger;
	/// <summary>
	/// True from a touch command until a release; while it holds, frames with no touch of their own
	/// get a Stationary touch at the finger.
	/// </summary>
	static bool fingerDown;

	static int Main(string[] args)
	{
		// Invariant culture on this and future threads makes float.Parse read "1.5" and printed
		// positions use a dot, whatever the machine's locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		string scene = "Level1", data = null, script = null;
		int seed = 0;
		for (int i = 0; i < args.Length; i++)
		{
			// Each flag takes the following argument through ++i; any other word is the script
			// path, and a later one replaces an earlier one.
			if (args[i] == "--scene") scene = args[++i];
			else if (args[i] == "--seed") seed = int.Parse(args[++i]);
			else if (args[i] == "--data") data = args[++i];
			else if (args[i] == "--facebook") FB.LoadGraph(args[++i]);
			else script = args[i];
		}
		Engine.Seed(seed);
		if (data != null) Load(data);
		Engine.SceneBuilder = Scenes.Build;
		Application.LoadLevel(scene);
		// One empty frame runs before the first command is read, so the level has been through a
		// frame when commands start.
		Engine.Frame(new FrameInput());
		TextReader commands = script == null ? Console.In : new StreamReader(script);
		string line;
		// Reading stops at end of input or once the game asks to quit; the data folder is still
		// saved afterwards.
		while (!Engine.QuitRequested && (line = commands.ReadLine()) != null)
		{
			line = line.Trim();
			// Blank lines and lines starting with # are skipped without being echoed.
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Engine.Print("> " + line);
			// Runs of spaces give no empty words; an unknown first word is reported, but a known
			// command given too few words throws out of Main.
			Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
		}
		if (data != null) Save(data);
		return 0;
	}

	static void Run(string[] c)
	{
		switch (c[0])
		{
			case "frames":
				// Runs the given number of input-less frames, stopping early if the game quits;
				// zero or a negative count runs none.
				for (int i = int.Parse(c[1]); i > 0 && !Engine.QuitRequested; i--) Frame(new FrameInput());
				break;
			case "click":
				Frame(new FrameInput { click = new Vector2(float.Parse(c[1]), float.Parse(c[2])) });
				break;
			case "press":
				// The name is every word after press rejoined with single spaces, so "press Play
				// Game" looks for "Play Game".
				string name = string.Join(" ", c.Skip(1));
				// If several elements from the last gui pass share the name, the last one in the
				// list is chosen.
				GuiElement e = Engine.LastGui.LastOrDefault(g => g.name == name);
				if (e == null) { Engine.Print("nothing on screen named " + name); break; }
				// Clicks the centre of the element's rect: x 100, y 40, width 200, height 50 gives
				// (200, 65).
				Frame(new FrameInput { click = new Vector2(e.rect.x + e.rect.width / 2, e.rect.y + e.rect.height / 2) });
				break;
			case "key":
				FrameInput keyed = new FrameInput();
				// The key is looked up by its KeyCode name, case-sensitively; an unknown name
				// throws.
				keyed.keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), c[1]));
				Frame(keyed);
				break;
			case "axis":
				for (int i = int.Parse(c[3]); i > 0 && !Engine.QuitRequested; i--)
					Frame(new FrameInput { horizontal = float.Parse(c[1]), vertical = float.Parse(c[2]) });
				break;
			case "touch":
				// The command's y counts from the top and is flipped: on a screen 768 high, touch
				// 100 100 puts the finger at (100, 668).
				finger = new Vector2(float.Parse(c[1]), Screen.height - float.Parse(c[2]));
				fingerDown = true;
				Frame(Touching(TouchPhase.Began, new Vector2(0, 0)));
				break;
			case "drag":
				Vector2 from = finger ?? new Vector2(0, 0), to = new Vector2(float.Parse(c[1]), Screen.height - float.Parse(c[2]));
				int steps = int.Parse(c[3]);
				for (int i = 1; i <= steps && !Engine.QuitRequested; i++)
				{
					// Linear steps from start to target, the last landing exactly on the target:
					// from (0,0) to (100,50) in 4 steps gives (25,12.5), (50,25), (75,37.5),
					// (100,50).
					Vector2 at = new Vector2(from.x + (to.x - from.x) * i / steps, from.y + (to.y - from.y) * i / steps);
					// The delta is the move since the previous frame, so the deltas of one drag
					// add up to the whole move.
					Vector2 delta = new Vector2(at.x - finger.Value.x, at.y - finger.Value.y);
					finger = at;
					Frame(Touching(TouchPhase.Moved, delta));
				}
				break;
			case "release":
				// Cleared before the Ended frame so no later frame gets a Stationary touch; finger
				// keeps its place, so a later drag starts there.
				fingerDown = false;
				Frame(Touching(TouchPhase.Ended, new Vector2(0, 0)));
				break;
			case "screen":
				foreach (GuiElement g in Engine.LastGui)
					Engine.Print(g.kind + " \"" + Escape(g.name) + "\" " + g.rect);
				foreach (GameObject go in Engine.Live())
					if (go.GetComponent(typeof(GUIText)) is GUIText text)
						Engine.Print("Text \"" + Escape(text.text) + "\" at " + go.transform.position);
				break;
			case "objects":
				foreach (GameObject go in Engine.Live())
					Engine.Print(go.name + " [" + go.tag + "] " + go.transform.position);
				break;
			case "prefs":
				foreach (KeyValuePair<string, object> p in PlayerPrefs.values)
					Engine.Print(p.Key + " = " + p.Value);
				break;
			default:
				Engine.Print("unknown command " + c[0]);
				break;
		}
	}

	/// <summary>A frame; while the finger is down and not moved, it is held still.</summary>
	static void Frame(FrameInput input)
	{
		// A frame that already carries a touch (Began, Moved, Ended) is left as it is.
		if (fingerDown && !input.touch.HasValue) input.touch = new Touch { position = finger.Value, phase = TouchPhase.Stationary };
		Engine.Frame(input);
	}

	static FrameInput Touching(TouchPhase phase, Vector2 delta)
	{
		return new FrameInput { touch = new Touch { position = finger.Value, deltaPosition = delta, phase = phase } };
	}

	static string Escape(string s) { return (s ?? "").Replace("\n", "\\n"); }

	/// <summary>The data folder holds the saved settings and the store's balances.</summary>
	static void Load(string dir)
	{
		// A missing file is skipped, so a fresh folder starts with nothing loaded.
		string prefs = Path.Combine(dir, "prefs.json"), store = Path.Combine(dir, "store.json");
		if (File.Exists(prefs))
			foreach (JsonProperty p in JsonDocument.Parse(File.ReadAllText(prefs)).RootElement.EnumerateObject())
			{
				// Types are guessed from the JSON: strings stay strings, numbers with a dot become
				// floats and others ints, so 3 loads as int 3 and 3.0 as float 3.
				if (p.Value.ValueKind == JsonValueKind.String) PlayerPrefs.values[p.Name] = p.Value.GetString();
				else if (p.Value.GetRawText().Contains('.')) PlayerPrefs.values[p.Name] = p.Value.GetSingle();
				else PlayerPrefs.values[p.Name] = p.Value.GetInt32();
			}
		if (File.Exists(store))
			foreach (JsonProperty p in JsonDocument.Parse(File.ReadAllText(store)).RootElement.EnumerateObject())
				StoreInventory.balances[p.Name] = p.Value.GetInt32();
	}

	static void Save(string dir)
	{
		// Created here, since Load skips a folder that does not exist.
		Directory.CreateDirectory(dir);
		// Floats are widened to double before writing, and the named-literal option writes NaN and
		// infinities as named literals where they would otherwise make the serializer throw.
		Dictionary<string, object> prefs = PlayerPrefs.values.ToDictionary(p => p.Key, p => p.Value is float f ? (object)(double)f : p.Value);
		File.WriteAllText(Path.Combine(dir, "prefs.json"), JsonSerializer.Serialize(prefs, new JsonSerializerOptions { WriteIndented = true, NumberHandling = System.Text.Json.Serialization.JsonNumberHandling.AllowNamedFloatingPointLiterals }));
		// balances is a sorted dictionary, so store.json lists the ids in key order.
		File.WriteAllText(Path.Combine(dir, "store.json"), JsonSerializer.Serialize(StoreInventory.balances, new JsonSerializerOptions { WriteIndented = true }));
	}
}
