/*
 * Covers the weekly turn started by nextWeekbtn: the date advance, and the week panel's order of
 * reports and choices. It also covers SetReward's clamping, month-end upkeep and starvation,
 * raids, gifts and tribute, the year-end beast revival, milestone unlocks, the reset of
 * once-a-week flags, and game over. Tests that need a predictable order of windows apply Calm
 * first. The texts returned by Walk are searched for expected reports.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WeekTests : GameTest
{
    /// <summary>Health, police and luck where no random event of the week can fire.</summary>
    static void Calm()
    {
        Data.attribute.health = 75;
        Data.attribute.police = 75;
        Data.attribute.luck = 70;
    }

    [Fact]
    public void NextWeekMovesTheDateAndWalksTheWeekPanel()
    {
        NewGame();
        Calm();
        var food = Data.attribute.food;
        Click("nextWeekbtn");
        // From week 1 the date moves to week 2. The turn shows the income summary and a waiting
        // panel before the week panel.
        Assert.Equal("1年1月2周", MainPage.Instance.timeTxt.text);
        Assert.Contains("这周收益", Screen);
        Assert.Contains("我们现在只有几百人", Screen);
        Assert.True(Exists("WaitingPanel(Clone)"));
        var luck = Data.attribute.luck;
        Engine.Wait(1);
        Assert.Contains("本周人口变动", Panel<WeekPanel>(PanelType.weekPanel).content.text);
        // After ok on the population report, the result says nothing changed, and then the panel
        // offers the gathering choice.
        Click("ok");
        Assert.Contains("没有变化", Screen);
        CloseAll();
        Assert.Equal("本周是否安排部分人口外出采集捕猎", Panel<WeekPanel>(PanelType.weekPanel).content.text);
        Click("ok");
        Assert.Contains("外出采集获得一些果子", Screen);
        // Accepting gathering adds 5 food per luck point, using luck as read after the turn began;
        // luck 70 would add 350.
        Assert.Equal(food + 5 * luck, Data.attribute.food);
        Assert.False(Exists("weekPanel(Clone)"));
        // Once the panel closes, the save already holds week 2.
        Assert.Equal(2, Util.Load("").weak);
    }

    [Fact]
    public void DecliningGivesTheBadRewardAndItsPop()
    {
        NewGame();
        Calm();
        Click("nextWeekbtn");
        Engine.Wait(1);
        Click("ok");
        CloseAll();
        var luck = Data.attribute.luck;
        var police = Data.attribute.police;
        // Declining the gathering costs 2 luck and 2 police.
        Click("cancel");
        Assert.Contains("大家都在部落里面玩耍得很开心", Screen);
        Assert.Equal(luck - 2, Data.attribute.luck);
        Assert.Equal(police - 2, Data.attribute.police);
    }

    [Fact]
    public void SetRewardClampsTheStats()
    {
        NewGame();
        // Food floors at 0, and health, police and luck cap at 100. Action points and tokens are
        // simply added: 180 - 500 gives -320, and -10 tokens turns the starting 5 into -5.
        GameManager.SetReward(new RewardData { food = -99999, health = 500, police = 500, luck = 500, xdl = -500, hireCard = -10 });
        Assert.Equal(0, Data.attribute.food);
        Assert.Equal(100, Data.attribute.health);
        Assert.Equal(100, Data.attribute.police);
        Assert.Equal(100, Data.attribute.luck);
        Assert.Equal(180 - 500, Data.attribute.XingDongLi);
        Assert.Equal(-5, Data.attribute.hireCard);
        // Going down, health and police floor at 0 but luck does not, so 100 - 500 leaves -400.
        GameManager.SetReward(new RewardData { health = -500, police = -500, luck = -500 });
        Assert.Equal(0, Data.attribute.health);
        Assert.Equal(0, Data.attribute.police);
        Assert.Equal(-400, Data.attribute.luck);
        Assert.Contains("部落信息变化", Screen);
    }

    [Fact]
    public void MonthEndTakesUpkeepAndStarves()
    {
        NewGame();
        // Week 4 rolls into month 2, where the monthly upkeep runs.
        Data.weak = 4;
        Data.attribute.population = 1000;
        Data.attribute.food = 500;
        Data.attribute.meat = 0;
        Data.attribute.health = 100;
        Data.attribute.luck = 70;
        Data.attribute.police = 75;
        var tokens = Data.attribute.hireCard;
        Click("nextWeekbtn");
        Assert.Equal("1年2月1周", MainPage.Instance.timeTxt.text);
        Assert.Contains("本月消耗食物:100", Screen);
        // 1030 people after the week's growth, 400 food after the heroes' 100: 630 short.
        Assert.Equal(0, Data.attribute.food);
        // The 630 shortfall costs between 315 and 321 people, about half of it, and health falls
        // from 100 to 89 or 90.
        Assert.InRange(Data.attribute.population, 1030 - 321, 1030 - 315);
        Assert.InRange(Data.attribute.health, 89, 90);
        // The month end also grants one tribe token.
        Assert.Equal(tokens + 1, Data.attribute.hireCard);
    }

    [Fact]
    public void MonthEndBringsRaidsGiftsAndTribute()
    {
        NewGame();
        Calm();
        Data.weak = 4;
        Data.attribute.population = 3000;
        Data.attribute.food = Data.attribute.meat = Data.attribute.fruit = 100000;
        Data.enemies.Add(ConfigData.GetEnemy("ymr"));
        Data.enemies.Add(ConfigData.GetEnemy("slb"));
        Data.enemies.Add(ConfigData.GetEnemy("lyb"));
        // ymr at 5 leads to a raid, and slb at 97 to a gift. The conquered lyb at 70 pays tribute
        // of one token, 360 gold, 600 meat and 900 grain.
        Data.enemies[0].relationshipValue = 5;
        Data.enemies[0].disposition = 0;
        Data.enemies[1].relationshipValue = 97;
        Data.enemies[1].disposition = 0;
        Data.enemies[2].relationshipValue = 70;
        Data.enemies[2].isOvercomed = true;
        Click("nextWeekbtn");
        Engine.Wait(1);
        // Food is read after the wait, so the rise checked at the end comes from the reports
        // walked afterwards.
        var food = Data.attribute.food;
        var seen = Walk();
        Assert.Contains(seen, s => s.StartsWith("外交情报如下"));
        Assert.Contains(seen, s => s.Contains("掠夺走了一定的资源"));
        Assert.Contains(seen, s => s.Contains("来维护友谊，赠送来一些资源"));
        Assert.Contains(seen, s => s.StartsWith("已征服部落进贡如下") && s.Contains("部落令牌*1、金币*360、肉*600、粮食*900"));
        Assert.True(Data.attribute.food > food);
    }

    [Fact]
    public void YearEndRevivesTheBeasts()
    {
        NewGame();
        Calm();
        Data.month = 12;
        Data.weak = 4;
        // At the new year, boss 1's beasts return to their configured hp, while boss 10's stay at
        // 1.
        Data.boss = new System.Collections.Generic.List<BossData> { GameManager.GetBoss(1), GameManager.GetBoss(10) };
        foreach (var b in Data.boss)
            foreach (var d in b.heros) d.data.hp = 1;
        Click("nextWeekbtn");
        Assert.Equal("2年1月1周", MainPage.Instance.timeTxt.text);
        Assert.All(Data.boss[0].heros, d => Assert.Equal(ConfigData.GetEHero(d.data.id).hp, d.data.hp));
        Assert.All(Data.boss[1].heros, d => Assert.Equal(1, d.data.hp));
        Engine.Wait(1);
        // The revival report also names one of the revived beasts.
        Assert.Contains(Walk(), s => s.StartsWith("大多神兽经过寒冬的蛰伏") && s.Contains("穷奇"));
    }

    [Fact]
    public void MilestonesAndDatedEntries()
    {
        NewGame();
        Calm();
        // At week 2 with 600 people, the next turn unlocks building and shows the 500-people
        // milestone. With friends unlocked, a dated entry also meets ymr.
        Data.weak = 2;
        Data.attribute.population = 600;
        Data.btns.friend = true;
        Click("nextWeekbtn");
        Assert.True(Data.btns.build);
        Assert.True(MainPage.Instance.buildingBtn.gameObject.activeSelf);
        Assert.Contains("好了，现在部落已经有500人了。", Screen);
        Engine.Wait(1);
        Assert.Contains(Walk(), s => s.Contains("附近发现了一个小型野蛮人部落"));
        Assert.Equal("ymr", Data.enemies.Single().id);
        // The friend window is read after Refresh, and it then lists ymr.
        MainPage.Instance.Refresh();
        Assert.Single(MainPage.Instance.friendWindow.itemContainer.GetComponentsInChildren<FriendWindowItem>(true));
    }

    [Fact]
    public void WeeklyLocksOpenAgainNextWeek()
    {
        NewGame();
        Calm();
        Data.enemies.Add(ConfigData.GetEnemy("ymr"));
        Data.enemies[0].isInteracted = true;
        Data.buildings.ForEach(b => b.isDoFunc = true);
        Data.heros[0].trained = Data.heros[0].isSearched = true;
        Data.attribute.XingDongLi = 3;
        Click("nextWeekbtn");
        // The new week clears the interaction, building, training and search flags, and refills
        // action points from 3 to 180.
        Assert.False(Data.enemies[0].isInteracted);
        Assert.All(Data.buildings, b => Assert.False(b.isDoFunc));
        Assert.False(Data.heros[0].trained || Data.heros[0].isSearched);
        Assert.Equal(180, Data.attribute.XingDongLi);
    }

    [Fact]
    public void AnEmptyTribeEndsTheGame()
    {
        NewGame();
        Click("nextWeekbtn");
        // The first turn is walked through, so its income summary is seen once before the game
        // ends.
        Walk();
        Assert.Contains("这周收益", Screen);
        Data.attribute.population = 0;
        Click("nextWeekbtn");
        // Zero people ends the game, yet the week panel still opens. Its okBtn deletes the save,
        // returns to the start menu and clears Data.attribute.
        Assert.Contains("部落人数少于0，游戏结束", Screen);
        Engine.Wait(1);
        Assert.Equal("本周没什么特别的事情", Panel<WeekPanel>(PanelType.weekPanel).content.text);
        Click("okBtn");
        Assert.False(Util.CheckSave());
        Assert.True(Exists("StartMene"));
        Assert.False(Exists("MainPage"));
        Assert.Null(Data.attribute);
        NewGame("小红");
        // A new game after game over shows no income summary, so nothing from the ended turn
        // carries over.
        Assert.DoesNotContain("这周收益", Screen);
    }
}
