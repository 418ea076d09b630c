using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty engine with fresh saves, and builds scenes as the start does.</summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		EngineLoop.loading = null;
		EngineLoop.objects.ForEach(Object.Destroy);
		EngineLoop.Frame(0);
		PlayerPrefs.DeleteAll();
		Debug.lines.Clear();
		Billing.owned.Clear();
		Time.timeScale = 1;
		Application.platform = RuntimePlatform.Android;
		Application.quit = false;
		GameManager.is_Timeup = false;
		Scenes.Setup();
	}

	protected static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		Program.Step();
	}

	/// <summary>The level, reached from the main menu as the game reaches it.</summary>
	protected static void Level()
	{
		Load("MainMenu");
		Load("Gallary");
		Debug.lines.Clear();
	}

	protected static void Wait(float seconds)
	{
		for (int i = 0; i < System.Math.Round(seconds / Program.dt); i++) Program.Step();
	}

	protected static void Tap(int x, int y) => Program.Command("touch", x.ToString(), y.ToString());
	protected static void Escape() => Program.Command("key", "Escape");

	protected static T Find<T>(string name) => EngineLoop.objects.First(o => o.name == name).GetComponent<T>();
	protected static bool Active(string name) => EngineLoop.objects.Any(o => o.name == name && o.activeSelf);
	protected static int Count(string line) => Debug.lines.Count(l => l == line);
}
