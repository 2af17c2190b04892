/*
 * Checks the system panel's switches and buttons: the music and effect toggles, the colour mode
 * lock, going back to the start menu, and the two-step repair. The repair resets heroes to their
 * configured stats and saves them.
 */
using UnityEngine;
using Xunit;

public class SystemTests : GameTest
{
    static void OpenSystem()
    {
        // Unlock runs before the click, and every test opens the panel through this helper.
        Unlock();
        Click("systemBtn");
    }

    [Fact]
    public void MusicAndEffectsSwitchOffAndOn()
    {
        NewGame();
        Assert.True(AudioManager.Instance.bgm.isPlaying);
        OpenSystem();
        Engine.Toggle("bgm");
        Assert.False(Data.bgm);
        Assert.False(AudioManager.Instance.bgm.isPlaying);
        Engine.Toggle("bgm");
        Assert.True(Data.bgm);
        Assert.True(AudioManager.Instance.bgm.isPlaying);
        Engine.Toggle("efm");
        Assert.False(Data.efm);
    }

    [Fact]
    public void LockedColourModeOpensTheCodePanel()
    {
        NewGame();
        OpenSystem();
        // While colour mode is not activated, the toggle leaves isColor false, opens the code
        // panel and closes the system panel.
        Engine.Toggle("color");
        Assert.False(Data.isColor);
        Assert.True(Exists("codePanel(Clone)"));
        Assert.False(Exists("systemPanel(Clone)"));
    }

    [Fact]
    public void ActivatedColourModeSwitchesTheOverlays()
    {
        NewGame();
        Data.lockColorActived = true;
        OpenSystem();
        Engine.Toggle("color");
        Assert.True(Data.isColor);
        // The first colour overlay follows isColor in both directions.
        Assert.True(MainPage.Instance.btnColor[0].activeSelf);
        Engine.Toggle("color");
        Assert.False(Data.isColor);
        Assert.False(MainPage.Instance.btnColor[0].activeSelf);
    }

    [Fact]
    public void BackGoesToTheStartMenu()
    {
        NewGame();
        OpenSystem();
        Click("back");
        Assert.True(Exists("StartMene"));
        Assert.False(Exists("MainPage"));
        // After going back, continue rebuilds the main page from the save, with the same name.
        Click("contine");
        Assert.False(Exists("StartMene"));
        Assert.Equal("小明部落", Find<MainPage>("MainPage").signTxt.text);
    }

    [Fact]
    public void RepairRecomputesHeroesAfterTwoConfirmations()
    {
        NewGame();
        var hero = Data.heros[0];
        hero.Star = 3;
        hero.attack = 999;
        hero.maxHp = 5;
        hero.hp = 300;
        OpenSystem();
        Click("fix");
        // The first okBtn only asks again; the stats change only after the second confirmation.
        Click("okBtn");
        Assert.Equal(999, hero.attack);
        Click("okBtn");
        var config = ConfigData.GetLeveledHero("hupang", 1);
        // The edited values are replaced by a level-1 hupang's configured attack and speed plus 10
        // each, with maxHp and hp both 100. The reloaded save holds the same attack.
        Assert.Equal(config.attack + 10, hero.attack);
        Assert.Equal(config.speed + 10, hero.speed);
        Assert.Equal(100, hero.maxHp);
        Assert.Equal(100, hero.hp);
        Assert.Contains("修复完成", Screen);
        Assert.Equal(config.attack + 10, Util.Load("").heros[0].attack);
    }
}
