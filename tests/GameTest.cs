using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Starts the host's scenes on a fresh engine and save folder, acts as a player would through the
/// host's commands, and fails a test whose scripts threw.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
        Debug.unityLogger.logEnabled = false;
        GoogleMobileAds.Api.InterstitialAd.offline = false;
        Scenes.Setup();
        UnityEngine.Random.InitState(7);
    }

    public void Dispose()
    {
        Assert.Empty(Engine.errors);
        if (Directory.Exists(folder)) Directory.Delete(folder, true);
    }

    protected string SaveFile { get { return Path.Combine(folder, "playerInfo.dat"); } }

    protected static void Load(int scene) { Engine.LoadScene(scene); }

    protected static void Wait(float seconds) { Engine.Run(seconds); }

    protected static void Click(string button) { Assert.Equal(string.Empty, Program.Run("click " + button)); }

    protected static void Tap() { Program.Run("tap"); }

    protected static GameObject Find(string name) { return GameObject.Find(name); }

    protected static string TextOf(string name) { return Find(name).GetComponent<Text>().text; }

    protected static GameManager GM { get { return GameManager.instance; } }

    protected static Player ThePlayer { get { return Find("Player").GetComponent<Player>(); } }

    /// <summary>Writes a save as GameControl does: candies, catch counts and the pet slot 0.</summary>
    protected static void WriteSave(int candies, int[] caught, int pet = -1)
    {
        GameControl control = new GameObject("SaveWriter").AddComponent<GameControl>();
        control.playerFoodPointsGC = candies;
        Array.Copy(caught, control.noMonsGC, caught.Length);
        for (int i = 0; i < control.petGC.Length; i++) control.petGC[i] = -1;
        control.petGC[0] = pet;
        control.Save();
        UnityEngine.Object.Destroy(control.gameObject);
    }

    /// <summary>Scene 1 after the world's title has gone: the player's turn.</summary>
    protected static void StartWorld()
    {
        Load(1);
        Wait(2.5f);
    }

    /// <summary>Runs frames until the player's turn comes back.</summary>
    protected static void WaitTurn()
    {
        for (int i = 0; i < 60 * 30 && !(GM.playersTurn && !GM.enemiesMoving && !GM.pauseGame); i++) Engine.Frame();
        Wait(0.1f);
    }

    /// <summary>
    /// Takes every hostile monster but the first and the exit off the board, and puts the player on a row of
    /// free cells; returns the player's cell. The kept monster (or null) is placed by the test.
    /// </summary>
    protected static Vector3 Arrange(out Enemy kept, int freeCells = 4)
    {
        kept = null;
        foreach (Enemy e in GM.enemies.ToArray())
        {
            if (!e.CompareTag("Enemy")) continue;
            if (kept == null) { kept = e; e.transform.position = new Vector3(-50f, -50f, 0f); continue; }
            e.gameObject.SetActive(false);
            GM.enemies.Remove(e);
        }
        ThePlayer.transform.position = new Vector3(-60f, -60f, 0f);
        GameObject.FindWithTag("Exit").transform.position = new Vector3(-80f, -80f, 0f);
        foreach (Enemy e in GM.enemies)
            if (!e.CompareTag("Enemy")) e.transform.position = new Vector3(-70f, -70f, 0f);
        for (int y = 1; y < GM.boardscript.row - 1; y++)
            for (int x = 0; x + freeCells <= GM.boardscript.columns; x++)
            {
                bool free = true;
                for (int i = 0; i < freeCells; i++)
                    free &= Physics2D.Linecast(new Vector2(x + i, y), new Vector2(x + i, y), ~0).transform == null;
                if (!free) continue;
                ThePlayer.transform.position = new Vector3(x, y, 0f);
                return ThePlayer.transform.position;
            }
        throw new InvalidOperationException("no free row");
    }
}
