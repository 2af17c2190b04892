/*
 * Fills one skill row with the skill's name, its icon loaded by skill id rather than picId, and
 * the icon of the given hero.
 */
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class SkillItem : MonoBehaviour
{
    public RawImage iconSkill;
    public RawImage iconHero;
    public Text nameTxt;
    public void Init(SkillData d,string heroId)
    {
        nameTxt.text =d.Name;
        iconSkill.texture = Resources.Load<Texture>(Const.skillIconFlolderPath + d.id);
        iconHero.texture = Resources.Load<Texture>(Const.heroIconFloderPath + heroId);
    }
}
