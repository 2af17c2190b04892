/*
 * Shows the tribe's attributes from an AttributeData passed to Refresh. Alongside the stored
 * amounts it shows income and upkeep for food and meat. Troop count is the sum of hp over
 * GameManager.data.heros, and it feeds both upkeep figures. Any value in a bad state turns red,
 * and where there is a help button it is shown and opens a hero pop-up with advice. Otherwise the
 * value is black and the button is hidden.
 */
using UnityEngine;

public class InfoWindow : Window
{
    /// <summary>
    /// Assigned in Awake, so it points to the last instance that woke.
    /// </summary>
    public static InfoWindow Instance;
    public UnityEngine.UI.Text txt;
    public UnityEngine.UI.Text xdlTxt;
    public UnityEngine.UI.Text fruit;
    public UnityEngine.UI.Text food;
    public UnityEngine.UI.Text meat;
    public UnityEngine.UI.Text prestige;
    public UnityEngine.UI.Text population;
    public UnityEngine.UI.Text soilder;
    public UnityEngine.UI.Text luck;
    public UnityEngine.UI.Text police;
    public UnityEngine.UI.Text health;
    public UnityEngine.UI.Text hireCard;

    public UnityEngine.UI.Button foodGo;
    public UnityEngine.UI.Button meatGo;
    public UnityEngine.UI.Button policeDot;
    public UnityEngine.UI.Button healthDot;

    private void Awake()
    {
        Instance = this;
    }
    public override void Refresh(object d)
    {
        base.Refresh(d);
        // Refresh expects an AttributeData; anything else gives null and the first field read
        // throws.
        var attData = d as AttributeData;
        // Each hero's hp counts as that hero's soldiers.
        int soldiersTotal = 0;
        foreach (var item in GameManager.data.heros)
        {
            soldiersTotal += item.hp;
        }
        hireCard.text = "部落令牌："+ attData.hireCard.ToString();
        xdlTxt.text = string.Format("行动力:{0}\n", attData.XingDongLi);
        prestige.text = string.Format("声望：{0}\n", attData.prestige);
        population.text = "居民："+Util.GetNum(attData.population);
        fruit.text = Util.GetNum(attData.fruit) + "金币(↑" + Util.GetNum(attData.fruit_income) + ") ";
        // Food upkeep is population plus all soldiers, so 1000 residents with 50 soldiers show an
        // upkeep of 1050.
        food.text = Util.GetNum(attData.food) + "粮食(↑" + Util.GetNum(attData.food_income) + ")(↓" +Util.GetNum(attData.population+soldiersTotal)+ ") ";
        // Meat upkeep is a tenth of population plus a fifth of soldiers: 1000 residents and 50
        // soldiers give 100 + 10 = 110. The soldier share uses integer division, so 12 soldiers
        // count as 2.
        meat.text = Util.GetNum(attData.meat) + "肉(↑" + Util.GetNum(attData.meat_income) + ")(↓" + Util.GetNum(attData.population/10+soldiersTotal/5) + ") ";
        soilder.text = "部队人数：" + Util.GetNum(soldiersTotal) + " ";
        luck.text = string.Format("运气：{0} ", attData.luck);
        police.text = string.Format("治安：{0} ", attData.police);
        health.text = string.Format("健康：{0} ", attData.health);
        //react
        if (attData.XingDongLi==0)
        {
            // Zero action points are flagged in red.
            xdlTxt.color = Color.red;
        }
        else
        {
            xdlTxt.color = Color.black;
        }

        // Income equal to upkeep also counts as a shortage, because the test is less than or equal
        // to zero.
        if(attData.food_income- (attData.population+soldiersTotal)<=0)
        {
            food.color = Color.red;
            foodGo.gameObject.SetActive(true);
            // Refresh can run many times, so old handlers are removed before the pop-up handler is
            // added again.
            foodGo.onClick.RemoveAllListeners();
            foodGo.onClick.AddListener(() =>
            {
                UIManager.ShowPop(new PopData(true, GameManager.data.currentReporterHero.Name, "食物库存供给不足会造成居民饿死（健康越低死亡越多）、外出采集、耕作、发展农场等可以增加肉的收入保证部落的食物开销", GameManager.data.currentReporterHero.id, PopType.hero,null, "好的吧", "不了", null));
            });
        }
        else
        {
            food.color = Color.black;
            foodGo.gameObject.SetActive(false);
        }
        // Same shortage rule as food, using the meat upkeep formula traced above.
        if (attData.meat_income -(attData.population / 10 + soldiersTotal / 5)<=0)
        {
            meat.color = Color.red;
            meatGo.gameObject.SetActive(true);
            meatGo.onClick.RemoveAllListeners();
            meatGo.onClick.AddListener(() =>
            {
                UIManager.ShowPop(new PopData(true, GameManager.data.currentReporterHero.Name, "肉库存供给不足会造成居民健康下降（健康会影响人口自然增长），外出捕猎、发展养殖场等可以增加肉的收入保证部落的肉开销", GameManager.data.currentReporterHero.id, PopType.hero, null, "好的吧", "不了", null));
            });
        }
        else
        {
            meat.color = Color.black;
            meatGo.gameObject.SetActive(false);
        }
        // Luck, police and health share a warning threshold of 60. Luck only changes color and has
        // no help button.
        if (attData.luck<60)
        {
            luck.color = Color.red;
        }
        else
        {
            luck.color = Color.black;
        }

        if(attData.police<60)
        {
            police.color = Color.red;
            policeDot.gameObject.SetActive(true);
            policeDot.onClick.RemoveAllListeners();
            policeDot.onClick.AddListener(() =>
            {
                UIManager.ShowPop(new PopData(true, GameManager.data.currentReporterHero.Name, "治安低会影响部落风气，可能会导致纠纷甚至暴乱", GameManager.data.currentReporterHero.id, PopType.hero, null, "好的吧", "不了", null));
            });
        }
        else
        {
            police.color = Color.black;
            policeDot.gameObject.SetActive(false);
        }
        if (attData.health<60)
        {
            health.color = Color.red;
            healthDot.gameObject.SetActive(true);
            healthDot.onClick.RemoveAllListeners();
            healthDot.onClick.AddListener(() =>
            {
                UIManager.ShowPop(new PopData(true, GameManager.data.currentReporterHero.Name, "健康低会影响部落的出生死亡率，太低呈现人口负增长，甚至瘟疫蔓延", GameManager.data.currentReporterHero.id, PopType.hero, null, "好的吧", "不了", null));
            });
        }
        else
        {
            health.color = Color.black;
            healthDot.gameObject.SetActive(false);
        }
    }
}
