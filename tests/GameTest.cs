// Test helper: each test starts the example host afresh, with its own PlayerPrefs file and the
// game's static state as a new process has it, and reads what the game logs.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using TalroDor.VSRATE;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	readonly TextWriter stdout = Console.Out;
	readonly StringWriter output = new StringWriter();
	readonly string prefs = Path.GetTempFileName();

	protected GameTest()
	{
		IAPManager.Instance = null;
		typeof(IAPManager).GetField("m_StoreController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		MainMenu_Script.counter = 0;
		WeaponCaches.game_ModeSelected = null;
		PlayerSelection_Script.BIKEIndex = 0;
		SliderController.dogSelection = false;
		Console.SetOut(output);
		Host.Boot(prefs);
	}

	public void Dispose()
	{
		Console.SetOut(stdout);
		File.Delete(prefs);
	}

	protected string Log => output.ToString();

	protected static void Run(params string[] commands)
	{
		foreach (var command in commands) Host.Execute(command);
	}

	/// <summary>From the menu through a mode and the loading panel into an arena, the settings panel already seen.</summary>
	protected static void Arena(string mode, int level = 0)
	{
		PlayerPrefs.SetString("tutorial", "watched");
		PlayerPrefs.SetInt("SelectLevel", level);
		PlayerPrefs.SetInt("FirstTime", 1);
		Run("call MainMenu_Script BtnController Play", "call WeaponCaches Btn_Controller " + mode, "call loading SetActive true", "wait 3");
	}

	protected static GameObject Obj(string name) => Engine.Objects.First(g => g.name == name);
	protected static bool Active(string name) => Obj(name).activeSelf;
	protected static string TextOf(string name) => Obj(name).GetComponent<Text>().text;
	protected static int Pref(string key) => PlayerPrefs.GetInt(key);
	protected static string Scene => Application.loadedLevelName;
	protected static int Enemies => GameObject.FindGameObjectsWithTag("Flash").Length;
}
