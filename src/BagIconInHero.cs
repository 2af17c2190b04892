/*
 * Shows a skill the same way as BagIcon, with its icon, name, chance and SkillType outline
 * colours. A click hands the skill straight to SetSkillPanel.Instance.Show instead of opening a
 * detail panel.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using DG.Tweening;

/// <summary>
/// 背包图标
/// </summary>
public class BagIconInhero : MonoBehaviour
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
    public void Init(SkillData d)
    {
        btn = GetComponent<Button>();
        // Cleared first so each Init leaves exactly one click handler.
        btn.onClick.RemoveAllListeners();
        btn.onClick.AddListener(() =>
        {
            // The lambda keeps this call's d, so the button passes on the skill it was last
            // initialised with.
            SetSkillPanel.Instance.Show(d);
        });
        img.texture = Resources.Load<Texture>(Const.skillIconFlolderPath + d.picId);
        nameTxt.text = d.Name;
        // For gailv 25 the chance text reads 25%.
        chance.text = d.gailv.ToString() + "%";
        // Maps meSingle, meRound and meAll to aa, ab and ac, and enemySingle, eRound and eAll to
        // ba, bb and bc, on both texts. Other values keep the current colours.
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
