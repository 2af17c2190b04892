/*
 * Covers the tribe-match screen. The check looks at hero stats first, then at action points,
 * tokens and gold one at a time. A challenge index on the ladder shows a numbered enemy, and one
 * past the ladder hides the enemy. The badge reads its tier and level from pvcIndex. Check opens
 * the screen, while Recheck repeats only the timed match click.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MatchTests : GameTest
{
    static void Check()
    {
        Unlock();
        Click("helpBtn");
        Recheck();
    }

    /// <summary>The match button: the check takes a second.</summary>
    static void Recheck()
    {
        Click("changeBtn");
        Engine.Wait(1);
    }

    [Fact]
    public void ChecksStatsThenResourcesOneAtATime()
    {
        NewGame();
        Rich();
        // Attack 301 fails the stat check and 300 passes. Each later step sets one resource one
        // below its need: 100 points, 10 tokens, 5000 gold.
        Data.heros[0].attack = 301;
        Check();
        Assert.Contains("将领数据错误", Screen);
        CloseAll();
        Data.heros[0].attack = 300;
        Data.attribute.XingDongLi = 99;
        Recheck();
        Assert.Contains("行动力不足，需要100行动力", Screen);
        CloseAll();
        Data.attribute.XingDongLi = 100;
        Data.attribute.hireCard = 9;
        Recheck();
        Assert.Contains("部落令牌不足，需要10部落令牌", Screen);
        CloseAll();
        Data.attribute.hireCard = 10;
        Data.attribute.fruit = 4999;
        Recheck();
        Assert.Contains("金币不足，需要5000金币", Screen);
        Assert.DoesNotContain("No.", Screen);
    }

    [Fact]
    public void ChallengeLeadsToThePreBattleWithTheLadderEnemy()
    {
        NewGame();
        Rich();
        Data.ChallengeIndex = 2;
        Check();
        Assert.Contains("\"No.2\"", Screen);
        // Ladder slot 2 is the third weakest enemy hero by hp, and the enemy total is 14 times
        // that hero's hp.
        var weakest = ConfigData.eHeros.OrderBy(h => h.hp).ToArray()[2];
        Assert.Equal("hero/" + weakest.id, Find<UnityEngine.UI.RawImage>("headIcon").texture.name);
        Click("btn");
        var pane = Panel<PreBattlePane>(PanelType.preBattlePanel);
        Assert.Equal("总兵力：" + 14 * weakest.hp, pane.eTotol.text);
        Assert.True(((EnemyData)pane.eData).isChallege);
    }

    [Fact]
    public void MatchingPastTheLadderHidesTheEnemy()
    {
        NewGame();
        Rich();
        Data.ChallengeIndex = 19;
        Check();
        Assert.DoesNotContain("No.", Screen);
        Click("btn");
        var pane = Panel<PreBattlePane>(PanelType.preBattlePanel);
        // Past the ladder every enemy cell reads ???, and pressing one shows the unknown-hero
        // text.
        Assert.All(pane.eDots, d => Assert.Equal("???", d.txt.text));
        Press(pane.eDots[0].GetComponent<UnityEngine.UI.Button>());
        Assert.Contains("未知将领", Screen);
    }

    [Fact]
    public void OnlineBattleIsInDevelopment()
    {
        NewGame();
        Unlock();
        Click("matchingGoad");
        Click("onlineBattleBtn");
        Assert.Contains("开发中", Screen);
    }

    /// <summary>
    /// Each case pairs a pvcIndex with the level and tier the badge should show.
    /// </summary>
    [Theory]
    [InlineData(10, "Lv.10", "小型部落")]
    [InlineData(37, "Lv.7", "大型部落")]
    [InlineData(95, "Lv.15", "部落之王")]
    public void BadgeShowsTierAndLevel(int pvcIndex, string lv, string tier)
    {
        NewGame();
        Data.pvcIndex = pvcIndex;
        MainPage.Instance.Refresh();
        var badge = MainPage.Instance.matchingGoad.GetComponent<MatchingGoad>();
        Assert.Equal(lv, badge.lv.text);
        Assert.Equal(tier, badge.nameTxt.text);
    }
}
