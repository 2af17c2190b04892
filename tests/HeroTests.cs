/*
 * Checks the hero detail panel reached from the soldier list. It covers daily training, super
 * training, choosing the reporter hero, recruiting troops, skill slots, and one-key recruiting for
 * all heroes. Hupang is the first hero of a new game. Expected values are a new game's stock minus
 * each price.
 */
using UnityEngine;
using Xunit;

public class HeroTests : GameTest
{
    static HeroData Hupang => Data.heros[0];

    /// <summary>Opens the soldier panel and the detail of the hero at that place in the list.</summary>
    static HeroDetailPanel OpenHero(int index)
    {
        Unlock();
        Click("soilderBtn");
        Press(Panel<HeroPanel>(PanelType.soilderPanel).heroItemList[index].GetComponent<HeroIcon>().btn);
        return Panel<HeroDetailPanel>(PanelType.HeroDetailPanel);
    }

    [Fact]
    public void TrainingAndSuperTraining()
    {
        NewGame();
        Data.attribute.fruit = 200000;
        var detail = OpenHero(0);
        Assert.Equal("胡胖", detail.nameTxt.text);
        Click("trainBtn");
        Click("okBtn");
        // One training costs one token and 500 gold, so 5 tokens fall to 4 and 200000 gold to
        // 199500; the 100 experience lifts the hero to level 2.
        Assert.Contains("本次训练经验增↑100", Screen);
        Assert.Equal(2, Hupang.Lv);
        Assert.Equal(100, Hupang.exp);
        Assert.Equal(200, Hupang.maxHp);
        Assert.Equal(4, Data.attribute.hireCard);
        Assert.Equal(199500, Data.attribute.fruit);
        Assert.Equal("Lv:2", detail.lvT.text);
        CloseAll();
        Click("trainBtn");
        Assert.Contains("今天已经训练过了", Screen);
        CloseAll();

        var attack = Hupang.attack;
        Click("upStarBtn");
        Click("okBtn");
        Assert.Equal(2, Hupang.Star);
        Assert.Equal(attack + 5, Hupang.attack);
        // Super training costs 100000 gold: 199500 falls to 99500, which is then too little for a
        // second one.
        Assert.Equal(99500, Data.attribute.fruit);
        Click("upStarBtn");
        Assert.Contains("超级训练需要10万金币", Screen);
    }

    [Fact]
    public void TrainingToTheTopLevel()
    {
        NewGame();
        // Level 9 with 4400 experience plus one training's 100 reaches level 10, where maxHp is
        // 2500.
        Hupang.Lv = 9;
        Hupang.exp = 4400;
        var detail = OpenHero(0);
        Click("trainBtn");
        Click("cancelBtn");
        Assert.True(detail.trainDot.activeSelf);
        Click("trainBtn");
        Click("okBtn");
        Assert.Equal(10, Hupang.Lv);
        Assert.Equal(2500, Hupang.maxHp);
        Assert.Equal("", detail.hpAcT.text);
        CloseAll();
        // The trained flag is cleared by hand so the top-level check answers instead of the daily
        // one; it spends no gold or token and leaves the flag false.
        Hupang.trained = false;
        var fruit = Data.attribute.fruit;
        Click("trainBtn");
        Assert.Contains("我已经最强了", Screen);
        Assert.Equal(fruit, Data.attribute.fruit);
        Assert.Equal(4, Data.attribute.hireCard);
        Assert.False(Hupang.trained);
    }

    [Fact]
    public void TrainingNeedsATokenAndGold()
    {
        NewGame();
        OpenHero(0);
        // Tokens are checked before gold: with no token the token message shows, and with one
        // token, 499 gold is one short of the 500 price.
        Data.attribute.hireCard = 0;
        Click("trainBtn");
        Assert.Contains("目前没有部落令牌", Screen);
        CloseAll();
        Data.attribute.hireCard = 1;
        Data.attribute.fruit = 499;
        Click("trainBtn");
        Assert.Contains("目前金币（499）不够", Screen);
        Assert.Equal(0, Hupang.exp);
    }

    [Fact]
    public void ReporterChange()
    {
        NewGame();
        Data.heros.Add(ConfigData.GetLeveledHero("zs", 1));
        OpenHero(1);
        Click("setReporterBtn");
        Click("okBtn");
        Assert.Equal("zs", Data.currentReporterHero.id);
        Click("upStarBtn");
        // After the change, the super-training message on screen carries zs's name.
        Assert.Contains("石猛", Screen);
    }

    [Fact]
    public void RecruitingKeepsAThousandResidentsAndPays()
    {
        NewGame();
        // Keeping 1000 of 1050 residents leaves room for 50 recruits. The slider still offers 100,
        // the gap from the hero's 100 troops to maxHp 200, so confirming 100 is refused.
        Data.attribute.population = 1050;
        Hupang.maxHp = 200;
        OpenHero(0);
        Click("getSoilderBtn");
        Engine.Slide("slider", 200);
        Assert.Contains("本次征兵:100", Screen);
        Click("sureBtn");
        Assert.Contains("最多只能征【50】人", Screen);
        CloseAll();
        Data.attribute.meat = 10;
        Engine.Slide("slider", 150);
        Click("sureBtn");
        Assert.Contains("肉不够(10)", Screen);
        CloseAll();
        Data.attribute.meat = 1500;
        Click("sureBtn");
        // Each recruit costs one resident, one meat, one gold and ten food, so 50 recruits take
        // 1050 residents to 1000, 1500 meat to 1450, 2000 gold to 1950 and 3000 food to 2500.
        Assert.Equal(150, Hupang.hp);
        Assert.Equal(1000, Data.attribute.population);
        Assert.Equal(1450, Data.attribute.meat);
        Assert.Equal(1950, Data.attribute.fruit);
        Assert.Equal(2500, Data.attribute.food);
        var detail = Panel<HeroDetailPanel>(PanelType.HeroDetailPanel);
        Assert.Equal("兵力:150/200", detail.hpT.text);
        // Troops below maxHp show in red, and filling them to 200 clears the red.
        Assert.Equal(Color.red, detail.hpT.color);
        Data.attribute.population = 2000;
        Click("getSoilderBtn");
        Engine.Slide("slider", 200);
        Click("sureBtn");
        Assert.Equal("兵力:200/200", detail.hpT.text);
        Assert.NotEqual(Color.red, detail.hpT.color);
    }

    [Fact]
    public void SkillSlotsEquipUnequipAndUnlock()
    {
        NewGame();
        Data.skills.Add(ConfigData.GetSkill("BA01"));
        Data.attribute.fruit = 60000;
        var detail = OpenHero(0);
        Click("s2Btn");
        var set = Panel<SetSkillPanel>(PanelType.setSkillPanel);
        Press(set.itemContainer.GetComponentsInChildren<BagIconInhero>(true)[0].GetComponent<UnityEngine.UI.Button>());
        Assert.Equal("投石", set.nameTxt.text);
        Press(set.btn);
        // Equipping marks the bag skill as belonging to hupang, the hero's id, and the slot label
        // shows the skill name.
        Assert.Equal("BA01", Hupang.skill_2.id);
        Assert.Equal("hupang", Hupang.skill_1.belong);
        Assert.Equal("hupang", Data.skills[0].belong);
        Assert.Equal("投石", detail.s2t.text);

        Click("s2Btn");
        var bag = Panel<BagDetail>(PanelType.bagDetailPanel);
        Assert.True(bag.btns.activeSelf);
        // Clicking a filled slot opens the bag detail instead; its down button empties the slot
        // and clears the skill's owner.
        Click("down");
        Assert.Null(Hupang.skill_2.id);
        Assert.Equal("", Data.skills[0].belong);
        Assert.Equal("未装备", detail.s2t.text);

        Click("s3Btn");
        Click("okBtn");
        Engine.Wait(1);
        Assert.False(Hupang.skill_3.isLock);
        // Unlocking the third slot costs 50000 of the 60000 gold.
        Assert.Equal(10000, Data.attribute.fruit);
        Assert.Equal("未装备", detail.s3t.text);
    }

    [Fact]
    public void OneKeyHireNeedsActivation()
    {
        NewGame();
        Hupang.hp = 40;
        Unlock();
        Click("soilderBtn");
        Click("oneKeyHireBtn");
        // Without the activation flag the button only prompts, and ok opens the code panel with no
        // troops added.
        Assert.Contains("未激活", Screen);
        Click("okBtn");
        Assert.True(Exists("codePanel(Clone)"));
        Assert.Equal(40, Hupang.hp);
    }

    [Fact]
    public void OneKeyHireFillsEveryHero()
    {
        NewGame();
        Data.onekeyHire = true;
        Data.attribute.population = 2000;
        Hupang.hp = 40;
        Unlock();
        Click("soilderBtn");
        Click("oneKeyHireBtn");
        // Raising hp from 40 to 100 needs 60 troops at the per-recruit price, so 2000 residents
        // fall to 1940 and 3000 food to 2400.
        Assert.Contains("即将花费人口*60、金币*60、肉*60、粮食*600", Screen);
        Click("okBtn");
        Assert.Equal(100, Hupang.hp);
        Assert.Equal(1940, Data.attribute.population);
        Assert.Equal(2400, Data.attribute.food);
        Assert.Equal("100人", MainPage.Instance.heroWindow.itemContainer.GetComponentsInChildren<HeroWindowsItem>(true)[0].num.text);
    }
}
