/*
 * Covers the building list and the totem's detail panel. Upgrades check every resource before
 * spending anything and finish only after a timed wait; they raise the action-point cap and unlock
 * further buildings. A building's action costs points and runs once a week. UpgradeTotem presses
 * the row's button, then the detail's upgrade button, then the confirmation, so the building panel
 * must already be open.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BuildingTests : GameTest
{
    static BuildingItem Item(int index)
        => Panel<BuildingPanel>(PanelType.buildingPanel).gos[index].GetComponent<BuildingItem>();

    /// <summary>Opens the totem's detail and confirms its upgrade.</summary>
    static void UpgradeTotem()
    {
        Press(Item(0).upBtn);
        Click("upBtn");
        Click("okBtn");
    }

    [Fact]
    public void ListDetailUpgradeAndAction()
    {
        NewGame();
        Data.attribute.population = 600;
        Unlock();
        Click("buildingBtn");
        // There are seven rows; with 600 population only the first row, the totem, is unlocked and
        // shows the can-do dot.
        Assert.Equal(7, Panel<BuildingPanel>(PanelType.buildingPanel).gos.Count);
        Assert.False(Item(0).lockGo.activeSelf);
        Assert.True(Item(0).canDoDot.activeSelf);
        Assert.True(Item(1).lockGo.activeSelf);
        Assert.False(Item(1).canDoDot.activeSelf);

        var food = Data.attribute.food;
        UpgradeTotem();
        // The level stays 1 right after confirming and becomes 2 only once the 2.5 second wait has
        // passed; the same upgrade takes 800 food.
        Assert.Equal(1, Data.buildings[0].Lv);
        Engine.Wait(2.5f);
        Assert.Equal(2, Data.buildings[0].Lv);
        Assert.Equal(food - 800, Data.attribute.food);
        Assert.Equal(200, Data.attribute.XingDongLiMax);
        Assert.False(Data.buildings.Single(b => b.id == "nt").isLock);
        Assert.False(Data.buildings.Single(b => b.id == "ji").isLock);
        Assert.Contains("升级成功！", Screen);
        Assert.Contains("2级【图腾】已建成", Screen);
        Assert.Equal("图腾Lv:2", Panel<BuildingDetailPanel>(PanelType.buildingDetail).nameTxt.text);
        CloseAll();

        var luck = Data.attribute.luck;
        Click("funcBtn");
        Engine.Wait(2);
        // The expected points are kept as a sum; the final 30 is the action's own cost, the same
        // 30 that takes 100 down to 70 in ActionNeedsThirtyPointsAndPaysByLevel.
        Assert.Equal(180 - 50 - 30, Data.attribute.XingDongLi);
        Assert.InRange(Data.attribute.luck - luck, 2, 4);
        Assert.True(Data.buildings[0].isDoFunc);
        CloseAll();
        Click("funcBtn");
        Assert.Contains("本周已经做过这个了", Screen);
    }

    [Fact]
    public void UpgradeListsEveryShortfallAndSpendsNothing()
    {
        NewGame();
        Data.attribute.population = 100;
        Data.attribute.food = 0;
        Data.attribute.meat = 0;
        Unlock();
        Click("buildingBtn");
        UpgradeTotem();
        // Every short resource is named in one message and nothing is spent: gold stays at its
        // 2000 start and no waiting panel appears.
        Assert.Contains("以下资源不够:粮食、肉、人口、", Screen);
        Assert.False(Exists("WaitingPanel(Clone)"));
        Assert.Equal(2000, Data.attribute.fruit);
        Assert.Equal(1, Data.buildings[0].Lv);
    }

    [Fact]
    public void TotemLevelsRaiseActionPointsAndUnlockUpToTheTop()
    {
        NewGame();
        Rich();
        Unlock();
        Click("buildingBtn");
        // The array is indexed by level, and the two leading zeros only pad levels 0 and 1 so that
        // max[lv] lines up; the cap rises by 20 through level 6, then by 10 per level.
        int[] max = { 0, 0, 200, 220, 240, 260, 280, 290, 300, 310, 320 };
        for (var lv = 2; lv <= 10; lv++)
        {
            UpgradeTotem();
            Engine.Wait(2.5f);
            CloseAll();
            // Each pass closes what the level-up left open and waits 0.3 s for the exit, so the
            // next Press reaches the list again.
            SkipStory();
            Click("exitBtn");
            Engine.Wait(0.3f);
            Assert.Equal(lv, Data.buildings[0].Lv);
            Assert.Equal(max[lv], Data.attribute.XingDongLiMax);
        }
        Assert.True(MainPage.Instance.searchBtn.gameObject.activeSelf);
        Assert.True(MainPage.Instance.systemBtn.gameObject.activeSelf);
        Assert.True(MainPage.Instance.bagBtn.gameObject.activeSelf);
        Assert.True(MainPage.Instance.animalBtn.gameObject.activeSelf);
        Assert.True(Data.storySave.tt3);
        Assert.All(Data.buildings, b => Assert.False(b.isLock));
        Press(Item(0).upBtn);
        // At level 10 the detail hides its upgrade button.
        Assert.False(Panel<BuildingDetailPanel>(PanelType.buildingDetail).upBtn.gameObject.activeSelf);
    }

    [Fact]
    public void ActionNeedsThirtyPointsAndPaysByLevel()
    {
        NewGame();
        Data.btns.build = true;
        Data.buildings.Single(b => b.id == "nt").isLock = false;
        MainPage.Instance.RefreshButton();
        Click("buildingBtn");
        Data.attribute.XingDongLi = 29;
        Press(Item(1).upBtn);
        Click("funcBtn");
        // 29 points is refused with both the need and the current amount, before any waiting panel
        // opens.
        Assert.Contains("本次需要30点行动力，目前（29）", Screen);
        Assert.False(Exists("WaitingPanel(Clone)"));
        CloseAll();
        Data.attribute.XingDongLi = 100;
        var food = Data.attribute.food;
        Click("funcBtn");
        Engine.Wait(1.5f);
        Assert.Equal(70, Data.attribute.XingDongLi);
        // The action's food gain at this level lands between 1000 and 2499.
        Assert.InRange(Data.attribute.food - food, 1000, 2499);
    }
}
