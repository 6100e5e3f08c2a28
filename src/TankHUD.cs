/*
 * Refreshes the in-game HUD every frame from the controlled tank: ammo or reload progress, health
 * colour and value, score and the survive countdown. It also switches the pause menu, game-over
 * and level-complete panels, and hides the on-screen controls whenever one of them is shown.
 * GameManager calls those switches.
 */
using HWRWeaponSystem;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;


/// <summary>
/// Tank hud.
/// </summary>
public class TankHUD : MonoBehaviour {

	
	public TankController TankController;
	public Text HPText;
	public Text AmmoText;
	public Text ScoreText;
	public Text TimerText;
	public GameObject GameMenu;
	public GameObject GameOverUI;
	public GameObject LevelCompleteUI;
	public GameObject GameControls;

	/// <summary>
	/// Read every frame for the game type, kill objective and countdown; it is found in Start, so
	/// it has to exist in the scene.
	/// </summary>
	private GameManager gameManager;
    private TankStatHud tankStatHud;

    public Color fullHealthColor;
    public Color emptyHealthColor;

    public Image ammoHUD;
    public Image healthHUD;



    void Start () {

		if (GameMenu) {
			GameMenu.SetActive(false);
		}

		TankController = (TankController)FindObjectOfType(typeof(TankController));	
		gameManager = (GameManager)FindObjectOfType (typeof(GameManager));
	}



	public void ShowMenu(bool active){

		if (GameMenu) {
			GameMenu.SetActive (active);		
			// The cursor is unlocked while the menu is open and locked again when it closes; the
			// lock is left alone if no menu is assigned.
			MouseLock.MouseLocked = !active;
		}

		ShowGameControls(!active);
	}

	public void ShowGameOverUI(bool active){	
		if (GameOverUI) {
			GameOverUI.SetActive(active);
		}
		
		ShowGameControls(!active);
	}

	public void ShowGameControls(bool active){
	
		if (GameControls) {
			GameControls.SetActive(active);
		}
	
	}

	public void ShowLevelCompleteUI(bool active){	
		if (LevelCompleteUI) {
			LevelCompleteUI.SetActive(active);
		
		}
		
		ShowGameControls(!active);
	}

    void Update()
    {
        // The stat panel is searched for every frame until it is found; once found, its images and
        // texts replace whatever was assigned in the inspector.
        if (tankStatHud == null)
        {
            tankStatHud = FindObjectOfType<TankStatHud>();
            
            if(tankStatHud != null)
            {
                ammoHUD = tankStatHud.ammoImage;
                healthHUD = tankStatHud.hpImage;

                AmmoText = tankStatHud.ammoText;
                HPText = tankStatHud.hpText;
            }

        }

		if (TankController != null && TankController.TargetTank != null) {
						
			// ammoHUD is used without a null check below, so it has to be set whenever AmmoText
			// is.
			if (AmmoText != null && TankController.TargetTank.weapon != null) {

				WeaponLauncher wp = TankController.TargetTank.weapon.GetCurrentWeapon ();

				if (wp) {

					if (wp.Reloading) {
                        // Reload progress is inverted for display: a ReloadingProcess of 0.25
                        // gives 75% and a colour three quarters of the way toward the full one.
                        ammoHUD.color = Color.Lerp(emptyHealthColor, fullHealthColor, 1f - wp.ReloadingProcess);
                        AmmoText.text = Mathf.Floor((1f - wp.ReloadingProcess) * 100).ToString () + "%";

					} else {
						AmmoText.text = wp.Ammo.ToString ();
					}
				}       					
			}
		
			if (HPText != null) {

                // The float cast avoids integer division. HP 50 of FULLHP 200 gives 0.25, a
                // quarter of the way from the empty colour to the full one.
                healthHUD.color = Color.Lerp(emptyHealthColor, fullHealthColor, (float)TankController.TargetTank.HP / TankController.TargetTank.FULLHP);
                    
                HPText.text = TankController.TargetTank.HP.ToString();               

			}

			if (ScoreText != null) {
				// Search and destroy shows progress as score over target, for example 2 / 3; the
				// other modes show the bare score.
				if (gameManager.gameType == GameManager.GameType.SearchAndDestroy) {
					ScoreText.text = TankGame.PlayerScore.ToString () + " / " + gameManager.killObjective.ToString ();
				} else {
					ScoreText.text = TankGame.PlayerScore.ToString ();
				}
			}

			if (TimerText != null && gameManager.gameType == GameManager.GameType.Survive) {

				// The modulo by 3600 drops whole hours: 125 gives 02 : 05, and 3725 also gives 02
				// : 05.
				int minutes = (gameManager.surviveTimer % 3600) / 60;
				int seconds = gameManager.surviveTimer % 60;

				// Single digits are padded with a zero so both fields stay two characters wide.
				string minutestr = minutes > 9?minutes.ToString():"0" + minutes.ToString ();
				string secondsstr = seconds > 9?seconds.ToString():"0" + seconds.ToString ();

				TimerText.text = "Survive for: " + minutestr + " : " + secondsstr;
			}
		}
	}	
}
