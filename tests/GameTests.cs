using System;
using System.IO;
using HWRWeaponSystem;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game's scripts, run through a battle scene built as the example builds it.
/// </summary>
public class GameTests {

	/// <summary>
	/// xUnit makes a new instance for each test, so each test captures into its own empty writer.
	/// </summary>
	StringWriter output = new StringWriter();
	GameManager manager;
	TankHUD hud;
	TankController player;
	WeaponLauncher launcher;
	GameMainmenu menu;

	public GameTests () {
		Console.SetOut(output);
	}

	/// <summary>
	/// Ends the running scene, builds a battle scene as the editor would and runs its first frame.
	/// </summary>
	void Battle (GameManager.GameType gameType) {
		// Clears objects and invokes a previous test left, so the scripts see only this battle's
		// objects.
		SceneManager.LoadScene("Battle");
		manager = new GameManager { gameType = gameType, killObjective = 3 };
		hud = new TankHUD {
			HPText = new Text(), AmmoText = new Text(), ScoreText = new Text(), TimerText = new Text(),
			healthHUD = new Image(), ammoHUD = new Image(),
			fullHealthColor = new Color(0, 1, 0, 1), emptyHealthColor = new Color(1, 0, 0, 1),
			GameMenu = new GameObject(), GameOverUI = new GameObject(), LevelCompleteUI = new GameObject(), GameControls = new GameObject()
		};
		hud.GameOverUI.SetActive(false);
		hud.LevelCompleteUI.SetActive(false);
		// Ammo 7 and HP 50 of 200 are the readouts HudReadouts checks.
		launcher = new WeaponLauncher { Ammo = 7 };
		player = new TankController {
			radar = new RadarSystem(),
			TargetTank = new Tank { HP = 50, FULLHP = 200, weapon = new WeaponController { Launchers = new[] { launcher } } }
		};
		menu = new GameMainmenu();
		// A zero-second frame runs every Start and Update but only invokes already due.
		Engine.Frame(0);
	}

	/// <summary>
	/// Splitting gives one piece more than the text occurs: two matches give three pieces, so 2.
	/// The plain advert text does not match the endless one, which has a word between.
	/// </summary>
	int Count (string text) {
		return output.ToString().Split(text).Length - 1;
	}

	[Fact]
	public void LevelChoice () {
		// Index 4 becomes Application.loadedLevel, which Play is expected to reload as "4".
		SceneManager.LoadScene(4);
		// Both are set so the asserts show the menu's first frame undoing them.
		Time.timeScale = 0;
		MouseLock.MouseLocked = true;
		menu = new GameMainmenu();
		Engine.Frame(0);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(MouseLock.MouseLocked);

		menu.Play();
		Assert.Equal("4", SceneManager.loadedScene);
		Assert.Null(UnityEngine.Object.FindObjectOfType<GameMainmenu>());

		menu.PlayLevel(3);
		Assert.Equal(("loader", 3), (SceneManager.loadedScene, PlayerPrefs.GetInt("loaded_level_index", 0)));
		menu.PlayNextLevel();
		Assert.Equal(4, PlayerPrefs.GetInt("loaded_level_index", 0));
		// At index 14 PlayNextLevel is expected to change nothing: the scene stays Desert and the
		// index 14.
		PlayerPrefs.SetInt("loaded_level_index", 14);
		menu.PlayLevel("Desert");
		menu.PlayNextLevel();
		Assert.Equal(("Desert", 14), (SceneManager.loadedScene, PlayerPrefs.GetInt("loaded_level_index", 0)));

		// Reset first, as PlayerPrefs outlive tests, so the 1 read back comes from this call.
		PlayerPrefs.SetInt("endless_mode", 0);
		menu.PlayEndlessMode();
		Assert.Equal(("loader", 10, 1), (SceneManager.loadedScene, PlayerPrefs.GetInt("loaded_level_index", 0), PlayerPrefs.GetInt("endless_mode", 0)));
		menu.BackToMainmenu();
		Assert.Equal("Main", SceneManager.loadedScene);
	}

	[Fact]
	public void ContinueResumesOrRestarts () {
		Battle(GameManager.GameType.SearchAndDestroy);
		manager.Pause();
		menu.Continue();
		Assert.False(hud.GameMenu.activeSelf);
		Assert.True(MouseLock.MouseLocked);
		Assert.Equal(1f, Time.timeScale);

		// Battle's load by name leaves Application.loadedLevel at 6, so Continue with the tank
		// gone is expected to reload scene 6.
		SceneManager.LoadScene(6);
		Battle(GameManager.GameType.Survive);
		player.TargetTank = null;
		menu.Continue();
		Assert.Equal("6", SceneManager.loadedScene);

		Battle(GameManager.GameType.Endless);
		player.TargetTank = null;
		PlayerPrefs.SetInt("endless_mode", 0);
		menu.Continue();
		Assert.Equal(("loader", 1), (SceneManager.loadedScene, PlayerPrefs.GetInt("endless_mode", 0)));
	}

	[Fact]
	public void Leaving () {
		Battle(GameManager.GameType.SearchAndDestroy);
		Time.timeScale = 0;
		menu.GameOver();
		Assert.Equal(("GameOver", 1f), (SceneManager.loadedScene, Time.timeScale));
		// Moves loadedScene off GameOver, so the next check shows the manager's own GameOver
		// loaded it.
		SceneManager.LoadScene("Battle");
		manager.GameOver();
		Assert.Equal("GameOver", SceneManager.loadedScene);
		menu.ExitGame();
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void MatchStart () {
		TankGame.PlayerScore = 5;
		Time.timeScale = 0;
		Battle(GameManager.GameType.Survive);
		Assert.Equal((1f, 120, 0), (Time.timeScale, Application.targetFrameRate, TankGame.PlayerScore));
		Assert.Same(manager, TankGame.TankGameManager);
		Assert.Same(player, manager.TankControl);
		Assert.Same(hud, manager.HUD);
	}

	[Fact]
	public void SearchAndDestroyWin () {
		PlayerPrefs.SetInt("loaded_level_index", 3);
		Battle(GameManager.GameType.SearchAndDestroy);
		// After three kills the panel is expected two seconds on: not at 1.9, shown at 2.0, and
		// loaded index 3 unlocks level4.
		Engine.Frame(5);
		for (int kill = 0; kill < 3; kill++) {
			manager.AddPlayerScore();
		}
		Engine.Frame(1.9f);
		Assert.False(hud.LevelCompleteUI.activeSelf);
		Engine.Frame(0.1f);
		Assert.True(hud.LevelCompleteUI.activeSelf);
		Assert.False(hud.GameControls.activeSelf);
		Assert.False(player.radar.Show || launcher.ShowCrosshair || launcher.ShowHUD);
		Assert.Equal(1, PlayerPrefs.GetInt("level4", 0));
		Engine.Frame(10);
		Assert.Equal(1, Count("Advert: interstitial"));

		PlayerPrefs.SetInt("loaded_level_index", 14);
		Battle(GameManager.GameType.SearchAndDestroy);
		// A score set straight in TankGame also meets the objective; index 14 unlocks no level15.
		TankGame.PlayerScore = 3;
		Engine.Frame(5);
		Assert.True(hud.LevelCompleteUI.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("level15", 0));
	}

	[Fact]
	public void SurviveWin () {
		PlayerPrefs.SetInt("loaded_level_index", 5);
		Battle(GameManager.GameType.Survive);
		// A tank lost with one second left still ends in game over, with no unlock and one advert.
		manager.surviveTimer = 1;
		player.TargetTank = null;
		Engine.Frame(5);
		Assert.Equal((true, false, 0), (hud.GameOverUI.activeSelf, hud.LevelCompleteUI.activeSelf, PlayerPrefs.GetInt("level6", 0)));
		Assert.Equal(1, Count("Advert: interstitial"));

		Battle(GameManager.GameType.Survive);
		// 3725 seconds is 62 minutes 5 seconds; the expected text reads 02 : 05.
		manager.surviveTimer = 3725;
		Engine.Frame(0);
		Assert.Equal("Survive for: 02 : 05", hud.TimerText.text);

		// A five-second frame is expected to take the timer only from 2 to 1, and the next frame
		// to complete the level.
		manager.surviveTimer = 2;
		Engine.Frame(5);
		Assert.Equal(1, manager.surviveTimer);
		Assert.False(hud.LevelCompleteUI.activeSelf);
		Engine.Frame(1);
		Assert.True(hud.LevelCompleteUI.activeSelf);
	}

	[Fact]
	public void GameOver () {
		Battle(GameManager.GameType.SearchAndDestroy);
		player.TargetTank = null;
		Engine.Frame(15);
		Assert.True(hud.GameOverUI.activeSelf);
		Assert.False(hud.GameControls.activeSelf || player.radar.Show || launcher.ShowCrosshair);
		Assert.Equal(1, Count("Advert: interstitial"));

		Battle(GameManager.GameType.Endless);
		player.TargetTank = null;
		Engine.Frame(5);
		Assert.Equal(1, Count("Advert: endless interstitial"));
	}

	[Fact]
	public void Pause () {
		Battle(GameManager.GameType.SearchAndDestroy);
		MouseLock.MouseLocked = true;
		manager.Pause();
		Assert.Equal((false, 0f), (MouseLock.MouseLocked, Time.timeScale));
		Assert.True(hud.GameMenu.activeSelf);
		Assert.False(hud.GameControls.activeSelf);
	}

	[Fact]
	public void HudReadouts () {
		Battle(GameManager.GameType.SearchAndDestroy);
		Assert.Equal(("50", "7", "0 / 3"), (hud.HPText.text, hud.AmmoText.text, hud.ScoreText.text));
		// HP 50 of 200 is 0.25; Color.Lerp from emptyHealthColor to fullHealthColor at 0.25 gives
		// r 0.75 and g 0.25.
		Assert.Equal(new Color(0.75f, 0.25f, 0, 1), hud.healthHUD.color);

		launcher.Reloading = true;
		launcher.ReloadingProcess = 0.25f;
		Engine.Frame(0);
		// Reload progress 0.25 is expected to read 75% and colour the bar as Lerp at 0.75: r 0.25,
		// g 0.75.
		Assert.Equal("75%", hud.AmmoText.text);
		Assert.Equal(new Color(0.25f, 0.75f, 0, 1), hud.ammoHUD.color);

		// Made after the battle started; one frame later its texts are expected to mirror the
		// HUD's.
		TankStatHud statHud = new TankStatHud { ammoImage = new Image(), hpImage = new Image(), ammoText = new Text(), hpText = new Text() };
		Engine.Frame(0);
		Assert.Equal(("50", "75%"), (statHud.hpText.text, statHud.ammoText.text));

		Battle(GameManager.GameType.Endless);
		TankGame.PlayerScore = 2;
		Engine.Frame(0);
		Assert.Equal("2", hud.ScoreText.text);
	}

	[Fact]
	public void Analytics () {
		new AnalyticsExamples { googleAnalytics = new GoogleAnalyticsV4() }.On_Click();
		Engine.Frame(0);
		Assert.Contains("Analytics screen: <name of the screen>", output.ToString());
		Assert.Contains("Analytics event: <category of your event>, <name of your event>", output.ToString());
	}
}
