/*
 * Holds the level's shared counters as a singleton and drives level flow from Update. Once
 * enemiesLeft reaches zero it schedules LevelUp. On the player's death it schedules Restart, which
 * spends a life kept in PlayerPrefs and reloads the level scene. Below zero lives it loads
 * LoseScene. Each change is pushed to GameHUDManager for display, and PauseGame toggles
 * Time.timeScale.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    public int score;

    public int enemiesLeft;

    public int powerLevel;

    public int levelScore;

    public int bombsLeft;

    public int levelNum;

    public bool isPaused;

    public int livesLeft;


    // Use this for initialization
    private void Awake()
    {
        instance = this;
    }

    public void Start()
    {
        bombsLeft = 3;
        score = 0;

        isPaused = false;

        // livesLeft carries across scene reloads only through PlayerPrefs; when no key is stored,
        // the field's inspector value is the default.
        livesLeft = PlayerPrefs.GetInt("livesLeft", livesLeft);
        GameHUDManager.instance.PlayerLives();

    }

    // Update is called once per frame
    public void Update()
    {
        if (enemiesLeft <= 0)
        {
            enemiesLeft = 0;
            Invoke("LevelUp", 5f);
        }

        // For example, 40 seconds left and a score of 25 give a levelScore of 1000; remainingTime
        // stays 0 until the countdown sees the level cleared.
        levelScore = GameHUDManager.instance.remainingTime * score;
        GameHUDManager.instance.LevelScore();
        GameHUDManager.instance.FeedBackText();

        if (bombsLeft == 0)
        {
            ShootingControls.instance.NoBombs();
        }

        if (PlayerControls1.instance.isAlive == false)
        {
            // Queued once per death, unless the countdown has queued its own: every Restart
            // costs a life, and the scene reload waits for the end of the frame.
            if (!IsInvoking("Restart") && !GameHUDManager.instance.IsInvoking("Restart"))
            {
                Invoke("Restart", 5f);
            }
            GameHUDManager.instance.FeedBackText();
        }

        if (livesLeft < 0)
        {
            GameHUDManager.instance.FeedBackText();
            Lose();
        }
    }


    public void LevelUp()
    {
        // Clearing PlayerPrefs drops the stored lives, so the next level starts from livesLeft's
        // default.
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene("Level" + (levelNum + 1));


    }


    public void Restart()
    {
        livesLeft--;
        PlayerPrefs.SetInt("livesLeft", livesLeft);
        GameHUDManager.instance.PlayerLives();
        SceneManager.LoadScene("Level" + levelNum);

    }

    public void Lose()
    {
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene("LoseScene");

    }

    public void PauseGame()
    {

        if (isPaused == false)
        {
            isPaused = true;
            // A timeScale of 0 freezes Time.deltaTime-based motion and WaitForSeconds.
            Time.timeScale = 0;
            GameHUDManager.instance.PauseDisplay();
        }
        else
        {
            isPaused = false;
            Time.timeScale = 1;
            GameHUDManager.instance.PauseDisplay();
        }
    }
}
