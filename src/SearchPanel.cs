/*
 * Runs the search screen: Refresh fills a column of buttons with the heroes not yet marked as
 * searched, pre-selects the first of them and wires the normal, hero and skill search buttons,
 * each of which sets sType and calls DoSearch. Choosing a hero through RefreshUI stores it in
 * selectedHero and turns its speed, smart and the player's luck into the luck value that a search
 * adds to its counter. DoSearch checks and deducts the cost, marks the hero as searched, rolls a
 * reward whose odds depend on the search type and on whether that type's counter has passed its
 * threshold, hands the reward to a dialog and calls Refresh again so the searched hero's button
 * disappears. The three counters live in GameManager.data and RefrshTime also draws them as fill
 * bars.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

/// <summary>
/// Panel driven by PanelBase's Init and Refresh calls; Refresh must run before any search, because
/// it wires the buttons and picks the first hero.
/// </summary>
public class SearchPanel : PanelBase
{
    /// <summary>
    /// Holds the list last handed to Refresh, as given.
    /// </summary>
    private List<HeroData> data;
    /// <summary>
    /// Hero that DoSearch acts for; it stays null until RefreshUI receives a hero, and DoSearch
    /// refuses to run while it is null.
    /// </summary>
    private HeroData selectedHero;

    [Header("搜索按钮")]
    public Button DoBtn;
    [Header("搜索按钮")]
    public Button doBtnHero;
    [Header("搜索按钮")]
    public Button doBtnSKill;
    [Header("搜索按钮")]
    public Button helpBtn;

    /// <summary>
    /// Template cloned once per unsearched hero; each clone must carry a SearchHeroItem component
    /// and is parented under btnCountainer.
    /// </summary>
    public GameObject BtnPrefabGo;
    public GameObject btnCountainer;
    /// <summary>
    /// Fill bars for the normal, hero and skill counters, in that order, updated by RefrshTime.
    /// </summary>
    public Image s1, s2, s3;

    /// <summary>
    /// Clones made by the last Refresh; they are destroyed and replaced on each Refresh so buttons
    /// do not pile up.
    /// </summary>
    List<GameObject> btns = new List<GameObject>();

    /// <summary>
    /// Points the selected hero adds to the counter of the search type used; computed in RefreshUI
    /// and left unchanged when RefreshUI gets null.
    /// </summary>
    int luck;
    /// <summary>
    /// Search type of the button last pressed; the switch in DoSearch reads it.
    /// </summary>
    searchType sType;

    public Text nameTxt;
    public Text infoTxt;
    public RawImage head;

    /// <summary>
    /// Picks which counter a search feeds and which reward table it rolls against.
    /// </summary>
    public enum searchType
    {
        normal, hero, skill
    }
    /// <summary>
    /// Performs one search for selectedHero in a fixed order: the cost is checked and paid, the
    /// hero is marked, the reward is rolled, and only then are the panel and resource window
    /// refreshed so they show the new totals. Every reward branch that reads fruit sees the value
    /// after the 1000 deduction.
    /// </summary>
    private void DoSearch()
    {
        // With no hero selected, for example when every hero is already searched, the prompt
        // speaks as currentReporterHero because selectedHero has nothing to show.
        if (selectedHero == null)
        {
            UIManager.ShowPop(new PopData(true, GameManager.data.currentReporterHero.Name, "请选择指派的将领", GameManager.data.currentReporterHero.id, PopType.hero,null, "好的吧", "不了"));
            return;
        }
        var text = "";
        var blocked = false;
        // All four checks run; each failing one overwrites text, so the last failing check decides
        // the message, and any single failure blocks the search.
        if (GameManager.data.attribute.XingDongLi < 25)
        {
            text = "行动力不够了";
            blocked = true;
        }
        if (GameManager.data.attribute.hireCard < 1)
        {
            text = "部落令牌不够了，征服敌人每月会获得一定的部落令牌";
            blocked = true;
        }
        if (GameManager.data.attribute.fruit < 1000)
        {
            text = string.Format("金币不够了，当前（{0}）", GameManager.data.attribute.fruit);
            blocked = true;
        }
        // Only changes the message: fruit below 100 is already below 1000, so the check above has
        // blocked the search whenever this one holds.
        if (GameManager.data.attribute.XingDongLi < 20 && GameManager.data.attribute.fruit < 100)
        {
            text = string.Format("不行啊，行动力和金币当前（{0}）都没有了", GameManager.data.attribute.fruit);
            blocked = true;
        }
        if (blocked)
        {
            UIManager.ShowPop(new PopData(true, selectedHero.Name, text, selectedHero.id, PopType.hero, null, "好的吧", "不了"));
            return;
        }
        // Cost of one search, taken only after every check passed: 1000 fruit, 25 XingDongLi and
        // one hireCard.
        GameManager.data.attribute.fruit -= 1000;
        GameManager.data.attribute.XingDongLi -= 25;
        GameManager.data.attribute.hireCard--;
        // Marks by id rather than by reference, so the flag lands on the entry in
        // GameManager.data.heros even if selectedHero is a different object; Refresh then leaves
        // this hero out of the buttons.
        foreach (var item in GameManager.data.heros)
        {
            if (selectedHero.id == item.id)
            {
                item.isSearched = true;
            }
        }
        // Starts empty; a branch fills a hero or a skill, or food and meat, or fruit, and some
        // rolls fill nothing.
        var reward = new RewardData();
        print(GameManager.data.searchNormalTimes+"?"+GameManager.data.heroTimes+"?"+GameManager.data.skillTimes);
        switch (sType)
        {

            case searchType.normal:
                // Guaranteed branch: once searchNormalTimes passes 2000 the search rolls a hero or
                // a skill instead of resources.
                if (GameManager.data.searchNormalTimes > 2000)
                {
                    // Random.Range(0, 100) returns 0 to 99, so values 0 to 50 (51 of 100) pick a
                    // hero and the rest a skill.
                    if (UnityEngine.Random.Range(0, 100) <= 50)
                    {
                        //寻访将领
                        var allheros = ConfigData.heros;
                        var getheros = GameManager.data.heros;
                        var couldGetHero = new List<HeroData>();
                        // Collects the heroes from ConfigData.heros whose id is not among the
                        // owned heroes; if every hero is owned the list is empty and no hero is
                        // given.
                        foreach (var item in allheros)
                        {
                            var contain = false;
                            foreach (var hero in getheros)
                            {
                                if (hero.id == item.id)
                                {
                                    contain = true;
                                }
                            }
                            if (!contain)
                            {
                                couldGetHero.Add(item);
                            }
                            contain = false;
                        }
                        var randomList = couldGetHero.ToArray();
                        print("!!?" + randomList.Length);
                        if (randomList.Length > 0)
                        {
                            // The integer Range excludes its upper bound, so the index always
                            // falls within the array.
                            var rId = randomList[UnityEngine.Random.Range(0, randomList.Length)].id;
                            reward.hero = rId;
                            GameManager.data.searchNormalTimes = 0;
                        }
                    }
                    else
                    {
                        //寻访策略
                        var allSkills = ConfigData.skillsCanGet;
                        var getSkills = GameManager.data.skills;
                        var couldGetSkill = new List<SkillData>();
                        // Same filter for skills: skillsCanGet minus the ids already in
                        // GameManager.data.skills.
                        foreach (var item in allSkills)
                        {
                            var contain = false;
                            foreach (var skill in getSkills)
                            {
                                if (skill.id == item.id)
                                {
                                    contain = true;
                                }
                            }
                            if (!contain)
                            {
                                couldGetSkill.Add(item);
                            }
                            contain = false;
                        }
                        var randomList = couldGetSkill.ToArray();
                        if (randomList.Length > 0)
                        {
                            var rId = randomList[UnityEngine.Random.Range(0, randomList.Length)].id;
                            reward.skill = rId;
                            GameManager.data.searchNormalTimes = 0;
                        }
                    }
                    // Resets the counter even when no hero or skill was left to give; the luck
                    // added after the switch then starts the next cycle.
                    GameManager.data.searchNormalTimes = 0;
                }
                else
                {
                    // Range(0, 1000) returns 0 to 999: 0 to 12 (13 values) try a hero, 13 to 20
                    // (8) a skill, 21 to 300 food and meat, 301 to 600 fruit, 601 to 900 food and
                    // meat with the weights swapped, and 901 to 999 match no branch, leaving the
                    // reward empty.
                    var random = UnityEngine.Random.Range(0, 1000);//0-1000
                    if (random <= 20f)
                    {
                        if (random <= 12)
                        {
                            //寻访将领
                            var allheros = ConfigData.heros;
                            var getheros = GameManager.data.heros;
                            var couldGetHero = new List<HeroData>();
                            foreach (var item in allheros)
                            {
                                var contain = false;
                                foreach (var hero in getheros)
                                {
                                    if (hero.id == item.id)
                                    {
                                        contain = true;
                                    }
                                }
                                if (!contain)
                                {
                                    couldGetHero.Add(item);
                                }
                                contain = false;
                            }
                            var randomList = couldGetHero.ToArray();
                            print("!!?" + randomList.Length);
                            if (randomList.Length > 0)
                            {
                                var rId = randomList[UnityEngine.Random.Range(0, randomList.Length)].id;
                                reward.hero = rId;
                                // A random hero draw also restarts the counter, but only when a
                                // hero was actually found.
                                GameManager.data.searchNormalTimes = 0;
                            }
                        }
                        else
                        {
                            //寻访策略
                            var allSkills = ConfigData.skillsCanGet;
                            var getSkills = GameManager.data.skills;
                            var couldGetSkill = new List<SkillData>();
                            foreach (var item in allSkills)
                            {
                                var contain = false;
                                foreach (var skill in getSkills)
                                {
                                    if (skill.id == item.id)
                                    {
                                        contain = true;
                                    }
                                }
                                if (!contain)
                                {
                                    couldGetSkill.Add(item);
                                }
                                contain = false;
                            }
                            var randomList = couldGetSkill.ToArray();

                            print("??" + randomList.Length);
                            if (randomList.Length > 0)
                            {
                                var rId = randomList[UnityEngine.Random.Range(0, randomList.Length)].id;
                                reward.skill = rId;
                                GameManager.data.searchNormalTimes = 0;
                            }
                        }
                    }
                    else if (20f < random && random <= 300f)
                    {
                        // Food reward is a tenth of current food and meat a twentieth of current
                        // meat, each raised by luck percent. Example: food 20000 and luck 20 give
                        // 2000 × 1.2 = 2400; meat 4000 gives 200 × 1.2 = 240, which is under the
                        // 300 floor and becomes 300 to 399.
                        var food = GameManager.data.attribute.food;
                        var meat = GameManager.data.attribute.meat;
                        var playerLuck = GameManager.data.attribute.luck;
                        var f2 = food / 10f;
                        f2 *= 1 + playerLuck / 100f;
                        // Caps food at 10000; the floor below replaces results of 150 or less with
                        // 150 plus 0 to 99.
                        if (f2 >= 10000)
                        {
                            f2 = 10000f;
                        }
                        if (f2 <= 150)
                        {
                            f2 =150+ UnityEngine.Random.Range(0, 100);
                        }
                        // The cast truncates, so 2400.9 becomes 2400.
                        var f = (int)f2;
                        var m2 = meat / 20f;
                        m2 *= 1 + playerLuck / 100f;
                        if (m2 >= 5000)
                        {
                            m2 = 5000f;
                        }
                        if (m2 <= 300)
                        {
                            m2 = 300+UnityEngine.Random.Range(0, 100);
                        }
                        
                        var m = (int)m2;
                        reward.food = f;
                        reward.meat = m;

                    }
                    else if (300f < random && random <= 600f)
                    {
                        // Fruit reward is a fifth of current fruit scaled by luck. Above 5000 it
                        // is replaced by a random 3000 to 5999, which can be less than the
                        // unscaled result; at or below 300 it becomes 300 to 399. Example: fruit
                        // 9000 and luck 0 give 1800.
                        var fruit = GameManager.data.attribute.fruit;
                        var playerLuck = GameManager.data.attribute.luck;
                        var f2 = fruit / 5f;
                        f2 *= 1 + playerLuck / 100f;
                        if (f2 >= 5000)
                        {
                            f2 = UnityEngine.Random.Range(3000, 6000);
                        }
                        if (f2 <= 300)
                        {
                            f2 = 300+UnityEngine.Random.Range(0, 100);
                        }
                        var f = (int)f2;
                        reward.fruit = f;
                    }
                    else if (600f<random && random<=900f)
                    {
                        var food = GameManager.data.attribute.food;
                        var playerLuck = GameManager.data.attribute.luck;
                        var meat = GameManager.data.attribute.meat;
                        // This band gives the reverse mix: a twentieth of food and a tenth of
                        // meat, with a food floor of 300 to 399 and a meat floor of 150 to 199.
                        var f2 = food / 20f;
                        f2 *= 1 + playerLuck / 100f;
                        if (f2 >= 10000)
                        {
                            f2 = 10000f;
                        }
                        if (f2 <= 300)
                        {
                            f2 = 300+UnityEngine.Random.Range(0, 100); 
                        }
                        var f = (int)f2;
                        var m2 = meat / 10f;
                        m2 *= 1 + playerLuck / 100f;
                        if (m2 >= 5000)
                        {
                            m2 = 5000f;
                        }
                        if (m2 <= 150)
                        {
                            m2 = 150+UnityEngine.Random.Range(0, 50); 
                        }
                        var m = (int)m2;
                        reward.food=f;
                        reward.meat = m;
                    }
                }
                // Luck is added after every normal search, including one that just reset the
                // counter, so after a reset the counter equals luck.
                GameManager.data.searchNormalTimes += luck;
                break;
            case searchType.hero:
                // Hero search guarantees a hero draw once heroTimes passes 3000; the counter is
                // reset before the draw, so it restarts even if no hero is left to give.
                if (GameManager.data.heroTimes > 3000)
                {
                    GameManager.data.heroTimes = 0;
                    //寻访将领
                    var allheros = ConfigData.heros;
                    var getheros = GameManager.data.heros;
                    var couldGetHero = new List<HeroData>();
                    foreach (var item in allheros)
                    {
                        var contain = false;
                        foreach (var hero in getheros)
                        {
                            if (hero.id == item.id)
                            {
                                contain = true;
                            }
                        }
                        // Ids zs, hh, zbs and xz are never offered by this guaranteed draw; the
                        // random hero roll below does not exclude them.
                        if (item.id == "zs" || item.id == "hh" || item.id == "zbs" || item.id == "xz")
                        {
                            contain = true;
                        }
                        if (!contain)
                        {
                            couldGetHero.Add(item);
                        }
                        contain = false;
                    }
                    var randomList = couldGetHero.ToArray();
                    print("!!?" + randomList.Length);
                    if (randomList.Length > 0)
                    {
                        var rId = randomList[UnityEngine.Random.Range(0, randomList.Length)].id;
                        reward.hero = rId;
                    }
                }
                else
                {
                    var random = UnityEngine.Random.Range(0, 1000);//0-1000
                    // Here 0 to 60 (61 of 1000) try a hero, 61 to 300 give food and meat, 301 to
                    // 600 fruit, 601 to 900 the swapped food and meat mix, and 901 to 999 nothing.
                    if (random <= 60f)
                    {
                        //寻访将领
                        var allheros = ConfigData.heros;
                        var getheros = GameManager.data.heros;
                        var couldGetHero = new List<HeroData>();
                        foreach (var item in allheros)
                        {
                            var contain = false;
                            foreach (var hero in getheros)
                            {
                                if (hero.id == item.id)
                                {
                                    contain = true;
                                }
                            }
                            if (!contain)
                            {
                                couldGetHero.Add(item);
                            }
                            contain = false;
                        }
                        var randomList = couldGetHero.ToArray();
                        print("!!?" + randomList.Length);
                        if (randomList.Length > 0)
                        {
                            var rId = randomList[UnityEngine.Random.Range(0, randomList.Length)].id;
                            reward.hero = rId;
                            // heroTimes restarts only when a hero was actually found.
                            GameManager.data.heroTimes = 0;
                        }
                    }
                    else if (60f < random && random <= 300f)
                    {
                        var food = GameManager.data.attribute.food;
                        var meat = GameManager.data.attribute.meat;
                        var playerLuck = GameManager.data.attribute.luck;
                        var f2 = food / 10f;
                        f2 *= 1 + playerLuck / 100f;
                        if (f2 >= 10000)
                        {
                            f2 = 10000f;
                        }
                        // In this band the food floor is 300 to 349 and the meat floor 150 to 199,
                        // where the normal search uses 150 to 249 and 300 to 399.
                        if (f2 <= 300)
                        {
                            f2 = 300+UnityEngine.Random.Range(0, 50);
                        }
                        var f = (int)f2;
                        var m2 = meat / 20f;
                        m2 *= 1 + playerLuck / 100f;
                        if (m2 >= 5000)
                        {
                            m2 = 5000f;
                        }
                        if (m2 <= 150)
                        {
                            m2 = 150+UnityEngine.Random.Range(0, 50);
                        }
                        var m = (int)m2;
                        reward.food = f;
                        reward.meat = m;
                    }
                    else if (300f < random && random <= 600f)
                    {
                        // Same fruit formula as the normal search, but values of 150 or less
                        // become 150 to 199.
                        var fruit = GameManager.data.attribute.fruit;
                        var playerLuck = GameManager.data.attribute.luck;
                        var f2 = fruit / 5f;
                        f2 *= 1 + playerLuck / 100f;
                        if (f2 >= 5000)
                        {
                            f2 = UnityEngine.Random.Range(3000, 6000);
                        }
                        if (f2 <= 150)
                        {
                            f2 = 150 + UnityEngine.Random.Range(0, 50);
                        }
                        var f = (int)f2;
                        reward.fruit = f;
                    }
                    else if (600f < random && random <= 900f)
                    {
                        var food = GameManager.data.attribute.food;
                        var playerLuck = GameManager.data.attribute.luck;
                        var meat = GameManager.data.attribute.meat;
                        var f2 = food / 20f;
                        f2 *= 1 + playerLuck / 100f;
                        if (f2 >= 10000)
                        {
                            f2 = 10000f;
                        }
                        if (f2 <= 150)
                        {
                            f2 = 150+UnityEngine.Random.Range(0, 50);
                        }
                        var f = (int)f2;
                        var m2 = meat / 10f;
                        m2 *= 1 + playerLuck / 100f;
                        if (m2 >= 5000)
                        {
                            m2 = 5000f;
                        }
                        if (m2 <= 150)
                        {
                            m2 = 150+UnityEngine.Random.Range(0, 50);
                        }
                        var m = (int)m2;
                        reward.food = f;
                        reward.meat = m;
                    }
                }
                // Added after the switch, so it also follows the reset of a guaranteed draw.
                GameManager.data.heroTimes += luck;
                break;
            case searchType.skill:
                // Skill search guarantees a skill draw once skillTimes passes 3500, resetting the
                // counter before the draw.
                if (GameManager.data.skillTimes > 3500)
                {
                    GameManager.data.skillTimes = 0;
                    //寻访策略
                    var allSkills = ConfigData.skillsCanGet;
                    var getSkills = GameManager.data.skills;
                    var couldGetSkill = new List<SkillData>();
                    foreach (var item in allSkills)
                    {
                        var contain = false;
                        foreach (var skill in getSkills)
                        {
                            if (skill.id == item.id)
                            {
                                contain = true;
                            }
                        }
                        if (!contain)
                        {
                            couldGetSkill.Add(item);
                        }
                        contain = false;
                    }
                    var randomList = couldGetSkill.ToArray();
                    print("skill" + randomList.Length);
                    if (randomList.Length > 0)
                    {
                        var rId = randomList[UnityEngine.Random.Range(0, randomList.Length)].id;
                        reward.skill = rId;
                    }
                }
                else
                {
                    var random = UnityEngine.Random.Range(0, 1000);//0-1000
                    // 0 to 40 (41 of 1000) try a skill, 41 to 300 give food and meat, 301 to 600
                    // fruit, 601 to 900 the swapped mix, 901 to 999 nothing; every resource floor
                    // in this mode is 150 to 199.
                    if (random <= 40f)
                    {
                        //寻访策略
                        var allSkills = ConfigData.skillsCanGet;
                        var getSkills = GameManager.data.skills;
                        var couldGetSkill = new List<SkillData>();
                        foreach (var item in allSkills)
                        {
                            var contain = false;
                            foreach (var skill in getSkills)
                            {
                                if (skill.id == item.id)
                                {
                                    contain = true;
                                }
                            }
                            if (!contain)
                            {
                                couldGetSkill.Add(item);
                            }
                            contain = false;
                        }
                        var randomList = couldGetSkill.ToArray();
                        print("skill" + randomList.Length);
                        if (randomList.Length > 0)
                        {
                            var rId = randomList[UnityEngine.Random.Range(0, randomList.Length)].id;
                            reward.skill = rId;
                            // skillTimes restarts only when a skill was actually found.
                            GameManager.data.skillTimes = 0;
                        }
                    }
                    else if (40f < random && random <= 300f)
                    {
                        var food = GameManager.data.attribute.food;
                        var meat = GameManager.data.attribute.meat;
                        var playerLuck = GameManager.data.attribute.luck;
                        var f2 = food / 10f;
                        f2 *= 1 + playerLuck / 100f;
                        if (f2 >= 10000)
                        {
                            f2 = 10000f;
                        }
                        if (f2 <= 150)
                        {
                            f2 = 150+UnityEngine.Random.Range(0, 50);
                        }
                        var f = (int)f2;
                        var m2 = meat / 20f;
                        m2 *= 1 + playerLuck / 100f;
                        if (m2 >= 5000)
                        {
                            m2 = 5000f;
                        }
                        if (m2 <= 150)
                        {
                            m2 = 150+UnityEngine.Random.Range(0, 50);
                        }
                        var m = (int)m2;
                        reward.food = f;
                        reward.meat = m;
                    }
                    else if (300f < random && random <= 600f)
                    {
                        var fruit = GameManager.data.attribute.fruit;
                        var playerLuck = GameManager.data.attribute.luck;
                        var f2 = fruit / 5f;
                        f2 *= 1 + playerLuck / 100f;
                        if (f2 >= 5000)
                        {
                            f2 = UnityEngine.Random.Range(3000, 6000);
                        }
                        if (f2 <= 150)
                        {
                            // This floor draws 150 to 199 directly, the same range the other
                            // floors reach by adding 0 to 49 to 150.
                            f2 = UnityEngine.Random.Range(150, 200);
                        }
                        var f = (int)f2;
                        reward.fruit = f;
                    }
                    else if (600f < random && random <= 900f)
                    {
                        var food = GameManager.data.attribute.food;
                        var playerLuck = GameManager.data.attribute.luck;
                        var meat = GameManager.data.attribute.meat;
                        var f2 = food / 20f;
                        f2 *= 1 + playerLuck / 100f;
                        if (f2 >= 10000)
                        {
                            f2 = 10000f;
                        }
                        if (f2 <= 150)
                        {
                            f2 = 150+UnityEngine.Random.Range(0, 50);
                        }
                        var f = (int)f2;
                        var m2 = meat / 10f;
                        m2 *= 1 + playerLuck / 100f;
                        if (m2 >= 5000)
                        {
                            m2 = 5000f;
                        }
                        if (m2 <= 150)
                        {
                            m2 = 150+UnityEngine.Random.Range(0, 50);
                        }
                        var m = (int)m2;
                        reward.food = f;
                        reward.meat = m;
                    }
                }
                // Feeds skillTimes with the same luck value the other modes use.
                GameManager.data.skillTimes += luck;
                break;
            default:
                break;
        }


        // The reward goes into the dialog, which grants it; this method adds none of it to the
        // resources itself.
        var dialog = new DialogData();
        // The dialog speaks as the searched hero, so selectedHero must still be set at this point.
        dialog.data = new List<PopData>
        {
            new PopData(true,selectedHero.Name,"瞧我发现了啥",selectedHero.id,PopType.hero,null,"好的吧","不了")
        };
        dialog.reward = reward;
        UIManager.ShowWeekPopList(dialog);
        // Rebuilds from GameManager.data.heros, dropping the hero just marked and selecting the
        // first unsearched one, which also recomputes luck and the counter bars.
        Refresh(GameManager.data.heros);
        // Updates the resource display after the deduction.
        InfoWindow.Instance.Refresh(GameManager.data.attribute);
    }
    /// <summary>
    /// Shows each counter's progress against 2500, 3000 and 3500; Image.fillAmount clamps to 0..1,
    /// so a bar stays full once its counter reaches that value. The hero and skill divisors equal
    /// their guarantee thresholds, while the normal guarantee triggers above 2000.
    /// </summary>
    private void RefrshTime()
    {
        var f1 = GameManager.data.searchNormalTimes;
        var f2 = GameManager.data.heroTimes;
        var f3 = GameManager.data.skillTimes;
        s1.fillAmount = f1 / 2500f;
        s2.fillAmount = f2 / 3000f;
        s3.fillAmount = f3 / 3500f;
    }
    /// <summary>
    /// Selects d and updates the info area, or clears the selection when d is null; the counter
    /// bars refresh in both cases.
    /// </summary>
    private void RefreshUI(HeroData d)
    {
        RefrshTime();
        selectedHero = d;
        if (d == null)
        {
            infoTxt.text = "未选择";
            head.texture = null;
            return;
        }
        var speed = d.speed;
        var smart = d.smart;
        var playerLuck = GameManager.data.attribute.luck;
        // Luck weighs speed at 0.3, smart at 0.2 and player luck at 0.5, truncated by the cast.
        // Example: speed 80, smart 60 and luck 20 give 24 + 12 + 10 = 46.
        var val = speed * 0.3f + smart * 0.2f + playerLuck * 0.5f;
        luck = (int)val;
        infoTxt.text = "搜寻花费：金币*1000+部落令牌*1\n搜寻消耗：25行动力\n" + string.Format("积累运气：{0}", luck);
        // Loads the hero's icon by id from Resources; Resources.Load returns null when no asset
        // matches, leaving the image blank.
        head.texture = Resources.Load<Texture>(Const.heroIconFloderPath + d.id);

    }
    /// <summary>
    /// Adds nothing to PanelBase.Init; the hero list and buttons are set up in Refresh.
    /// </summary>
    public override void Init(object data)
    {
        base.Init(data);

    }

    /// <summary>
    /// Expects data to be a List&lt;HeroData&gt;; anything else leaves list null and the foreach
    /// below throws.
    /// </summary>
    public override void Refresh(object data)
    {
        base.Refresh(data);
        this.data = data as List<HeroData>;


        // Listeners are cleared before each AddListener because Refresh runs again after every
        // search; without that, one click would start several searches.
        helpBtn.onClick.RemoveAllListeners();
        helpBtn.onClick.AddListener(delegate
        {
            UIManager.ShowPanel(PanelType.searchHelp);
        });

        DoBtn.onClick.RemoveAllListeners();
        DoBtn.onClick.AddListener(delegate
         {
             sType = searchType.normal;
             DoSearch();
         });

        doBtnHero.onClick.RemoveAllListeners();
        doBtnHero.onClick.AddListener(delegate
         {
             sType = searchType.hero;
             DoSearch();
         });
        doBtnSKill.onClick.RemoveAllListeners();
        doBtnSKill.onClick.AddListener(delegate
         {
             sType = searchType.skill;
             DoSearch();
         });

        // Destroys the previous clones before the list is rebuilt.
        if (btns != null && btns.Count > 0)
        {
            foreach (var go in btns)
            {
                Destroy(go);
            }
        }
        btns = new List<GameObject>();
        var list = data as List<HeroData>;
        foreach (var hd in list)
        {

            // Searched heroes get no button and cannot be chosen again.
            if (hd.isSearched)
            {
                continue;
            }
            GameObject go = Instantiate(BtnPrefabGo, btnCountainer.transform);
            // hd is a fresh variable on each iteration, so each button selects its own hero.
            go.GetComponent<SearchHeroItem>().Init(hd, delegate ()
            {

                RefreshUI(hd);
            });
            go.SetActive(true);
            btns.Add(go);
        }
        // Clears the selection first, so if every hero is searched the panel ends with nothing
        // selected and DoSearch shows its prompt.
        RefreshUI(null);
        // Then selects the first unsearched hero in list order, matching the first button created
        // above.
        foreach (var item in list)
        {
            if (!item.isSearched)
            {
                RefreshUI(item);
                break;
            }
        }


    }


}
