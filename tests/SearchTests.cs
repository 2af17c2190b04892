/*
 * Checks the search panel. Each search spends resources and adds the hero's luck to that search's
 * counter. It also marks the hero as searched, so the list drops it. Once a counter is past its
 * threshold, the next search gives a guaranteed reward and restarts the counter at that search's
 * luck. LuckOf repeats the luck formula, so expected values follow the hero's speed and smart and
 * the tribe's luck.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SearchTests : GameTest
{
    static SearchPanel OpenSearch()
    {
        Unlock();
        Click("searchBtn");
        return Panel<SearchPanel>(PanelType.searchPanel);
    }

    static SearchHeroItem[] Listed(SearchPanel panel) => panel.btnCountainer.GetComponentsInChildren<SearchHeroItem>(true);

    /// <summary>
    /// The sum is cast to int, so fractions are dropped.
    /// </summary>
    static int LuckOf(HeroData h) => (int)(h.speed * 0.3f + h.smart * 0.2f + Data.attribute.luck * 0.5f);

    [Fact]
    public void SearchSpendsRewardsAndTakesTheHeroOffTheList()
    {
        NewGame();
        Data.heros.Add(ConfigData.GetLeveledHero("zs", 1));
        var panel = OpenSearch();
        Assert.Equal(new[] { "胡胖", "石猛" }, Listed(panel).Select(i => i.nameTxt.text));
        Press(Listed(panel)[1].btn);
        var luck = LuckOf(Data.heros[1]);
        Assert.Contains("积累运气：" + luck, panel.infoTxt.text);
        Click("DoBtn");
        // A normal search costs 1000 of the 2000 starting gold and one token, and its bar fills as
        // luck out of 2500.
        Assert.Equal(1000, Data.attribute.fruit);
        Assert.Equal(155, Data.attribute.XingDongLi);
        Assert.Equal(4, Data.attribute.hireCard);
        Assert.Equal(luck, Data.searchNormalTimes);
        Assert.Equal(luck / 2500f, panel.s1.fillAmount);
        Assert.True(Data.heros[1].isSearched);
        Assert.Equal(new[] { "胡胖" }, Listed(panel).Select(i => i.nameTxt.text));
        Assert.Contains("瞧我发现了啥", Screen);
        Click("okBtn");
        Assert.Contains("部落信息变化", Screen);
    }

    [Fact]
    public void ShortfallsShowTheLastFailingCheckAndSpendNothing()
    {
        NewGame();
        var panel = OpenSearch();
        Data.attribute.XingDongLi = 10;
        Data.attribute.hireCard = 0;
        Data.attribute.fruit = 500;
        Click("DoBtn");
        // With points, tokens and gold all short, only the gold message shows.
        Assert.Contains("金币不够了，当前（500）", Screen);
        CloseAll();
        Data.attribute.fruit = 50;
        Click("doBtnHero");
        Assert.Contains("不行啊，行动力和金币当前（50）都没有了", Screen);
        Assert.Equal(0, Data.heroTimes);
        Assert.False(Data.heros[0].isSearched);
        CloseAll();
        // With the only hero searched the list is empty, and a skill search asks for a hero.
        Data.heros[0].isSearched = true;
        panel.Refresh(Data.heros);
        Click("doBtnSKill");
        Assert.Contains("请选择指派的将领", Screen);
    }

    [Fact]
    public void GuaranteesGiveARareRewardAndRestartTheCounter()
    {
        NewGame();
        Rich();
        Data.heros.Add(ConfigData.GetLeveledHero("zs", 1));
        Data.heros.Add(ConfigData.GetLeveledHero("hh", 1));
        OpenSearch();
        Data.heroTimes = 3001;
        // Each search marks its hero, so the hero search uses heros[0] and the normal search later
        // uses heros[2].
        var luck = LuckOf(Data.heros[0]);
        Click("doBtnHero");
        Assert.Equal(luck, Data.heroTimes);
        CloseAll();
        var found = Data.heros[3].id;
        Assert.DoesNotContain(found, new[] { "hupang", "zs", "hh", "zbs", "xz" });

        Data.skillTimes = 3501;
        Click("doBtnSKill");
        CloseAll();
        Assert.Single(Data.skills);
        Assert.Contains(Data.skills[0].id, ConfigData.skillsCanGet.Select(s => s.id));

        Data.searchNormalTimes = 2001;
        luck = LuckOf(Data.heros[2]);
        Click("DoBtn");
        CloseAll();
        Assert.Equal(luck, Data.searchNormalTimes);
        // Four heroes and one skill exist before the normal search, which adds one more reward.
        Assert.Equal(6, Data.heros.Count + Data.skills.Count);
    }
}
