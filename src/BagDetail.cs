/*
 * Fills the skill detail popup from a HeroData. dotIndex picks skill_1, skill_2 or skill_3, and
 * that skill's name, icon, introduction, coefficient and chance go into the texts. The unequip
 * button row shows only when the skill's isHeroEnter is true; BagIcon clears that flag to hide the
 * row.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using DG.Tweening;

/// <summary>
/// 道具详情弹窗
/// </summary>
public class BagDetail : PanelBase
{
   
    public Text nameTxt;
    public Text introduction;
    public Text dmgIndex;
    public Text gailv;
    public RawImage img;
    public GameObject btns;
    public Button up;
    public Button down;

    public override void Init(object data)
    {
        base.Init(data);
    }

    public override void Refresh(object data)
    {
        base.Refresh(data);
 
        var d = data as HeroData;
        SkillData s=null;
        // Only dotIndex 1, 2 and 3 select a skill.
        switch (d.dotIndex)
        {
            
            case 1:
                s = d.skill_1;
                break;
            case 2:
                s = d.skill_2;
                break;
            case 3:
                s = d.skill_3;
                break;
        }
        nameTxt.text = s.Name;
        
        img.texture = Resources.Load<Texture>(Const.skillIconFlolderPath + s.picId);
        introduction.text = "介绍:" + s.introduction;
        dmgIndex.text = "伤害(恢复)效果系数:" + s.hp;
        gailv.text = "触发概率:" + s.gailv +" % ";
        if (s.hp == 0)
        {
            dmgIndex.text = "伤害(恢复)效果系数:无伤害";
        }

        if (s.isHeroEnter == true)
        {
            btns.SetActive(true);
            // Cleared first so each Refresh leaves a single handler.
            down.onClick.RemoveAllListeners();
            // Unequips through GameManager.CancelSkill, refreshes HeroDetailPanel with the hero's
            // entry from GameManager.data.heros, then closes this popup.
            down.onClick.AddListener(() =>
            {
                
                GameManager.CancelSkill(s.id, d.id, d.dotIndex);
                foreach (var item in GameManager.data.heros)
                {
                    if (item.id==d.id)
                    {
                        HeroDetailPanel.Instance.Refresh(item);
                    }
                }
                Object.Destroy(gameObject);
            });
        }
        else
        {
            btns.SetActive(false);
        }
       

    }


}
