/*
 * Runs an automatic battle between the two sides handed over in GameManager's bridge fields. Awake
 * snapshots each hero's troops into startHp and sets up the speed toggle. Update turns each full
 * second of deltaTime into one Round, which orders living heroes and calls Act for each. Act casts
 * skills by chance and then attacks, picking victims through Target and Near and amounts through
 * Damage, all by changing data.hp in place. When one side's total reaches zero, or after round 20,
 * End writes the outcome into GameManager.data, saves and opens endBattlePanel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 战斗场景控制器：每秒一回合，双方活着的将领按速度依次行动（先放技能再攻击），
/// 一方兵力为0或满20回合结束（进攻方算输），结果写回存档后显示战报
/// </summary>
public class BattleManager : MonoBehaviour
{
    public static BattleManager Instance;

    //对方（GameManager.enemyBridgeData）
    public EnemyData eData;
    //己方阵容（GameManager.meBridgeData）
    public List<DotData> meData;

    public GameMsgWindow msgWin;
    public Button speedBtn;

    //开战时的兵力，治疗不能超过它
    Dictionary<DotData, int> startHp = new Dictionary<DotData, int>();
    int round;
    float timer;
    bool isOver;

    void Awake()
    {
        Instance = this;
        // Precondition: the bridge fields must hold an EnemyData and a List<DotData>; otherwise as
        // gives null.
        eData = GameManager.enemyBridgeData as EnemyData;
        meData = GameManager.meBridgeData as List<DotData>;
        foreach (var d in All())
        {
            // Taken before any round. Heals are capped at these values, and End computes losses
            // from them.
            startHp[d] = d.data.hp;
        }
        Time.timeScale = 1;
        //激活了战斗倍速才有倍速按钮
        speedBtn.gameObject.SetActive(GameManager.data.speedActived);
        speedBtn.GetComponent<Text>().text = "x1";
        speedBtn.onClick.AddListener(() =>
        {
            Time.timeScale = Time.timeScale == 1 ? 2 : 1;
            speedBtn.GetComponent<Text>().text = "x" + Time.timeScale;
        });
    }

    void Update()
    {
        if (isOver)
        {
            return;
        }
        timer += Time.deltaTime;
        if (timer < 1)
        {
            return;
        }
        // Subtracting 1 instead of zeroing keeps the remainder. A 2.5 second frame runs one round
        // and leaves 1.5, so the next frame runs another.
        timer -= 1;
        Round();
    }

    void Round()
    {
        round++;
        //速度高的先行动，速度相同己方先
        List<DotData> order = new List<DotData>();
        foreach (var d in All())
        {
            if (d.data.hp <= 0)
            {
                continue;
            }
            // Inserting after every hero of equal or higher speed keeps list order among ties, and
            // All lists own heroes first. Example: own 50, own 70 and enemy 50 give the order own
            // 70, own 50, enemy 50.
            int i = 0;
            while (i < order.Count && order[i].data.speed >= d.data.speed)
            {
                i++;
            }
            order.Insert(i, d);
        }
        foreach (var d in order)
        {
            // Checked again because a hero acting earlier in this round may have brought this one
            // to zero.
            if (d.data.hp <= 0)
            {
                continue;
            }
            Act(d, meData.Contains(d));
            // Tested after every action, so a battle can end partway through a round and the
            // remaining heroes do not act.
            if (Troops(meData) == 0 || Troops(eData.heros) == 0)
            {
                End(Troops(eData.heros) == 0);
                return;
            }
        }
        if (round >= 20)
        {
            End(false);
        }
    }

    void Act(DotData d, bool isMe)
    {
        List<DotData> enemies = isMe ? eData.heros : meData;
        List<DotData> friends = isMe ? meData : eData.heros;
        // Each of the three slots rolls on its own. The target is chosen again each time because
        // an earlier skill may have killed it.
        foreach (var s in new[] { d.data.skill_1, d.data.skill_2, d.data.skill_3 })
        {
            DotData target = Target(d, enemies, isMe);
            // Random.Range(0, 100) gives 0 to 99, and a skill fires when the roll is below gailv.
            // So gailv 30 means 30 in 100, and 100 or more means always. With no living enemy,
            // even a healing skill is skipped.
            if (s == null || string.IsNullOrEmpty(s.id) || target == null || Random.Range(0, 100) >= s.gailv)
            {
                continue;
            }
            // The amount is Damage against the chosen enemy, scaled by s.hp percent, and this also
            // applies to heals. With integer math, Damage 200 and s.hp 150 give 300.
            int amount = Damage(d.data, target.data) * s.hp / 100;
            List<DotData> list = new List<DotData>();
            // A type not listed here leaves the list empty, so nobody's troops change but the
            // message is still logged.
            switch (s.type)
            {
                case SkillType.enemySingle:
                    list.Add(target);
                    break;
                case SkillType.eRound:
                    list = Near(target, enemies);
                    break;
                case SkillType.eAll:
                    list = enemies.FindAll(e => e.data.hp > 0);
                    break;
                case SkillType.meSingle:
                    list.Add(d);
                    break;
                case SkillType.meRound:
                    list = Near(d, friends);
                    break;
                case SkillType.meAll:
                    list = friends.FindAll(e => e.data.hp > 0);
                    break;
            }
            bool heal = s.type == SkillType.meSingle || s.type == SkillType.meRound || s.type == SkillType.meAll;
            foreach (var t in list)
            {
                t.data.hp = heal ? Mathf.Min(t.data.hp + amount, startHp[t]) : Mathf.Max(t.data.hp - amount, 0);
            }
            msgWin.Add(string.Format("{0}发动【{1}】，{2}兵力{3}{4}", d.data.Name, s.Name, string.Join("、", list.ConvertAll(t => t.data.Name)), heal ? "+" : "-", amount), isMe, true);
        }
        DotData foe = Target(d, enemies, isMe);
        if (foe == null)
        {
            return;
        }
        int dmg = Damage(d.data, foe.data);
        foe.data.hp = Mathf.Max(foe.data.hp - dmg, 0);
        msgWin.Add(string.Format("{0}攻击{1}，兵力-{2}", d.data.Name, foe.data.Name, dmg), isMe, false);
    }

    /// <summary>
    /// 同一行最靠前的活着的敌人，这一行没有就找所有行中最靠前的（己方前排是第4列，对方前排是第1列）
    /// </summary>
    DotData Target(DotData d, List<DotData> enemies, bool isMe)
    {
        DotData target = null;
        int best = 0;
        foreach (var e in enemies)
        {
            // The lowest rank wins. Another row adds 10, which outweighs any column part (1 to 4),
            // so a living enemy in the same row is always preferred. The column part is X for own
            // attackers and 5 - X otherwise. Example: an own hero in row 2 picks (3,2) at rank 3
            // over (1,3) at rank 11. On ties the first enemy in the list is kept.
            int rank = (e.Y == d.Y ? 0 : 10) + (isMe ? e.X : 5 - e.X);
            if (e.data.hp > 0 && (target == null || rank < best))
            {
                target = e;
                best = rank;
            }
        }
        return target;
    }

    //目标和它周围一格的活着的将领
    List<DotData> Near(DotData center, List<DotData> side)
    {
        return side.FindAll(e => e.data.hp > 0 && Mathf.Abs(e.X - center.X) <= 1 && Mathf.Abs(e.Y - center.Y) <= 1);
    }

    int Troops(List<DotData> side)
    {
        int t = 0;
        foreach (var d in side)
        {
            t += d.data.hp;
        }
        return t;
    }

    //双方所有将领，己方在前
    List<DotData> All()
    {
        List<DotData> all = new List<DotData>(meData);
        all.AddRange(eData.heros);
        return all;
    }

    /// <summary>
    /// test.TestDamage2的伤害公式，h1打h2：兵力最多按30000算，10及以下变成1~9
    /// </summary>
    public int Damage(HeroData h1, HeroData h2)
    {
        float a = h1.hp;
        if (a > 30000)
        {
            a = 30000;
        }
        float b = h2.hp;
        if (b > 30000)
        {
            b = 30000;
        }
        // Example: attacker with 1000 troops and attack 60 against a defender with 800 troops and
        // def 40, equal smart and speed. This gives k = 200, l = 10, m = 64, n = o = 0, so the
        // result is 274. The stat terms can lower k only down to fixed fractions of it.
        float k = a * 0.2f;
        if (k > b)
        {
            k = b;
        }
        float l = (a - b) * 0.05f;
        if (l < -k * 0.5f)
        {
            l = -k * 0.5f;
        }
        if (l > k * 3)
        {
            l = k * 3;
        }
        float m = (float)(h1.attack - h2.def) / 100 * 1.6f * k;
        if (m < -k * 0.5f)
        {
            m = -k * 0.5f;
        }
        float n = (float)(h1.smart - h2.smart) / 100 * 0.4f * k;
        if (n < -k * 0.2f)
        {
            n = -k * 0.2f;
        }
        float o = (float)(h1.speed - h2.speed) / 100 * 0.1f * k;
        if (o < -k * 0.05f)
        {
            o = -k * 0.05f;
        }
        int kk = (int)(k + l + m + n + o);
        // Any result of 10 or less, including a negative one, becomes a random 1 to 9, because
        // Range excludes its maximum.
        if (kk <= 10)
        {
            kk = Random.Range(1, 10);
        }
        return kk;
    }

    /// <summary>
    /// 结束：兵力写回，天梯、神兽、部落的结果记下，存档后显示战报
    /// </summary>
    void End(bool isWin)
    {
        // isOver stops Update from starting more rounds. timeScale goes back to 1 even if x2 was
        // on.
        isOver = true;
        Time.timeScale = 1;
        speedBtn.gameObject.SetActive(false);
        foreach (var d in meData)
        {
            foreach (var h in GameManager.data.heros)
            {
                if (h.id == d.data.id)
                {
                    h.hp = d.data.hp;
                }
            }
        }
        // Only the first set flag applies, checked in this order: matching, challenge, boss, then
        // tribe.
        if (eData.isMatching)
        {
            if (isWin)
            {
                GameManager.data.pvcIndex++;
            }
        }
        else if (eData.isChallege)
        {
            if (isWin)
            {
                GameManager.data.ChallengeIndex++;
            }
        }
        else if (eData.isBoss)
        {
            // Precondition: a boss with eData.id must already be in the save's boss list.
            BossData boss = GameManager.data.boss.Find(b => b.id == eData.id);
            KeepTroops(boss.heros);
            if (isWin)
            {
                boss.isOvercomed = true;
                //第一次征服才有奖励和下一只神兽
                if (!eData.isOvercomed)
                {
                    GameManager.BattleOverBridgeDataskill = eData.bossReward;
                    // The next level's boss is added once. A null from GetBoss, or an id already
                    // present, adds nothing.
                    BossData next = GameManager.GetBoss(eData.lv + 1);
                    if (next != null && !GameManager.data.boss.Exists(b => b.id == next.id))
                    {
                        GameManager.data.boss.Add(next);
                    }
                }
            }
        }
        else
        {
            EnemyData enemy = GameManager.data.enemies.Find(e => e.id == eData.id);
            KeepTroops(enemy.heros);
            // Every tribe battle, won or lost, lowers relationship by 30 but never below 0, so 20
            // becomes 0.
            enemy.relationshipValue = Mathf.Max(enemy.relationshipValue - 30, 0);
            if (isWin)
            {
                enemy.isOvercomed = true;
            }
        }
        int lost = 0;
        foreach (var d in meData)
        {
            lost += startHp[d] - d.data.hp;
        }
        string endStr = string.Format("与【{0}】的战斗{1}，损失兵力{2}", eData.Name, isWin ? "胜利了" : "失败了", lost);
        Util.Save();
        UIManager.ShowPanel(PanelType.endBattlePanel, new BattleData { isWin = isWin, mes = meData, enemies = eData.heros, endStr = endStr });
    }

    //对方剩余兵力写回它在存档里的将领
    void KeepTroops(List<DotData> heros)
    {
        foreach (var h in heros)
        {
            foreach (var d in eData.heros)
            {
                // Matched by grid cell rather than by id, so the saved enemy hero at the same X
                // and Y takes the remaining troops.
                if (d.X == h.X && d.Y == h.Y)
                {
                    h.data.hp = d.data.hp;
                }
            }
        }
    }
}
