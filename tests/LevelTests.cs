/*
 * Drives the Gallary level through the engine loop and checks what it logs and changes: pausing
 * and resuming with their ads, the level menus' clicks, ads and scene loads, the exit panel's
 * buttons, the AdMob interstitial on load, the buffalo's and hyena's runs along their points, and
 * damage, death and removal. The tests call UIController and the animal scripts directly, tap and
 * press Escape, and step frames with Program.Step or Wait. They then read Debug.lines,
 * PlayerPrefs, Time and EngineLoop's objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
	/// <summary>
	/// Counts log lines that end in " shown" from any ad network. The small native ad's line ends
	/// with its place, so it is not counted.
	/// </summary>
	static int Ads() => Debug.lines.Count(l => l.EndsWith(" shown"));

	[Fact]
	public void Pause_StopsTheAnimalsWithAnAd_AndResumeShowsOneUnlessAdsWereRemoved()
	{
		Level();
		var ui = Find<UIController>("UIController");
		var buffalo = Find<Transform>("Buffalo");
		ui.GamePauseUI("pause");
		Assert.True(Active("pauseMenu"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Count("Heyzap: interstitial shown"));
		// A time scale of 0 makes deltaTime 0, so the paused buffalo must not move over a second
		// of frames.
		var at = buffalo.position;
		Wait(1);
		Assert.Equal(at, buffalo.position);

		ui.GamePauseUI("resume");
		Assert.False(Active("pauseMenu"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(2, Count("Heyzap: interstitial shown"));
		// Half a second at scale 1 is five frames of 0.1, enough for the buffalo to move again.
		Wait(0.5f);
		Assert.NotEqual(at, buffalo.position);

		PlayerPrefs.SetInt("Inapp", 1);
		ui.GamePauseUI("pause");
		Wait(0.5f);
		ui.GamePauseUI("resume");
		Assert.Equal(3, Ads());
	}

	[Fact]
	public void LevelMenus_LoadNextRetryAndMain_WithAClickAndAnAdOnLevelComplete()
	{
		var menus = new Action<UIController, string>[] { (ui, b) => ui.GameCompleteUI(b), (ui, b) => ui.GameOverUI(b), (ui, b) => ui.GamePauseUI(b) };
		var buttons = new[] { ("next", "Gallary"), ("retry", "Gallary"), ("main", "MainMenu") };
		// Only the complete menu has a next button: Skip drops it for game over and pause, giving
		// 3 + 2 + 2 runs.
		for (int m = 0; m < 3; m++)
			foreach (var (button, scene) in buttons.Skip(m == 0 ? 0 : 1)) {
				Level();
				Program.Step();
				menus[m](Find<UIController>("UIController"), button);
				Assert.Equal(1, Count("click: plays"));
				// Only the level-complete menu shows an ad.
				Assert.Equal(m == 0 ? 1 : 0, Ads());
				Assert.Equal(new[] { "LoadScene " + scene }, Debug.lines.Where(l => l.StartsWith("LoadScene")));
				// The load is done at the end of a frame, so the active scene changes only after
				// this step.
				Program.Step();
				Assert.Equal(scene, EngineLoop.activeScene);
			}

		Level();
		// Setting sound to 0 silences the menu click.
		PlayerPrefs.SetInt("sound", 0);
		Find<UIController>("UIController").GameOverUI("main");
		Assert.Equal(0, Count("click: plays"));

		// Leaving from the pause menu must put the time scale back to 1, or the next scene would
		// start frozen.
		foreach (var button in new[] { "retry", "main" }) {
			Level();
			Find<UIController>("UIController").GamePauseUI("pause");
			Find<UIController>("UIController").GamePauseUI(button);
			Program.Step();
			Assert.Equal(1, Time.timeScale);
		}
	}

	[Fact]
	public void ExitPanel_OpensOnEscape_AndItsButtonsAnswerOnlyWhileOpen()
	{
		Level();
		PlayerPrefs.SetInt("Admob Start", 1);
		// Both taps land on buttons of the exit panel, which is still inactive, and must do
		// nothing.
		Tap(120, 120);
		Tap(220, 120);
		Assert.Equal(1, PlayerPrefs.GetInt("Admob Start"));
		Assert.DoesNotContain(Debug.lines, l => l.StartsWith("OpenURL"));

		Escape();
		Escape();
		Assert.False(Active("HUD"));
		Assert.True(Active("exitPanel"));
		// The point (50, 50) lies outside all three buttons, which start at x 100 and y 100.
		Tap(50, 50);
		Assert.DoesNotContain(Debug.lines, l => l.StartsWith("OpenURL"));
		Tap(120, 120);
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.soldavia.hunting.jungle.wolf", Debug.lines);
		Tap(320, 120);
		Assert.True(Active("HUD"));
		Assert.False(Active("exitPanel"));

		Escape();
		Tap(220, 120);
		Assert.Equal(0, PlayerPrefs.GetInt("Admob Start"));
		Assert.True(Application.quit);
	}

	[Fact]
	public void AdmobInterstitial_IsAskedForAtAwake_AndShownOnceLoaded()
	{
		Load("MainMenu");
		Debug.lines.Clear();
		Load("Gallary");
		Assert.Equal("AdMob: interstitial requested for " + AdmobInterstitial.InterUnit_Id, Debug.lines.First(l => l.StartsWith("AdMob")));
		Assert.Equal(1, Count("AdMob: interstitial shown"));
		Wait(1);
		Assert.Equal(1, Count("AdMob: interstitial shown"));
	}

	[Fact]
	public void Buffalo_RunsThroughItsPointsOnTheGround_ThenAttacksAndTimesUp()
	{
		Level();
		var buffalo = Find<AnimControlerAttack>("Buffalo");
		var anim = buffalo.GetComponent<Animation>();
		var passed = new List<GameObject>();
		// The loop runs at most 100 frames, which is 10 seconds at 0.1 each.
		for (int i = 0; i < 100 && !GameManager.is_Timeup; i++) {
			Assert.True(anim.IsPlaying("Run"));
			Assert.Equal(1, buffalo.transform.position.y, 3);
			if (!passed.Contains(buffalo.currentPoint)) passed.Add(buffalo.currentPoint);
			Program.Step();
		}
		Assert.True(GameManager.is_Timeup);
		Assert.Equal(buffalo.Points, passed);
		Assert.True(anim.IsPlaying("Attack"));
		Assert.Equal("Attack", anim.clip.name);
		Assert.True(Vector3.Distance(buffalo.transform.position, buffalo.Points[2].transform.position) <= buffalo.stop);
	}

	[Fact]
	public void Hyena_RunsThroughItsPoints_AndIsDestroyedAtTheLast()
	{
		Level();
		var hyena = Find<AnimControlerNew>("Hyena");
		var passed = new List<GameObject>();
		var at = hyena.transform.position;
		// The loop ends once the hyena's object has been destroyed, which the engine loop does at
		// the end of a frame.
		for (int i = 0; i < 100 && EngineLoop.objects.Contains(hyena.gameObject); i++) {
			if (!passed.Contains(hyena.currentPoint)) passed.Add(hyena.currentPoint);
			at = hyena.transform.position;
			Program.Step();
		}
		Assert.DoesNotContain(hyena.gameObject, EngineLoop.objects);
		Assert.Equal(hyena.Points, passed);
		// at holds the hyena's position from the frame before its removal.
		Assert.True(Vector3.Distance(at, hyena.Points[1].transform.position) <= hyena.stop);
		Assert.False(GameManager.is_Timeup);
	}

	[Fact]
	public void Damage_KillsOnceAtZeroHp_PlaysGetHitThenDeath_AndDestroysAbout4Point2SecondsLater()
	{
		Level();
		var buffalo = Find<AnimControlerAttack>("Buffalo");
		var hyena = Find<AnimControlerNew>("Hyena");
		var player = Find<GameManager>("Player");
		var anim = buffalo.GetComponent<Animation>();
		// 40 damage leaves 60 hp and counts no kill.
		buffalo.ApplyDamage(40, default);
		Assert.Equal(60, buffalo.hp);
		Assert.Equal(0, player.cur_target);
		Assert.False(AnimControlerAttack.is_first_kill);

		buffalo.ApplyDamage(60, default);
		Assert.Equal(1, player.cur_target);
		Assert.True(AnimControlerAttack.is_first_kill);
		Assert.Equal("getHit", anim.clip.name);
		hyena.ApplyDamage(100, default);
		Assert.True(AnimControlerNew.is_first_kill);
		Assert.Equal(2, player.cur_target);
		var at = new[] { buffalo.transform.position, hyena.transform.position };
		Wait(0.3f);
		Assert.Equal("death", anim.clip.name);
		Assert.True(anim.IsPlaying("death"));
		Assert.True(hyena.GetComponent<Animation>().IsPlaying("death"));
		// Damage to a dead animal must not count a second kill.
		buffalo.ApplyDamage(60, default);
		Assert.Equal(2, player.cur_target);
		// At 0.3 + 3.7 = 4.0 seconds after the kill, the buffalo still exists and neither dead
		// animal has moved; by 4.4 seconds the buffalo is gone.
		Wait(3.7f);
		Assert.Contains(buffalo.gameObject, EngineLoop.objects);
		Assert.Equal(at, new[] { buffalo.transform.position, hyena.transform.position });
		Wait(0.4f);
		Assert.DoesNotContain(buffalo.gameObject, EngineLoop.objects);
	}
}
