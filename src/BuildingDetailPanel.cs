/*
 * Shows one building's detail and runs its two actions. Refresh reads a BuildingData and builds
 * the cost and income texts. It rebinds the function button, which checks action points and
 * dispatches on the building id to a GameManager method. It also rebinds the upgrade button, which
 * confirms and checks resources. After a waiting panel, the upgrade deducts costs, adds income,
 * applies per-level unlocks for the "tt" building, loads the next level's config, and redraws this
 * panel, the building list and the info window through their static Instance fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildingDetailPanel : PanelBase
{
    /// <summary>
    /// Read by the function handler at click time. Both handlers are rebound on each Refresh, so it
    /// matches the BuildingData they captured.
    /// </summary>
    public string id;
    public RawImage img;
    public Text nameTxt, contentTxt, nextIntroTxt, funcIntroTxt, upNeedTxt, btnTxt;
    public Button upBtn, funcBtn;
    /// <summary>
    /// Set in Init. The upgrade completion calls Instance.Refresh so the open panel shows the new
    /// level.
    /// </summary>
    public static BuildingDetailPanel Instance;
    /// <summary>
    /// redDot shows while the building's uped flag is false; canDoDot shows while isDoFunc is
    /// false.
    /// </summary>
    public GameObject redDot, canDoDot;

    /// <summary>
    /// data为BuildingData
    /// </summary>
    /// <param name="data"></param>
    public override void Init(object data)
    {
        Instance = this;
        base.Init(data);
    }

    public override void Refresh(object data)
    {
        base.Refresh(data);
        BuildingData d = data as BuildingData;
        if (!d.uped)
        {
            redDot.SetActive(true);
        }
        else
        {
            redDot.SetActive(false);
        }

        id = d.id;
        img.texture = Resources.Load<Texture>(Const.buildingFloderPath + d.id);
        nameTxt.text = d.Name + "Lv:" + d.Lv;
        btnTxt.text = d.func;
        // costStr lists the costs of the next level and is reused in the confirm prompt. Zero costs
        // are left out, and residents are checked but not deducted.
        string costStr = "";
        // For example, a meat cost of 50 with every other cost 0 makes costStr a single meat line
        // ending in a newline.
        if (d.nextNeedPeople != 0)
        {
            costStr += string.Format("居民*{0}(不会扣除)\n", d.nextNeedPeople);
        }
        if (d.nextLevelCostMeat != 0)
        {
            costStr += string.Format("肉*{0}\n", d.nextLevelCostMeat);
        }
        if (d.nextLevelCostCoin != 0)
        {
            costStr += string.Format("金币*{0}\n", d.nextLevelCostCoin);
        }
        if (d.nextLevelCostFood != 0)
        {
            costStr += string.Format("粮食*{0}\n", d.nextLevelCostFood);
        }
        if (d.nextNeedXdl != 0)
        {
            costStr += string.Format("行动力*{0}\n", d.nextNeedXdl);
        }
        // incomeStr shows the income each resource gains at the next level. Zero gains are left
        // out.
        string incomeStr = "";
        if (d.rewardFood != 0)
        {
            incomeStr += string.Format("(粮食增产{0})", d.rewardFood);
        }
        if (d.rewardMeat != 0)
        {
            incomeStr += string.Format("(肉增产{0})", d.rewardMeat);
        }
        if (d.rewardCoin != 0)
        {
            incomeStr += string.Format("(金币增产{0})", d.rewardCoin);
        }
        // With rewardFood 5 and rewardCoin 3, two parenthesised notes follow NextFunc: food first,
        // then coin.
        nextIntroTxt.text = "【下一级】" + d.NextFunc + incomeStr;
        upNeedTxt.text = "【升级所需】" + costStr;
        contentTxt.text = "【介绍】" + d.introduction;
        funcIntroTxt.text = d.funcIntro;

        if (!d.isDoFunc)
        {
            canDoDot.SetActive(true);
        }
        else
        {
            canDoDot.SetActive(false);
        }
        // Both buttons are cleared before binding, so each Refresh leaves one handler per button.
        funcBtn.onClick.RemoveAllListeners();
        upBtn.onClick.RemoveAllListeners();

        funcBtn.onClick.AddListener(() =>
        {
            // The function needs 30 action points. With fewer, only a notice appears. This handler
            // deducts nothing itself.
            if (GameManager.data.attribute.XingDongLi < 30)
            {
                UIManager.ShowPop(new PopData(true, GameManager.data.currentReporterHero.Name, string.Format("本次需要30点行动力，目前（{0}） ", GameManager.data.attribute.XingDongLi), GameManager.data.currentReporterHero.id, PopType.hero, null,
                    "好的吧", "不了"));
                return;
            }
            // The dot is hidden before the GameManager method runs.
            canDoDot.SetActive(false);


            // Each listed id maps to one GameManager method. An unlisted id only hides the dot.
            switch (id)
            {
                case "tt":
                    GameManager.B_tt();
                    break;
                case "ji":
                    GameManager.B_ji();
                    break;
                case "ya":
                    GameManager.B_ya();
                    break;
                case "gy":
                    GameManager.B_gy();
                    break;
                case "nt":
                    GameManager.B_nt();
                    break;
                case "yang":
                            GameManager.B_yang();
                    break;
                case "zhu":
                            GameManager.B_zhu();
                    break;
            }
        });
        upBtn.onClick.AddListener(() => 
        {
            // Level 10 is the cap. The end of Refresh also hides the button at that level.
            if (d.Lv == 10)
            {
                UIManager.ShowPop(new PopData(true,"开发者" , "已经是最高级别了 ", "admin", PopType.system, null, "好的吧", "不了"));
                return;
            }
            // This first prompt only asks for confirmation, showing costStr as built above.
            // Resources are checked inside its callback, so a shortage is reported after the
            // player confirms.
            UIManager.ShowPop(new PopData(false, GameManager.data.currentReporterHero.Name, "确认升级？此次需要\n"+costStr, GameManager.data.currentReporterHero.id, PopType.hero, () =>
             {
                 // Every short resource is named so one prompt lists them all. The coin cost is
                 // compared with attribute.fruit, the same field it is later deducted from.
                 string consumeNotEnough ="";
                 if (GameManager.data.attribute.food < d.nextLevelCostFood)
                 {
                     consumeNotEnough += "粮食、";
                 }
                 if (GameManager.data.attribute.meat < d.nextLevelCostMeat)
                 {
                     consumeNotEnough += "肉、";
                 }
                 if (GameManager.data.attribute.fruit < d.nextLevelCostCoin)
                 {
                     consumeNotEnough += "金币、";
                 }
                // Population is only compared with its threshold and never deducted. Action points
                // are compared here and deducted on completion.
                if (GameManager.data.attribute.population < d.nextNeedPeople)
                {
                    consumeNotEnough += "人口、";
                }
                if (GameManager.data.attribute.XingDongLi < d.nextNeedXdl)
                {
                    consumeNotEnough += "行动力";
                }

                 // Any shortage returns before any flag or resource changes.
                 if (consumeNotEnough != "")
                 {
                     UIManager.ShowPop(new PopData(true, GameManager.data.currentReporterHero.Name, "以下资源不够:"+ consumeNotEnough, GameManager.data.currentReporterHero.id, PopType.hero, null,
                       "好的吧", "不了"));
                     return;
                 }
                 // uped is set on the matching saved entry before the wait starts, so the red dot
                 // stays off while the build runs.
                 redDot.SetActive(false);
                 foreach (var item in GameManager.data.buildings)
                 {
                     if (item.id == d.id)
                     {
                         item.uped = true;
                     }
                 }
                 // Costs and rewards are applied only in onComplete, which is handed to the
                 // waiting panel together with the 2.5 time value.
                 UIManager.ShowPanel(PanelType.WaitingPanel, new WaitingData()
                 {
                     Name = "升级",
                     content = "正在建设中.....",
                     time = 2.5f,
                     onComplete = () =>
                     {
                         // Costs are subtracted without a second check, using the values captured
                         // when Refresh ran. Each income field grows by this level's reward; for
                         // example, rewardFood 5 adds 5 to food_income.
                         GameManager.data.attribute.food -= d.nextLevelCostFood;
                         GameManager.data.attribute.meat-= d.nextLevelCostMeat;
                         GameManager.data.attribute.XingDongLi -= d.nextNeedXdl;
                         GameManager.data.attribute.fruit -= d.nextLevelCostCoin;
                         GameManager.data.attribute.food_income += d.rewardFood;
                         GameManager.data.attribute.fruit_income += d.rewardCoin;
                         GameManager.data.attribute.meat_income += d.rewardMeat;
                        //在这里设定奖励
                        if (id == "tt")
                         {
                             // Only "tt" has per-level rewards, and the switch is on the level
                             // being reached: from Lv 1 the case is 2. Cases raise XingDongLiMax,
                             // may clear isLock on other buildings, and may enable main-page
                             // buttons that MainPage.Instance.RefreshButton then redraws.
                             switch (d.Lv + 1)
                             {
                                // Reaching level 2 plays the tt story, records it in storySave,
                                // sets the cap to 200, and unlocks nt and ji.
                                case 2:
                                         UIManager.ShowPanel(PanelType.storyPanel, ConfigData.GetStory("tt"));
                                         GameManager.data.storySave.tt = true;
                                        GameManager.data.attribute.XingDongLiMax = 200;
                                        foreach (var building in GameManager.data.buildings)
                                        {

                                            if (building.id == "nt")
                                            {
                                                building.isLock = false;

                                            }
                                            if (building.id == "ji")
                                            {
                                                building.isLock = false;
                                            }
                                        }
                                    break;
                                // Level 3 enables the search, hero and friend buttons, sets the
                                // cap to 220, plays the tt3 story and unlocks gy.
                                case 3:
                                    GameManager.data.btns.search = true;
                                    GameManager.data.btns.hero = true;
                                    GameManager.data.btns.friend = true;
                                        GameManager.data.attribute.XingDongLiMax = 220;

                                        MainPage.Instance.RefreshButton();
                                        UIManager.ShowPanel(PanelType.storyPanel, ConfigData.GetStory("tt3"));
                                        GameManager.data.storySave.tt3 = true;
                                        foreach (var building in GameManager.data.buildings)
                                        {
                                            if (building.id == "gy")
                                            {
                                                building.isLock = false;
                                            }
                                        }
                                        break;
                                // Level 4 enables the achievement, help and system buttons, sets
                                // the cap to 240 and unlocks ya.
                                case 4:
                                        GameManager.data.btns.achievement = true;
                                        GameManager.data.btns.help = true;
                                        GameManager.data.btns.system = true;
                                        GameManager.data.attribute.XingDongLiMax = 240;
                                        MainPage.Instance.RefreshButton();
                                    foreach(var building in GameManager.data.buildings)
                                    {
                                        if (building.id=="ya")
                                        {
                                            building.isLock = false;
                                        }
                                    }
                                        break;
                                // Levels 5 to 9 set the cap to 260, 280, 290, 300 and 310. Level 5
                                // also enables the skill button, and level 7 unlocks zhu.
                                case 5:
                                        GameManager.data.btns.skill = true;
                                        GameManager.data.attribute.XingDongLiMax = 260;
                                        MainPage.Instance.RefreshButton();
                                        break;
                                case 6:
                                        GameManager.data.attribute.XingDongLiMax = 280;
                                        break;
                                case 7:
                                    foreach (var building in GameManager.data.buildings)
                                    {
                                        if (building.id == "zhu")
                                        {
                                            building.isLock = false;
                                        }
                                    }
                                        GameManager.data.attribute.XingDongLiMax = 290;
                                        break;
                                case 8:
                                        GameManager.data.attribute.XingDongLiMax = 300;
                                        break;
                                case 9:
                                        GameManager.data.attribute.XingDongLiMax = 310;
                                        break;
                                // Level 10, the last reachable level, sets the cap to 320, enables
                                // the animl button and unlocks yang.
                                case 10:
                                        GameManager.data.attribute.XingDongLiMax = 320;
                                        GameManager.data.btns.animl = true;
                                        MainPage.Instance.RefreshButton();
                                        foreach(var building in GameManager.data.buildings)
                                        {
                                            if (building.id=="yang")
                                            {
                                                building.isLock = false;
                                            }
                                        }
                                        MainPage.Instance.RefreshButton();
                                        break;
                             }
                         }
                         //剧情
                         if (id == "nt" && d.Lv == 1)
                         {
                             // These stories play when nt or ji goes from level 1 to 2. d.Lv still
                             // holds the old level here, because the increment happens in the loop
                             // below.
                             UIManager.ShowPanel(PanelType.storyPanel, ConfigData.GetStory("nt"));
                             GameManager.data.storySave.nt = true;
                         }
                         if (id == "ji" && d.Lv == 1)
                         {
                             UIManager.ShowPanel(PanelType.storyPanel, ConfigData.GetStory("ji"));
                             GameManager.data.storySave.ji = true;
                         }
                         // Only the saved entry whose id matches is updated.
                         foreach (var item in GameManager.data.buildings)
                         {
                             if (item.id == d.id)
                             {
                                     // Config is fetched for d.Lv + 1, the level just reached. Its
                                     // n-fields become the costs of the following step, and its
                                     // o-fields become the rewards.
                                     BuildingDetailData bld = ConfigData.GetBuildingUpData(d.id, d.Lv + 1);
                                     item.introduction = bld.thisIntro;
                                     item.NextFunc = bld.nextIntro;
                                     item.nextLevelCostCoin = bld.nCoin;
                                     item.nextLevelCostFood = bld.nFood;
                                     item.nextLevelCostMeat = bld.nMeat;
                                     item.nextNeedPeople = bld.nPeople;
                                     item.nextNeedXdl = bld.nXdl;
                                     item.rewardCoin = bld.oCoin;
                                     item.rewardFood = bld.oFood;
                                     item.rewardMeat = bld.oMeat;
                                     item.funcIntro = bld.funcIntro;
                                     item.func = bld.funStr;
                                item.isLock = false;
                                // Lv is raised after the config copy. Instance.Refresh(item) then
                                // rebinds both buttons with item as the new d, so the next upgrade
                                // uses the new costs.
                                item.Lv++;
                                 Instance.Refresh(item);
                             }
                         }
                         //刷新视图
                         BuildingPanel.Instance.Refresh(GameManager.data.buildings);
                         // Redrawn from attribute so the deducted costs and new income appear.
                         InfoWindow.Instance.Refresh(GameManager.data.attribute);
                         UIManager.ShowPop(new PopData(true, GameManager.data.currentReporterHero.Name, "升级成功！", GameManager.data.currentReporterHero.id, PopType.hero, null,
                             "好的吧", "不了"));

                     }
                 });
             }, "是", "不了"));

        });
        // Hiding the button at level 10 keeps the cap visible without a click.
        if (d.Lv == 10)
        {
            upBtn.gameObject.SetActive(false);
        }
        else
        {
            upBtn.gameObject.SetActive(true);
        }
    }
}
