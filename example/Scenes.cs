// The build list's scenes, built in code with their fields wired as the scene files (not part of
// this repository) would wire them. Art and sounds are blank placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Setup()
	{
		// Index order matters: Program's LoadScene(0) opens MainMenu, and a load by index reads
		// this array. buildScene runs at the end of the frame in which a load was asked for, after
		// every object not kept across loads has been removed. A name with no branch here logs,
		// and only the kept objects are left.
		EngineLoop.buildList = new[] { "MainMenu", "GunStore", "Gallary" };
		EngineLoop.buildScene = name => {
			if (name == "MainMenu") MainMenu();
			else if (name == "GunStore") GunStore();
			else if (name == "Gallary") Gallary();
			else Debug.Log("no scene " + name + " in the build list");
		};
	}

	/// <summary>
	/// An object starts active, and SetActive(false) here runs before any script is on it, so
	/// nothing gets OnDisable. Scripts added to it later are not woken until it is activated.
	/// </summary>
	static GameObject Obj(string name, bool active = true)
	{
		var o = new GameObject(name);
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// The new object is active, so a script's Awake and OnEnable run inside this call, before the
	/// caller wires its fields. Its Start runs in the next frame, after the wiring.
	/// </summary>
	static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	static void MainMenu()
	{
		var menu = Add<MainMenuManager>("MainMenuManager");
		menu.mainMenu = Obj("mainPanel");
		menu.exitMenu = Obj("exitPanel", false);
		menu.settingMenu = Obj("settingPanel", false);
		menu.Sound = Add<AudioSource>("click");
		menu.Cash = Add<Text>("Cash");

		// MenuSound wakes as soon as it is added, before its AudioSource and GUITexture exist on
		// the object.
		var sound = Add<MenuSound>("soundIcon");
		sound.gameObject.AddComponent<AudioSource>();
		sound.menuSound = sound.gameObject.AddComponent<GUITexture>();
		sound.menuSound.pixelInset = new Rect(20, 20, 64, 64);
		sound.Sound_tex_on = new[] { new Texture2D { name = "sound_on" } };
		sound.Sound_tex_off = new[] { new Texture2D { name = "sound_off" } };
		sound.click = new AudioClip { name = "click" };

		Add<Weapon_Shop>("Weapon_Shop");
		// The first scene's ads object is kept across loads, so it is made once.
		if (!EngineLoop.objects.Any(o => o.GetComponent<AdsManager>() != null)) Add<AdsManager>("AdsManager");
	}

	static void GunStore()
	{
		var store = Add<GunStore_manage>("GunStore");
		store.gunSwipe = new GameObject[3];
		store.arr_GunPrice = new Text[3];
		// Prices come from i * i * 500, giving 0, 500 and 2000. The first gun's price Text is
		// disabled, so the host's line shows no price for gun0.
		for (int i = 0; i < 3; i++) {
			store.gunSwipe[i] = Obj("gun" + i);
			store.arr_GunPrice[i] = store.gunSwipe[i].AddComponent<Text>();
			store.arr_GunPrice[i].text = (i * i * 500).ToString();
			store.arr_GunPrice[i].enabled = i > 0;
		}
		// Each stat array is indexed like gunSwipe: entry i describes gun i.
		store.arr_power = new[] { 30f, 55f, 80f };
		store.arr_magzine_size = new[] { 6f, 20f, 30f };
		store.arr_fire_rate = new[] { 20f, 60f, 90f };
		store.arr_stability = new[] { 70f, 50f, 40f };
		store.Sl_Power = Add<Slider>("Power");
		store.Sl_MagzineSize = Add<Slider>("MagzineSize");
		store.Sl_FireRate = Add<Slider>("FireRate");
		store.Sl_Stability = Add<Slider>("Stability");
		store.buy_button = Obj("buy");
		store.equipe_button = Obj("equip");
		store.equiped_button = Obj("equipped");
		store.NECMessage = Obj("notEnoughCash", false);
		store.ConfirmBuy = Obj("confirmBuy", false);
		store.GunLockImage = Obj("lock");
		store.next_button = Obj("next");
		store.prev_button = Obj("previous");
		store.totalCashText = Add<Text>("Cash");
		store.BtnClickSound = Add<AudioSource>("click");
		store.GunSwipeSound = Add<AudioSource>("swipe");
	}

	static void Gallary()
	{
		var player = Add<GameManager>("Player").gameObject;
		// A sample of 6 on a terrain at y -5: the ground, and every point, is at y 1.
		var terrain = Add<Terrain>("Terrain");
		terrain.transform.position = new Vector3(0, -5, 0);
		terrain.height = 6;

		var buffalo = Add<AnimControlerAttack>("Buffalo");
		buffalo.player = player;
		buffalo.myTransform = buffalo.transform;
		// The tests check that each animal ends within this distance of its last point.
		buffalo.stop = 1;
		buffalo.Points = Points("B", new Vector3(0, 1, 5), new Vector3(3, 1, 9), new Vector3(0, 1, 13));
		Animal(buffalo.gameObject, "Buffalo");

		var hyena = Add<AnimControlerNew>("Hyena");
		hyena.player = player;
		hyena.myTransform = hyena.transform;
		hyena.stop = 1;
		// The buffalo keeps the origin as its start; the hyena starts 20 units along x, beside its
		// own points.
		hyena.transform.position = new Vector3(20, 1, 0);
		hyena.Points = Points("H", new Vector3(20, 1, 6), new Vector3(22, 1, 12));
		Animal(hyena.gameObject, "Hyena");

		var ui = Add<UIController>("UIController");
		ui.pauseMenu = Obj("pauseMenu", false);
		ui.Sound = Add<AudioSource>("click");

		var exit = Add<ExitMenu>("ExitMenu");
		exit.hud = Obj("HUD");
		exit.exit = Obj("exitPanel", false);
		// The buttons sit on the panel at x 100, 200 and 300 and y 100, each 80 by 40. A tap at
		// (120, 120) therefore hits only button1, and one at (220, 120) only button2.
		exit.button1 = Button(exit.exit, 100);
		exit.button2 = Button(exit.exit, 200);
		exit.button3 = Button(exit.exit, 300);

		Add<AdmobInterstitial>("AdmobInterstitial");
	}

	/// <summary>
	/// Names are numbered from 1, so the buffalo's points are B1 to B3 and the hyena's are H1 and
	/// H2.
	/// </summary>
	static GameObject[] Points(string name, params Vector3[] at) => at.Select((p, i) => {
		var o = new GameObject(name + (i + 1));
		o.transform.position = p;
		return o;
	}).ToArray();

	static void Animal(GameObject animal, string tag)
	{
		animal.tag = tag;
		var anim = animal.AddComponent<Animation>();
		// Each clip is registered under its own name, which is the name Animation.Play and
		// IsPlaying match against.
		foreach (var clip in new[] { "Run", "Attack", "getHit", "death" }) anim.AddClip(new AnimationClip { name = clip }, clip);
	}

	static GUITexture Button(GameObject panel, float x)
	{
		var button = panel.AddComponent<GUITexture>();
		button.pixelInset = new Rect(x, 100, 80, 40);
		return button;
	}
}
