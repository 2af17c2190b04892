/*
 * Static helpers around GameManager.data. They save and load it as one JSON file through LitJson
 * and build a fresh PlayerData when no file exists. They also format numbers, deep-copy objects by
 * a JSON round trip, turn attribute changes into rewards through GameManager.SetReward, and
 * recompute hero stats. Save is what persists changes; BattleManager.End and FixHero call it.
 */
using LitJson;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 工具类：存档读档、过场、消息、数字显示、深拷贝、周报奖励、修复将领
/// </summary>
public class Util
{
    //存档路径，GameManager.GameOver删除的也是它
    static string SavePath()
    {
        return Application.persistentDataPath + "\\papertribe";
    }

    public static void Save()
    {
        // Writes the whole PlayerData each time, replacing the previous file.
        File.WriteAllText(SavePath(), JsonMapper.ToJson(GameManager.data));
    }

    public static bool CheckSave()
    {
        return File.Exists(SavePath());
    }

    /// <summary>
    /// 有存档读存档，没有就开一局新游戏（名字来自登录的GameManager.bridgeData）
    /// </summary>
    public static PlayerData Load(string name)
    {
        if (CheckSave())
        {
            // An existing save is returned as stored, with no defaults filled in.
            return JsonMapper.ToObject<PlayerData>(File.ReadAllText(SavePath()));
        }
        PlayerData d = new PlayerData();
        d.name = GameManager.bridgeData;
        d.uid = System.Guid.NewGuid().ToString("N");
        d.bgm = true;
        d.efm = true;
        d.year = 1;
        d.month = 1;
        d.weak = 1;
        // Random.Range excludes its maximum, so health, police and luck each start between 60 and
        // 80.
        d.attribute = new AttributeData
        {
            population = 450,
            food = 3000,
            meat = 1500,
            fruit = 2000,
            health = Random.Range(60, 81),
            police = Random.Range(60, 81),
            luck = Random.Range(60, 81),
            XingDongLi = 180,
            XingDongLiMax = 180,
            hireCard = 5
        };
        //所有建筑1级，只有图腾解锁
        d.buildings = new List<BuildingData>();
        foreach (var b in ConfigData.buildings)
        {
            // Each building starts from its level 1 row: that row's texts and rewards, plus the
            // cost of the next level.
            BuildingDetailData bld = ConfigData.GetBuildingUpData(b.id, 1);
            d.buildings.Add(new BuildingData
            {
                id = b.id,
                Name = b.Name,
                Lv = 1,
                introduction = bld.thisIntro,
                NextFunc = bld.nextIntro,
                nextLevelCostCoin = bld.nCoin,
                nextLevelCostFood = bld.nFood,
                nextLevelCostMeat = bld.nMeat,
                nextNeedPeople = bld.nPeople,
                nextNeedXdl = bld.nXdl,
                rewardCoin = bld.oCoin,
                rewardFood = bld.oFood,
                rewardMeat = bld.oMeat,
                func = bld.funStr,
                funcIntro = bld.funcIntro,
                shortIntro = bld.shortIntro,
                isLock = b.id != "tt"
            });
        }
        //胡胖是第一个将领，也是报告员
        HeroData hero = ConfigData.GetLeveledHero("hupang", 1);
        // maxHp comes from the level 1 upgrade table, and hp starts full.
        hero.maxHp = ConfigData.GetHeroUpData(1).hp;
        hero.hp = hero.maxHp;
        d.heros = new List<HeroData>() { hero };
        // This is the same object as heros[0] for now. After a save and load, JSON gives two
        // separate copies.
        d.currentReporterHero = hero;
        d.skills = new List<SkillData>();
        d.enemies = new List<EnemyData>();
        d.btns = new ButtonData();
        d.storySave = new StorySaveData();
        return d;
    }

    /// <summary>
    /// 切场景前的过场（过场美术缺失，只播放音效）
    /// </summary>
    public static void LoadGap(UnityAction action)
    {
        // Runs the action immediately after starting the sound, with no wait.
        AudioManager.Instance.PlayEfm("gap");
        action();
    }

    /// <summary>
    /// 伏击战前的过场
    /// </summary>
    public static void LoadGap2(UnityAction action)
    {
        LoadGap(action);
    }

    public static MessageData GetMsgData(string content, string iconName)
    {
        return new MessageData
        {
            year = GameManager.data.year,
            month = GameManager.data.month,
            week = GameManager.data.weak,
            content = content,
            iconName = iconName
        };
    }

    /// <summary>
    /// 12345显示为1.2万，亿以上以亿为单位
    /// </summary>
    public static string GetNum(int num)
    {
        if (num < 10000)
        {
            return num.ToString();
        }
        // Integer division truncates before the single decimal. So 19999 gives 1.9万, not 2.0万, and
        // 150000000 / 10000000 = 15 gives 1.5亿. Negative numbers are shown plain.
        if (num < 100000000)
        {
            return (num / 1000 / 10f).ToString("0.0") + "万";
        }
        return (num / 10000000 / 10f).ToString("0.0") + "亿";
    }

    /// <summary>
    /// 深拷贝（json来回一次）
    /// </summary>
    public static object CloneClass(object o)
    {
        // Only what LitJson writes is copied. The result has o's runtime type but is returned as
        // object, so callers cast it.
        return JsonMapper.ToObject(JsonMapper.ToJson(o), o.GetType());
    }

    /// <summary>
    /// 周报条目的属性变化转成奖励
    /// </summary>
    public static void AttributeToReward(AttributeData a)
    {
        // Copied field by field, with population becoming people and XingDongLi becoming xdl.
        // XingDongLiMax is not carried over.
        GameManager.SetReward(new RewardData
        {
            people = a.population,
            police = a.police,
            luck = a.luck,
            meat = a.meat,
            fruit = a.fruit,
            food = a.food,
            health = a.health,
            hireCard = a.hireCard,
            xdl = a.XingDongLi
        });
    }

    public static void AttributeToRewardBad(AttributeData a)
    {
        // Passes the values on as given, with no change of sign.
        AttributeToReward(a);
    }

    /// <summary>
    /// 修复旧版本bug导致的将领数据：属性按配置和等级重算，超级训练每星+5
    /// </summary>
    public static void FixHero()
    {
        foreach (var h in GameManager.data.heros)
        {
            HeroData config = ConfigData.GetLeveledHero(h.id, h.Lv);
            // Each star above the configured star adds 5 to attack, def, smart and speed. Config
            // Star 1 with hero Star 3 gives +10, and fewer stars give a negative bonus.
            int starBonus = (h.Star - config.Star) * 5;
            h.attack = config.attack + starBonus;
            h.def = config.def + starBonus;
            h.smart = config.smart + starBonus;
            h.speed = config.speed + starBonus;
            h.maxHp = ConfigData.GetHeroUpData(h.Lv).hp;
            // maxHp depends on level only. hp is lowered to it but never raised.
            if (h.hp > h.maxHp)
            {
                h.hp = h.maxHp;
            }
        }
        Save();
        InfoWindow.Instance.Refresh(GameManager.data.attribute);
        UIManager.ShowPop(new PopData(true, "开发者", "修复完成", "admin", PopType.system));
    }
}
