/*
 * Shows one bag skill as a button with its icon, name and trigger chance, and tints both text
 * outlines by the skill's SkillType. A click wraps the skill in a new HeroData as skill_1 with
 * dotIndex 1, so BagDetail reads that slot, and then opens the bag detail panel.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using DG.Tweening;

/// <summary>
/// 背包图标
/// </summary>
public class BagIcon : MonoBehaviour
{
    public Color aa;
    public Color ab;
    public Color ac;
    public Color ba;
    public Color bb;
    public Color bc;

    public Text chance;
    public Text nameTxt;
    public RawImage img;

    Button btn;
    public virtual void Init(SkillData d)
    {
        btn = GetComponent<Button>();
        // Cleared first so calling Init again replaces the click handler instead of adding a
        // second one.
        btn.onClick.RemoveAllListeners();
        btn.onClick.AddListener(() =>
        {
            // Sets the flag on d itself at click time, so BagDetail hides its unequip buttons.
            d.isHeroEnter = false;
            var t = new HeroData() { dotIndex = 1, skill_1 = d };
            UIManager.ShowPanel(PanelType.bagDetailPanel, t);
        });
        img.texture = Resources.Load<Texture>(Const.skillIconFlolderPath + d.picId);
        nameTxt.text = d.Name;
        chance.text = d.gailv.ToString() +"%";
        // The a-colours go to the three me types and the b-colours to the three enemy types; for
        // example eRound uses bb. Any other type leaves the outlines unchanged.
        switch (d.type)
        {
            //meSingle,meRound,meAll,enemySingle,eRound,eAll
            case SkillType.meSingle:
                chance.GetComponent<Outline>().effectColor = aa;
                nameTxt.GetComponent<Outline>().effectColor = aa;
                break;
            case SkillType.meRound:
                chance.GetComponent<Outline>().effectColor = ab;
                nameTxt.GetComponent<Outline>().effectColor = ab;
                break;
            case SkillType.meAll:
                chance.GetComponent<Outline>().effectColor = ac;
                nameTxt.GetComponent<Outline>().effectColor = ac;
                break;
            case SkillType.enemySingle:
                chance.GetComponent<Outline>().effectColor = ba;
                nameTxt.GetComponent<Outline>().effectColor = ba;
                break;
            case SkillType.eRound:
                chance.GetComponent<Outline>().effectColor = bb;
                nameTxt.GetComponent<Outline>().effectColor = bb;
                break;
            case SkillType.eAll:
                chance.GetComponent<Outline>().effectColor = bc;
                nameTxt.GetComponent<Outline>().effectColor = bc;
                break;
            default:
                break;
        }
    }
}
