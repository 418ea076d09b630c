// The start: plays the engine host. It builds each scene the game loads (Scenes), reads one
// command a line from standard input, runs a frame after each, and prints the Debug.Log lines and
// then one line of what a player would see.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public const float dt = 0.1f;

	public static void Main()
	{
		Scenes.Setup();
		SceneManager.LoadScene(0);
		Step();
		Show();
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null) {
			Console.WriteLine("> " + line);
			try {
				Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
				Show();
			} catch (Exception e) {
				Console.WriteLine("cannot use '" + line + "': " + e.GetBaseException().Message);
			}
		}
	}

	/// <summary>Runs a frame, and one more after a scene load, so the new scene has started.</summary>
	public static void Step()
	{
		while (EngineLoop.Frame(dt)) { }
	}

	public static void Command(params string[] w)
	{
		int frames = 1;
		if (w[0] == "key") Input.keysDown.Add(Enum.Parse<KeyCode>(w[1]));
		else if (w[0] == "touch") Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(float.Parse(w[1]), float.Parse(w[2])) } };
		else if (w[0] == "mouse" && new[] { "enter", "exit", "up" }.Contains(w[1]))
			EngineLoop.objects.First(o => o.name == w[2]).SendMessage("OnMouse" + char.ToUpper(w[1][0]) + w[1][1..]);
		else if (w[0] == "wait") frames = (int)Math.Round(float.Parse(w[1]) / dt);
		else if (w[0] == "platform") Application.platform = Enum.Parse<RuntimePlatform>(w[1]);
		else {
			// Type.Method [arg]: as a UI button's onClick calls a public method of the scene's component.
			var name = w[0].Split('.');
			if (name.Length != 2) throw new ArgumentException("not a command");
			var target = EngineLoop.objects.SelectMany(o => o.components).First(c => c.GetType().Name == name[0]);
			var method = target.GetType().GetMethods().First(m => m.Name == name[1] && m.GetParameters().Length >= w.Length - 1);
			method.Invoke(target, method.GetParameters().Select((p, i) => i + 1 < w.Length ? Convert.ChangeType(w[i + 1], p.ParameterType)
				: p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray());
		}
		for (int i = 0; i < frames; i++) Step();
	}

	static void Show()
	{
		var seen = EngineLoop.objects.Where(o => o.activeSelf).Select(o => o.name + string.Concat(o.components.Select(Detail)));
		Console.WriteLine("[" + EngineLoop.activeScene + (Time.timeScale == 1 ? "" : ", time scale " + Time.timeScale) + "] " + string.Join(", ", seen));
	}

	static string Detail(Component c) => c switch {
		Text t when t.enabled => " \"" + t.text + "\"",
		Slider s => " " + s.value,
		GUITexture g when g.texture != null => " <" + g.texture.name + ">",
		Animation a => " " + a.playing + " at " + a.transform.position,
		GameManager m => " targets " + m.cur_target + (GameManager.is_Timeup ? ", time up" : ""),
		_ => ""
	};
}
