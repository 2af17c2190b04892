/*
 * Checks small parts in isolation: help panels and the in-development notice, dragging main
 * buttons, music cycling, a click-toggled tip with its tween, a sprite loop, and the test
 * component's damage numbers and CSV reading. OnItsOwn builds a component on an inactive object
 * and wires it before activation, so the component wakes with its fields already set.
 */
using System;
using System.IO;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SmallPartTests : GameTest
{
    /// <summary>A component of its own, wired as a scene would hold it before it wakes.</summary>
    static T OnItsOwn<T>(Action<T> wire) where T : Component
    {
        var go = new GameObject(typeof(T).Name);
        // A component added to an inactive object does not wake until the object is activated, so
        // wire runs first.
        go.SetActive(false);
        var component = go.AddComponent<T>();
        wire(component);
        go.SetActive(true);
        return component;
    }

    [Fact]
    public void AchievementsAreInDevelopmentAndHelpPanelsOpenAndClose()
    {
        NewGame();
        Unlock();
        Click("achieveBtn");
        Assert.Contains("开发中", Screen);
        CloseAll();
        Click("searchBtn");
        Click("helpBtn");
        Assert.True(Exists("searchHelp(Clone)"));
        Click("exitBtn");
        // Each help panel needs 0.3 s to close after exit, and closing the pre-battle help leaves
        // the pre-battle panel open.
        Engine.Wait(0.3f);
        Assert.False(Exists("searchHelp(Clone)"));
        Data.enemies.Add(ConfigData.GetEnemy("ymr"));
        Click("enemiesBtn");
        Click("lookBtn");
        Click("attack");
        Click("helpBtn");
        Assert.True(Exists("preBattleHelp(Clone)"));
        Click("exitBtn");
        Engine.Wait(0.3f);
        Assert.False(Exists("preBattleHelp(Clone)"));
        Assert.True(Exists("preBattlePanel(Clone)"));
    }

    [Fact]
    public void MainButtonsDragWithoutClicking()
    {
        NewGame();
        var button = MainPage.Instance.nextWeekbtn;
        var target = new GameObject("spot");
        target.transform.position = new Vector3(300, 200);
        Engine.Drag("nextWeekbtn", "spot");
        Assert.Equal(target.transform.position, button.transform.position);
        // A drag moves the button to the spot without counting as a click, so the week stays 1
        // until a real click makes it 2.
        Assert.Equal(1, Data.weak);
        Assert.False(button.isDrag);
        Click("nextWeekbtn");
        Assert.Equal(2, Data.weak);
    }

    [Fact]
    public void MusicGoesFromClipToClipUntilSwitchedOff()
    {
        var music = AudioManager.Instance;
        music.bgms = new[] { Resources.Load<AudioClip>("Audio/a"), Resources.Load<AudioClip>("Audio/b") };
        Data.bgm = true;
        music.PlayBgm();
        Assert.Equal("Audio/a", music.bgm.clip.name);
        // The waits step past each clip, so playback goes a, b, a; with bgm off it stays on the
        // current clip and stops.
        Engine.Wait(1.1f);
        Assert.Equal("Audio/b", music.bgm.clip.name);
        Engine.Wait(1);
        Assert.Equal("Audio/a", music.bgm.clip.name);
        Data.bgm = false;
        Engine.Wait(1);
        Assert.Equal("Audio/a", music.bgm.clip.name);
        Assert.False(music.bgm.isPlaying);
    }

    [Fact]
    public void TipTogglesAndReplaysItsTween()
    {
        var tip = OnItsOwn<ClickShowTip>(c => c.gameObject.AddComponent<Button>().onClick.AddListener(c.Click));
        var shown = 0;
        tip.tip.GetComponent<DOTweenAnimation>().onComplete.AddListener(() => shown++);
        Click("ClickShowTip");
        // The tip starts shown. The first click hides it without completing the tween, and the
        // second shows it and plays the tween to completion within 0.5 s.
        Assert.False(tip.tip.activeSelf);
        Engine.Wait(0.5f);
        Assert.Equal(0, shown);
        Click("ClickShowTip");
        Assert.True(tip.tip.activeSelf);
        Engine.Wait(0.5f);
        Assert.Equal(1, shown);
    }

    [Fact]
    public void SpriteAnimationCyclesItsSprites()
    {
        var anim = OnItsOwn<UIAnim>(a => a.imgs = new[] { Resources.Load<Sprite>("ui/a"), Resources.Load<Sprite>("ui/b"), Resources.Load<Sprite>("ui/c") });
        // One frame already steps from the first sprite to the second, and each 0.22 s wait steps
        // once more, wrapping after the third.
        Engine.Frame();
        Assert.Equal("ui/b", anim.img.sprite.name);
        Engine.Wait(0.22f);
        Assert.Equal("ui/c", anim.img.sprite.name);
        Engine.Wait(0.22f);
        Assert.Equal("ui/a", anim.img.sprite.name);
    }

    [Fact]
    public void TheAuthorsTestScriptDamagesBothWaysAndReadsItsCsv()
    {
        var script = OnItsOwn<test>(t =>
        {
            t.h1 = new HeroData { hp = 1000, attack = 200, smart = 50, speed = 60 };
            t.h2 = new HeroData { hp = 800, def = 120, smart = 40, speed = 50 };
        });
        Engine.Frame();
        // 476 and 142 are the two damage values for these stats, one in each direction.
        Assert.Equal("476", script.txt.text);
        Assert.Equal("142", script.txt2.text);

        var log = new StringWriter();
        var error = Console.Error;
        // Console.Error is redirected to capture what ReadCsv writes, and the finally block
        // restores it so later tests keep the real stream.
        Console.SetError(log);
        try { script.ReadCsv(); }
        finally { Console.SetError(error); }
        Assert.StartsWith("Name,old,intro", script.txt.text);
        // Splitting on newlines and dropping empty entries leaves four logged lines; Trim removes
        // any carriage return.
        var rows = log.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(4, rows.Length);
        Assert.Equal("Name::intro", rows[0].Trim());
    }
}
