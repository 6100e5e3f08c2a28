/*
 * Runs the match loop: on start it resets the shared score, waits five seconds, then checks the
 * game state on a timer that reschedules itself. Each check looks for a loss, which is when the
 * controller has no target tank, and for a win, which is by kill count or by a countdown. It then
 * shows the matching HUD screen and an interstitial ad. The checks stop once either outcome flag
 * is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using HWRWeaponSystem;




/// <summary>
/// Game manager this object manages our entire game. It will spawn our enemey and items. 
/// We are using a singleton pattern so that we can access the Game Manager from different areas of our game code!
/// </summary>
public class GameManager : MonoBehaviour
{

	public enum GameType	{
	
		SearchAndDestroy,
		Survive,
        Endless
	
	}
    
    public GameType gameType;
    
	public TankController TankControl;
	public TankHUD HUD;
	public int surviveTimer;
	public int killObjective = 3;
    /// <summary>
    /// Key of a stored level index; LevelComplete adds one to it to choose which level entry to
    /// unlock.
    /// </summary>
    private string LEVEL_INDEX = "loaded_level_index";

	private bool isLevelComplete;
	private bool isGameOver;
	private WeaponLauncher[] weaponList;
	/// <summary>
	/// Seconds between state checks; InitGameType sets it to 1 for Survive, so each check takes one
	/// unit off surviveTimer, and to 2 for the other modes.
	/// </summary>
	float invokeInterval = 2;


	void Start ()
	{
		Time.timeScale = 1;		
		Application.targetFrameRate = 120;
		TankGame.TankGameManager = this;
		
		TankControl = (TankController)FindObjectOfType (typeof(TankController));
		HUD = (TankHUD)FindObjectOfType (typeof(TankHUD));
		
		NewGame ();
        // The first check is delayed five seconds, and until then neither a win nor a loss can be
        // detected.
        Invoke("InitGameType", 5);
	}

	void InitGameType(){
	
		if (gameType == GameType.SearchAndDestroy || gameType == GameType.Endless) {
						invokeInterval = 2;
				} else {
						invokeInterval = 1;
				}
	
		Invoke ("CheckGameState", 0);	
	}

    public void AddPlayerScore()
    {
        TankGame.PlayerScore++;
    }
	
	public void NewGame ()
	{
		TankGame.PlayerScore = 0;
    }
	
	public void GameOver ()
	{
        SceneManager.LoadScene("GameOver");
	}
	
	public void Pause ()
	{
		MouseLock.MouseLocked = false;
		Time.timeScale = 0;
		
		if (HUD) {
			HUD.ShowMenu (true);
		}
	}
	
	public void CheckGameState ()
	{
		
		
		// Weapons are gathered only on the first check, so launchers spawned later are left out;
		// HideWeaponCrosshair needs this list to be set.
		if (weaponList == null) {
            weaponList = FindObjectsOfType<WeaponLauncher>();
		}

        // Loss is checked first, so a missing target tank sets isGameOver and that flag blocks the
        // win checks below in the same call.
        if (TankControl != null && isLevelComplete == false && TankControl.TargetTank == null) 
        {
			isGameOver = true;
			TankControl.radar.Show = false;

			HideWeaponCrosshair();

			if (gameType == GameType.Endless) {
				GoogleAdsManager.Instance.ShowInterstitialAdEndless ();
			} else {
				GoogleAdsManager.Instance.ShowInterstitialAd ();
			}

			HUD.ShowGameOverUI (true);
		}
		
		
		if (gameType == GameType.SearchAndDestroy) {		
			
			if (TankGame.PlayerScore >= killObjective && !isGameOver) {
				LevelComplete ();
			}		
			
		} else if (gameType == GameType.Survive){
		
			// Clamping at zero keeps the timer from going negative on the HUD; with a one-second
			// interval, a timer of 60 completes after about 60 checks.
			if (surviveTimer > 0)
			{
				surviveTimer--;		
			}
			
			if (surviveTimer <= 0 && !isGameOver)
			{			
				LevelComplete ();			
			}
		}
		
		// Rescheduling only while neither outcome is set is what ends the loop, so each outcome is
		// handled once.
		if (!isLevelComplete && !isGameOver) {
		
			Invoke ("CheckGameState", invokeInterval);
		}
		
	}
	
	
	void LevelComplete(){
	
		isLevelComplete = true;
		TankControl.radar.Show = false;
		
		HideWeaponCrosshair ();

        // With a stored index of 3 this unlocks the level4 entry; indexes of 15 and above unlock
        // nothing.
        int index = PlayerPrefs.GetInt(LEVEL_INDEX, 0) + 1;

        if (index < 15)
        {
            PlayerPrefs.SetInt("level" + index, 1);
        }

        GoogleAdsManager.Instance.ShowInterstitialAd ();

		HUD.ShowLevelCompleteUI (true);
	}


	void HideWeaponCrosshair(){
	
		for (int i = 0; i < weaponList.Length; i++) {
			weaponList [i].ShowCrosshair = false;
			weaponList [i].ShowHUD = false;		
		}
		
	}
	
}
