/*
 * Shows one hero's name, stats, level, experience, stars, three skill slots and reminder dots, and
 * wires the buttons that act on that hero. Init stores the static Instance and binds the train and
 * talk buttons once. Refresh must then be given a HeroData; it redraws everything and rebinds
 * every per-hero button, clearing old listeners first so handlers don't pile up. Train, UpStar and
 * the third-slot unlock find the hero in GameManager.data.heros by id, change that entry, and call
 * Refresh again to redraw. Train and UpStar act on HeroId, which Refresh sets, so they target the
 * hero shown last.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 将领详情面板
/// </summary>
public class HeroDetailPanel : PanelBase
{
    private HeroData _data;

    /// <summary>
    /// Set in Init; the third-slot unlock callback redraws the panel through this reference once
    /// its wait ends.
    /// </summary>
    public static HeroDetailPanel Instance;

    /// <summary>
    /// Star clones made by the last Refresh, kept so the next Refresh can destroy them before
    /// drawing the new count.
    /// </summary>
    public List<GameObject> starInstance=new List<GameObject>();

    /// <summary>
    /// Id of the hero on show; Train and UpStar match entries in GameManager.data.heros against it.
    /// </summary>
    public  string HeroId;
    public Button trainBtn;
    public Button talk;
    public Button getSoilderBtn;
    public Button setReporterBtn;
    public Button upStarBtn;
    public Button s1Btn;
    public Button s2Btn;
    public Button s3Btn;

    public RawImage head;

    public RawImage skill_1;
    public RawImage skill_2;
    public RawImage skill_3;

    public Text nameTxt;
    public Text atkT;
    public Text defT;
    public Text smrtT;
    public Text hpT;
    public Text lvT;
    public Text luckT;
    public Text atkAcT;
    public Text defAcT;
    public Text smrtAcT;
    public Text hpAcT;
    public Text luckAcT;
    public Text expTxt;
    public Text s1t;
    public Text s2t;
    public Text s3t;

    /// <summary>
    /// Template cloned once per star into starContainer; each clone is activated explicitly, so the
    /// template's own active state does not matter.
    /// </summary>
    public GameObject starPrefab;
    public GameObject starContainer;

    /// <summary>
    /// Reminder markers for a talk not yet done, training not yet done, and troops below maximum.
    /// </summary>
    public GameObject talkDot;
    public GameObject trainDot;
    public GameObject addPeopleDot;

    /// <summary>
    /// Binds only the buttons whose handlers read HeroId rather than a captured hero, so they need
    /// no rebinding on each Refresh.
    /// </summary>
    public override void Init(object data)
    {
        Instance = this;
        base.Init(data);
        trainBtn.onClick.RemoveAllListeners();
        trainBtn.onClick.AddListener(Train);

        talk.onClick.RemoveAllListeners();
        talk.onClick.AddListener(Talk);
    }

    /// <summary>
    /// data must be a HeroData: the as-cast yields null for anything else, and reading d.id then
    /// throws NullReferenceException. Every handler that captures d is rebound here, so clicks act
    /// on the hero passed last.
    /// </summary>
    public override void Refresh(object data)
    {
        base.Refresh(data);
        HeroData d = data as HeroData;
        _data = d;
        HeroId = d.id;

        nameTxt.text = d.Name;
        // Each dot mirrors one value: talkDot shows while talked is false, trainDot while trained
        // is false, addPeopleDot while hp differs from maxHp.
        if (!d.talked)
        {
            talkDot.SetActive(true);
        }
        else
        {
            talkDot.SetActive(false);
        }
        if(!d.trained)
        {
            trainDot.SetActive(true);
        }
        else
        {
            trainDot.SetActive(false);
        }
        if (d.hp!=d.maxHp)
        {
            addPeopleDot.SetActive(true);
        }
        else
        {
            addPeopleDot.SetActive(false);
        }
        //星级信息
        if(d.Star==5)
        {
            upStarBtn.gameObject.SetActive(false);
        }
        else
        {
            upStarBtn.gameObject.SetActive(true);
        }

       // The confirmation callback captures d, so accepting makes this same HeroData object the
       // current reporter.
       setReporterBtn.onClick.RemoveAllListeners();
        setReporterBtn.onClick.AddListener(() => {
            UIManager.ShowPop(new PopData(false, "更换报告员", "更换" + d.Name + "为报告员，所有的信息将会由"+d.Name+"来告诉你，可以吗？", HeroId, PopType.hero, () =>
            {
                GameManager.data.currentReporterHero = d;
                
            }));
        });
        
        atkT.text = "攻击:"+d.attack.ToString();
        defT.text = "防御:"+d.def.ToString();
        // Troops are shown as current/maximum; for example hp 80 with maxHp 120 gives 80/120.
        hpT.text = "兵力:"+d.hp.ToString()+"/"+d.maxHp;
        // Red once troops are short, black again once the hero is refilled.
        if(d.hp<d.maxHp||d.hp==0)
        {
            hpT.color = Color.red;
        }
        else
        {
            hpT.color = Color.black;
        }
        smrtT.text = "智慧:"+d.smart.ToString();
        lvT.text = "Lv:"+d.Lv.ToString();
        // The luck label shows the speed field, and luckAcT below shows speedAc.
        luckT.text = "运气:"+d.speed.ToString();
        atkAcT.text = "↑" + d.atkAc.ToString();
        defAcT.text = "↑" + d.defAc.ToString();
        smrtAcT.text = "↑" + d.smartAc.ToString();
        luckAcT.text = "↑" + d.speedAc.ToString();
        // At level 10 there is no next-level row, so the text is cleared.
        if (d.Lv!=10)
        {
            // Shows the hp entry of the next level's row in ConfigData; a level 3 hero shows the
            // hp for level 4, which Train copies into maxHp on level-up.
            hpAcT.text = "↑"+ ConfigData.GetHeroUpData(d.Lv+1).hp;

        }
        else
        {
            hpAcT.text = "";
        }
        // Progress against the current level's row: exp 150 with a level 2 threshold of 300 shows
        // (150/300). Train compares against the same row.
        expTxt.text = string.Format("({0}/{1})",d.exp,ConfigData.GetHeroUpData(d.Lv).exp);


        // The portrait is loaded from Resources by hero id under the hero icon folder.
        head.texture = Resources.Load<Texture>(Const.heroIconFloderPath + d.id);

        //清理星星
        if (starInstance!=null&& starInstance.Count>0)
        {
            foreach (GameObject go in starInstance)
            {
                Destroy(go);
            }
            starInstance = new List<GameObject>();
        }
        for (int i = 0; i < d.Star; i++)
        {
            GameObject go = Instantiate(starPrefab, starContainer.transform);
            starInstance.Add(go);
            go.SetActive(true);
        }

        // UpStar reads HeroId, which this Refresh has just set.
        upStarBtn.onClick.RemoveAllListeners();
        upStarBtn.onClick.AddListener(UpStar);
        //技能
        if(d.skill_1.isLock)
        {
            s1t.text = "未解锁";
            skill_1.texture = Resources.Load<Texture>(Const.skillIconFlolderPath + "lock");
            s1Btn.onClick.RemoveAllListeners();
            s1Btn.onClick.AddListener(() =>
            {
                // For slots 1 and 2 the locked state only shows a notice; a paid unlock exists
                // only for slot 3.
                UIManager.ShowPop(new PopData(true, "系统", "要解锁吗", "admin", PopType.system));
            });
        }
        else if (d.skill_1.id != null)
        {
            s1t.text = d.skill_1.Name;
            skill_1.texture = Resources.Load<Texture>(Const.skillIconFlolderPath + d.skill_1.id);
            s1Btn.onClick.RemoveAllListeners();
            s1Btn.onClick.AddListener(() =>
            {
                // The flag and slot index are written on the shared HeroData before the bag detail
                // panel opens with that hero.
                d.skill_1.isHeroEnter = false;
                d.dotIndex = 1;
                UIManager.ShowPanel(PanelType.bagDetailPanel, d);
            });
        }
        else
        {
            s1t.text = "未装备";
            skill_1.texture = Resources.Load<Texture>(Const.skillIconFlolderPath + "unAdd");
            s1Btn.onClick.RemoveAllListeners();
            s1Btn.onClick.AddListener(() =>
            {
                d.dotIndex = 1;
                // An empty slot opens setSkillPanel with the hero, dotIndex marking slot 1.
                UIManager.ShowPanel(PanelType.setSkillPanel, d);
            });
        }
    

        if (d.skill_2.isLock)
        {
            s2t.text = "未解锁";
            skill_2.texture = Resources.Load<Texture>(Const.skillIconFlolderPath + "lock");
            s2Btn.onClick.RemoveAllListeners();
            s2Btn.onClick.AddListener(() =>
            {
                UIManager.ShowPop(new PopData(true, "系统", "要解锁吗", "admin", PopType.system));
            });
        }
        else if (d.skill_2.id != null)
        {
            s2t.text = d.skill_2.Name;
            skill_2.texture = Resources.Load<Texture>(Const.skillIconFlolderPath + d.skill_2.picId);
            s2Btn.onClick.RemoveAllListeners();
            s2Btn.onClick.AddListener(() =>
            {
                d.skill_2.isHeroEnter = true;
                d.dotIndex = 2;
                UIManager.ShowPanel(PanelType.bagDetailPanel, d);
            });
        }
        else
        {
            s2t.text = "未装备";
            skill_2.texture = Resources.Load<Texture>(Const.skillIconFlolderPath + "unAdd");
            s2Btn.onClick.RemoveAllListeners();
            s2Btn.onClick.AddListener(() =>
            {
                d.dotIndex = 2;
                UIManager.ShowPanel(PanelType.setSkillPanel, d);
            });
        }


        if (d.skill_3.isLock)
        {
            s3t.text = "未解锁";
            skill_3.texture = Resources.Load<Texture>(Const.skillIconFlolderPath + "lock");
            s3Btn.onClick.RemoveAllListeners();
            s3Btn.onClick.AddListener(() =>
            {
                // Unlocking slot 3 costs 50000 fruit. The balance is checked when the confirmation
                // is accepted, not when the button is pressed.
                UIManager.ShowPop(new PopData(false, "系统", "要花费5万金币解锁吗", "admin", PopType.system,()=> 
                {
                    if (GameManager.data.attribute.fruit<50000)
                    {
                        UIManager.ShowPop(new PopData(true, "系统", string.Format("金币不够，目前({0})",GameManager.data.attribute.fruit), "admin", PopType.system));
                        return;
                    }
                    // WaitingPanel runs for time 1 and then calls onComplete; the charge and the
                    // unlock both happen only there, after the wait.
                    UIManager.ShowPanel(PanelType.WaitingPanel, new WaitingData { Name = "将领", content = "正在解锁...", time = 1,onComplete=()=>
                    {
                        // A negative fruit amount is passed to SetReward to charge the 50000.
                        GameManager.SetReward(new RewardData() { fruit = -50000 });
                        // The stored hero with d's id is unlocked and redrawn through the static
                        // Instance, so the change lands on the list entry even if d is a different
                        // object.
                        foreach (HeroData h in GameManager.data.heros)
                        {
                            if (h.id==d.id)
                            {
                                h.skill_3.isLock = false;
                                Instance.Refresh(h);
                            }
                        }
                    } });
                }));
            });
        }
        else if (d.skill_3.id != null)
        {
            s3t.text = d.skill_3.Name;
            skill_3.texture = Resources.Load<Texture>(Const.skillIconFlolderPath + d.skill_3.picId);
            s3Btn.onClick.RemoveAllListeners();
            s3Btn.onClick.AddListener(() =>
            {
                d.skill_3.isHeroEnter = true;
                d.dotIndex = 3;
                UIManager.ShowPanel(PanelType.bagDetailPanel, d);
            });
        }
        else
        {
            s3t.text = "未装备";
            skill_3.texture = Resources.Load<Texture>(Const.skillIconFlolderPath + "unAdd");
            s3Btn.onClick.RemoveAllListeners();
            s3Btn.onClick.AddListener(() =>
            {
                d.dotIndex = 3;
                UIManager.ShowPanel(PanelType.setSkillPanel, d);
            });
        }

        getSoilderBtn.onClick.RemoveAllListeners();
        getSoilderBtn.onClick.AddListener(() =>
        {
            // The troop dot is hidden as soon as the button is clicked, before the opened panel
            // does anything.
            UIManager.ShowPanel(PanelType.GetSoilderPanel, d);
            addPeopleDot.SetActive(false);
        });
    }

    /// <summary>
    /// Needs 100000 fruit, checked before the confirmation. On accept it pays, marks the hero
    /// trained, then raises Star by one and attack, def, smart and speed by 5 each; Star 4 with
    /// attack 30 becomes Star 5 with attack 35, and the redraw then hides the button.
    /// </summary>
    void UpStar()
    {
        if (GameManager.data.attribute.fruit<100000)
        {
            UIManager.ShowPop(new PopData(true, GameManager.data.currentReporterHero.Name, string.Format("超级训练需要10万金币，目前（{0}）不够", GameManager.data.attribute.fruit), GameManager.data.currentReporterHero.id, PopType.hero));
            return;
        }
        UIManager.ShowPop(new PopData(false, "超级训练", "花费10万金币进行超级训练？（各项属性↑5）", HeroId, PopType.hero, () => {
            // fruit is changed directly here, so InfoWindow is refreshed by hand to show the new
            // balance.
            GameManager.data.attribute.fruit -= 100000;
            InfoWindow.Instance.Refresh(GameManager.data.attribute);
            foreach (HeroData h in GameManager.data.heros)
            {
                if (h.id == HeroId)
                {
                    h.trained = true;
                }
            }
            foreach (HeroData hero in GameManager.data.heros)
            {
                if (hero.id == HeroId)
                {
                    if (hero.Star>=5)
                    {
                        UIManager.ShowPop(new PopData(true, hero.Name, "无法再提升", hero.id, PopType.hero));
                        return;
                    }
                    hero.Star++;
                    hero.attack += 5;
                    hero.def += 5;
                    hero.smart += 5;
                    hero.speed += 5;
                    Refresh(hero);
                    return;
                }

            }
        }));
    }
    /// <summary>
    /// Requires at least one hireCard and 500 fruit, and stops for a hero already trained or at
    /// level 10 before any cost is shown. The refusal pops name the current reporter hero, so
    /// GameManager.data.currentReporterHero must be set.
    /// </summary>
    void Train()
    {
        if (GameManager.data.attribute.hireCard<1)
        {
            UIManager.ShowPop(new PopData(true, GameManager.data.currentReporterHero.Name,"训练需要500金币和1个部落令牌，目前没有部落令牌~~", GameManager.data.currentReporterHero.id, PopType.hero));
            return;
        }
        if(GameManager.data.attribute.fruit<500)
        {
            UIManager.ShowPop(new PopData(true, GameManager.data.currentReporterHero.Name, string.Format("训练需要500金币和1个部落令牌，目前金币（{0}）不够",GameManager.data.attribute.fruit), GameManager.data.currentReporterHero.id, PopType.hero));
            return;
        }
        foreach (HeroData h in GameManager.data.heros)
        {
            if (h.id == HeroId)
            {
                if (h.trained)
                {
                    UIManager.ShowPop(new PopData(true, ConfigData.GetHero(HeroId).Name, "今天已经训练过了", ConfigData.GetHero(HeroId).id, PopType.hero));
                    return;
                }
                // A hero at the top level is told so before anything is paid.
                if (h.Lv >= 10)
                {
                    UIManager.ShowPop(new PopData(true, h.Name, "我已经最强了", h.id, PopType.hero));
                    return;
                }
            }
        }
        UIManager.ShowPop(new PopData(false, "训练", string.Format("花费500金币训练？目前（{0}）\n（经验+100）",GameManager.data.attribute.fruit), HeroId, PopType.hero, () =>
        {
            // Paying, marking trained and hiding trainDot happen only on accept; the Refresh below
            // would also hide the dot, since trained is now true.
            GameManager.data.attribute.fruit -= 500;
            GameManager.data.attribute.hireCard--;
            InfoWindow.Instance.Refresh(GameManager.data.attribute);
            foreach (HeroData h in GameManager.data.heros)
            {
                if (h.id == HeroId)
                {
                    h.trained = true;
                }
            }
            trainDot.SetActive(false);

            foreach (HeroData hero in GameManager.data.heros)
            {
                if (hero.id == HeroId)
                {
                    if (hero.Lv>=10)
                    {
                        UIManager.ShowPop(new PopData(true, hero.Name, "我已经最强了", hero.id, PopType.hero));
                        return;
                    }
                    // At most one level is gained per training, and exp is not reduced on
                    // level-up. For example Lv 2, exp 250, threshold 300: exp becomes 350, which
                    // is at least 300, so Lv becomes 3 and attack gains atkAc.
                    hero.exp += 100;
                    if (hero.exp>=ConfigData.GetHeroUpData(hero.Lv).exp)
                    {
                        hero.Lv++;
                        // Per-level growth comes from the hero's own Ac fields, the same values
                        // shown with ↑ on the panel.
                        hero.attack += hero.atkAc;
                        hero.def += hero.defAc;
                        hero.smart += hero.smartAc;
                        hero.speed += hero.speedAc;
                        // maxHp follows the level table up to level 10.
                        if (hero.Lv<=10)
                        {
                            hero.maxHp = ConfigData.GetHeroUpData(hero.Lv).hp;
                        }
                    }
                    Refresh(hero);
                    UIManager.ShowPop(new PopData(true, ConfigData.GetHero(HeroId).Name, "本次训练经验增↑100",ConfigData.GetHero(HeroId).id, PopType.hero));
                    return;
                }

            }
        }));
    }

    /// <summary>
    /// Only shows a system notice; it has no effect on the hero.
    /// </summary>
    void Talk()
    {
        UIManager.ShowPop(new PopData(true, "系统", "暂未开放", "admin", PopType.system));
    }
}
