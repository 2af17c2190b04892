/*
 * Exercises the pre-battle panel. Heroes are dragged from their icons onto player cells named
 * meDot plus column and row, and the troop totals follow each move. Lineups can be saved and
 * reapplied. The go button starts the battle and charges the entry for challenges and matching.
 * AgainstTheNearbyTribe adds enemy ymr and walks the enemy list to its attack button.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PreBattleTests : GameTest
{
    /// <summary>The pre-battle panel against the nearby tribe, opened from its attack button.</summary>
    static PreBattlePane AgainstTheNearbyTribe()
    {
        Data.enemies.Add(ConfigData.GetEnemy("ymr"));
        Unlock();
        Click("enemiesBtn");
        Click("lookBtn");
        Click("attack");
        return Panel<PreBattlePane>(PanelType.preBattlePanel);
    }

    [Fact]
    public void DragHeroesOntoTheGridAndGo()
    {
        NewGame();
        var pane = AgainstTheNearbyTribe();
        // The enemy side is set before any drag: 150 troops in cell 34 and 520 in total, while
        // empty cells keep the grid image.
        Assert.Equal("150人", Find<PreBattle_dot>("eDot34").txt.text);
        Assert.Equal("总兵力：520", pane.eTotol.text);
        Assert.Equal("ui/grid", Find<UnityEngine.UI.RawImage>("eDot11").texture.name);
        var icon = pane.heroImgs.Single().icon;
        Engine.Drag("icon", "meDot41");
        Assert.Equal("总兵力：100", pane.meTotol.text);
        Assert.Equal(Engine.Find("meDot41").transform.position, icon.transform.position);
        // Moving a placed hero frees its old cell and fills the new one, so the total stays 100.
        Engine.Drag("icon", "meDot32");
        Assert.Null(pane.meData.Single(d => d.X == 4).data);
        Assert.Equal("hupang", pane.meData.Single(d => d.X == 3 && d.Y == 2).data.id);
        Assert.Equal("总兵力：100", pane.meTotol.text);
        // A drop outside the player grid sends the icon back to its start and removes its troops.
        Engine.Drag("icon", "eDot11");
        Assert.Equal("总兵力：0", pane.meTotol.text);
        Assert.Equal(Vector3.zero, icon.transform.localPosition);
        Click("goBtn");
        Assert.Contains("请配置将领", Screen);
        CloseAll();
        Press(Find<UnityEngine.UI.Button>("eDot34"));
        Assert.Equal(ConfigData.GetEHero("e02").Name, Panel<FriendHeroPanel>(PanelType.enemyHero).nameTxt.text);
        Click("exitBtn");
        // The 0.3 s wait lets the enemy hero panel close before the next drag.
        Engine.Wait(0.3f);
        Engine.Drag("icon", "meDot41");
        Click("goBtn");
        Assert.NotNull(BattleManager.Instance);
        Assert.Equal("ymr", BattleManager.Instance.eData.id);
        Assert.Equal(100, BattleManager.Instance.meData.Single().data.hp);
    }

    [Fact]
    public void ADropOnATakenCellSendsItsHeroBack()
    {
        NewGame();
        Data.heros.Add(ConfigData.GetLeveledHero("zs", 1));
        var pane = AgainstTheNearbyTribe();
        var first = pane.heroImgs[0].icon;
        Engine.Drag(first.gameObject, Engine.Find("meDot41"));
        // Dropping a second hero on a taken cell sends the first hero's icon back and clears its
        // cell.
        Engine.Drag(pane.heroImgs[1].icon.gameObject, Engine.Find("meDot41"));
        Assert.Null(first.currentDot);
        Assert.Equal(Vector3.zero, first.transform.localPosition);
        Engine.Drag(first.gameObject, Engine.Find("meDot42"));
        Assert.Equal("zs", pane.meData.Single(d => d.X == 4 && d.Y == 1).data.id);
        Assert.Equal("总兵力：200", pane.meTotol.text);
    }

    [Fact]
    public void LineupsSaveUseAndReplace()
    {
        NewGame();
        var pane = AgainstTheNearbyTribe();
        Click("argBtn1");
        Assert.Contains("当前没有阵容，保存当前阵容为阵容A？", Screen);
        Click("okBtn");
        Assert.Contains("请配置将领", Screen);
        // Saving an empty grid is refused, so arg1 stays null.
        Assert.Null(Data.arg1);
        CloseAll();
        Engine.Drag("icon", "meDot41");
        Click("argBtn1");
        Click("okBtn");
        Assert.Contains("配置完成", Screen);
        CloseAll();
        Assert.Equal((4, 1, "hupang"), (Data.arg1[0].X, Data.arg1[0].Y, Data.arg1[0].data.id));

        Engine.Drag("icon", "eDot11");
        Click("argBtn1");
        Assert.Contains("使用阵容A", Screen);
        // With lineup A saved and the grid empty, the button offers to apply it, which puts the
        // hero back on cell 41.
        Click("okBtn");
        Assert.Equal("总兵力：100", pane.meTotol.text);
        Assert.Equal(Engine.Find("meDot41").transform.position, pane.heroImgs[0].icon.transform.position);

        Engine.Drag("icon", "meDot32");
        Click("argBtn1");
        // Cancelling that offer stores the grid as it now stands, so lineup A becomes cell 3,2.
        Click("cancelBtn");
        CloseAll();
        Assert.Equal((3, 2), (Data.arg1.Single().X, Data.arg1.Single().Y));
    }

    [Fact]
    public void ChallengeAndMatchingCostTheirEntry()
    {
        NewGame();
        Rich();
        // Nine more heroes make ten, which is enough for the matching step later.
        for (var i = 0; i < 9; i++) Data.heros.Add(ConfigData.GetLeveledHero(ConfigData.heros[i + 1].id, 1));
        Unlock();
        Click("helpBtn");
        Click("changeBtn");
        Engine.Wait(1);
        Click("btn");
        var pane = Panel<PreBattlePane>(PanelType.preBattlePanel);
        Engine.Drag(pane.heroImgs[0].icon.gameObject, Engine.Find("meDot41"));
        Click("goBtn");
        // A challenge takes 100 action points, 10 tokens and 5000 gold, the same needs the match
        // check names.
        Assert.Equal(900, Data.attribute.XingDongLi);
        Assert.Equal(90, Data.attribute.hireCard);
        Assert.Equal(10000000 - 5000, Data.attribute.fruit);
        Assert.True(BattleManager.Instance.eData.isChallege);

        // Reloading the main scene resets the screens while Data keeps the amounts already spent.
        LoadScene("main");
        Data.ChallengeIndex = 19;
        Click("helpBtn");
        Click("changeBtn");
        Engine.Wait(1);
        Click("btn");
        pane = Panel<PreBattlePane>(PanelType.preBattlePanel);
        var cells = pane.meDots.ToArray();
        for (var i = 0; i < 9; i++) Engine.Drag(pane.heroImgs[i].icon.gameObject, cells[i].gameObject);
        Click("goBtn");
        // Matching needs ten placed heroes. Nine are refused, and the tenth lets the battle start,
        // charging another 100 points and 10 tokens against an enemy of ten heroes.
        Assert.Contains("请配置至少10队将领出战", Screen);
        CloseAll();
        Engine.Drag(pane.heroImgs[9].icon.gameObject, cells[9].gameObject);
        Click("goBtn");
        Assert.Equal(800, Data.attribute.XingDongLi);
        Assert.Equal(80, Data.attribute.hireCard);
        var enemy = BattleManager.Instance.eData;
        Assert.True(enemy.isMatching);
        Assert.Equal(10, enemy.heros.Count);
    }

    static void LoadScene(string scene)
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
        Engine.Frame();
    }
}
