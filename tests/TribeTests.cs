/*
 * Exercises the tribe list and one tribe's detail panel: relationship badges, befriending and
 * harassing with their costs and weekly limit, chat closing, the pat counter and attacking. Meet
 * adds configured enemies to Data.enemies. OpenTribe presses the list item at the same index as
 * the tribe in Data.enemies, so it relies on the list showing tribes in that order.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TribeTests : GameTest
{
    static FriendDetailPanel OpenTribe(string id)
    {
        Unlock();
        Click("enemiesBtn");
        var items = Panel<FriendPanel>(PanelType.friendPanel).itemCoutainer.GetComponentsInChildren<FriendItem>(true);
        // If the id was never met, FindIndex returns -1 and indexing the array throws.
        Press(items[Data.enemies.FindIndex(e => e.id == id)].lookBtn);
        return Panel<FriendDetailPanel>(PanelType.friendDetail);
    }

    static void Meet(params string[] ids)
    {
        foreach (var id in ids) Data.enemies.Add(ConfigData.GetEnemy(id));
    }

    [Fact]
    public void ListShowsOneBadgeByRelationship()
    {
        NewGame();
        Meet("ymr", "slb", "hsb", "lyb");
        // At most one badge shows. A relationship of 30 gives bad and 95 gives good. A conquered
        // tribe at 95 shows only overcomed, and ymr at its configured value shows none.
        Data.enemies[1].relationshipValue = 30;
        Data.enemies[2].relationshipValue = 95;
        Data.enemies[3].relationshipValue = 95;
        Data.enemies[3].isOvercomed = true;
        Unlock();
        Click("enemiesBtn");
        var badges = Panel<FriendPanel>(PanelType.friendPanel).itemCoutainer.GetComponentsInChildren<FriendItem>(true)
            .Select(i => (i.good.activeSelf ? "good" : "") + (i.bad.activeSelf ? "bad" : "") + (i.overcomed.activeSelf ? "overcomed" : ""));
        Assert.Equal(new[] { "", "bad", "good", "overcomed" }, badges);
    }

    [Fact]
    public void BefriendPaysAndRaisesTheRelationshipOnceAWeek()
    {
        NewGame();
        Meet("hsb");
        Data.attribute.fruit = 5000;
        Data.attribute.meat = 5000;
        var detail = OpenTribe("hsb");
        // hsb starts at relationship 61.
        Assert.Equal("关系：61", detail.ralationTxt.text);
        Click("good");
        // hsb costs 2000 meat and 2000 gold, and the gold is taken from the fruit field, so 5000
        // of each drops to 3000.
        Assert.Contains("亲善[黑水部]需要花费2000肉和2000金币", Screen);
        Click("okBtn");
        Engine.Wait(3);
        Assert.Equal(3000, Data.attribute.meat);
        Assert.Equal(3000, Data.attribute.fruit);
        // The relationship rises from 61 by between 5 and 11, and the detail text shows the new
        // value.
        Assert.InRange(Data.enemies[0].relationshipValue, 66, 72);
        Assert.Equal("关系：" + Data.enemies[0].relationshipValue, detail.ralationTxt.text);
        var chat = Panel<ChatPanel>(PanelType.chatPanel);
        Assert.NotEqual("", chat.content.text);
        while (Exists("chatPanel(Clone)")) Click("btn");
        CloseAll();
        // Once a tribe has been befriended this week, both befriend and harass are refused.
        Click("good");
        Assert.Contains("本周已经和该部落互动过了", Screen);
        CloseAll();
        Click("bad");
        Assert.Contains("本周已经和该部落互动过了", Screen);
    }

    [Fact]
    public void BefriendNeedsMeatAndGoldByLevel()
    {
        NewGame();
        Meet("lyb");
        // lyb costs 3000 of each. Meat is checked first: 2999 meat is refused, and with 3000 meat
        // the 2999 gold is refused. Neither failure opens the waiting panel.
        Data.attribute.meat = 2999;
        OpenTribe("lyb");
        Click("good");
        Assert.Contains("肉不够，目前(2999)", Screen);
        CloseAll();
        Data.attribute.meat = 3000;
        Data.attribute.fruit = 2999;
        Click("good");
        Assert.Contains("金币不够，目前(2999)", Screen);
        Assert.False(Exists("WaitingPanel(Clone)"));
    }

    [Fact]
    public void HarassLootsAndLowersTheRelationship()
    {
        NewGame();
        Meet("hsb");
        var meat = Data.attribute.meat;
        OpenTribe("hsb");
        Click("bad");
        Click("okBtn");
        Engine.Wait(4);
        // Harassing loots between 1000 and 2398 meat and lowers the relationship from 61 to
        // between 42 and 51. It also marks the tribe as interacted for the week and opens a chat.
        Assert.InRange(Data.attribute.meat - meat, 1000, 2398);
        Assert.InRange(Data.enemies[0].relationshipValue, 42, 51);
        Assert.True(Data.enemies[0].isInteracted);
        Assert.True(Exists("chatPanel(Clone)"));
    }

    [Fact]
    public void AOneLineChatClosesOnTheNextClick()
    {
        NewGame();
        // A one-line chat closes on its first click, unlike the longer befriend chat that needs
        // repeated clicks.
        UIManager.ShowPanel(PanelType.chatPanel, ConfigData.GetChat("bad", 3));
        Assert.NotEqual("", Panel<ChatPanel>(PanelType.chatPanel).content.text);
        Click("btn");
        Assert.False(Exists("chatPanel(Clone)"));
    }

    [Fact]
    public void TheTwentiethPatSaysSomething()
    {
        NewGame();
        Meet("ymr");
        OpenTribe("ymr");
        // Nineteen pats show nothing; only the twentieth shows the message.
        for (var i = 0; i < 19; i++) Click("pypBtn");
        Assert.DoesNotContain("奇怪的东西增加了", Screen);
        Click("pypBtn");
        Assert.Contains("奇怪的东西增加了", Screen);
    }

    [Fact]
    public void AttackNeedsActionPointsAndConfirmsAFriend()
    {
        NewGame();
        Meet("ymr", "hsb");
        Data.enemies[1].relationshipValue = 81;
        // An attack needs 100 action points: at 99 it is refused and no pre-battle panel opens.
        Data.attribute.XingDongLi = 99;
        OpenTribe("ymr");
        Click("attack");
        Assert.Contains("行动力不足", Screen);
        Assert.False(Exists("preBattlePanel(Clone)"));
        CloseAll();
        Data.attribute.XingDongLi = 100;
        Click("attack");
        // The pre-battle panel receives the attacked tribe's data.
        Assert.Equal("ymr", ((EnemyData)Panel<PreBattlePane>(PanelType.preBattlePanel).eData).id);
        // The two exits close the pre-battle and detail panels. Each is followed by the same wait
        // the about panel needs before its clone is gone.
        Click("exitBtn");
        Engine.Wait(0.3f);
        Click("exitBtn");
        Engine.Wait(0.3f);
        OpenTribe("hsb");
        Click("attack");
        // At relationship 81 an attack asks for confirmation first, and the pre-battle panel opens
        // only after okBtn.
        Assert.Contains("关系很好，是否要进攻", Screen);
        Assert.False(Exists("preBattlePanel(Clone)"));
        Click("okBtn");
        Assert.True(Exists("preBattlePanel(Clone)"));
    }
}
