// 征兵界面GetSoilderPanel
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 为英雄征兵
/// </summary>
public class GetSoilderPanel : PanelBase
{
    //选择的id
    private HeroData _data;
    /// <summary>
    /// The hero id is copied here in Refresh, and Btn matches the save's heroes against it.
    /// </summary>
    private string id;

    //拖动条
    public Slider slider;
    //确定按钮
    public Button sureBtn;
    //当前值
    public Text now;
    //总值
    public Text total;
    //招兵后描述
    public Text content;
    public RawImage img;
    /// <summary>
    /// 增加了多少
    /// </summary>
    int add = 0;
    public override void Refresh(object data)
    {
        base.Refresh(data);



        // h and _data refer to the same hero, and the slider listener below captures h.
        HeroData h = data as HeroData;
        _data = h;
        this.id = h.id;

        // Listeners are cleared first so a repeated Refresh does not stack handlers that still
        // hold an older hero, nor let them fire while the range changes.
        this.slider.onValueChanged.RemoveAllListeners();
        // The slider runs from the hero's current hp up to maxHp, so the player can only add
        // soldiers. Setting the value to hp while no listener is attached leaves add at 0 until
        // the player drags.
        this.slider.minValue = h.hp;
        this.slider.maxValue = h.maxHp;
        this.slider.value = h.hp;
        add = 0;


        this.now.text = h.hp.ToString();
        this.total.text = h.maxHp.ToString();
        this.img.texture = Resources.Load<Texture>(Const.heroIconFloderPath + _data.id);

        this.slider.onValueChanged.AddListener((float value) =>
        {
            // add is the number of recruits on top of the current hp. With hp 30 and the slider at
            // 50, add is 20, which costs 20 meat, 20 gold and 200 grain.
            add = (int)this.slider.value - h.hp;
            this.content.text = string.Format("本次征兵:{0}\n消耗{1}肉、{2}金币、{3}粮食", add, add, add, add*10);
            this.now.text = ((int)this.slider.value) + "";
        });


        this.sureBtn.onClick.RemoveAllListeners();
        this.sureBtn.onClick.AddListener(Btn);
    }
    /// <summary>
    /// The checks run in order and stop at the first that fails, showing a popup. Population must
    /// be at least 1000 and stay at least 1000 after the draft. Then meat, grain and fruit (shown
    /// as gold) must each cover the cost. For example, population 1200 with add 300 fails the
    /// second check, which offers 200 as the most allowed.
    /// </summary>
    void Btn()
    {
        if (GameManager.data.attribute.population < 1000)
        {
            UIManager.ShowPop(new PopData(true, _data.Name, "当前居民小于1000人，无法征兵", id, PopType.hero, null, "好的吧", "不了", null));
            return;
        }
        if (GameManager.data.attribute.population - add < 1000)
        {
            UIManager.ShowPop(new PopData(true, _data.Name, string.Format( "征兵后居民小于1000人，无法征兵，最多只能征【{0}】人",(GameManager.data.attribute.population - 1000)), id, PopType.hero, null, "好的吧", "不了", null));
            return;
        }
        if (GameManager.data.attribute.meat < add)
        {
            UIManager.ShowPop(new PopData(true, _data.Name, string.Format("肉不够({0})", GameManager.data.attribute.meat), id, PopType.hero, null, "好的吧", "不了", null));
            return;
        }
        if (GameManager.data.attribute.food < add * 10)
        {
            UIManager.ShowPop(new PopData(true, _data.Name, string.Format("粮食不够({0})", GameManager.data.attribute.food), id, PopType.hero, null, "好的吧", "不了", null));
            return;
        }
        if (GameManager.data.attribute.fruit < add)
        {
            UIManager.ShowPop(new PopData(true, _data.Name, string.Format("金币不够({0})", GameManager.data.attribute.fruit), id, PopType.hero, null, "好的吧", "不了", null));
            return;
        }
        //成功 开始征兵
        GameManager.SetReward(new RewardData()
        {
            meat = -add,
            fruit = -add,
            food = -add * 10,
            people = -add
        });
        //刷新英雄界面
        foreach (var item in GameManager.data.heros)
        {
            // Every hero with a matching id gets the recruits added to its hp, and the detail
            // panel is refreshed with that hero.
            if (item.id == id)
            {
                item.hp += add;
                //刷新英雄详情界面
                HeroDetailPanel.Instance.Refresh(item);
            }
        }
        // The hero list is refreshed so its counts show the new hp, and then this panel closes
        // itself.
        MainPage.Instance.heroWindow.Refresh();
        Destroy(this.gameObject);
    }
}
