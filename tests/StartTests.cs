/*
 * Drives the start menu through its buttons and checks the game state each one leads to. The tests
 * cover login with name checks, loading an existing save, the about panel, quitting, and the
 * opening story and tutorial windows of a new tribe. Within a test the steps depend on order: a
 * rejected name's prompt is closed with okBtn before the next name is typed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void NewPlayerLogsInAfterTheNameChecks()
    {
        Click("start");
        // No save exists before the first login. The last assertion shows that one is written once
        // a valid name is accepted.
        Assert.False(Util.CheckSave());
        Click("logBtn");
        Assert.Contains("名字不能为空", Screen);
        Click("okBtn");
        // Seven characters are rejected as too long, while the two-character name typed next
        // passes.
        Engine.Type("ipf", "一二三四五六七");
        Click("logBtn");
        Assert.Contains("名字太长", Screen);
        Click("okBtn");
        Engine.Type("ipf", "小明");
        Click("logBtn");
        // The sign shows the name with the tribe suffix added. A new tribe starts with 450 people
        // and hupang as reporter.
        Assert.Equal("小明部落", MainPage.Instance.signTxt.text);
        Assert.Equal(450, Data.attribute.population);
        Assert.Equal("hupang", Data.currentReporterHero.id);
        Assert.True(Util.CheckSave());
    }

    [Fact]
    public void ContinueAndStartLoadTheSave()
    {
        NewGame();
        Data.attribute.food = 1234;
        Data.year = 3;
        Util.Save();
        Boot();
        Click("contine");
        Assert.Equal("小明部落", MainPage.Instance.signTxt.text);
        // The date reads year 3, month 1, week 1 because only the year was changed before saving.
        Assert.Equal("3年1月1周", MainPage.Instance.timeTxt.text);
        Assert.Equal(1234, Data.attribute.food);
        Boot();
        // Start also resumes the existing save instead of resetting it, as the unchanged date
        // shows.
        Click("start");
        Assert.Equal("3年1月1周", MainPage.Instance.timeTxt.text);
    }

    [Fact]
    public void AboutOpensAndCloses()
    {
        Click("about");
        Assert.True(Exists("About(Clone)"));
        Click("exitBtn");
        Engine.Wait(0.3f);
        Assert.False(Exists("About(Clone)"));
    }

    [Fact]
    public void ExitQuits()
    {
        Click("exit");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void OpeningPlaysTheStoryTutorialAndWindows()
    {
        Engine.Type("ipf", "小明");
        Click("logBtn");
        Assert.Contains("点击任意地方继续", Screen);
        // A click before the one-second wait does not advance the story; only the click after the
        // wait shows the next line.
        Click("btn");
        Assert.DoesNotContain("快跑啊", Screen);
        Engine.Wait(1);
        Click("btn");
        Assert.Contains("快跑啊", Screen);
        SkipStory();
        Assert.False(Exists("storyPanel(Clone)"));

        Assert.Contains("我叫胡胖，是你的手下", Screen);
        Click("okBtn");
        Assert.Contains("我们任务执行失败", Screen);
        CloseAll();
        Assert.True(Data.newStart);

        var info = InfoWindow.Instance;
        Assert.Equal("居民：450", info.population.text);
        // With 450 people the food figure starts red, and foodGo explains the shortage.
        Assert.Equal(Color.red, info.food.color);
        Click("foodGo");
        Assert.Contains("食物库存供给不足", Screen);
        Click("okBtn");

        var heroes = MainPage.Instance.heroWindow.itemContainer.GetComponentsInChildren<HeroWindowsItem>(true);
        // The new tribe has exactly one hero list item, showing 100 people, and no friendly
        // tribes.
        Assert.Equal("100人", heroes.Single().num.text);
        Assert.Empty(MainPage.Instance.friendWindow.itemContainer.GetComponentsInChildren<FriendWindowItem>(true));
    }
}
