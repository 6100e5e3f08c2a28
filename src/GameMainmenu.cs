/*
 * Menu button handlers that switch scenes. Level choices and the endless flag are written to
 * PlayerPrefs before the "loader" scene loads. Continue resumes by hiding the HUD menu while a
 * target tank exists; otherwise it restarts endless mode or the current level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static TankGame;

public class GameMainmenu : MonoBehaviour 
{
    [SerializeField]
    private string gameLevelName = "Battlefield";

    /// <summary>
    /// PlayerPrefs keys written by the play methods; PlayNextLevel reads LEVEL_INDEX back.
    /// </summary>
    string LEVEL_INDEX      = "loaded_level_index";
    string LEVEL_ENDLESS    = "endless_mode";

    void Start()
    {
        // Restores normal time in case the previous scene left it changed.
        Time.timeScale = 1f;
        HWRWeaponSystem.MouseLock.MouseLocked = false;
    }

    public void BackToMainmenu()
    {
        SceneManager.LoadScene("Main");
    }

    public void PlayLevel (int levelIndex)
    {
        PlayerPrefs.SetInt(LEVEL_INDEX, levelIndex );
        SceneManager.LoadScene ( "loader" );
    }

    public void PlayEndlessMode () 
    {
        PlayerPrefs.SetInt(LEVEL_INDEX, 10);
        PlayerPrefs.SetInt(LEVEL_ENDLESS, 1);
        SceneManager.LoadScene ( "loader" );
    }

    public void PlayNextLevel ()
    {
        // A missing key reads as 0, giving level 1. A stored 3 gives 4, while a stored 14 gives
        // 15, which returns without loading anything.
        int nextLevel = PlayerPrefs.GetInt(LEVEL_INDEX, 0) + 1;  
        if (nextLevel == 15)
            return;

        PlayLevel ( nextLevel );
    }

    public void PlayLevel (string levelName)
    {
        SceneManager.LoadScene(levelName);
    }

    public void Play()
    {
        SceneManager.LoadScene(Application.loadedLevel);
    }

    public void Continue()
    {
        // With no target tank the session restarts; otherwise only the menu closes.
        if (TankGameManager.TankControl.TargetTank == null)
        {
            GameManager gameManager = FindObjectOfType<GameManager>();
            if (gameManager != null && gameManager.gameType == GameManager.GameType.Endless)
            {
                PlayEndlessMode();
            }
            else
            {
                SceneManager.LoadScene(Application.loadedLevel);
            }
        }
        else
        {
            TankGameManager.HUD.ShowMenu(false);
        }
         // Runs after either branch, so time always resumes.
         Time.timeScale = 1f;
    } 

    public void GameOver()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("GameOver");
    }

    public void ExitGame()
    {
        Application.Quit();
    }

    public void GetProject()
    {

    }
}
