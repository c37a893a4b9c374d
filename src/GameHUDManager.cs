/*
 * Shows game state from GameManager and PlayerControls1 in TMP text fields, as a singleton that
 * other scripts call after they change a value. Start begins a 99-second countdown coroutine that
 * ticks once per second. At zero the countdown marks the player dead and schedules Restart, which
 * spends a stored life and reloads the level. When enemiesLeft reaches zero, the countdown records
 * the seconds left in remainingTime, which GameManager multiplies into levelScore.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class GameHUDManager : MonoBehaviour
{
    public static GameHUDManager instance;

    public TMP_Text txtscore;
    public TMP_Text txtTimer;

    public TMP_Text txtRemain;

    public TMP_Text txtNextLevel;
    public TMP_Text txtRestartLevel;


    public TMP_Text txtFail;
    public TMP_Text txtWin;

    public TMP_Text txtPowerLevel;

    public TMP_Text txtLevelScore;

    public TMP_Text txtBombsLeft;

    public TMP_Text txtPaused;

    public TMP_Text txtLivesLeft;

    private int time;

    public int remainingTime;


    private void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    public void Start()
    {

        time = 99;

        StartCoroutine(CountDownTimer());
        PlayerLives();
    }

    IEnumerator CountDownTimer()
    {
        int startTime = time;

        // i runs from 0 to time inclusive, so with time 99 the label shows 99 down to 0, which is
        // 100 ticks.
        for (int i = 0; i <= time; i++)
        {
            txtTimer.text = " " + (startTime - i);

            // Zero is reached on the last pass, where i equals time, so the loop ends right after
            // this.
            if (startTime - i <= 0)
            {
                PlayerControls1.instance.isAlive = false;
                txtRestartLevel.text = "RESTARTING SHORTLY";
                txtFail.text = "FAIL";
                Invoke("Restart", 5f);
            }

            if (GameManager.instance.enemiesLeft <= 0)
            {
                // For example, clearing the level at i = 59 leaves remainingTime at 40.
                remainingTime = (startTime - i);
                break;
            }

            // WaitForSeconds uses scaled time, so a pause (timeScale 0) also halts the countdown.
            yield return new WaitForSeconds(1);
        }
    }

    public void Restart()
    {
        GameManager.instance.livesLeft--;
        PlayerPrefs.SetInt("livesLeft", GameManager.instance.livesLeft);
        PlayerLives();
        SceneManager.LoadScene("Level" + GameManager.instance.levelNum);
    }

    public void UpdateScore()
    {
        txtscore.text = "SCORE: " + GameManager.instance.score;
    }

    public void BaddiesLeft()
    {
        txtRemain.text = "REMAINING: " + GameManager.instance.enemiesLeft;
    }

    public void PlayerPower()
    {
        txtPowerLevel.text = "POWER LEVEL: " + GameManager.instance.powerLevel;
    }

    public void LevelScore()
    {
        if (GameManager.instance.enemiesLeft == 0)
        {
            txtLevelScore.text = "LEVEL SCORE: " + GameManager.instance.levelScore;
        }
        else
        {
            txtLevelScore.text = "LEVEL " + GameManager.instance.levelNum;
        }
    }

    public void Bombs()
    {
        txtBombsLeft.text = "BOMBS: " + GameManager.instance.bombsLeft;
    }

    public void PlayerLives()
    {
        txtLivesLeft.text = "LIVES: " + GameManager.instance.livesLeft;
    }


    public void PauseDisplay()
    {
        if (GameManager.instance.isPaused)
        {
            txtPaused.text = "PAUSE";
        }
        else
        {
            // Null text clears the label.
            txtPaused.text = null;
        }
    }


    public void FeedBackText()
    {
        if (GameManager.instance.enemiesLeft == 0)
        {
            txtNextLevel.text = "TRANSPORTING SHORTLY";
            txtWin.text = "WIN";
        }
        else
        {
            txtNextLevel.text = null;
            txtWin.text = null;
        }

        if (PlayerControls1.instance.isAlive == false)
        {
            txtRestartLevel.text = "RESTARTING SHORTLY";
            txtFail.text = "FAIL";
        }
        else
        {
            txtRestartLevel.text = null;
        }


        // With lives below zero, FAIL stays shown whatever the isAlive branch above did.
        if (GameManager.instance.livesLeft < 0)
        {
            txtFail.text = "FAIL";
        }
    }
}
