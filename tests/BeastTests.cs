/*
 * Drives the beast screen end to end. A first building at level 10 reveals its button, and the
 * list then holds one boss whose detail names the reward skill. Attacking either refuses for lack
 * of points, asks first for a beaten boss, or opens the pre-battle panel with the boss's enemy
 * data.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BeastTests : GameTest
{
    [Fact]
    public void BeastButtonListDetailAndAttack()
    {
        NewGame();
        Data.buildings[0].Lv = 10;
        MainPage.Instance.Refresh();
        MainPage.Instance.RefreshButton();
        Assert.True(MainPage.Instance.animalBtn.gameObject.activeSelf);
        Click("animalBtn");
        Assert.Equal("b01", Data.boss.Single().id);
        Assert.Contains("\"穷奇\"", Screen);
        Click("lookBtn");
        var detail = Panel<BossDetailPanel>(PanelType.bossDetail);
        Assert.Equal("征服后获得:" + ConfigData.GetSkill(Data.boss[0].reward).Name, detail.skillname.text);
        Assert.False(detail.isOvercomedTipGo.activeSelf);
        // Attacking costs 100 action points: 99 brings up the shortfall message, while 100 opens
        // the pre-battle panel with isBoss and the boss reward set.
        Data.attribute.XingDongLi = 99;
        Click("attack");
        Assert.Contains("行动力不足", Screen);
        CloseAll();
        Data.attribute.XingDongLi = 100;
        Click("attack");
        var enemy = (EnemyData)Panel<PreBattlePane>(PanelType.preBattlePanel).eData;
        Assert.True(enemy.isBoss);
        Assert.Equal(Data.boss[0].reward, enemy.bossReward);
    }

    [Fact]
    public void ABeatenBeastAsksFirst()
    {
        NewGame();
        Data.boss = new System.Collections.Generic.List<BossData> { GameManager.GetBoss(1) };
        Data.boss[0].isOvercomed = true;
        Unlock();
        Click("animalBtn");
        Click("lookBtn");
        Assert.True(Panel<BossDetailPanel>(PanelType.bossDetail).isOvercomedTipGo.activeSelf);
        // A beaten boss shows its tip and prompts before attacking, and confirming still opens the
        // battle with isOvercomed carried into the enemy data.
        Click("attack");
        Assert.Contains("已经被征服，是否要继续进攻", Screen);
        Click("okBtn");
        Assert.True(((EnemyData)Panel<PreBattlePane>(PanelType.preBattlePanel).eData).isOvercomed);
    }
}
