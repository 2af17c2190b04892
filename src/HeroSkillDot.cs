/*
 * Shows a skill's name and an icon loaded by that name, and resets the button's click listeners.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroSkillDot : MonoBehaviour
{
    public Button btn;
    public RawImage icon;
    public Text nameTxt;

    public void Init(SkillData d)
    {
        nameTxt.text = d.Name;
        icon.texture = Resources.Load<Texture>(Const.skillIconFlolderPath+d.Name);
        btn.onClick.RemoveAllListeners();
        btn.onClick.AddListener(() =>
        {
            
        });
    }
}
