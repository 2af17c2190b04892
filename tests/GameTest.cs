using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The game keeps static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the host's scene "start" with its own save folder and a seeded Random, and fails
/// when the game logged an error.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "tribe-tests", Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Path.Combine(dir, "data"));
        Boot();
    }

    /// <summary>Starts the game as a new launch would: nothing in memory, the save folder kept.</summary>
    protected static void Boot()
    {
        Engine.Reset();
        GameManager.data = new PlayerData();
        GameManager.msgCache = new List<MessageData>();
        GameManager.bridgeData = null;
        GameManager.meBridgeData = GameManager.enemyBridgeData = null;
        GameManager.BattleOverBridgeData = GameManager.BattleOverBridgeDataskill = null;
        AudioManager.Instance = null;
        UnityEngine.Random.InitState(7);
        GameHost.Register();
        SceneManager.LoadScene("start");
        Engine.Frame();
    }

    public void Dispose()
    {
        if (Directory.Exists(dir)) Directory.Delete(dir, true);
        Assert.Empty(Engine.Errors);
    }

    protected static PlayerData Data => GameManager.data;
    protected static string Screen => Engine.Show();

    protected static void Click(string name) => Engine.Click(name);

    /// <summary>Clicks a button the screen shows under a name it shares with others.</summary>
    protected static void Press(UnityEngine.UI.Button button)
    {
        button.onClick.Invoke();
        Engine.Frame();
    }

    /// <summary>Logs in as a new player and clicks through the opening story and tutorial.</summary>
    protected static void NewGame(string name = "小明")
    {
        Engine.Type("ipf", name);
        Click("logBtn");
        SkipStory();
        CloseAll();
    }

    /// <summary>Clicks the story panel on, a line a second, until it closes.</summary>
    protected static void SkipStory()
    {
        while (Exists("go(Clone)"))
        {
            Click("btn");
            Engine.Wait(1);
        }
    }

    /// <summary>Answers every pop with its OK button, the newest first.</summary>
    protected static void CloseAll()
    {
        while (Exists("okBtn")) Click("okBtn");
    }

    /// <summary>Plenty of everything, so a test reaches the rule it is about.</summary>
    protected static void Rich()
    {
        Data.attribute.population = 100000;
        Data.attribute.food = Data.attribute.meat = Data.attribute.fruit = 10000000;
        Data.attribute.hireCard = 100;
        Data.attribute.XingDongLi = 1000;
    }

    /// <summary>Every main page button, as the totem's levels would have unlocked them.</summary>
    protected static void Unlock()
    {
        Data.btns = new ButtonData { build = true, system = true, hero = true, search = true, help = true, friend = true, achievement = true, skill = true, animl = true };
        MainPage.Instance.RefreshButton();
    }

    /// <summary>The open panel of that type, the newest one on top.</summary>
    protected static T Panel<T>(PanelType type) => Find<T>(type + "(Clone)");

    /// <summary>Accepts every entry of the week panel, closing their pops; returns what each said.</summary>
    protected static List<string> Walk()
    {
        var seen = new List<string>();
        while (Exists("weekPanel(Clone)"))
        {
            seen.Add(Panel<WeekPanel>(PanelType.weekPanel).content.text);
            Click("ok");
            CloseAll();
        }
        return seen;
    }

    protected static bool Exists(string name)
    {
        try { Engine.Find(name); return true; }
        catch (ArgumentException) { return false; }
    }

    protected static T Find<T>(string name) => Engine.Find(name).GetComponent<T>();
}
