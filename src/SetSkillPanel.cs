/*
 * Lets the player choose a skill for one hero slot. Refresh stores the HeroData and lists each
 * skill with an empty belong as a BagIconInhero. Show displays the chosen skill and binds the
 * button, which equips it to hero.id at hero.dotIndex, refreshes HeroDetailPanel with the matching
 * saved hero and closes this panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SetSkillPanel : PanelBase
{
    public Text nameTxt;
    public Text introduction;
    public Text dmgIndex;
    public Text gailv;
    public RawImage img;
    public Button btn;
    public SkillData currentData;
    public HeroData hero;
    public GameObject item;
    public GameObject itemContainer;
    public static SetSkillPanel Instance;

    public override void Init(object data)
    {
        Instance = this;
        base.Init(data);
    }

    public override void Refresh(object data)
    {
        base.Refresh(data);
        hero = data as HeroData;

        // Only skills whose belong is null or empty are listed.
        foreach (var d in GameManager.data.skills)
        {
            if (String.IsNullOrEmpty(d.belong))
            {
                var go = Instantiate(item, itemContainer.transform);
                go.SetActive(true);
                BagIconInhero icon = go.GetComponent<BagIconInhero>();
                icon.Init(d);
            }
        }
    }

    public void Show(SkillData d)
    {
        currentData = d;
        nameTxt.text = d.Name;
        img.texture = Resources.Load<Texture>(Const.skillIconFlolderPath + d.picId);
        introduction.text = "介绍:" + d.introduction;
        dmgIndex.text = "伤害(恢复)效果系数:" + d.hp.ToString();
        gailv.text = "触发概率:" + d.gailv.ToString()+" % ";

        // An hp coefficient of 0 replaces the number with a no-damage text. gailv is shown as
        // stored, followed by a percent sign.
        if (d.hp==0)
        {
            dmgIndex.text = "伤害(恢复)效果系数:无伤害";
        }
        btn.onClick.RemoveAllListeners();
        btn.onClick.AddListener(() =>
        {
            // hero is the HeroData passed to Refresh, so Refresh must run before a skill is
            // confirmed here.
            GameManager.EquipSkillToHero(d.id, hero.id, hero.dotIndex);
            foreach (var heroData in GameManager.data.heros)
            {
                if (heroData.id == hero.id)
                {
                    HeroDetailPanel.Instance.Refresh(heroData);
                }
            }
            Destroy(this.gameObject);
        });
    }



}
