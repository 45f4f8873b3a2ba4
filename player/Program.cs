// The player: plays the Unity player's part headless. It loads the scene table, starts at "Loading",
// runs frames at about 30 a second and takes typed commands from standard input, one a line.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using UnityEngine;

public static class Player
{
	public static int Main(string[] args)
	{
		// The first command-line argument names the start scene; without one the run starts at
		// "Loading", and the exit code is 0 even after an error.
		Run(Console.In, args.Length > 0 ? args[0] : "Loading");
		return 0;
	}

	/// <summary>Starts the scene, then runs frames and the commands read from input until quit or its end.</summary>
	public static void Run(TextReader input, string scene)
	{
		// The scene table is filled before the scene is looked up by name.
		SceneTable.Fill();
		Host.Reset();
		Host.LoadScene(scene);
		BlockingCollection<string> lines = new BlockingCollection<string>();
		// Input is read on its own thread so frames keep running while ReadLine waits; as a
		// background thread it does not keep the process alive.
		Thread reader = new Thread(() =>
		{
			string line;
			while ((line = input.ReadLine()) != null) lines.Add(line);
			// Marks the end of input: IsCompleted turns true only once every queued line has been
			// taken, so no command is lost.
			lines.CompleteAdding();
		});
		reader.IsBackground = true;
		reader.Start();
		while (!Host.QuitRequested)
		{
			string line;
			// Takes at most one command per frame without blocking, then runs one frame
			// (Host.FrameTime) whether a command came or not.
			if (lines.TryTake(out line))
			{
				if (!Command(line.Trim())) break;
			}
			else if (lines.IsCompleted) break;
			Host.Run(Host.FrameTime);
		}
	}

	static GameObject Object(string path)
	{
		GameObject go = Host.FindAny(path);
		if (go == null) Console.WriteLine("error: no object at '" + path + "'");
		return go;
	}

	/// <summary>An object path that may hold spaces ("UI Root/X"), followed by at least `args` words.</summary>
	static GameObject Object(string rest, int args, out string[] after)
	{
		string[] words = rest.Split(' ');
		// Tries the longest prefix first that still leaves `args` words. For "UI Root/X foo bar"
		// with args 1, "UI Root/X foo" is tried, then "UI Root/X", which leaves after = ["foo",
		// "bar"].
		for (int k = words.Length - args; k >= 1; k--)
		{
			GameObject go = Host.FindAny(string.Join(" ", words, 0, k));
			if (go == null) continue;
			after = new string[words.Length - k];
			Array.Copy(words, k, after, 0, after.Length);
			return go;
		}
		after = null;
		// Only prefixes of at least one word are tried, so with `args` or fewer words the input is
		// reported as too short rather than missing.
		Console.WriteLine(words.Length > args ? "error: no object at '" + rest + "'" : "error: too few words in '" + rest + "'");
		return null;
	}

	/// <summary>Runs one typed command; false on quit.</summary>
	public static bool Command(string line)
	{
		// Blank lines and lines starting with "#" are skipped and keep the loop going.
		if (line.Length == 0 || line.StartsWith("#")) return true;
		string[] w = line.Split(new[] { ' ' }, 2);
		string rest = w.Length > 1 ? w[1].Trim() : "";
		string[] a;
		GameObject go;
		try
		{
			switch (w[0])
			{
			case "quit":
				return false;
			case "wait":
				// Seconds are parsed with the invariant culture, so "0.5" reads the same under any
				// locale.
				Host.Run(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture));
				break;
			case "scene":
				Console.WriteLine(Host.LoadedScene);
				break;
			case "click":
				if ((go = Object(rest)) != null && !UICamera.Click(go)) Console.WriteLine("error: '" + rest + "' cannot be clicked now");
				break;
			case "press":
				if ((go = Object(rest)) != null && !UICamera.Press(go)) Console.WriteLine("error: '" + rest + "' cannot be pressed now");
				break;
			case "send":
				if ((go = Object(rest, 1, out a)) != null)
				{
					// The first word is the message name; the remaining words are joined back into
					// one string argument.
					if (a.Length > 1) go.SendMessage(a[0], string.Join(" ", a, 1, a.Length - 1));
					else go.SendMessage(a[0]);
				}
				break;
			case "key":
				Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest, true));
				break;
			case "swipe":
				Vector2 d = rest == "left" ? new Vector2(-100, 0) : rest == "right" ? new Vector2(100, 0) : rest == "up" ? new Vector2(0, 100) : rest == "down" ? new Vector2(0, -100) : throw new ArgumentException("swipe left|right|up|down");
				Input.Swipe(d);
				break;
			case "trigger":
				// "A @B" sends A the collider of object B, adding a BoxCollider if B has none. An
				// "@" at the very start falls through to the tag form.
				int at = rest.IndexOf(" @");
				if (at > 0)
				{
					GameObject by = Object(rest.Substring(at + 2));
					if ((go = Object(rest.Substring(0, at))) != null && by != null)
						go.SendMessage("OnTriggerEnter", by.GetComponent<Collider>() ?? by.AddComponent<BoxCollider>());
				}
				else if ((go = Object(rest, 1, out a)) != null)
				{
					// The tag form makes a new object at the target's position, tagged with the
					// first word and named with the second word, or with the tag when there is no
					// second word.
					GameObject other = new GameObject(a.Length > 1 ? a[1] : a[0]);
					other.tag = a[0];
					other.transform.position = go.transform.position;
					go.SendMessage("OnTriggerEnter", other.AddComponent<BoxCollider>());
				}
				break;
			case "event":
				if ((go = Object(rest, 1, out a)) != null) go.SendMessage(a[0]);
				break;
			case "state":
				if ((go = Object(rest, 1, out a)) != null) go.GetComponent<Animator>().SetState(a[0], a.Length > 1 ? string.Join(" ", a, 1, a.Length - 1) : null);
				break;
			case "text":
				if ((go = Object(rest)) != null) Console.WriteLine(go.GetComponent<UILabel>().text);
				break;
			case "active":
				if ((go = Object(rest)) != null) Console.WriteLine(go.activeInHierarchy ? "true" : "false");
				break;
			case "prefs":
				// A stored string is printed first; otherwise the float, in invariant format.
				Console.WriteLine(PlayerPrefs.HasKey(rest) ? PlayerPrefs.GetString(rest, null) ?? PlayerPrefs.GetFloat(rest).ToString(System.Globalization.CultureInfo.InvariantCulture) : "(none)");
				break;
			default:
				Console.WriteLine("error: unknown command '" + w[0] + "'");
				break;
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException)
		{
			Console.WriteLine("error: " + e.Message);
		}
		return true;
	}
}
