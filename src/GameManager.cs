/*
 * Runs the shared state and turn loop of a tribe-management game: every method reads and writes
 * the single static PlayerData in data, and the week's event entries collect in the static list
 * wd. NextWeek advances the week, month and year counter and calls exactly one of _NextWeak,
 * NextMonth or NextYear. NextMonth and NextYear call _NextWeak first, which empties wd and refills
 * it with income, drift and randomly rolled events, before they append their own entries;
 * ShowWeekPanel then hands wd to the week panel and Util.Save runs. SetReward is the common path
 * that applies attribute deltas, clamps them, announces them in a pop and saves, and the
 * once-per-week building actions route their costs and yields through it. The remaining helpers
 * move skills between hero slots, build opponent line-ups for matching, skill and challenge
 * battles, and look up bosses.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// All members are static, so every caller shares one set of state; the MonoBehaviour base is used
/// here only for print, which writes to the Unity console.
/// </summary>
public class GameManager : MonoBehaviour {

    /// <summary>
    /// Cleared together with the reset of data when the game-over pop's callback restarts the game.
    /// </summary>
    public static List<MessageData> msgCache = new List<MessageData>();
    /// <summary>
    /// The live game state that every method here reads and mutates; GameOver's callback replaces
    /// it with a fresh PlayerData.
    /// </summary>
    public static PlayerData data = new PlayerData();

    public static System.Object meBridgeData;
    public static System.Object enemyBridgeData;
    public static System.Object BattleOverBridgeData;
    public static System.Object BattleOverBridgeDataskill;

    public static string bridgeData;

    //周报
    private static List<WeekListData> wd = new List<WeekListData>();


    private static List<EventData> events;

    //存取
    public static void Save(string name, System.Object data) {
    }


    public static System.Object Load(string name) {
        return null;

    }

    /// <summary>
    /// Detaches a skill from a hero: every skill with a matching id has belong cleared, and every
    /// hero with a matching id has the slot named by dotIndex reset. A dotIndex other than 1, 2 or
    /// 3 clears only the skill side. Slot 1 becomes null, while slots 2 and 3 receive a new
    /// SkillData with isLock false, so code reading slots 2 and 3 afterwards finds an object rather
    /// than null.
    /// </summary>
    public static void CancelSkill(string skill,string hero,int dotIndex) {
        foreach (var item in GameManager.data.skills) {
            if (item.id == skill)
                item.belong = "";
        }

        foreach (var item in GameManager.data.heros) {
            if (item.id == hero) {
                switch (dotIndex) {
                    case 1:
                        item.skill_1 = null;
                        break;
                    case 2:
                        item.skill_2 = new SkillData() { isLock = false };
                        break;
                    case 3:
                        item.skill_3 = new SkillData() { isLock = false };
                        break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Attaches a skill to a hero slot. The skill loop keeps the last match, so with duplicate ids
    /// every copy gets belong set to the hero but only the last fills the slot; if no skill
    /// matches, the chosen slot is set to null. A dotIndex outside 1 to 3 still sets belong but
    /// changes no slot.
    /// </summary>
    public static void EquipSkillToHero(string skill, string hero, int dotIndex) {
        SkillData _skillData = null;
        foreach (var item in GameManager.data.skills) {
            if (item.id == skill) {
                item.belong = hero;
                _skillData = item;
            }
        }

        // Every hero with the given id receives the same SkillData reference, so later edits to
        // that skill object show through each of those heroes.
        foreach (var item in GameManager.data.heros) {
            if (item.id == hero) {
                switch (dotIndex) {
                    case 1:
                        item.skill_1 = _skillData;
                        break;
                    case 2:
                        item.skill_2 = _skillData;
                        break;
                    case 3:
                        item.skill_3 = _skillData;
                        break;
                    default:
                        break;
                }
            }
        }
    }

    //切场景
    public static void LoadScene(string name, System.Object data) {
    }

    /// <summary>
    /// Advances the calendar by one week, with four weeks to a month and twelve months to a year,
    /// and runs one turn handler. Example: month 12, week 4 becomes month 1, week 1 of the next
    /// year and runs NextYear; month 3, week 4 becomes month 4, week 1 and runs NextMonth; week 2
    /// simply becomes week 3 and runs _NextWeak.
    /// </summary>
    public static void NextWeek() {

        if (data.weak + 1 > 4) {
            if (data.month + 1 > 12) {
                data.year++;
                data.month = 1;
                data.weak = 1;

                // On a year change NextYear runs instead of NextMonth, so the monthly upkeep,
                // diplomacy and tribute steps do not run on that turn.
                NextYear();
            } else {
                data.month++;
                data.weak = 1;
                NextMonth();
            }
        } else {
            data.weak += 1;
            _NextWeak();
        }

        // The panel is shown after the handler so it receives the list the handler just rebuilt,
        // and Util.Save is called once the turn's changes are in data.
        ShowWeekPanel();

        Util.Save();

    }


    /// <summary>
    /// 死亡num数人口
    /// </summary>
    /// <param name="num"></param>
    public static void DeadGuy(int num) {
        // Caps the loss at the current population so it cannot go below zero: population 30 with
        // num 50 removes 30.
        if (GameManager.data.attribute.population < num)
            num = GameManager.data.attribute.population;

        GameManager.data.attribute.population -= num;

        string desStr2 = "部落人数↓：" + num;
    }

    /// <summary>
    /// 增加num数人口
    /// </summary>
    /// <param name="num"></param>
    public static void AddGuy(int num) {
        // Adds without any cap and posts the change to the main page window under the current
        // reporter hero, so currentReporterHero must be set.
        GameManager.data.attribute.population += num;

        string desStr2 = "部落人数↑：" + num;

        MainPageMsgWindow.Instance.Add(Util.GetMsgData(desStr2, GameManager.data.currentReporterHero.id));
    }

    public static void UseFood(int food) {
        // Spends at most what is stored: food 200 with a request of 500 spends 200, and the posted
        // message reports 200, not 500.
        if (data.attribute.food < food)
            food = data.attribute.food;

        data.attribute.food -= food;

        string desStr2 = string.Format("本月消耗食物:{0}", food);
        MainPageMsgWindow.Instance.Add(Util.GetMsgData(desStr2, GameManager.data.currentReporterHero.id));
    }

    public static void UseMeat(int meat) {
        // Same clamp as UseFood: meat does not drop below zero here, and the message shows the
        // amount actually removed.
        if (data.attribute.meat < meat)
            meat = data.attribute.meat;

        data.attribute.meat -= meat;

        string desStr2 = string.Format("本月消耗肉：{0}", meat);
        MainPageMsgWindow.Instance.Add(Util.GetMsgData(desStr2, GameManager.data.currentReporterHero.id));
    }



    /// <summary>
    /// Applies a RewardData delta to the tribe's attributes, adds any named enemy, hero or skill
    /// from ConfigData, then reports the change in a pop from the current reporter hero and saves.
    /// Each call shows its own pop and saves, so the building actions, which call it twice per use,
    /// produce two pops.
    /// </summary>
    public static void SetReward(RewardData d) {

        // Deltas are added first and clamped afterwards, so a large negative delta just leaves the
        // value at zero.
        data.attribute.food += d.food;
        data.attribute.fruit += d.fruit;
        data.attribute.meat += d.meat;
        data.attribute.population += d.people;
        data.attribute.health += d.health;
        data.attribute.police += d.police;

        data.attribute.luck += d.luck;

        data.attribute.XingDongLi += d.xdl;

        data.attribute.hireCard += d.hireCard;

        // Food, fruit, meat, population, health and police are floored at 0; health, police and
        // luck are capped at 100. Luck, action points and hire cards are not floored here.
        // Example: health 95 plus a delta of 10 becomes 100.
        if (data.attribute.food < 0)
            data.attribute.food = 0;
        if (data.attribute.fruit < 0)
            data.attribute.fruit = 0;
        if (data.attribute.meat < 0)
            data.attribute.meat = 0;
        if (data.attribute.population < 0)
            data.attribute.population = 0;
        if (data.attribute.health < 0)
            data.attribute.health = 0;
        if (data.attribute.police < 0)
            data.attribute.police = 0;
        if (data.attribute.health > 100)
            data.attribute.health =100;
        if (data.attribute.police > 100)
            data.attribute.police = 100;
        if(data.attribute.luck >100)
            data.attribute.luck = 100;

        // A non-empty id appends the ConfigData object to the matching list with no duplicate
        // check, so the same id can be added more than once.
        if (!string.IsNullOrEmpty(d.enemy)) {
            EnemyData _enemy = ConfigData.GetEnemy(d.enemy);
            data.enemies.Add(_enemy);
        }
        if (!string.IsNullOrEmpty(d.hero)) {
            HeroData _hero = ConfigData.GetHero(d.hero);
            data.heros.Add(_hero);
        }
        if (!string.IsNullOrEmpty(d.skill)) {
            SkillData _skill = ConfigData.GetSkill(d.skill);
            data.skills.Add(_skill);
        }


        string desStr1 = "部落信息变化:\n";
        string desStr2 = "";

        // The summary lists the requested deltas, not the clamped result: with 200 food, a food
        // delta of -500 leaves 0 food but reports -500. Zero fields are left out.
        if (d.people != 0)
            desStr2 += "人口：" + d.people + "\n";
        if (d.food != 0)
            desStr2 += "食物：" + d.food + "\n";
        if (d.fruit != 0)
            desStr2 += "金币：" + d.fruit + "\n";
        if (d.meat != 0)
            desStr2 += "肉：" + d.meat + "\n";

        if (d.police != 0)
            desStr2 += "治安：" + d.police + "\n";
        if (d.health != 0)
            desStr2 += "健康：" + d.health + "\n";

        if (d.luck != 0)
            desStr2 += "运气：" + d.luck + "\n";

        if (d.xdl != 0)
            desStr2 += "行动力：" + d.xdl + "\n";
        if (d.hireCard != 0)
            desStr2 += "部落令牌：" + d.hireCard + "\n";

        // A gained hero also opens the hero-and-skill panel with the hero's icon, name and star
        // and its first skill, each value looked up again from ConfigData.
        if (d.hero != null) {
            desStr2 += "将领：" + ConfigData.GetHero(d.hero).Name + "\n";

            UIManager.ShowHeroAndSkillPanel(Const.heroIconFloderPath + ConfigData.GetHero(d.hero).id, ConfigData.GetHero(d.hero).Name, ConfigData.GetHero(d.hero).Star,
                Const.skillIconFlolderPath + ConfigData.GetHero(d.hero).skill_1.id, ConfigData.GetHero(d.hero).skill_1.Name, ConfigData.GetHero(d.hero).skill_1.introduction);
        }
        // A gained skill opens the same panel with the skill's picture in both icon slots and a
        // fixed star value of 5.
        if (d.skill != null) {
            desStr2 += "宝物：" + ConfigData.GetSkill(d.skill).Name + "\n";

            UIManager.ShowHeroAndSkillPanel(Const.skillIconFlolderPath + ConfigData.GetSkill(d.skill).picId, ConfigData.GetSkill(d.skill).Name, 5,
    Const.skillIconFlolderPath + ConfigData.GetSkill(d.skill).picId, ConfigData.GetSkill(d.skill).Name, ConfigData.GetSkill(d.skill).introduction);
        }
        // An empty summary is replaced by a no-change text, so the pop has content in every case.
        if (desStr2 == "")
            desStr2 = "没有变化";

        desStr2 = desStr1 + desStr2;

        // The info window is redrawn from the clamped attributes before the pop appears.
        InfoWindow.Instance.Refresh(data.attribute);

        // The pop speaks as the current reporter hero, whose Name and id must be available.
        UIManager.ShowPop(new PopData(true, GameManager.data.currentReporterHero.Name, desStr2, GameManager.data.currentReporterHero.id,
            PopType.hero, null, "好的吧", "不了", null));

        // Saved at the end of every call, so each of the two rewards in a building action is
        // stored as soon as it is applied.
        Util.Save();
    }





    /// <summary>
    /// 下个月
    /// </summary>
    private static void NextMonth() {

        // _NextWeak goes first because it replaces wd with a new list; every monthly entry below
        // is appended to that new list and would be dropped if the order were reversed.
        _NextWeak();

        // Hero upkeep: the sum of all heroes' hp is spent as food and a fifth of it as meat.
        // Example: heroes with hp 100, 120 and 80 cost 300 food and 60 meat, each clamped by
        // UseFood and UseMeat.
        int heroUseFood = 0;
        foreach (var item in GameManager.data.heros) {
            heroUseFood += item.hp;
        }

        UseFood(heroUseFood);
        UseMeat(heroUseFood / 5);

        // One hire card per month, added directly without a message.
        GameManager.data.attribute.hireCard += 1;

        // Feeding the population. When food falls short, deaths are (1.5 - health/100) times the
        // shortage, truncated, and then all remaining food is spent. Example: 1000 people, 600
        // food and health 50 give a shortage of 400, a factor of 1.0 and 400 deaths. Otherwise
        // food equal to the population is spent.
        if (data.attribute.food < data.attribute.population) {
            int _cuo = data.attribute.population - data.attribute.food;
            float _df = data.attribute.health;
            DeadGuy((int)((1.5f - (_df) / 100) * _cuo));

            UseFood(data.attribute.food);
        } else {
            UseFood(data.attribute.population);
        }


        // A meat shortage costs shortage/population*10 health, truncated, and only a tenth of the
        // population in meat is spent. Example: 1000 people with 400 meat lose 6 health and spend
        // 100 meat. The branch needs population above meat, so the divisor is positive whenever
        // meat is not negative.
        if (data.attribute.meat < data.attribute.population) {
            float _cuo = (data.attribute.population - data.attribute.meat);
            float _df = data.attribute.population;
            int healthLoss = (int)((_cuo / _df) * 10);
            data.attribute.health -= healthLoss;
            if (data.attribute.health < 0)
                data.attribute.health = 0;

            UseMeat(data.attribute.population / 10);

        } else {
            // With enough meat, health rises by 2 to 5 (the integer Range excludes its upper
            // bound), capped at 100, and meat equal to the population is spent.
            data.attribute.health += UnityEngine.Random.Range(2, 6);

            if (data.attribute.health > 100)
                data.attribute.health = 100;
            UseMeat(data.attribute.population);
        }


        string desStr = string.Format("这周收益：\n") +
                        string.Format("·粮食↑：{0}\n", data.attribute.food_income) +
                        string.Format("·金币↑：{0}\n", data.attribute.fruit_income) +
                        string.Format("·肉↑：{0}\n", data.attribute.meat_income);



        string guanxi = "";

        // Each known tribe's relationship moves by its disposition and is clamped to 0..100; 95
        // with disposition 8 becomes 100. The report text shows the disposition, not the clamped
        // change.
        foreach (var item in GameManager.data.enemies) {
            item.relationshipValue += item.disposition;
            if (item.relationshipValue > 100)
                item.relationshipValue = 100;

            if (item.relationshipValue < 0)
                item.relationshipValue = 0;

            if (item.disposition > 0)
                guanxi += item.Name + "关系+" + item.disposition + "\n";
            else if (item.disposition < 0)
                guanxi += item.Name + "关系" + item.disposition + "\n";
            else
                guanxi += item.Name + "关系没有发生变化\n";
        }

        // The diplomacy summary is read-only with empty attribute sets, so it only informs.
        WeekListData weekGuanxi = new WeekListData {
            id = GameManager.data.currentReporterHero.id,
            content = "外交情报如下:\n" + guanxi,
            okStr = "知道了",
            type = weekType.tribe,
            reward = new AttributeData(),
            badReward = new AttributeData(),
            isReadOnly = true
        };

        wd.Add(weekGuanxi);



        // Sorting by relationship: below 60 and not conquered counts as hostile, above 90 and not
        // conquered as friendly, and every conquered tribe goes to the tribute list whatever its
        // value. Tribes from 60 to 90 get no monthly event.
        List<EnemyData> friends = new List<EnemyData>();
        List<EnemyData> Unfriends = new List<EnemyData>();

        List<EnemyData> visitedEnemy = new List<EnemyData>();
        foreach (var item in GameManager.data.enemies) {
            if (item.relationshipValue < 60 && !item.isOvercomed)
                Unfriends.Add(item);
            if (item.relationshipValue > 90 && !item.isOvercomed)
                friends.Add(item);
            if (item.isOvercomed)
                visitedEnemy.Add(item);
        }

        // Raids by hostile tribes. Below 20, a raid happens on 90 of 100 rolls; from 20 to 39 the
        // chance is 90 minus the relationship, so 30 gives 60 of 100. Tribes from 40 to 59 never
        // raid. Losses are stored as negative values in the entry's reward.
        foreach (var item in Unfriends) {
            if (item.relationshipValue < 20) {
                if (UnityEngine.Random.Range(0, 100) < 90) {
                    
                    int co = 0;
                    int cf = 0;
                    int cm = 0;
                    int cx = 0;

                    // Population loss is 200*lv plus a random offset in [-200*lv, 200*lv), so 0 to
                    // 400*lv-1; lv 2 gives 0 to 799. It is not limited by the current population.
                    cx = 200 * item.lv + UnityEngine.Random.Range(-item.lv * 200, item.lv * 200);

                    // Small stocks lose a half or a third (Range(2, 4) yields 2 or 3); larger
                    // stocks lose a level-based amount, so lv 2 with 5000 food loses 500 to 1499
                    // food.
                    if (data.attribute.food < 1000)
                        co = data.attribute.food / UnityEngine.Random.Range(2, 4);
                    else
                        co = 500 * item.lv + UnityEngine.Random.Range(-500, 500);

                    if (data.attribute.meat < 250)
                        cm = data.attribute.meat / UnityEngine.Random.Range(2, 4);
                    else
                        cm = 200 * item.lv + UnityEngine.Random.Range(-200, 200);

                    if (data.attribute.fruit < 100)
                        cf = data.attribute.fruit / UnityEngine.Random.Range(2, 4);
                    else
                        cf = 100 * item.lv + UnityEngine.Random.Range(-100, 100);
                    

                    WeekListData weekmsg = new WeekListData {
                        id = item.id,
                        content = item.Name + "乘部落不注意，掠夺走了一定的资源！并杀害了一些居民！",
                        okStr = "知道了",
                        type = weekType.firend,
                        reward = new AttributeData { fruit = -cf,meat = -cm,food =-co,population = -cx},
                        badReward = new AttributeData(),
                        isReadOnly =true,
                    };
                    wd.Add(weekmsg);
                }

                // Skips the second band for this tribe; the two bands do not overlap, so each
                // hostile tribe rolls at most one raid.
                continue;
            }


            // The milder band divides small stocks by 3 or 4 and uses smaller per-level amounts: 0
            // to 300*lv-1 people, and food, meat and fruit around 400*lv, 150*lv and 50*lv with a
            // random offset.
            if (item.relationshipValue >= 20 && item.relationshipValue < 40) {
                if (UnityEngine.Random.Range(0, 100) < 90 - item.relationshipValue) {
                   
                    int co = 0;
                    int cf = 0;
                    int cm = 0;
                    int cx = 0;

                    cx = 150 *item.lv + UnityEngine.Random.Range(-item.lv * 150, item.lv *150);

                    if (data.attribute.food < 1000)
                        co = data.attribute.food / UnityEngine.Random.Range(3, 5);
                    else
                        co = 400 * item.lv + UnityEngine.Random.Range(-400, 400);

                    if (data.attribute.meat < 250)
                        cm = data.attribute.meat / UnityEngine.Random.Range(3, 5);
                    else
                        cm = 150 * item.lv + UnityEngine.Random.Range(-150, 150);

                    if (data.attribute.fruit < 100)
                        cf = data.attribute.fruit / UnityEngine.Random.Range(3, 5);
                    else
                        cf = 50 * item.lv + UnityEngine.Random.Range(-50, 50);

                  

                    WeekListData weekmsg = new WeekListData {
                        id = item.id,
                        content = item.Name + "乘部队不注意，掠夺走了一定的资源！并杀害了一些居民！",
                        okStr = "知道了",
                        type = weekType.firend,
                        reward = new AttributeData { fruit = -cf,meat = -cm,food =-co,population =-cx },
                        badReward = new AttributeData(),
                        isReadOnly = true,
                    };
                    wd.Add(weekmsg);
                }
            }
        }


        // Friends above 95 gift 500*lv food and 200*(lv-1) meat, so a level 1 friend sends no
        // meat. The roll compares Range(0, 100) with 2 * 100, which every result passes, so each
        // such friend gifts every month; friends from 91 to 95 send nothing.
        foreach (var item in friends) {
            if (item.relationshipValue > 95 && UnityEngine.Random.Range(0, 100) < 2 * 100) {
              
                WeekListData weekmsg = new WeekListData {
                    id = item.id,
                    content = item.Name + "来维护友谊，赠送来一些资源！",
                    okStr = "知道了",
                    type = weekType.firend,
                    reward = new AttributeData { food = 500 * item.lv, meat = 200 * (item.lv - 1) },
                    badReward = new AttributeData(),
                    isReadOnly = true,
                };
                wd.Add(weekmsg);
            }
        }


        string cb = "";
        int totalFood = 0;
        int totalFruit = 0;
        int totalMeat = 0;
        int totalHireCard = 0;
        // Tribute per conquered tribe: 300 * lv food, 200 * lv meat, 120 * lv gold and lv / 2
        // tokens, rounded down. For example, lv 3 pays 900 food, 600 meat, 360 gold and 1 token.
        foreach (var item in visitedEnemy) {
            int food = item.lv * 300;
            totalFood += food;

            int meat = item.lv * 200;
            totalMeat += meat;

            int fruit = item.lv * 120;
            totalFruit += fruit;

            // Truncation gives no token at levels 0 and 1 and 2 tokens at lv 5.
            int hireCard = (int)(item.lv / 2.0f);
            totalHireCard += hireCard;

            cb += string.Format("【{0}】部落令牌*{1}、金币*{2}、肉*{3}、粮食*{4}", item.Name, hireCard, fruit, meat, food);

            // A conquered tribe below 60 breaks away with a chance of 40 plus its relationship out
            // of 100, so 30 gives 70. Its tribute for this month is already counted above;
            // clearing isOvercomed moves it out of the tribute list from next month on.
            if (item.relationshipValue < 60) {
                if (UnityEngine.Random.Range(0, 100) < 40 + item.relationshipValue) {
                    item.isOvercomed = false;

                    WeekListData weekmsg = new WeekListData {
                        id = item.id,
                        content = item.Name + "不满对我们部落对依赖，反抗独立了",
                        okStr = "知道了",
                        type = weekType.firend,
                        reward = new AttributeData(),
                        badReward = new AttributeData(),
                        isReadOnly = true,
                    };
                    wd.Add(weekmsg);
                }
            }
        }

        // cb is non-empty only when at least one conquered tribe exists, so the array has an
        // element; the combined entry takes the last conquered tribe's id and carries the summed
        // tribute as its reward.
        if (cb != "") {
            var _e = visitedEnemy.ToArray();
            WeekListData weekmsg = new WeekListData {
                id = _e[_e.Length - 1].id,
                content = "已征服部落进贡如下+\n" + cb,
                okStr = "知道了",
                type = weekType.firend,
                reward = new AttributeData {
                    fruit = totalFruit,
                    meat = totalMeat,
                    food = totalFood,
                    hireCard = totalHireCard,
                },
                badReward = new AttributeData(),
                isReadOnly = true,
            };
            wd.Add(weekmsg);
        }




    }

    /// <summary>
    /// 下一年
    /// </summary>
    private static void NextYear() {
        // Runs the weekly step first, which also resets wd, so the boss entry added below
        // survives.
        _NextWeak();

        // Each boss below level 10 has every hero's hp set back to the hp of the ConfigData.eHeros
        // entry with the same id; with no match the hp is kept, with several the last wins. The
        // restored bosses' names are joined with a trailing separator, and the entry is added
        // whenever the boss list is non-empty, even if every boss is level 10.
        if (GameManager.data.boss != null) {
            if (GameManager.data.boss.Count > 0) {
                string _bos = "";
                foreach (var item in GameManager.data.boss) {
                    if (item.lv != 10) {
                        foreach (var i in item.heros) {
                            int _hp = i.data.hp;
                            foreach (var k in ConfigData.eHeros) {
                                if (k.id == i.data.id)
                                    _hp = k.hp;
                            }
                            i.data.hp = _hp;
                        }

                        _bos += item.Name + "、";

                    }

                }

                WeekListData weekmsg = new WeekListData {
                    content = "大多神兽经过寒冬的蛰伏，随着春的到来已苏醒~~\n" + _bos,
                    type = weekType.tribe,
                    isReadOnly = true,
                    reward = new AttributeData(),
                    badReward = new AttributeData()
                };
                wd.Add(weekmsg);
            }
        }

    }

    /// <summary>
    /// Weekly core shared by all three turn handlers: resets weekly flags, refills action points,
    /// applies population change, drift and income, starts a new wd, checks for game over, posts
    /// news and story panels, then rolls health, order and other events into wd. Callers add their
    /// own entries only after it returns.
    /// </summary>
    private static void _NextWeak() {

        // Clearing these flags makes each tribe available for interaction again this week.
        foreach (var item in GameManager.data.enemies) {
            item.isInteracted = false;
        }

        // Clearing isDoFunc re-enables the once-per-week building actions B_tt through B_yang.
        foreach (var item in GameManager.data.buildings) {
            item.isDoFunc = false;
        }
        foreach (var item in GameManager.data.heros) {
            item.isSearched = false;
            item.trained = false;

            // Each hero becomes available to talk to again on 20 of 100 rolls; otherwise talked
            // stays set.
            if (UnityEngine.Random.Range(0, 100) < 20) {
                item.talked = false;
            } else {
                item.talked = true;
            }
        }

        // Action points are reset to the maximum, not added, so any left over are lost.
        GameManager.data.attribute.XingDongLi = GameManager.data.attribute.XingDongLiMax;

        //计算人口增减
        float _heal = GameManager.data.attribute.health;
        // Health and population are read here, before this turn's drift, and _heal also picks the
        // health-event branch further down.
        float _pop = GameManager.data.attribute.population;
        float _pinc = 0;

        // At health 60 or below the change is -(60 - health) * population / 600, so health 30 and
        // 1200 people give -60. Above 60 it is 3 * health * population / 10000, so health 80 and
        // 5000 people give 120.
        if (_heal <= 60) { //健康下降
            _pinc = -(60 - _heal) * _pop / 600;
        } else {
            _pinc = 3 * _heal * _pop / 10000;
            // Growth above 10000 is replaced by 9000 to 10999, and above one million people by 500
            // to 1999 whatever the formula gave.
            if (_pinc > 10000)
                _pinc = UnityEngine.Random.Range(9000, 11000);

            if (GameManager.data.attribute.population > 1000000)
                _pinc = UnityEngine.Random.Range(500, 2000);
        }

        // The cast truncates toward zero, so -60.5 becomes -60 and any change strictly between -1
        // and 1 becomes 0.
        GameManager.data.attribute.population_income = (int)_pinc;


        // Weekly drift: luck falls by 0 to 2, police and health by 0 or 1, each floored at 0.
        GameManager.data.attribute.luck -= UnityEngine.Random.Range(0, 3);
        if (GameManager.data.attribute.luck < 0)
            GameManager.data.attribute.luck = 0;

        GameManager.data.attribute.police -= UnityEngine.Random.Range(0, 2);
        if (GameManager.data.attribute.police < 0)
            GameManager.data.attribute.police = 0;

        GameManager.data.attribute.health -= UnityEngine.Random.Range(0, 2);
        if (GameManager.data.attribute.health < 0)
            GameManager.data.attribute.health = 0;

        // Incomes are added without clamping, including a negative population change; the check
        // below catches a population at or below zero.
        GameManager.data.attribute.population += GameManager.data.attribute.population_income;
        GameManager.data.attribute.food += GameManager.data.attribute.food_income;
        GameManager.data.attribute.fruit += GameManager.data.attribute.fruit_income;
        GameManager.data.attribute.meat += GameManager.data.attribute.meat_income;

        string desStr = string.Format("这周收益：\n") +
                        string.Format("·粮食↑：{0}\n", data.attribute.food_income) +
                        string.Format("·金币↑：{0}\n", data.attribute.fruit_income) +
                        string.Format("·肉↑：{0}\n", data.attribute.meat_income);

        // wd is replaced here, so anything added to it earlier in the turn is dropped.
        wd = new List<WeekListData>();

        // At zero or fewer people the game-over pop is shown and the rest of the step is skipped,
        // leaving wd empty for ShowWeekPanel's default entry.
        if (GameManager.data.attribute.population <= 0) {
            GameOver();
            return;
        }

        // Posts the income summary to the main page under the current reporter hero.
        MainPageMsgWindow.Instance.Add(Util.GetMsgData(desStr, GameManager.data.currentReporterHero.id));



        // A story configured for this exact year, month and week opens the story panel; it is
        // looked up twice, once to test and once to show.
        if (ConfigData.GetStory(GameManager.data.year, GameManager.data.month, GameManager.data.weak) != null) {
            UIManager.ShowPanel(PanelType.storyPanel, ConfigData.GetStory(GameManager.data.year, GameManager.data.month, GameManager.data.weak));
        }

        // Milestones fire once: each flag is set when its story is shown. Passing 500 people
        // also enables the build button.
        if (!GameManager.data.storySave.r500 && GameManager.data.attribute.population > 500) {
            GameManager.data.storySave.r500 = true;
            GameManager.data.btns.build = true;
            MainPage.Instance.RefreshButton();
            UIManager.ShowPanel(PanelType.storyPanel, ConfigData.GetStory("500r"));
        }
        // Needs both the nt and ji flags; unlike the population milestones, its flag is set after
        // the panel is opened.
        if (GameManager.data.storySave.nt && GameManager.data.storySave.ji && !GameManager.data.storySave.ntji) {
            UIManager.ShowPanel(PanelType.storyPanel, ConfigData.GetStory("ntji"));
            GameManager.data.storySave.ntji = true;
        }
        if (!GameManager.data.storySave.r1000 && GameManager.data.attribute.population > 1000) {
            GameManager.data.storySave.r1000 = true;
            UIManager.ShowPanel(PanelType.storyPanel, ConfigData.GetStory("1000r"));
        }



   


        // Luck and police are read after the drift, while the health branch below still uses _heal
        // from before it.
        int luck = GameManager.data.attribute.luck;
        int police = GameManager.data.attribute.police;

        // In the first two months of year 1, more than 100000 fruit, 100000 meat, 1000000 food or
        // 100000 people adds one read-only notice entry; no attribute changes.
        if (GameManager.data.year == 1 && GameManager.data.month < 3) {
            bool k = false;
            if (GameManager.data.attribute.fruit > 100000)
                k = true;
            if (GameManager.data.attribute.meat > 100000)
                k = true;
            if (GameManager.data.attribute.food > 1000000)
                k = true;
            if (GameManager.data.attribute.population > 100000)
                k = true;

            if (k) {
                WeekListData qtrue = new WeekListData {
                    content = "您的这个安装包有巨大的可能是不正常版本，请在正确的渠道下载，避免影响游戏体验和您的设备安全~~",
                    type = weekType.tribe,
                    isReadOnly = true,
                    reward = new AttributeData(),
                    badReward = new AttributeData()
                };
                wd.Add(qtrue);
            }
        }



      // The population change entry is added on every turn that gets this far, so wd is not empty
      // from here on.
      WeekListData bb = new WeekListData {
            content = string.Format("本周人口变动:{0}\n", GameManager.data.attribute.population_income),
            type = weekType.tribe,
            isReadOnly = true,
            reward = new AttributeData(),
            badReward = new AttributeData()
        };
        wd.Add(bb);

        // Population caps. Above ten million the entry removes the excess plus 4,000,000 to
        // 4,999,999; above 1.5 million the excess plus 300,000 to 499,999, so 1,600,000 people
        // lose 400,000 to 599,999. Above one million a 70 in 100 roll removes 2,000 to 59,999. All
        // are stored as negative population in the entry's reward.
        if (GameManager.data.attribute.population > 10 * 1000 * 1000) {
            int _j = GameManager.data.attribute.population - 10 * 1000 * 1000 + UnityEngine.Random.Range(4000000, 5000000);
            WeekListData el = new WeekListData {
                content = "部落实行超级计划生育:生育率下降，以及制定一系列人口政策。总人口下降" + Util.GetNum(_j) + "人\n",
                type = weekType.tribe,
                isReadOnly = true,
                reward = new AttributeData() { population = -_j },
                badReward = new AttributeData()
            };
            wd.Add(el);
        } else if (GameManager.data.attribute.population > 1500 * 1000) {
            int _j = GameManager.data.attribute.population - 1500 * 1000 + UnityEngine.Random.Range(300000, 500000);
            WeekListData el = new WeekListData {
                content = "部落实行超级计划生育:生育率下降，总人口下降" + Util.GetNum(_j) + "人\n",
                type = weekType.tribe,
                isReadOnly = true,
                reward = new AttributeData() { population = -_j },
                badReward = new AttributeData()
            };
            wd.Add(el);
        } else if (GameManager.data.attribute.population > 1000 * 1000) {
            if (UnityEngine.Random.Range(0, 100) < 70) {

                int _len = UnityEngine.Random.Range(2000, 60000);

                WeekListData el = new WeekListData {
                    content = "部落实行计划生育:生育率下降，总人口下降" + Util.GetNum(_len) + "人\n",
                    type = weekType.tribe,
                    isReadOnly = true,
                    reward = new AttributeData() { population = -_len },
                    badReward = new AttributeData()
                };
                wd.Add(el);

            }
        }
        // At health 60 or below a warning is added and luck picks one branch: above 85 a healer,
        // below 60 a plague, otherwise a paid remedy offer.
        if (_heal <= 60) {
            WeekListData b = new WeekListData {
                content = "!!!!健康预警!!!!!\n健康低于60会让人口呈现负增长",
                type = weekType.tribe,
                isReadOnly = true,
                reward = new AttributeData(),
                badReward = new AttributeData()
            };
            wd.Add(b);

           


            if (luck > 85) {
                //仙人下凡治疗
                int _c = 30;
                // The healer comes on 30 of 100 rolls and brings 2 to 7 health.
                if (UnityEngine.Random.Range(0, 100) < _c) {
                    WeekListData b1 = new WeekListData {
                        content = "今日有位仙人路过部落.在部落中无偿为居民医治",
                        type = weekType.tribe,
                        isReadOnly = true,
                        reward = new AttributeData() { health = UnityEngine.Random.Range(2, 8) },
                    };
                    wd.Add(b1);
                }

            } else if (luck < 60) {
                //疾病
                int _c = 70 - luck;
                // Plague chance is 70 minus luck out of 100, so luck 40 gives 30; the toll is 0 to
                // 199 people under 1000 population, otherwise a sixth.
                if (UnityEngine.Random.Range(0, 100) < _c) {
                    int _c1 = 0;
                    if (GameManager.data.attribute.population < 1000)
                        _c1 = UnityEngine.Random.Range(0, 200);
                    else
                        _c1 = GameManager.data.attribute.population / 6;

                    WeekListData d = new WeekListData {
                        content = "瘟疫在部落中爆发.越来越多居民纷纷病倒",
                        type = weekType.tribe,
                        isReadOnly = true,
                        reward = new AttributeData() { population = -_c1 },
                        badReward = new AttributeData()
                    };
                    wd.Add(d);
                }
            } else {

                // For luck 60 to 85 the offer chance is luck minus 40, from 20 to 45 out of 100.
                int _c = -40 + luck;
                if (UnityEngine.Random.Range(0, 100) < _c) {
                    //祭祀治瘟疫
                    int _m = 1000;

                    // The price stays 1000 unless fruit exceeds 10000, then it is a tenth of
                    // fruit; fruit 25000 costs 2500, while fruit 8000 still costs 1000.
                    if (GameManager.data.attribute.fruit < 1000)
                        _m = 1000;
                    if (GameManager.data.attribute.fruit > 10000)
                        _m = GameManager.data.attribute.fruit / 10;

                    // A choice entry: not read-only, with texts for both answers and two attribute
                    // sets. The population and health penalties are fixed now from current values,
                    // not when the player answers.
                    WeekListData e = new WeekListData {
                        content = string.Format("民间瘟疫肆虐.民众想要邀请高明法师来为部落治病消灾.是否愿意？(花费{0}金币)", _m),
                        type = weekType.tribe,
                        okStr = "医术高明的法师暂时削弱了这场瘟疫.民众十分感激",
                        cancelStr = "瘟疫继续蔓延.情况越发糟糕",
                        reward = new AttributeData() {
                            health = UnityEngine.Random.Range(10, 20),
                            fruit = -_m,
                        },
                        badReward = new AttributeData() {
                            population = -GameManager.data.attribute.population / 10,
                            health = UnityEngine.Random.Range(-15, -5),

                        }
                    };
                    wd.Add(e);
                }


            }
        } else if (_heal > 90) {

            // Above 90 health: with luck over 80 and under one million people, a birth wave of
            // 2000 to 4999 people comes with chance luck minus 60, 21 to 40 out of 100; with luck
            // under 60 a sickness takes a fiftieth of the population with chance 70 minus luck.
            // Luck 60 to 80 adds nothing.
            if (luck > 80) {

                if (GameManager.data.attribute.population < 1000000) {
                    int _c = -60 + luck;
                    if (UnityEngine.Random.Range(0, 100) < _c) {
                        //生育
                        WeekListData c = new WeekListData {
                            content = "最近部落人们身体健康.性致勃勃.迎来了一波生育浪潮",
                            type = weekType.tribe,
                            isReadOnly = true,
                            reward = new AttributeData() { population = UnityEngine.Random.Range(2000, 5000) },
                            badReward = new AttributeData()
                        };
                        wd.Add(c);
                    }
                }



            } else if (luck < 60) {
                //疾病
                int _c = 70 - luck;
                if (UnityEngine.Random.Range(0, 100) < _c) {
                    WeekListData d = new WeekListData {
                        content = "似乎瘟疫在部落中蔓延开来.许多居民纷纷病倒",
                        type = weekType.tribe,
                        isReadOnly = true,
                        reward = new AttributeData() { population = -GameManager.data.attribute.population / 50 },
                        badReward = new AttributeData()
                    };
                    wd.Add(d);
                }
            }

        } else if (UnityEngine.Random.Range(1, 100) < 30 && GameManager.data.storySave.tt3) {
            //巫婆
            if (UnityEngine.Random.Range(1, 100) < 50) {
                // Reached for health 61 to 90 only when tt3 is set and Range(1, 100), which yields
                // 1 to 99, came below 30 on 29 of 99 values; the next roll splits 49 to 50 between
                // the witch and the locust offer.
                int _m = 1000;

                if (GameManager.data.attribute.fruit < 1000)
                    _m = 1000;
                if (GameManager.data.attribute.fruit > 10000)
                    _m = GameManager.data.attribute.fruit / 10;

                // Declining the witch costs 6 to 15 luck and police and a thirtieth of the
                // population, computed now.
                WeekListData wz = new WeekListData {
                    content = string.Format("巫婆降临.在部落广施妖术.霍乱人心.扰乱不得安宁.是否驱赶？(花费{0}金币)", _m),
                    type = weekType.tribe,
                    okStr = "派出一群人前去治理.及时制止了这种行为",
                    cancelStr = "巫婆继续肆意妄为.风气愈下",
                    reward = new AttributeData() {
                        fruit = -_m,
                    },
                    badReward = new AttributeData() {
                        luck = UnityEngine.Random.Range(-15, -5),
                        police = UnityEngine.Random.Range(-15, -5),
                        population = -GameManager.data.attribute.population / 30
                    }
                };
                wd.Add(wz);
            } else {
                //蝗虫
                int _m = 1000;

                if (GameManager.data.attribute.fruit < 1000)
                    _m = 1000;
                if (GameManager.data.attribute.fruit > 10000)
                    _m = GameManager.data.attribute.fruit / 10;

                // Declining the locust offer costs 2 to 10 police and a seventh of current food.
                WeekListData wz = new WeekListData {
                    content = string.Format("最近蝗虫疯狂繁殖.庄稼大面积减产.民众想要其他部落交换一些蝗虫天敌来治理.是否愿意？(花费{0}金币)", _m),
                    type = weekType.tribe,
                    okStr = "天敌十分有效.短短时间消灭的大部分蝗虫",
                    cancelStr = "蝗虫继续疯狂地袭卷庄稼",
                    reward = new AttributeData() {
                        fruit = -_m,
                    },
                    badReward = new AttributeData() {
                        police = UnityEngine.Random.Range(-10, -1),
                        food = -GameManager.data.attribute.food / 7
                    }
                };
                wd.Add(wz);
            }

        }





        // Order events use the police read after the drift. Below 60 a warning is always added,
        // then luck picks one branch.
        if (police < 60) {
            WeekListData f = new WeekListData {
                content = "!!!!治安预警!!!!!\n治安低于60容易发生暴动",
                type = weekType.tribe,
                isReadOnly = true,
                reward = new AttributeData(),
                badReward = new AttributeData()
            };
            wd.Add(f);

            if (luck > 80) {
                //正义组织
                int _c = -40 + luck;
                // With luck above 80 the chance is luck minus 40, 41 to 60 out of 100, for a free
                // police gain of 5 to 14.
                if (UnityEngine.Random.Range(0, 100) < _c) {
                    int _m = 1000;

                    if (GameManager.data.attribute.fruit < 1000)
                        _m = 1000;
                    if (GameManager.data.attribute.fruit > 10000)
                        _m = GameManager.data.attribute.fruit / 10;

                    WeekListData g = new WeekListData {
                        content = "民间有部分正义组织自发制止一些有害部落和谐的行为",
                        type = weekType.tribe,
                        reward = new AttributeData() {
                            police = UnityEngine.Random.Range(5, 15),
                        },
                        badReward = new AttributeData()
                    };
                    wd.Add(g);
                }

            } else if (luck < 60) {
                //混乱
                int _c = 70 - luck;
                // Riot chance is 70 minus luck; the toll is 50 to 199 people below 1000
                // population, otherwise an eighth, plus 2 or 3 police.
                if (UnityEngine.Random.Range(0, 100) < _c) {

                    int _c1 = 0;
                    if (GameManager.data.attribute.population < 1000)
                        _c1 = UnityEngine.Random.Range(50, 200);
                    else
                        _c1 = GameManager.data.attribute.population / 8;

                    WeekListData g = new WeekListData {
                        content = "部落中发生了暴动，许多居民因此丧生",
                        type = weekType.tribe,
                        isReadOnly = true,
                        reward = new AttributeData() {
                            population = -_c1,
                            police = UnityEngine.Random.Range(-3, -1),
                        },
                        badReward = new AttributeData()
                    };
                    wd.Add(g);
                }

            } else {
                // For luck 60 to 80 the chance 70 minus luck falls from 10 out of 100 at luck 60
                // to none from 70 upward, since Range(0, 100) is never below 0.
                int _c = 70 - luck;
                if (UnityEngine.Random.Range(0, 100) < _c) {
                    int _m = 1000;

                    if (GameManager.data.attribute.fruit < 1000)
                        _m = 1000;
                    if (GameManager.data.attribute.fruit > 10000)
                        _m = GameManager.data.attribute.fruit / 10;
                    WeekListData g = new WeekListData {
                        content = string.Format("部落中有一批无所事事的街溜子经常到处闹事.是否派人去治理？(花费{0}金币)", _m),
                        type = weekType.tribe,
                        okStr = "整治了一些闹事群体，部落恢复了些许和谐",
                        cancelStr = "坐视不管放纵了街溜子的嚣张,许多地方发生冲突",
                        reward = new AttributeData() {
                            police = UnityEngine.Random.Range(10, 20),
                            fruit = -_m,
                        },
                        badReward = new AttributeData() {
                            police = UnityEngine.Random.Range(-15, -5),
                            population = -GameManager.data.attribute.population / 10,
                        }
                    };
                    wd.Add(g);
                }

            }
        } else if (police > 90) {
            // Police above 90: luck above 80 adds nothing, luck below 60 risks a feud costing 6 to
            // 10 police and health, and luck from 60 to 80 has a 20 in 100 chance of one of two
            // begging offers.
            if (luck > 80) {

            } else if (luck < 60) {
                int _c = 70 - luck;
                if (UnityEngine.Random.Range(0, 100) < _c) {
                    WeekListData g = new WeekListData {
                        content = "最近部落中发生一些小规模的团伙纠纷，治安变得越来越差",
                        type = weekType.tribe,
                        isReadOnly = true,
                        reward = new AttributeData() {
                            police = UnityEngine.Random.Range(-10, -5),
                            health = UnityEngine.Random.Range(-10, -5),
                        },
                        badReward = new AttributeData()
                    };
                    wd.Add(g);
                }
            } else {
                int _c = 20;
                if (UnityEngine.Random.Range(0, 100) < _c) {
                    // A second roll below 50 picks the variant where both answers have effects,
                    // otherwise the one where only giving does; 50 of 100 each.
                    int _ch = UnityEngine.Random.Range(0, 100);
                    if (_ch < 50) {
                        // The asked amount is derived from fruit and deducted from food: under
                        // 1000 fruit it is half, over 1000 a tenth, and exactly 1000 keeps 1000.
                        // Fruit 600 asks 300, fruit 8000 asks 800.
                        int _m = 1000;

                        if (GameManager.data.attribute.fruit < 1000)
                            _m = GameManager.data.attribute.fruit / 2;
                        if (GameManager.data.attribute.fruit > 1000)
                            _m = GameManager.data.attribute.fruit / 10;


                        // Giving earns 1 to 4 health, police and luck plus 1000 to 1554 fruit and
                        // meat; refusing takes 6 to 15 off each of health, police and luck.
                        WeekListData g = new WeekListData {
                            content = string.Format("部落外有个奇怪的老奶奶要我们部落施舍一些粮食.是否施舍？(花费{0}食物)", _m),
                            type = weekType.tribe,
                            okStr = "原来老奶奶是仙人变化.对我们表示赞赏，给部落捐赠很多东西",
                            cancelStr = "原来老奶奶是仙人变化.被拒绝后生气了.给部落惩罚",
                            reward = new AttributeData() {
                                health = UnityEngine.Random.Range(1, 5),
                                police = UnityEngine.Random.Range(1, 5),
                                luck = UnityEngine.Random.Range(1, 5),
                                fruit = UnityEngine.Random.Range(1000, 1555),
                                meat = UnityEngine.Random.Range(1000, 1555),
                                food = -_m,
                            },
                            badReward = new AttributeData() {
                                health = UnityEngine.Random.Range(-15, -5),
                                police = UnityEngine.Random.Range(-15, -5),
                                luck = UnityEngine.Random.Range(-15, -5)
                            }
                        };
                        wd.Add(g);
                    } else {
                        // The second variant only takes the food when accepted and has an empty
                        // penalty.
                        int _m = 1000;

                        if (GameManager.data.attribute.fruit < 1000)
                            _m = GameManager.data.attribute.fruit / 2;
                        if (GameManager.data.attribute.fruit > 1000)
                            _m = GameManager.data.attribute.fruit / 10;
                        WeekListData g = new WeekListData {
                            content = string.Format("部落外有个奇怪的老奶奶要我们部落施舍一些粮食.是否施舍？(花费{0}食物)", _m),
                            type = weekType.tribe,
                            okStr = "老奶奶接受了，很高兴，什么也没发生",
                            cancelStr = "什么也没发生",
                            reward = new AttributeData() {
                                food = -_m,
                            },
                            badReward = new AttributeData() { }
                        };
                        wd.Add(g);
                    }
                }

            }
        } else {
            //占卜
            if (UnityEngine.Random.Range(1, 100) < 30 && GameManager.data.storySave.tt3) {
                // Reached for police 60 to 90 only when tt3 is set and the outer 29 of 99 roll
                // passed; on 49 of 99 the ritual offer costs the usual price for 15 to 39 luck and
                // 5 to 9 police and health.
                if (UnityEngine.Random.Range(1, 100) < 50) {
                    int _m = 1000;

                    if (GameManager.data.attribute.fruit < 1000)
                        _m = 1000;
                    if (GameManager.data.attribute.fruit > 10000)
                        _m = GameManager.data.attribute.fruit / 10;

                    WeekListData wz = new WeekListData {
                        content = string.Format("有占卜师得到一好卦.想要部落举行祭祀祈福.是否愿意？(花费{0}金币)", _m),
                        type = weekType.tribe,
                        okStr = "经过一番精心准备.隆重的举行了这场大型祭祀.许许多多民众纷纷来参加",
                        cancelStr = "什么事也没有发生",
                        reward = new AttributeData() {
                            fruit = -_m,
                            luck = UnityEngine.Random.Range(15, 40),
                            police = UnityEngine.Random.Range(5, 10),
                            health = UnityEngine.Random.Range(5, 10),
                        },
                        badReward = new AttributeData() { }
                    };
                    wd.Add(wz);
                }
            }
        }

        // Until the tt story flag is set, each turn that gets this far offers foraging worth 5
        // food and 2 meat per luck point, so luck 50 gives 250 food and 100 meat, at a cost of 1
        // health; declining gives 1 or 2 health but costs 2 luck and 2 police.
        if (!GameManager.data.storySave.tt) {
            WeekListData gg = new WeekListData {
                content = "本周是否安排部分人口外出采集捕猎",
                okStr = "外出采集获得一些果子和小动物的肉，有些劳累但是很值得",
                cancelStr = "大家都在部落里面玩耍得很开心",
                type = weekType.tribe,
                reward = new AttributeData() {
                    food = 5 * luck,
                    meat = 2 * luck,
                    health = -UnityEngine.Random.Range(1, 2),
                },
                badReward = new AttributeData {
                    health = UnityEngine.Random.Range(1, 3),
                    luck = -UnityEngine.Random.Range(2, 3),
                    police = -UnityEngine.Random.Range(2, 3)
                }
            };
            wd.Add(gg);
        }
        // Populations from 501 to 1999 are offered 20 to 49 newcomers for 1 police; declining
        // costs 2 luck.
        if (GameManager.data.attribute.population > 500 && GameManager.data.attribute.population < 2000) {
            WeekListData ggg = new WeekListData {
                content = "部落外有很多流浪人，是否接纳他们",
                okStr = "他们十分高兴，并表示感谢",
                cancelStr = "他们十分沮丧，在附近徘徊",
                type = weekType.tribe,
                reward = new AttributeData() {
                    population = UnityEngine.Random.Range(20, 50),
                    police = -1,
                },
                badReward = new AttributeData {
                    luck = -2
                }
            };
            wd.Add(ggg);
        }


        // A configured entry for this date, if any, is appended last.
        if (ConfigData.GetWeekData(GameManager.data.year, GameManager.data.month, GameManager.data.weak) != null) {
            wd.Add(ConfigData.GetWeekData(GameManager.data.year, GameManager.data.month, GameManager.data.weak));
        }

    }


    /// <summary>
    /// Shows a one-second waiting panel and then opens the week panel with wd.
    /// </summary>
    private static void ShowWeekPanel() {

        // An empty list gets one read-only default entry, so the week panel does not open empty.
        if (wd.Count == 0) {
            WeekListData bb = new WeekListData {
                content = "本周没什么特别的事情",
                isReadOnly = true,
                type = weekType.tribe,
                reward = new AttributeData(),
                badReward = new AttributeData()
            };
            wd.Add(bb);
        }

        UIManager.ShowPanel(PanelType.WaitingPanel, new WaitingData {
            Name = "处理内务中",
            content = "等待战略进行...",
            time = 1,
            onComplete = () => {
                // The static field is read when the wait completes, so the panel shows whatever
                // list wd holds at that moment.
                UIManager.ShowPanel(PanelType.weekPanel, wd);
            }
        });


    }


    /// <summary>
    /// Shows the game-over pop; the callback passed with it deletes the save file at
    /// persistentDataPath joined by a backslash with the file name, replaces data with a new
    /// PlayerData, clears msgCache, loads the start scene and plays a sound, in that order.
    /// </summary>
    private static void GameOver() {
        UIManager.ShowPop(new PopData(true, GameManager.data.currentReporterHero.Name, "部落人数少于0，游戏结束", GameManager.data.currentReporterHero.id,
            PopType.hero, () => {
                // File.Delete does not throw when the file is already gone.
                System.IO.File.Delete(Application.persistentDataPath + "\\papertribe");
                GameManager.data = new PlayerData();
                GameManager.msgCache.Clear();
                SceneManager.LoadScene("start");
                AudioManager.Instance.PlayEfm("gapover");
            }, "好的吧", "不了", null));
    }


    private static void RamdomEvent() {


    }

    private static void CheckStoryEvent() {
        foreach (var item in events) {
            if (item.year == GameManager.data.year && item.month == GameManager.data.month && item.week == GameManager.data.weak) {
                _DoEvent(item);
            }
        }
    }

    private static void _DoEvent(EventData e) {

    }


    /// <summary>
    /// Totem action, once per week. If any totem building already has isDoFunc set, a pop says it
    /// was done and nothing else happens. Otherwise a 2-second waiting panel runs, and data changes
    /// only in its completion callback.
    /// </summary>
    public static void B_tt() {
        foreach (var item in data.buildings) {
            if (item.id == "tt" && item.isDoFunc) {
                UIManager.ShowPop(new PopData(true, GameManager.data.currentReporterHero.Name, "本周已经做过这个了", GameManager.data.currentReporterHero.id,
                    PopType.hero, null, "好的吧", "不了", null));
                return;
            }
        }

        UIManager.ShowPanel(PanelType.WaitingPanel, new WaitingData {
            Name = "图腾",
            content = "正在祈祷...",
            time = 2,
            onComplete = () => {
                // The 30 action points are taken through SetReward, which shows its own pop and
                // saves before the level reward triggers a second pop.
                GameManager.SetReward(new RewardData {
                    xdl = -30,

                });

                // Every building with this id is rewarded and marked, so duplicate totems multiply
                // the yield of a single use.
                foreach (var item in GameManager.data.buildings) {

                    if (item.id == "tt") {
                        // Rewards grow with level; level 3 gives 0 to 2 health and 3 or 4 luck.
                        // Levels outside 1 to 10 get nothing, but the building is still marked as
                        // used.
                        switch (item.Lv) {
                            case 1:
                                GameManager.SetReward(new RewardData {
                                    health = UnityEngine.Random.Range(0, 1),
                                    luck = UnityEngine.Random.Range(2, 4),


                                });
                                break;
                            case 2:
                                GameManager.SetReward(new RewardData {
                                    health = UnityEngine.Random.Range(0, 2),
                                    luck = UnityEngine.Random.Range(2, 5),


                                });
                                break;
                            case 3:
                                GameManager.SetReward(new RewardData {
                                    health = UnityEngine.Random.Range(0, 3),
                                    luck = UnityEngine.Random.Range(3, 5),

                                });
                                break;
                            case 4:
                                GameManager.SetReward(new RewardData {
                                    health = UnityEngine.Random.Range(0, 4),
                                    luck = UnityEngine.Random.Range(3, 6),


                                });
                                break;
                            case 5:
                                GameManager.SetReward(new RewardData {
                                    health = UnityEngine.Random.Range(0, 4),
                                    luck = UnityEngine.Random.Range(3, 7),

                                });
                                break;
                            case 6:
                                GameManager.SetReward(new RewardData {
                                    health = UnityEngine.Random.Range(0, 4),
                                    luck = UnityEngine.Random.Range(4, 7),

                                });
                                break;
                            case 7:
                                GameManager.SetReward(new RewardData {
                                    health = UnityEngine.Random.Range(0, 4),
                                    luck = UnityEngine.Random.Range(5, 7),


                                });
                                break;
                            case 8:
                                GameManager.SetReward(new RewardData {
                                    health = UnityEngine.Random.Range(0, 4),
                                    luck = UnityEngine.Random.Range(5, 9),


                                });
                                break;
                            case 9:
                                GameManager.SetReward(new RewardData {
                                    health = UnityEngine.Random.Range(0, 5),
                                    luck = UnityEngine.Random.Range(6, 9),


                                });
                                break;
                            case 10:
                                GameManager.SetReward(new RewardData {
                                    health = UnityEngine.Random.Range(0, 5),
                                    luck = UnityEngine.Random.Range(7, 10),


                                });
                                break;

                            default:
                                break;
                        }
                        // Setting isDoFunc blocks another use until _NextWeak clears it; the
                        // building panel is then redrawn.
                        item.isDoFunc = true;
                        BuildingPanel.Instance.Refresh(GameManager.data.buildings);
                    }

                }
            }
        });
    }

    /// <summary>
    /// Farm action with the same once-per-week guard and 30-point cost as the totem, after a
    /// 1.5-second wait.
    /// </summary>
    public static void B_nt() {
        foreach (var item in data.buildings) {
            if (item.id == "nt" && item.isDoFunc) {
                UIManager.ShowPop(new PopData(true, GameManager.data.currentReporterHero.Name, "本周已经做过这个了", GameManager.data.currentReporterHero.id,
                    PopType.hero, null, "好的吧", "不了", null));
                return;
            }
        }

        UIManager.ShowPanel(PanelType.WaitingPanel, new WaitingData {
            Name = "农田",
            content = "正在耕作...",
            time = 1.5f,
            onComplete = () => {



                GameManager.SetReward(new RewardData {
                    xdl = -30,
                });

                foreach (var item in GameManager.data.buildings) {

                    if (item.id == "nt") {
                        // Yields food, luck and health by level; level 2 gives 2500 to 4999 food,
                        // 0 or 1 luck and 2 or 3 health.
                        switch (item.Lv) {
                            case 1:
                                GameManager.SetReward(new RewardData {
                                    food = UnityEngine.Random.Range(1000, 2500),
                                    luck = UnityEngine.Random.Range(0, 1),
                                    health = UnityEngine.Random.Range(2, 3),
                                });
                                break;
                            case 2:
                                GameManager.SetReward(new RewardData {
                                    food = UnityEngine.Random.Range(2500, 5000),
                                    luck = UnityEngine.Random.Range(0, 2),
                                    health = UnityEngine.Random.Range(2, 4),
                                });
                                break;
                            case 3:
                                GameManager.SetReward(new RewardData {
                                    food = UnityEngine.Random.Range(5000, 10000),
                                    luck = UnityEngine.Random.Range(0, 3),
                                    health = UnityEngine.Random.Range(2, 5),
                                });
                                break;
                            case 4:
                                GameManager.SetReward(new RewardData {
                                    food = UnityEngine.Random.Range(10000, 15000),
                                    luck = UnityEngine.Random.Range(0, 4),
                                    health = UnityEngine.Random.Range(3, 5),
                                });
                                break;
                            case 5:
                                GameManager.SetReward(new RewardData {
                                    food = UnityEngine.Random.Range(10000, 20000),
                                    luck = UnityEngine.Random.Range(0, 4),
                                    health = UnityEngine.Random.Range(3, 6),
                                });
                                break;
                            case 6:
                                GameManager.SetReward(new RewardData {
                                    food = UnityEngine.Random.Range(15000, 20000),
                                    luck = UnityEngine.Random.Range(0, 4),
                                    health = UnityEngine.Random.Range(3, 7),
                                });
                                break;
                            case 7:
                                GameManager.SetReward(new RewardData {
                                    food = UnityEngine.Random.Range(18000, 30000),
                                    luck = UnityEngine.Random.Range(0, 4),
                                    health = UnityEngine.Random.Range(4, 7),
                                });
                                break;
                            case 8:
                                GameManager.SetReward(new RewardData {
                                    food = UnityEngine.Random.Range(20000, 30000),
                                    luck = UnityEngine.Random.Range(0, 4),
                                    health = UnityEngine.Random.Range(5, 7),
                                });
                                break;
                            case 9:
                                GameManager.SetReward(new RewardData {
                                    food = UnityEngine.Random.Range(25000, 40000),
                                    luck = UnityEngine.Random.Range(0, 5),
                                    health = UnityEngine.Random.Range(5, 9),
                                });
                                break;
                            case 10:
                                GameManager.SetReward(new RewardData {
                                    food = UnityEngine.Random.Range(30000, 50000),
                                    luck = UnityEngine.Random.Range(0, 5),
                                    health = UnityEngine.Random.Range(6, 10),
                                });
                                break;


                            default:
                                break;
                        }
                        item.isDoFunc = true;
                        BuildingPanel.Instance.Refresh(GameManager.data.buildings);
                    }

                }
            }
        });
    }

    /// <summary>
    /// Orchard action with the same guard, wait and cost as the farm; it yields only fruit.
    /// </summary>
    public static void B_gy() {
        foreach (var item in data.buildings) {
            if (item.id == "gy" && item.isDoFunc) {
                UIManager.ShowPop(new PopData(true, GameManager.data.currentReporterHero.Name, "本周已经做过这个了", GameManager.data.currentReporterHero.id,
                    PopType.hero, null, "好的吧", "不了", null));
                return;
            }
        }


        UIManager.ShowPanel(PanelType.WaitingPanel, new WaitingData {
            Name = "果园",
            content = "正在耕作...",
            time = 1.5f,
            onComplete = () => {



                GameManager.SetReward(new RewardData {
                    xdl = -30,

                });

                foreach (var item in GameManager.data.buildings) {

                    if (item.id == "gy") {
                        // Level 1 gives 0 to 99 fruit and level 10 gives 900 to 2999.
                        switch (item.Lv) {
                            case 1:
                                GameManager.SetReward(new RewardData {
                                    fruit = UnityEngine.Random.Range(0, 100),

                                });
                                break;
                            case 2:
                                GameManager.SetReward(new RewardData {
                                    fruit = UnityEngine.Random.Range(50, 150),

                                });
                                break;
                            case 3:
                                GameManager.SetReward(new RewardData {
                                    fruit = UnityEngine.Random.Range(100, 200),

                                });
                                break;
                            case 4:
                                GameManager.SetReward(new RewardData {
                                    fruit = UnityEngine.Random.Range(200, 400),

                                });
                                break;
                            case 5:
                                GameManager.SetReward(new RewardData {
                                    fruit = UnityEngine.Random.Range(300, 500),

                                });
                                break;
                            case 6:
                                GameManager.SetReward(new RewardData {
                                    fruit = UnityEngine.Random.Range(300, 600),

                                });
                                break;
                            case 7:
                                GameManager.SetReward(new RewardData {
                                    fruit = UnityEngine.Random.Range(400, 700),

                                });
                                break;
                            case 8:
                                GameManager.SetReward(new RewardData {
                                    fruit = UnityEngine.Random.Range(500, 1000),

                                });
                                break;
                            case 9:
                                GameManager.SetReward(new RewardData {
                                    fruit = UnityEngine.Random.Range(600, 1000),

                                });
                                break;
                            case 10:
                                GameManager.SetReward(new RewardData {
                                    fruit = UnityEngine.Random.Range(900, 3000),

                                });
                                break;


                            default:
                                break;
                        }
                        item.isDoFunc = true;
                        BuildingPanel.Instance.Refresh(GameManager.data.buildings);
                    }

                }
            }
        });
    }

    /// <summary>
    /// Same pattern as the farm, yielding only police, which SetReward caps at 100.
    /// </summary>
    public static void B_ji() {
        foreach (var item in data.buildings) {
            if (item.id == "ji" && item.isDoFunc) {
                UIManager.ShowPop(new PopData(true, GameManager.data.currentReporterHero.Name, "本周已经做过这个了", GameManager.data.currentReporterHero.id,
                    PopType.hero, null, "好的吧", "不了", null));
                return;
            }
        }



        UIManager.ShowPanel(PanelType.WaitingPanel, new WaitingData {
            Name = "养鸡场",
            content = "正在溜达...",
            time = 1.5f,
            onComplete = () => {



                GameManager.SetReward(new RewardData {
                    xdl = -30,

                });

                foreach (var item in GameManager.data.buildings) {

                    if (item.id == "ji") {
                        // Level 1 gives exactly 2 police, since Range(2, 3) can only return 2, and
                        // level 10 gives 6 to 9.
                        switch (item.Lv) {
                            case 1:
                                GameManager.SetReward(new RewardData {

                                    police = UnityEngine.Random.Range(2, 3),
                                });
                                break;
                            case 2:
                                GameManager.SetReward(new RewardData {

                                    police = UnityEngine.Random.Range(2, 4),
                                });
                                break;
                            case 3:
                                GameManager.SetReward(new RewardData {

                                    police = UnityEngine.Random.Range(2, 5),
                                });
                                break;
                            case 4:
                                GameManager.SetReward(new RewardData {

                                    police = UnityEngine.Random.Range(3, 5),
                                });
                                break;
                            case 5:
                                GameManager.SetReward(new RewardData {

                                    police = UnityEngine.Random.Range(3, 6),
                                });
                                break;
                            case 6:
                                GameManager.SetReward(new RewardData {

                                    police = UnityEngine.Random.Range(3, 7),
                                });
                                break;
                            case 7:
                                GameManager.SetReward(new RewardData {
                                    police = UnityEngine.Random.Range(4, 7),
                                });
                                break;
                            case 8:
                                GameManager.SetReward(new RewardData {

                                    police = UnityEngine.Random.Range(5, 7),
                                });
                                break;
                            case 9:
                                GameManager.SetReward(new RewardData {

                                    police = UnityEngine.Random.Range(5, 9),
                                });
                                break;
                            case 10:
                                GameManager.SetReward(new RewardData {

                                    police = UnityEngine.Random.Range(6, 10),
                                });
                                break;
                            default:
                                break;
                        }
                        item.isDoFunc = true;
                        BuildingPanel.Instance.Refresh(GameManager.data.buildings);
                    }

                }
            }
        });
    }

    /// <summary>
    /// Same pattern with a 2-second wait, yielding only people.
    /// </summary>
    public static void B_ya() {
        foreach (var item in data.buildings) {
            if (item.id == "ya" && item.isDoFunc) {
                UIManager.ShowPop(new PopData(true, GameManager.data.currentReporterHero.Name, "本周已经做过这个了", GameManager.data.currentReporterHero.id,
                    PopType.hero, null, "好的吧", "不了", null));
                return;
            }
        }



        UIManager.ShowPanel(PanelType.WaitingPanel, new WaitingData {
            Name = "养鸭场",
            content = "正在招募....",
            time = 2f,
            onComplete = () => {

               

                GameManager.SetReward(new RewardData {
                    xdl = -30,

                });

                foreach (var item in GameManager.data.buildings) {

                    if (item.id == "ya") {
                        // Level 1 gives 0 to 299 people and level 10 gives 1000 to 2999; SetReward
                        // puts no cap on population.
                        switch (item.Lv) {
                            case 1:
                                GameManager.SetReward(new RewardData {

                                    people = UnityEngine.Random.Range(0, 300),
                                });
                                break;
                            case 2:
                                GameManager.SetReward(new RewardData {
                                    people = UnityEngine.Random.Range(0, 500),
                                });
                                break;
                            case 3:
                                GameManager.SetReward(new RewardData {
                                    people = UnityEngine.Random.Range(0, 800),
                                });
                                break;
                            case 4:
                                GameManager.SetReward(new RewardData {
                                    people = UnityEngine.Random.Range(300, 1000),
                                });
                                break;
                            case 5:
                                GameManager.SetReward(new RewardData {
                                    people = UnityEngine.Random.Range(300, 1200),
                                });
                                break;
                            case 6:
                                GameManager.SetReward(new RewardData {
                                    people = UnityEngine.Random.Range(400, 1500),
                                    
                                });
                                break;
                            case 7:
                                GameManager.SetReward(new RewardData {
                                    people = UnityEngine.Random.Range(500, 1800),
                                
                                });
                                break;
                            case 8:
                                GameManager.SetReward(new RewardData {
                                    people = UnityEngine.Random.Range(600, 2000),
                                   
                                });
                                break;
                            case 9:
                                GameManager.SetReward(new RewardData {
                                    people = UnityEngine.Random.Range(800, 2000),
                                   
                                });
                                break;
                            case 10:
                                GameManager.SetReward(new RewardData {
                                    people = UnityEngine.Random.Range(1000, 3000),
                                  
                                });
                                break;
                            default:
                                break;
                        }
                        item.isDoFunc = true;
                        BuildingPanel.Instance.Refresh(GameManager.data.buildings);
                    }

                }
            }
        });
    }

    /// <summary>
    /// Same pattern as the farm, yielding only food.
    /// </summary>
    public static void B_zhu() {
        foreach (var item in data.buildings) {
            if (item.id == "zhu" && item.isDoFunc) {
                UIManager.ShowPop(new PopData(true, GameManager.data.currentReporterHero.Name, "本周已经做过这个了", GameManager.data.currentReporterHero.id,
                    PopType.hero, null, "好的吧", "不了", null));
                return;
            }
        }


        UIManager.ShowPanel(PanelType.WaitingPanel, new WaitingData {
            Name = "猪圈",
            content = "正在互动...",
            time = 1.5f,
            onComplete = () => {



                GameManager.SetReward(new RewardData {
                    xdl = -30,

                });

                foreach (var item in GameManager.data.buildings) {

                    if (item.id == "zhu") {
                        // Level 1 gives 800 to 1499 food and level 10 gives 12000 to 17999.
                        switch (item.Lv) {
                            case 1:
                                GameManager.SetReward(new RewardData {
                                    food = UnityEngine.Random.Range(800, 1500),

                                });
                                break;
                            case 2:
                                GameManager.SetReward(new RewardData {
                                    food = UnityEngine.Random.Range(2500, 3500),

                                });
                                break;
                            case 3:
                                GameManager.SetReward(new RewardData {
                                    food = UnityEngine.Random.Range(3500, 5000),

                                });
                                break;
                            case 4:
                                GameManager.SetReward(new RewardData {
                                    food = UnityEngine.Random.Range(4000, 6000),

                                });
                                break;
                            case 5:
                                GameManager.SetReward(new RewardData {
                                    food = UnityEngine.Random.Range(5000, 8000),

                                });
                                break;
                            case 6:
                                GameManager.SetReward(new RewardData {
                                    food = UnityEngine.Random.Range(6000, 10000),

                                });
                                break;
                            case 7:
                                GameManager.SetReward(new RewardData {
                                    food = UnityEngine.Random.Range(8000, 10000),

                                });
                                break;
                            case 8:
                                GameManager.SetReward(new RewardData {
                                    food = UnityEngine.Random.Range(10000, 12000),

                                });
                                break;
                            case 9:
                                GameManager.SetReward(new RewardData {
                                    food = UnityEngine.Random.Range(11000, 15000),

                                });
                                break;
                            case 10:
                                GameManager.SetReward(new RewardData {
                                    food = UnityEngine.Random.Range(12000, 18000),

                                });
                                break;
                            default:
                                break;
                        }
                        item.isDoFunc = true;
                        BuildingPanel.Instance.Refresh(GameManager.data.buildings);
                    }

                }
            }
        });
    }

    /// <summary>
    /// Same pattern, but the yield is action points, so the net change is the level reward minus
    /// the 30 paid: level 1 gives 10 to 39, a net of -20 to +9.
    /// </summary>
    public static void B_yang() {
        foreach (var item in data.buildings) {
            if (item.id == "yang" && item.isDoFunc) {
                UIManager.ShowPop(new PopData(true, GameManager.data.currentReporterHero.Name, "本周已经做过这个了", GameManager.data.currentReporterHero.id,
                    PopType.hero, null, "好的吧", "不了", null));
                return;
            }
        }

        UIManager.ShowPanel(PanelType.WaitingPanel, new WaitingData {
            Name = "羊圈",
            content = "正在互动...",
            time = 1.5f,
            onComplete = () => {



                GameManager.SetReward(new RewardData {
                    xdl = -30,

                });

                foreach (var item in GameManager.data.buildings) {

                    if (item.id == "yang") {
                        switch (item.Lv) {
                            case 1:
                                GameManager.SetReward(new RewardData {
                                    xdl = UnityEngine.Random.Range(10, 40),

                                });
                                break;
                            case 2:
                                GameManager.SetReward(new RewardData {
                                    xdl = UnityEngine.Random.Range(15, 50),

                                });
                                break;
                            case 3:
                                GameManager.SetReward(new RewardData {
                                    xdl = UnityEngine.Random.Range(20, 50),

                                });
                                break;
                            case 4:
                                GameManager.SetReward(new RewardData {
                                    xdl = UnityEngine.Random.Range(25, 50),

                                });
                                break;
                            case 5:
                                GameManager.SetReward(new RewardData {
                                    xdl = UnityEngine.Random.Range(25, 60),

                                });
                                break;
                            case 6:
                                GameManager.SetReward(new RewardData {
                                    xdl = UnityEngine.Random.Range(25, 65),

                                });
                                break;
                            case 7:
                                GameManager.SetReward(new RewardData {
                                    xdl = UnityEngine.Random.Range(30, 70),

                                });
                                break;
                            case 8:
                                GameManager.SetReward(new RewardData {
                                    xdl = UnityEngine.Random.Range(30, 80),

                                });
                                break;
                            case 9:
                                GameManager.SetReward(new RewardData {
                                    xdl = UnityEngine.Random.Range(40, 90),

                                });
                                break;
                            case 10:
                                GameManager.SetReward(new RewardData {
                                    xdl = UnityEngine.Random.Range(40, 120),

                                });
                                break;
                            default:
                                break;
                        }
                        item.isDoFunc = true;
                        BuildingPanel.Instance.Refresh(GameManager.data.buildings);
                    }

                }
            }
        });
    }


    /// <summary>
    /// 排位赛获取数据
    /// </summary>
    /// <param name="dots"></param>
    /// <returns></returns>
    public static EnemyData GetMatchingEnemy(List<DotData> dots) {
        // Builds a ranked-match opponent from the player's line-up: one random hero from
        // ConfigData.heros per player dot, at that dot's level, with the same Y. ConfigData.heros
        // needs at least one entry for the random index to be valid.
        EnemyData enemyData = new EnemyData();

        enemyData.id = "unknow";
        enemyData.Name = "对方";

        enemyData.heros = new List<DotData>();
        enemyData.isMatching = true;
        var hs = ConfigData.heros.ToArray();

        string s = "";
        foreach (var item in dots) {
            // X 4 wraps to 1 and every other column moves right by one, so 1, 2, 3, 4 become 2, 3,
            // 4, 1.
            if (item.X == 4) {
                DotData d = new DotData();
                d.X = 1;
                d.Y = item.Y;
                HeroData h = hs[UnityEngine.Random.Range(0, hs.Length)];
                d.data = ConfigData.GetLeveledHero(h.id, item.data.Lv);

                enemyData.heros.Add(d);
                s += string.Format("x:{0}+y:{1}+{2}\n", d.X, d.Y, d.data.Name);
            } else {
                DotData d = new DotData();
                d.X = item.X + 1;
                d.Y = item.Y;
                HeroData h = hs[UnityEngine.Random.Range(0, hs.Length)];
                d.data = ConfigData.GetLeveledHero(h.id, item.data.Lv);
                enemyData.heros.Add(d);

                s += string.Format("x:{0}+y:{1}+{2}\n", d.X, d.Y, d.data.Name);
            }
        }

        // print writes the generated line-up to the Unity console.
        print(s);

        return enemyData;
    }
    /// <summary>
    /// 技能关卡获取数据
    /// </summary>
    /// <param name="dots"></param>
    /// <returns></returns>
    public static EnemyData GetMatchingSkillEnemy(List<DotData> dots) {
        // Same mirroring as GetMatchingEnemy, but each generated hero also gets a random skill
        // from ConfigData.skillsCanGet in slot 2, so that list needs at least one entry too.
        EnemyData enemyData = new EnemyData();

        enemyData.id = "unknow";
        enemyData.Name = "对方";

        enemyData.heros = new List<DotData>();
        enemyData.isMatching = true;
        var hs = ConfigData.heros.ToArray();
        var ss = ConfigData.skillsCanGet.ToArray();

        string s = "";
        foreach (var item in dots) {
            if (item.X == 4) {
                DotData d = new DotData();
                d.X = 1;
                d.Y = item.Y;
                HeroData h = hs[UnityEngine.Random.Range(0, hs.Length)];
                d.data = ConfigData.GetLeveledHero(h.id, item.data.Lv);
                // The skill is written into the HeroData returned by GetLeveledHero.
                d.data.skill_2 = ss[UnityEngine.Random.Range(0, ss.Length)];
                enemyData.heros.Add(d);
                s += string.Format("x:{0}+y:{1}+{2}\n", d.X, d.Y, d.data.Name);
            } else {
                DotData d = new DotData();
                d.X = item.X + 1;
                d.Y = item.Y;
                HeroData h = hs[UnityEngine.Random.Range(0, hs.Length)];
                d.data = ConfigData.GetLeveledHero(h.id, item.data.Lv);
                d.data.skill_2 = ss[UnityEngine.Random.Range(0, ss.Length)];
                enemyData.heros.Add(d);

                s += string.Format("x:{0}+y:{1}+{2}\n", d.X, d.Y, d.data.Name);
            }
        }

        print(s);

        return enemyData;
    }


    /// <summary>
    /// Like GetMatchingSkillEnemy with a second, independent random skill in slot 3; both slots can
    /// receive the same skill.
    /// </summary>
    public static EnemyData GetMatchingSkill3Enemy(List<DotData> dots) {
        EnemyData enemyData = new EnemyData();

        enemyData.id = "unknow";
        enemyData.Name = "对方";

        enemyData.heros = new List<DotData>();
        enemyData.isMatching = true;
        var hs = ConfigData.heros.ToArray();
        var ss = ConfigData.skillsCanGet.ToArray();

        string s = "";
        foreach (var item in dots) {
            if (item.X == 4) {
                DotData d = new DotData();
                d.X = 1;
                d.Y = item.Y;
                HeroData h = hs[UnityEngine.Random.Range(0, hs.Length)];
                d.data = ConfigData.GetLeveledHero(h.id, item.data.Lv);
                d.data.skill_2 = ss[UnityEngine.Random.Range(0, ss.Length)];
                d.data.skill_3 = ss[UnityEngine.Random.Range(0, ss.Length)];
                enemyData.heros.Add(d);
                s += string.Format("x:{0}+y:{1}+{2}\n", d.X, d.Y, d.data.Name);
            } else {
                DotData d = new DotData();
                d.X = item.X + 1;
                d.Y = item.Y;
                HeroData h = hs[UnityEngine.Random.Range(0, hs.Length)];
                d.data = ConfigData.GetLeveledHero(h.id, item.data.Lv);
                d.data.skill_2 = ss[UnityEngine.Random.Range(0, ss.Length)];
                d.data.skill_3 = ss[UnityEngine.Random.Range(0, ss.Length)];
                enemyData.heros.Add(d);

                s += string.Format("x:{0}+y:{1}+{2}\n", d.X, d.Y, d.data.Name);
            }
        }

        print(s);

        return enemyData;
    }




    /// <summary>
    /// 挑战对方
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public static EnemyData GetChallegeEnemy(int index) {
        // Challenge opponent. ToArray gives a copy, so sorting by ascending hp leaves
        // ConfigData.eHeros unchanged. index counts into that order, 0 being the lowest hp, and
        // must be below the array length.
        EnemyData enemyData = new EnemyData();

        enemyData.id = "unknow";
        enemyData.Name = "对方";

        enemyData.heros = new List<DotData>();
        enemyData.isChallege = true;

        var hs = ConfigData.eHeros.ToArray();

        // Bubble sort by ascending hp; it swaps only on strictly greater hp, so tied heroes keep
        // their order. Example: hp 300, 100, 200 becomes 100, 200, 300.
        for (int x = 0; x < hs.Length - 1; x++) {
            for (int y = 0; y < hs.Length - 1; y++) {
                if (hs[y].hp > hs[y + 1].hp) {
                    var _h = hs[y];
                    hs[y] = hs[y + 1];
                    hs[y + 1] = _h;
                }
            }
        }

        string s = "";
        for (int a = 0; a < hs.Length - 1; a++) {
            s += hs[a].Name + ":" + hs[a].hp + "\n";

        }
        print(s);

        HeroData h = hs[index];

        string s2 = "";
        // Fills a 4 by 4 grid except (1,4) and (3,4), 14 dots in all. Every dot refers to the same
        // HeroData object, which is also the element held in ConfigData.eHeros because ToArray
        // copies references, so changing one dot's data changes all of them and the config entry.
        for (int i = 1; i <= 4; i++) {
            for (int j = 1; j <= 4; j++) {
                if (i == 1 && j == 4) continue;
                if (i == 3 && j == 4) continue;

                DotData d = new DotData();
                d.X = i;
                d.Y = j;
                d.data = h;

                enemyData.heros.Add(d);

                s2 += string.Format("x:{0}+y:{1}+{2}\n", d.X, d.Y, d.data.Name);
            }
        }

        print(s2);
        return enemyData;
    }


    /// <summary>
    /// Returns Util.CloneClass of the first boss config entry with the given level, cast with as,
    /// so the result is null if no entry matches or the returned object is not a BossData.
    /// </summary>
    public static BossData GetBoss(int lv) {
        foreach (var item in ConfigData.boss) {
            if (item.lv == lv) {
                return Util.CloneClass(item) as BossData;
            }
        }
        return null;

    }


}
