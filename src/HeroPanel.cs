/*
 * Lists the owned heroes and offers a one-key recruit that fills every hero to full troops.
 * Refresh rebuilds one HeroIcon per hero. OneKeyHire sums the missing troops, checks activation,
 * population, meat, food and fruit, and after confirmation charges the costs through
 * GameManager.SetReward, sets each hero's hp to maxHp and redraws the main page's hero window.
 */
using System.Collections.Generic;
using UnityEngine;


public class HeroPanel : PanelBase
{
    public List<GameObject> heroItemList = new List<GameObject>();
    public GameObject heroListContainer;
    public GameObject heroItemPrefab;
    public UnityEngine.UI.Button oneKeyHireBtn;

    public override void Init(object data)
    {
        base.Init(data);
        oneKeyHireBtn.onClick.RemoveAllListeners();
        oneKeyHireBtn.onClick.AddListener(OneKeyHire);
    }

    /// <summary>
    /// data must be a List&lt;HeroData&gt;: the as-cast yields null for anything else and the
    /// foreach then throws. Old entries are destroyed so each Refresh shows exactly one icon per
    /// hero.
    /// </summary>
    public override void Refresh(object data)
    {
        base.Refresh(data);
        //销毁克隆对象
        if (heroItemList.Count != 0)
        {
            foreach (GameObject go in heroItemList)
            {
                Object.Destroy(go);
            }
        }
        heroItemList = new List<GameObject>();
        //克隆实例化拥有将领
        foreach (HeroData h in data as List<HeroData>)
        {
            GameObject go = Instantiate(heroItemPrefab, heroListContainer.transform);
            heroItemList.Add(go);
            go.SetActive(true);
            go.GetComponent<HeroIcon>().Init(h);
        }
    }
    
    void OneKeyHire()
    {
        // Without the activation flag, a confirm pop offers to open the code panel instead.
        if (!GameManager.data.onekeyHire)//检查激活码激活
        {
            UIManager.ShowPop(new PopData(false, "一键征兵", "未激活，前去微信公众号【lanrivan】免费获取激活码，然后在【系统】-【激】里面激活哦~~", GameManager.data.currentReporterHero.id, PopType.hero, () => 
            {
                UIManager.ShowPanel(PanelType.codePanel,null);
            }));
            return;
        }
        // add totals the missing troops across all heroes; heroes at 70/100 and 80/100 give add
        // 50.
        int add = 0;
        int num = 0;
        foreach (HeroData h in GameManager.data.heros)
        {
            if (h.maxHp != h.hp)//有未满编将领
            {
                int minus = h.maxHp - h.hp;
                add += minus;
                num++;
            }
        }
        if (GameManager.data.attribute.population < 1000)//人口检测
        {
            UIManager.ShowPop(new PopData(true, GameManager.data.currentReporterHero.Name, "当前居民小于1000人，无法征兵", GameManager.data.currentReporterHero.id, PopType.hero));
            return;
        }
       
        // At least 1000 residents must remain after recruiting. With population 1040 and add 50
        // the result is 990, so it is refused and the message gives 40 as the most allowed.
        if (GameManager.data.attribute.population - add < 1000)//人口检测
        {
            UIManager.ShowPop(new PopData(true, GameManager.data.currentReporterHero.Name, string.Format("征兵后居民小于1000人，无法征兵，最多只能征【{0}】人", (GameManager.data.attribute.population - 1000)), GameManager.data.currentReporterHero.id, PopType.hero));
            return;
        }
        if (GameManager.data.attribute.meat<add)//肉检查
        {
            UIManager.ShowPop(new PopData(true, GameManager.data.currentReporterHero.Name, string.Format("肉不够({0})", GameManager.data.attribute.meat), GameManager.data.currentReporterHero.id, PopType.hero));
            return;
        }
        // Costs per missing soldier are one each of population, meat and fruit, and ten food, so
        // add 50 needs 500 food.
        if (GameManager.data.attribute.food<add*10)//粮食检查
        {
            UIManager.ShowPop(new PopData(true, GameManager.data.currentReporterHero.Name, string.Format("粮食不够({0})", GameManager.data.attribute.food), GameManager.data.currentReporterHero.id, PopType.hero));
            return;
        }
        if (GameManager.data.attribute.fruit < add)//金币检查
        {
            UIManager.ShowPop(new PopData(true, GameManager.data.currentReporterHero.Name, string.Format("金币不够({0})", GameManager.data.attribute.fruit), GameManager.data.currentReporterHero.id, PopType.hero));
            return;
        }
        UIManager.ShowPop(new PopData(false, "一键征兵", string.Format("即将花费人口*{0}、金币*{1}、肉*{2}、粮食*{3}进行一次性征兵？ ",add,add,add,add*10), GameManager.data.currentReporterHero.id, PopType.hero,()=>
        {
            // Negative amounts charge the costs; the heroes are then refilled and the hero window
            // redrawn.
            GameManager.SetReward(new RewardData { meat = -add, fruit = -add, food = -add*10, people = -add });
            foreach (HeroData h in GameManager.data.heros)
            {
                h.hp = h.maxHp;
            }
            MainPage.Instance.heroWindow.Refresh();
        }, "好的吧"));

    }
    
}
