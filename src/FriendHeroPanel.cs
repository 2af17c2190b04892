/*
 * Fills a hero detail panel from a HeroData: after the base refresh it loads the hero's icon
 * texture by id, then writes the name, stats, a placeholder introduction and up to three skill
 * descriptions into the bound UI texts.
 */
using UnityEngine;
public class FriendHeroPanel : PanelBase
{
    public UnityEngine.UI.Text nameTxt;
    public UnityEngine.UI.Text attribute;
    public UnityEngine.UI.Text introduce;
    public UnityEngine.UI.Text skill;
    public UnityEngine.UI.Text skill2;
    public UnityEngine.UI.Text skill3;
    public UnityEngine.UI.RawImage img;
    public override void Refresh(object data)
    {
        base.Refresh(data);
        // data must be a HeroData, because any other object gives null here and the following
        // lines throw.
        HeroData heroData = data as HeroData;
        this.img.texture = Resources.Load<Texture>(Const.heroIconFloderPath + heroData.id);
        this.nameTxt.text = heroData.Name;
        this.attribute.text = string.Format("攻:{0}\n防御:{1}\n智慧:{2}\n幸运:{3}\n兵力/生命:{4}", heroData.attack, heroData.def, heroData.smart, heroData.speed,heroData.hp);
        this.introduce.text = "【生平介绍】\n暂无";
        // skill_1 is read without a null check, unlike the two optional slots below.
        this.skill.text = "【技能】" + heroData.skill_1.Name + ":\n" + heroData.skill_1.introduction;
        // A missing skill object and one with an empty id both show the same "none" text.
        if (heroData.skill_2 != null)
        {
            if (!string.IsNullOrEmpty(heroData.skill_2.id))
                this.skill2.text = "【技能2】" + heroData.skill_2.Name + ":\n" + heroData.skill_2.introduction;
            else
                this.skill2.text = "【技能2】:无";
        }
        else
            this.skill2.text = "【技能2】:无";

        // The third slot follows the same two-level check as the second.
        if (heroData.skill_3 != null)
        {
            if (!string.IsNullOrEmpty(heroData.skill_3.id))
                this.skill3.text = "【技能3】" + heroData.skill_3.Name + ":\n" + heroData.skill_3.introduction;
            else
                this.skill3.text = "【技能3】:无";
        }else
            this.skill3.text = "【技能3】:无";
    }
}
