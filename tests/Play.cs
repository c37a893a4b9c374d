using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's level on the stand-in of the engine, in frames of 1/60 s as the example does.
/// </summary>
static class Play
{
    public static void Level()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        foreach (KeyCode key in Enum.GetValues<KeyCode>()) Input.SetKey(key, false);
        Input.SetAxis("Horizontal", 0);
        Input.SetAxis("Vertical", 0);
        Input.mousePosition = new Vector3(960, 900, 0);
        SceneManager.sceneBuilder = global::Level.Build;
        SceneManager.LoadScene("Level1");
        // the first frame: every Start
        For(1f / 60);
    }

    public static void For(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 60); i++) Host.Step(1f / 60f);
    }

    public static void Hold(KeyCode key, float seconds)
    {
        Input.SetKey(key, true);
        For(seconds);
        Input.SetKey(key, false);
    }

    public static GameObject Find(string name) => Host.InPlay.Find(o => o.name == name);

    public static int Count(string name) => Host.InPlay.Count(o => o.name == name);

    // A copy of the prefab appears where the named object stands, as if it had flown there.
    public static void Hit(string name, GameObject prefab)
    {
        UnityEngine.Object.Instantiate(prefab, Find(name).transform.position, Quaternion.identity);
        For(0.05f);
    }

    public static GameObject Player => Find("player");

    public static GameHUDManager Hud => GameHUDManager.instance;
}
