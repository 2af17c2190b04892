/*
 * Shows the details of one tribe held as EnemyData and handles the player's actions on it:
 * attacking, a costly friendly visit, a raid, and tapping the portrait. Refresh fills every label
 * from the given entry and rebinds the four buttons, so it must run before any button is pressed.
 * The visit and the raid each ask for confirmation, then play a timed WaitingPanel whose
 * completion callback changes resources and relationship. That callback then writes the change
 * into the matching entry of GameManager.data.enemies and calls Refresh again, so the panel shows
 * the new values.
 */
using DG.Tweening; using System; using System.Collections; using System.Collections.Generic; using UnityEngine; using UnityEngine.Events; using UnityEngine.UI; 

public class FriendDetailPanel : PanelBase
{
    public static FriendDetailPanel Instance;
    public DOTweenAnimation headAnim;
    EnemyData data;
    public Button attack, good, bad, pypBtn;
    public RawImage icon;
    public Text nameTxt, introductionTxt, peopleTxt, hpTxt, lvTxt, ralationTxt;

    public override void Init (object d)
    {
        // Publishes this panel through the static Instance before base setup runs.
        Instance                     = this;
        base.Init (d);
    }

    public override void Refresh (object d)
    {
        base.Refresh (d);
        // The argument must be an EnemyData; any other object leaves data null, and the next line
        // throws.
        data                 = d as EnemyData;

        icon.texture         = Resources.Load<Texture> (Const.friendIconFloderPath + data.id);
        nameTxt.text         = data.Name;
        ralationTxt.text     = string.Format ("关系：{0}", data.relationshipValue);
        // Both amounts come from the level: half the level rounded toward zero, and the level
        // times 500, so level 5 gives 2 and 2500.
        peopleTxt.text       = string.Format ("征服后每月获得：招募令*{0}、金币*{1}", (int) (data.lv / 2f),
            data.lv * 500);
        // Troop strength is the sum of hp over all heroes in the tribe; with no heroes it shows 0.
        var hp                         = 0;
        foreach (var t in data.heros)
        {
            hp = hp + t.data.hp;
        }

        hpTxt.text           = string.Format ("兵力：{0}", hp);
        lvTxt.text           = string.Format ("等级：{0}", data.lv);
        ralationTxt.color    = Color.red;

        // Listeners are cleared before adding so that repeated Refresh calls, including the ones
        // after each action, do not stack handlers on a button.
        attack.onClick.RemoveAllListeners ();
        attack.onClick.AddListener (Attack);
        good.onClick.RemoveAllListeners ();
        good.onClick.AddListener (Good);
        bad.onClick.RemoveAllListeners ();
        bad.onClick.AddListener (Bad);
        pypBtn.onClick.RemoveAllListeners ();
        pypBtn.onClick.AddListener (PaiYiPai);
    }

    void Attack ()
    {
        // Attacking needs at least 100 XingDongLi; below that, only a notice is shown.
        if (GameManager.data.attribute.XingDongLi < 100)
        {
            UIManager.ShowPop (new PopData (true, data.Name, "行动力不足", data.id, PopType.friend));
            return;
        }

        // Above 80 the player must confirm first, and the battle panel opens only from the confirm
        // callback; exactly 80 goes straight to battle.
        if (data.relationshipValue > 80)
        {
            UIManager.ShowPop (new PopData (false, GameManager.data.currentReporterHero.Name,
                "与" + data.Name + "关系很好，是否要进攻，进攻后关系大幅度下降", GameManager.data.currentReporterHero.id, PopType.hero,
                () => {
                    UIManager.ShowPanel (PanelType.preBattlePanel, data);
                }, "干他", "算了"));
            return;
        }

        UIManager.ShowPanel (PanelType.preBattlePanel, data);
    }

    /// <summary>
    /// Counts portrait taps for PaiYiPai over the panel's lifetime.
    /// </summary>
    int  tapCount;

    void Good ()
    {
        // Only one friendly or hostile action per tribe is allowed until isInteracted is cleared
        // elsewhere.
        if (data.isInteracted)
        {
            UIManager.ShowPop (new PopData (true, data.Name, "本周已经和该部落互动过了", data.id, PopType.friend));
            return;
        }

        // Meat and fruit must each be at least 1000 times the level, so a level 3 tribe needs 3000
        // of each.
        if (GameManager.data.attribute.meat < 1000 * data.lv)
        {
            UIManager.ShowPop (new PopData (true, GameManager.data.currentReporterHero.Name, string.Format ("肉不够，目前({0})", GameManager.data.attribute.meat),
                GameManager.data.currentReporterHero.id, PopType.hero));
            return;
        }

        if (GameManager.data.attribute.fruit < 1000 * data.lv)
        {
            UIManager.ShowPop (new PopData (true, GameManager.data.currentReporterHero.Name, string.Format ("金币不够，目前({0})", GameManager.data.attribute.fruit),
                GameManager.data.currentReporterHero.id, PopType.hero));
            return;
        }

        UIManager.ShowPop (new PopData (false, GameManager.data.currentReporterHero.Name,
            string.Format ("亲善[{0}]需要花费{1}肉和{2}金币，确定吗？", data.Name, 1000 * data.lv, 1000 * data.lv), GameManager.data.currentReporterHero.id,
            PopType.hero, () => {
                UIManager.ShowPanel (PanelType.WaitingPanel, new WaitingData
                {
                    Name  = "行驶",
                    content   = "路上....",
                    time  = 3,
                    onComplete = () => {
                        // Spends the resources only now, after the wait has finished, not at the
                        // moment of confirming.
                        GameManager.SetReward (new RewardData
                        {
                            meat  = -1000 * data.lv,
                            fruit = -1000 * data.lv
                        });

                        // The integer Range excludes its upper bound, so the gain is 5 to 11.
                        var gain = UnityEngine.Random.Range (5, 12);
                        UIManager.ShowPop (new PopData (true, GameManager.data.currentReporterHero.Name, string.Format ("与{0}的关系提升了{1}", data.Name, gain),
                            GameManager.data.currentReporterHero.id, PopType.hero));

                        // The chat pool depends on the relationship before this gain is added:
                        // below 55 uses ids 1001 to 1035, 55 to 79 uses 2001 to 2035, and 80 or
                        // more uses 3001 to 3035.
                        if (data.relationshipValue < 55)
                        {
                            var d     = ConfigData.GetChat ("good", UnityEngine.Random.Range (1001, 1036));
                            d.friend = data.id;
                            UIManager.ShowPanel (PanelType.chatPanel, d);
                        }
                        else if (data.relationshipValue >= 55 && data.relationshipValue < 80)
                        {
                            var d     = ConfigData.GetChat ("good", UnityEngine.Random.Range (2001, 2036));
                            d.friend = data.id;
                            UIManager.ShowPanel (PanelType.chatPanel, d);
                        }
                        else
                        {
                            var d     = ConfigData.GetChat ("good", UnityEngine.Random.Range (3001, 3036));
                            d.friend = data.id;
                            UIManager.ShowPanel (PanelType.chatPanel, d);
                        }

                        // The change is applied to every entry in the global enemies list with the
                        // same id, capped at 100. Refresh then redraws the panel from that entry.
                        foreach (var da in GameManager.data.enemies)
                        {
                            if (da.id == data.id)
                            {
                                da.relationshipValue = da.relationshipValue + gain;
                                if (da.relationshipValue > 100)
                                {
                                    da.relationshipValue = 100;
                                }

                                da.isInteracted = true;
                                Refresh (da);
                            }
                        }
                    }
                });
            }, "行", "不好"));
    }

    void Bad ()
    {
        if (data.isInteracted)
        {
            UIManager.ShowPop (new PopData (true, data.Name, "本周已经和该部落互动过了", data.id, PopType.friend));
            return;
        }

        // Unlike Good, a raid needs no resources and skips the resource checks.
        UIManager.ShowPop (new PopData (false, GameManager.data.currentReporterHero.Name, "骚扰[" + data.Name + "]可掠夺一些资源，但关系大幅度下降，确定吗？",
            GameManager.data.currentReporterHero.id, PopType.hero, () => {
                UIManager.ShowPanel (PanelType.WaitingPanel, new WaitingData
                {
                    Name      = "行驶",
                    content   = "骚扰中....",
                    time      = 4,
                    onComplete = () => {
                        // Meat and fruit are rolled separately, each 500 to 1199 times the level;
                        // at level 2 each is 1000 to 2398.
                        GameManager.SetReward (new RewardData
                        {
                            meat  = UnityEngine.Random.Range (500, 1200) * data.lv,
                            fruit = UnityEngine.Random.Range (500, 1200) * data.lv
                        });

                        // The loss is 10 to 19, and it is floored at 0 further down.
                        var loss = UnityEngine.Random.Range (10, 20);

                        UIManager.ShowPop (new PopData (true, GameManager.data.currentReporterHero.Name, string.Format ("与{0}的关系降低了了{1}", data.Name, loss),
                            GameManager.data.currentReporterHero.id, PopType.hero));

                        // The hostile chat id is drawn from 1 to 49.
                        var d         = ConfigData.GetChat ("bad", UnityEngine.Random.Range (1, 50));
                        d.friend     = data.id;
                        UIManager.ShowPanel (PanelType.chatPanel, d);

                        foreach (var da in GameManager.data.enemies)
                        {
                            if (da.id == data.id)
                            {
                                da.isInteracted      = true;
                                da.relationshipValue = da.relationshipValue - loss;
                                if (da.relationshipValue < 0)
                                {
                                    da.relationshipValue = 0;
                                }

                                Refresh (da);
                            }
                        }
                    }
                });
            }, "行", "不好"));
    }

    /// <summary>
    /// Each tap replays the head animation and sound; the popup fires only on exactly the twentieth
    /// tap, and tapCount is never reset.
    /// </summary>
    void PaiYiPai ()
    {
        // Rewinds the head tween and plays it again from the start, even if it is still running.
        headAnim.DORestart ();
        AudioManager.Instance.PlayEfm ("pyp");
        tapCount++;
        if (tapCount == 20)
        {
            UIManager.ShowPop (new PopData (true, data.Name, "奇怪的东西增加了", data.id, PopType.friend));
        }
    }
}
