/*
 * Runs whole battles through the battle scene with hand-built units, then checks the message log,
 * hit points, end panel and saved progress. Fight stores the lineup and enemy in GameManager's
 * static fields, requests the battle scene and runs one frame so the scene gets built. Engine.Wait
 * then advances game time: each frame is 0.02 s times timeScale, so the number of frames fixes how
 * much of the battle has happened. Log reads the message window's entries in order, so assertions
 * on Log[0] or Log.Last() rely on the order in which units act.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BattleTests : GameTest
{
    /// <summary>
    /// The id doubles as the unit's name, so log lines begin with it. Every unit has attack 100,
    /// def 50, smart 50 and speed 50 unless the test changes them, and starts at full hp.
    /// </summary>
    static DotData Unit(string id, int x, int y, int hp, int speed = 50, SkillData skill = null)
        => new DotData { X = x, Y = y, data = new HeroData { id = id, Name = id, hp = hp, maxHp = hp, attack = 100, def = 50, smart = 50, speed = speed, skill_1 = skill } };

    /// <summary>
    /// gailv is set to 100, and the tests expect the skill to fire whenever the unit acts.
    /// </summary>
    static SkillData Skill(SkillType type, int hp) => new SkillData { id = "t", Name = "技", type = type, gailv = 100, hp = hp };

    /// <summary>Enters the battle scene with this lineup against this enemy, as the pre-battle panel hands them on.</summary>
    static void Fight(EnemyData enemy, params DotData[] me)
    {
        GameManager.meBridgeData = me.ToList();
        GameManager.enemyBridgeData = enemy;
        SceneManager.LoadScene("battle");
        // Engine builds a pending scene only at the end of Frame, so this frame is what puts the
        // battle objects in place before the test waits.
        Engine.Frame();
    }

    /// <summary>
    /// isMatching marks a ladder match, whose win raises Data.pvcIndex, as
    /// WinsClimbTheLadderAndTheMatchingTiers checks.
    /// </summary>
    static EnemyData Matching(params DotData[] units) => new EnemyData { id = "unknow", Name = "对方", isMatching = true, heros = units.ToList() };

    /// <summary>
    /// Each message entry's d holds its text, in the order the window received it.
    /// </summary>
    static List<string> Log => GameMsgWindow.Instance.msgs.Select(m => m.d).ToList();

    [Fact]
    public void TribeBattleFromThePreBattleToTheResult()
    {
        NewGame();
        // 2000 hp lets the hero outlast the tribe. The losses shown in the main window are then
        // 2000 minus the hp left.
        Data.heros[0].hp = Data.heros[0].maxHp = 2000;
        Data.enemies.Add(ConfigData.GetEnemy("ymr"));
        Unlock();
        Click("enemiesBtn");
        Click("lookBtn");
        Click("attack");
        // Dropping the hero icon onto grid cell meDot41 places it in the lineup before goBtn
        // starts the battle.
        Engine.Drag("icon", "meDot41");
        Click("goBtn");
        // The speed button stays hidden unless Data.speedActived is set, which
        // SpeedButtonDoublesThePaceWhenActivated sets and checks.
        Assert.False(BattleManager.Instance.speedBtn.gameObject.activeSelf);
        // 1.1 s is 55 frames of 0.02 s, enough for the first actions to be logged.
        Engine.Wait(1.1f);
        Assert.NotEmpty(Log);
        Engine.Wait(20);
        var end = Panel<EndBattlePanel>(PanelType.endBattlePanel);
        var left = BattleManager.Instance.meData[0].data.hp;
        Assert.Equal("胜利", end.isWinTxt.text);
        Assert.Equal("总兵力：0", end.etotolTxt.text);
        Assert.Equal("总兵力：" + left, end.meTotolTxt.text);
        Assert.Equal(left + "人", Find<PreBattle_dot>("meDot41").txt.text);
        // The end panel lists each battle message as a text starting with 【, so their count
        // matches the log.
        Assert.Equal(Log.Count, end.itemContainer.GetComponentsInChildren<UnityEngine.UI.Text>(true).Count(t => t.text.StartsWith("【")));
        Click("exitBtn");
        Assert.Contains("与【小型野蛮人部落】的战斗胜利了，损失兵力" + (2000 - left), Screen);
        Assert.Contains("与【小型野蛮人部落】的战斗胜利", MainPage.Instance.msgWin.itemContainer.GetComponentsInChildren<UnityEngine.UI.Text>(true).Last().text);
        // Loading the save back checks what was written by the time the end panel closed.
        var saved = Util.Load("");
        Assert.Equal(left, saved.heros[0].hp);
        Assert.True(saved.enemies[0].isOvercomed);
        Assert.Equal(31, saved.enemies[0].relationshipValue);
        Assert.All(saved.enemies[0].heros, d => Assert.Equal(0, d.data.hp));
    }

    [Fact]
    public void SpeedButtonDoublesThePaceWhenActivated()
    {
        NewGame();
        Data.speedActived = true;
        Fight(Matching(Unit("e", 1, 1, 1000)), Unit("m", 4, 1, 1000));
        Assert.True(BattleManager.Instance.speedBtn.gameObject.activeSelf);
        // Clicking speedBtn shows x2 on screen and sets timeScale to 2. Each frame then covers
        // 0.04 s, so Wait(0.5) runs 25 frames covering 1 s of game time.
        Click("speedBtn");
        Assert.Equal(2, Time.timeScale);
        Assert.Contains("\"x2\"", Screen);
        Engine.Wait(0.5f);
        Assert.NotEmpty(Log);
        Engine.Wait(15);
        // When the battle ends, the end panel appears, the speed button is gone and timeScale is
        // back to 1.
        Assert.True(Exists("endBattlePanel(Clone)"));
        Assert.False(Exists("speedBtn"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void DamageFollowsTheTestFormula()
    {
        NewGame();
        var me = Unit("m", 4, 1, 1000, speed: 60);
        me.data.attack = 200;
        me.data.smart = 50;
        var enemy = Unit("e", 1, 1, 800, speed: 50);
        enemy.data.def = 120;
        enemy.data.smart = 40;
        Fight(Matching(enemy), me);
        Engine.Wait(1.1f);
        // m acts first because its speed of 60 beats 50. The 476 in the log is what the enemy
        // loses: 800 − 476 = 324.
        Assert.Equal("m攻击e，兵力-476", Log[0]);
        Assert.Equal(324, enemy.data.hp);
    }

    [Fact]
    public void UnitsHitTheirRowFirstThenTheNearestFront()
    {
        NewGame();
        var near = Unit("near", 1, 2, 1000);
        var back = Unit("back", 2, 2, 1000);
        var other = Unit("other", 1, 3, 1000, speed: 10);
        var mine = Unit("mine", 3, 3, 1000, speed: 90);
        var front = Unit("front", 4, 1, 1000, speed: 90);
        Fight(Matching(back, other, near), Unit("m", 4, 2, 30000, speed: 99), mine, front);
        Engine.Wait(1.1f);
        // Fastest act first: m at 99, then mine and front at 90. m hits near, the enemy in its own
        // row Y 2; mine hits other, the only enemy in row Y 3; front has no enemy in row Y 1.
        Assert.Equal(new[] { "m攻击near", "mine攻击other", "front攻击other" }, Log.Take(3).Select(l => l.Split('，')[0]));
        // back, at speed 50, is the first enemy to act, and other, at speed 10, gives the last
        // line.
        Assert.StartsWith("back攻击m", Log[3]);
        Assert.StartsWith("other攻击mine", Log.Last());
    }

    [Fact]
    public void SkillsHitAroundTheTargetOrHealTheirSide()
    {
        NewGame();
        var target = Unit("t", 1, 2, 1000);
        var next = Unit("n", 2, 3, 1000);
        var far = Unit("f", 4, 4, 1000);
        var caster = Unit("c", 4, 2, 1000, speed: 99, skill: Skill(SkillType.eRound, 50));
        var healer = Unit("w", 4, 4, 1000, speed: 1, skill: Skill(SkillType.meAll, 500));
        Fight(Matching(target, next, far), caster, healer);
        Engine.Wait(1.1f);
        // The eRound skill hits the target t and n, one cell diagonal from it, each for 184, but
        // not f far away.
        Assert.Equal("c发动【技】，t、n兵力-184", Log[0]);
        Assert.Contains(Log, l => l.StartsWith("f攻击w"));
        // The healer at speed 1 acts late. Its meAll skill restores its own side, so both caster
        // and healer end at 1000 even though f attacked w.
        Assert.StartsWith("w发动【技】，c、w兵力+", Log[Log.Count - 2]);
        Assert.Equal(1000, caster.data.hp);
        Assert.Equal(1000, healer.data.hp);
    }

    [Fact]
    public void TwentyRoundsWithoutAWinnerLoseTheAttack()
    {
        NewGame();
        var me = Unit("m", 4, 1, 1000, skill: Skill(SkillType.meSingle, 200));
        var enemy = Unit("e", 1, 1, 1000, skill: Skill(SkillType.meSingle, 200));
        Fight(Matching(enemy), me);
        // Both sides heal themselves with meSingle, so neither falls. The round limit ends the
        // battle between 19.9 s and 20.4 s of game time, and the outcome is a loss.
        Engine.Wait(19.9f);
        Assert.False(Exists("endBattlePanel(Clone)"));
        Engine.Wait(0.5f);
        Assert.Equal("战败", Panel<EndBattlePanel>(PanelType.endBattlePanel).isWinTxt.text);
        // A lost ladder match leaves pvcIndex at 0.
        Assert.Equal(0, Data.pvcIndex);
    }

    [Fact]
    public void WinsClimbTheLadderAndTheMatchingTiers()
    {
        NewGame();
        // isChallege marks a ladder challenge, whose win raises ChallengeIndex. The 10-hp enemy
        // falls to the first hit, so 1.1 s is enough.
        Fight(new EnemyData { id = "unknow", Name = "对方", isChallege = true, heros = new List<DotData> { Unit("e", 1, 1, 10) } }, Unit("m", 4, 1, 1000));
        Engine.Wait(1.1f);
        Assert.Equal(1, Data.ChallengeIndex);
        Fight(Matching(Unit("e", 1, 1, 10)), Unit("m", 4, 1, 1000));
        Engine.Wait(1.1f);
        Assert.Equal(1, Data.pvcIndex);
        // A lost match leaves pvcIndex where the previous win put it.
        Fight(Matching(Unit("e", 1, 1, 30000)), Unit("m", 4, 1, 10));
        Engine.Wait(1.1f);
        Assert.Equal(1, Data.pvcIndex);
        Assert.Equal("战败", Panel<EndBattlePanel>(PanelType.endBattlePanel).isWinTxt.text);
    }

    [Fact]
    public void ABeastBeatenTheFirstTimeGivesItsRewardAndTheNextBeast()
    {
        NewGame();
        Data.boss = new List<BossData> { GameManager.GetBoss(1) };
        var boss = Data.boss[0];
        // The fight uses copies of the boss's units set to 1 hp. The later check on boss.heros
        // shows the win writes their hp of 0 back to the boss entry.
        var enemy = new EnemyData { id = boss.id, Name = boss.Name, lv = 1, isBoss = true, bossReward = boss.reward, heros = (List<DotData>)Util.CloneClass(boss.heros) };
        enemy.heros.ForEach(d => d.data.hp = 1);
        Data.heros[0].hp = 30000;
        Fight(enemy, new DotData { X = 4, Y = 1, data = (HeroData)Util.CloneClass(Data.heros[0]) });
        Engine.Wait(5);
        Assert.True(boss.isOvercomed);
        Assert.All(boss.heros, d => Assert.Equal(0, d.data.hp));
        // Beating b01 for the first time appends b02 to Data.boss.
        Assert.Equal(new[] { "b01", "b02" }, Data.boss.Select(b => b.id));
        Click("exitBtn");
        // The boss's reward skill reaches Data.skills once the end panel is closed.
        Assert.Equal(boss.reward, Data.skills.Single().id);
        CloseAll();

        // With isOvercomed already set, a second win adds no second reward skill and no third
        // boss.
        enemy.isOvercomed = true;
        enemy.heros.ForEach(d => d.data.hp = 1);
        Fight(enemy, new DotData { X = 4, Y = 1, data = (HeroData)Util.CloneClass(Data.heros[0]) });
        Engine.Wait(5);
        Click("exitBtn");
        Assert.Single(Data.skills);
        Assert.Equal(2, Data.boss.Count);
    }
}
