// The example host: does Unity's part for the scripts of src/. It builds the scenes (Scenes.cs),
// starts in the Menu and reads one command a line from stdin; Debug.Log lines go to stdout.
//   call <Component|object> <method> [argument]   as a UI button calls it, e.g. call WeaponCaches PurchaseGuns 2
//   set <Component|object> <field> <value>        e.g. set FPSPlayer hitPoints 10 (the player takes hits)
//   kill                                          the player's shots take out every Flash-tagged enemy
//   key <D|Escape>    wait <seconds>    prefs    show    quit
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public static void Main(string[] args)
	{
		Boot(args.Length > 0 ? args[0] : "playerprefs.txt");
		for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit"; )
			Execute(line);
	}

	/// <summary>Starts the game as a fresh process would, with PlayerPrefs kept in the given file.</summary>
	public static void Boot(string prefsFile)
	{
		Engine.Reset(Path.GetFullPath(prefsFile));
		Scenes.Register();
		UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
		Engine.Settle();
	}

	public static void Execute(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words.FirstOrDefault())
			{
				case null: return;
				case "call" when words.Length >= 3: Call(Target(words[1]), words[2], words.Skip(3).ToArray()); break;
				case "set" when words.Length == 4: Set(Target(words[1]), words[2], words[3]); break;
				case "kill":
					var enemies = GameObject.FindGameObjectsWithTag("Flash");
					foreach (var enemy in enemies) UnityEngine.Object.DestroyImmediate(enemy);
					Console.WriteLine("killed " + enemies.Length);
					break;
				case "key" when words.Length == 2: Engine.Press(Enum.Parse<KeyCode>(words[1])); break;
				case "wait" when words.Length == 2: Engine.Run(float.Parse(words[1])); break;
				case "prefs": Console.WriteLine(File.ReadAllText(PlayerPrefs.path)); break;
				case "show": Show(); break;
				default: Console.WriteLine("error: unknown command: " + line); break;
			}
			Engine.Settle();
		}
		catch (Exception e)
		{
			if (e is TargetInvocationException) e = e.InnerException;
			Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
		}
	}

	/// <summary>A script of that type, or else an object of that name; active ones first.</summary>
	public static object Target(string name)
	{
		var live = Engine.Objects.OrderBy(g => !g.activeSelf).ToList();
		return (object)live.SelectMany(g => g.components).FirstOrDefault(c => c.GetType().Name == name)
			?? live.FirstOrDefault(g => g.name == name)
			?? throw new ArgumentException("no component or object named " + name);
	}

	static void Call(object target, string method, string[] args)
	{
		var m = target.GetType().GetMethods().FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length)
			?? throw new ArgumentException(target.GetType().Name + " has no public " + method + " taking " + args.Length + " argument(s)");
		m.Invoke(target, m.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType)).ToArray());
	}

	static void Set(object target, string member, string value)
	{
		var f = target.GetType().GetField(member) ?? throw new ArgumentException(target.GetType().Name + " has no public field " + member);
		f.SetValue(target, Convert.ChangeType(value, f.FieldType));
	}

	static void Show()
	{
		Console.WriteLine("scene: " + Application.loadedLevelName);
		foreach (var go in Engine.Objects.Where(g => g.activeSelf))
		{
			var text = go.GetComponent<Text>();
			var image = go.GetComponent<Image>();
			Console.WriteLine("  " + go.name + (text != null ? " \"" + text.text + "\"" : "") + (image != null ? " alpha " + image.alpha : "")
				+ (go.transform.localScale == new Vector3(1, 1, 1) ? "" : " scale " + go.transform.localScale));
		}
	}
}
