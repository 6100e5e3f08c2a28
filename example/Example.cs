// Runs the game without Unity: does the engine's part (builds a battle scene as the editor would wire it, runs frames)
// and the player's part (presses buttons), printing what the player would see.
using System;
using HWRWeaponSystem;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Example {

	public static void Main () {
		// Three kills meet this killObjective of 3, and the loop further down supplies them.
		GameManager manager = new GameManager { gameType = GameManager.GameType.SearchAndDestroy, killObjective = 3 };
		// Each new object joins the running scene through the Object constructor, so Engine.Frame
		// finds these HUD parts without further wiring.
		TankHUD hud = new TankHUD {
			HPText = new Text(), AmmoText = new Text(), ScoreText = new Text(),
			healthHUD = new Image(), ammoHUD = new Image(),
			fullHealthColor = new Color(0, 1, 0, 1), emptyHealthColor = new Color(1, 0, 0, 1),
			GameMenu = new GameObject(), GameOverUI = new GameObject(), LevelCompleteUI = new GameObject(), GameControls = new GameObject()
		};
		// GameObject starts active, so both end panels are hidden here and the later print shows
		// whether the win turned LevelCompleteUI on.
		hud.GameOverUI.SetActive(false);
		hud.LevelCompleteUI.SetActive(false);
		WeaponLauncher launcher = new WeaponLauncher { Ammo = 30 };
		TankController player = new TankController {
			radar = new RadarSystem(),
			TargetTank = new Tank { HP = 150, FULLHP = 200, weapon = new WeaponController { Launchers = new[] { launcher } } }
		};
		AnalyticsExamples analytics = new AnalyticsExamples { googleAnalytics = new GoogleAnalyticsV4() };
		GameMainmenu menu = new GameMainmenu();

		// The first frame runs every Start, then every Update, and moves game time on by half a
		// second; the readouts printed next are filled during it.
		Engine.Frame(0.5f);
		Console.WriteLine("HP " + hud.HPText.text + ", health bar " + hud.healthHUD.color + ", ammo " + hud.AmmoText.text + ", score " + hud.ScoreText.text);

		analytics.On_Click();

		manager.Pause();
		Console.WriteLine("Paused: time scale " + Time.timeScale + ", game menu shown " + hud.GameMenu.activeSelf);
		menu.Continue();
		Console.WriteLine("Continued: time scale " + Time.timeScale + ", game menu shown " + hud.GameMenu.activeSelf);

		for (int kill = 0; kill < 3; kill++) {
			manager.AddPlayerScore();
		}
		// Ten half-second frames give five seconds of game time at time scale 1, more than the
		// two-second delay before the level-complete panel.
		for (int frame = 0; frame < 10; frame++) {
			Engine.Frame(0.5f);
		}
		Console.WriteLine("Score " + hud.ScoreText.text + ", level complete shown " + hud.LevelCompleteUI.activeSelf
			+ ", radar " + player.radar.Show + ", crosshair " + launcher.ShowCrosshair + ", level1 unlocked " + PlayerPrefs.GetInt("level1", 0));

		// Loading a scene clears every scene object and pending invoke, so no later frame would
		// run this battle.
		menu.PlayNextLevel();
		Console.WriteLine("Next level: scene " + SceneManager.loadedScene + " loaded, level index " + PlayerPrefs.GetInt("loaded_level_index", 0));
	}
}
