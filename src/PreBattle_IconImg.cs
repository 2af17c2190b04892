/*
 * Init stores the hero, loads its icon texture by hero id, and shows the name and troops on two
 * lines. PreBattle_Icon reads data through its parent.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 布阵界面下方的将领头像，icon为可拖拽到格子上的头像
/// </summary>
public class PreBattle_IconImg : MonoBehaviour
{
    public HeroData data;
    public PreBattle_Icon icon;
    public Text nameTxt;

    public void Init(HeroData d)
    {
        data = d;
        icon.GetComponent<RawImage>().texture = Resources.Load<Texture>(Const.heroIconFloderPath + d.id);
        nameTxt.text = d.Name + "\n" + d.hp + "人";
    }
}
