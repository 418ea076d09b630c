// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only
// the members the game's scripts call, and EngineLoop, which plays the engine's frame loop for the
// host (example/) and the tests. Nothing is drawn; what a player would see or hear is logged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		public static void Destroy(Object obj) => EngineLoop.destroying.Add(obj);
		/// <summary>
		/// Only a GameObject can be passed here; Unity also takes a component and keeps its object.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
		// Compile-only, as Resources.Load and Handheld: only code that nothing starts calls them.
		public static Object Instantiate(Object original) => throw new NotSupportedException("compile-only");
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any tag string is accepted here; Unity throws when a tag that is not defined in the
		/// project is set.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform;
		internal bool active = true, kept;
		internal List<Component> components = new List<Component>();
		public GameObject(string name) { this.name = name; EngineLoop.objects.Add(this); transform = AddComponent<Transform>(); }
		public bool activeSelf => active;
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this, name = name };
			components.Add(c);
			if (active) (c as MonoBehaviour)?.Wake();
			return c;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			foreach (var m in components.OfType<MonoBehaviour>().ToList())
				if (value) m.Wake(); else m.Send("OnDisable");
		}
		public void SetActiveRecursively(bool state) => SetActive(state);
		/// <summary>
		/// A message that no script answers is ignored, and only methods without parameters are
		/// called. Unity's default SendMessage logs an error when nothing receives the message.
		/// </summary>
		public void SendMessage(string methodName) { foreach (var m in components.OfType<MonoBehaviour>().ToList()) m.Send(methodName); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public AudioSource audio => GetComponent<AudioSource>();
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour
	{
		bool awake;
		internal bool started;
		internal void Wake() { if (!awake) { awake = true; Send("Awake"); } Send("OnEnable"); }
		internal void Send(string message) =>
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(this, null);
		public void StartCoroutine(IEnumerator routine)
		{
			var r = new EngineLoop.Routine { owner = this, body = routine };
			if (r.Step()) EngineLoop.routines.Add(r);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 forward => rotation * new Vector3(0, 0, 1);
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Distance(Vector3 a, Vector3 b) => ((N.Vector3)(a - b)).Length();
		public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
		public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
		public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
	}

	/// <summary>Unity's axes: y up, forward is +z; LookRotation keeps the world's up.</summary>
	public struct Quaternion
	{
		N.Quaternion q;
		public static Quaternion identity => new Quaternion { q = N.Quaternion.Identity };
		public static Quaternion LookRotation(Vector3 forward) => new Quaternion {
			q = N.Quaternion.CreateFromYawPitchRoll(MathF.Atan2(forward.x, forward.z), -MathF.Asin(forward.y / ((N.Vector3)forward).Length()), 0) };
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion { q = N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)) };
		public static Vector3 operator *(Quaternion rotation, Vector3 point) => N.Vector3.Transform(point, rotation.q);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	/// <summary>deltaTime is the frame's seconds times timeScale; time adds them up.</summary>
	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
		public static int frameCount;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Only ints are held, in memory for the process; Unity's PlayerPrefs also hold floats and
		/// strings and are saved between runs.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch { public Vector2 position; public TouchPhase phase; }

	/// <summary>Set by the host for one frame.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		internal static List<KeyCode> keysDown = new List<KeyCode>();
		public static int touchCount => touches.Length;
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
	}

	public static class Debug
	{
		internal static List<string> lines = new List<string>();
		public static void Log(object message) { lines.Add(message + ""); Console.WriteLine(message); }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }
	public class AnimationClip : Object { }

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public bool HitTest(Vector2 screenPosition) =>
			screenPosition.x >= pixelInset.x && screenPosition.x < pixelInset.x + pixelInset.width &&
			screenPosition.y >= pixelInset.y && screenPosition.y < pixelInset.y + pixelInset.height;
	}

	public class AudioSource : Behaviour
	{
		public void Play() => Debug.Log(name + ": plays");
		public void PlayOneShot(AudioClip clip) => Debug.Log(name + ": plays " + clip.name);
	}

	public enum PlayMode { StopSameLayer, StopAll }
	public class AnimationState { public AnimationClip clip; }

	/// <summary>One clip plays at a time; a change of clip is logged.</summary>
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		internal string playing;
		public AnimationClip clip;
		public AnimationState this[string name] => states[name];
		public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { clip = clip };
		public void Play(string animation)
		{
			if (playing != animation) Debug.Log(name + ": plays " + animation);
			playing = animation;
		}
		/// <summary>
		/// The fade length and mode are ignored and the clip switches at once; Unity blends over
		/// fadeLength seconds.
		/// </summary>
		public void CrossFade(string animation, float fadeLength, PlayMode mode) => Play(animation);
		public bool IsPlaying(string name) => playing == name;
	}

	/// <summary>A flat terrain: every point samples the same height.</summary>
	public class Terrain : Behaviour
	{
		public static Terrain activeTerrain;
		public float height;
		public Terrain() { activeTerrain = this; }
		public float SampleHeight(Vector3 worldPosition) => height;
	}

	public enum RuntimePlatform { WindowsPlayer, LinuxPlayer, IPhonePlayer, Android }

	public static class Application
	{
		/// <summary>The game ships as the Android player; the host may set another.</summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		internal static bool quit;
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
		public static void Quit() { quit = true; Debug.Log("Application.Quit"); }
		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Resources { public static Object Load(string path) => throw new NotSupportedException("compile-only"); }
	public enum AndroidActivityIndicatorStyle { Large }
	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) => throw new NotSupportedException("compile-only");
		public static void StartActivityIndicator() => throw new NotSupportedException("compile-only");
	}

	/// <summary>
	/// The engine's frame loop. Awake and OnEnable run when a component is added to an active object
	/// (or its object is activated), Start before its first Update; Update and LateUpdate run on
	/// active objects and enabled components; coroutines step after Update on scaled time; Destroy
	/// and a requested scene load are done at the frame's end, and buildScene builds the new scene.
	/// </summary>
	public static class EngineLoop
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroying = new List<Object>();
		internal static List<Routine> routines = new List<Routine>();
		internal static string activeScene, loading;
		internal static string[] buildList = new string[0];
		internal static Action<string> buildScene;

		/// <summary>Runs one frame of dt seconds; true when it ended by loading a scene.</summary>
		internal static bool Frame(float dt)
		{
			Time.frameCount++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			var live = objects.Where(o => o.active).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(m => m.enabled).ToList();
			foreach (var m in live.Where(m => !m.started)) { m.started = true; m.Send("Start"); }
			Each(live, "Update");
			foreach (var r in routines.ToList())
				if (!objects.Contains(r.owner.gameObject) || Time.time >= r.until && !r.Step()) routines.Remove(r);
			Each(live, "LateUpdate");
			destroying.ForEach(Remove);
			destroying.Clear();
			Input.keysDown.Clear();
			Input.touches = new Touch[0];
			if (loading == null) return false;
			objects.Where(o => !o.kept).ToList().ForEach(Remove);
			activeScene = loading;
			loading = null;
			buildScene(activeScene);
			return true;
		}

		static void Each(List<MonoBehaviour> live, string message)
		{
			foreach (var m in live) if (m.gameObject.active && m.enabled) m.Send(message);
		}

		static void Remove(Object obj)
		{
			// Removed scripts get no OnDestroy, and a removed component gets no OnDisable; Unity
			// sends both.
			if (obj is Component c) c.gameObject.components.Remove(c);
			else if (objects.Remove((GameObject)obj) && ((GameObject)obj).active)
				foreach (var m in ((GameObject)obj).components.OfType<MonoBehaviour>()) m.Send("OnDisable");
		}

		internal class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal float until;
			internal bool Step()
			{
				if (!body.MoveNext()) return false;
				until = Time.time + ((body.Current as WaitForSeconds)?.seconds ?? 0);
				return true;
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Slider : Behaviour { public float value; }
	public class Text : Behaviour { public string text; }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene { public int buildIndex; }

	/// <summary>Loads are done at the end of the frame by EngineLoop, from the host's build list.</summary>
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { EngineLoop.loading = sceneName; Debug.Log("LoadScene " + sceneName); }
		public static void LoadScene(int sceneBuildIndex) => LoadScene(EngineLoop.buildList[sceneBuildIndex]);
		/// <summary>
		/// Loads as LoadScene does and returns nothing; Unity's loads in the background and returns
		/// an AsyncOperation.
		/// </summary>
		public static void LoadSceneAsync(string sceneName) => LoadScene(sceneName);
		public static Scene GetActiveScene() => new Scene { buildIndex = Array.IndexOf(EngineLoop.buildList, EngineLoop.activeScene) };
	}
}
