/*
 * Shows one hero entry in the hero list: its icon loaded from Resources by id and its troop count
 * as hp followed by 人. The red dot is hidden on every Init, and the button opens the hero detail
 * panel for that hero.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 英雄小界面
/// </summary>
public class HeroWindowsItem : MonoBehaviour
{
    public GameObject redDotGo;
    public Button btn;
    public RawImage img;
    public Text num;
    /// <summary>
    /// 传入英雄数据
    /// </summary>
    /// <param name="h"></param>
    public void Init(HeroData h)
    {
        CloseDot();
        this.btn.onClick.RemoveAllListeners();
        this.btn.onClick.AddListener(() =>
        {
            UIManager.ShowPanel(PanelType.HeroDetailPanel, h);
        });
        this.img.texture = Resources.Load<Texture>(Const.heroIconFloderPath + h.id);
        this.num.text = h.hp + "人";
    }
    void CloseDot()
    {
        this.redDotGo.SetActive(false);
    }
    void OpenDot()
    {
        this.redDotGo.SetActive(true);
    }
}
