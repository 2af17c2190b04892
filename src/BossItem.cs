/*
 * One row in a boss list. Init shows the level, name and icon, marks a beaten boss, and binds the
 * look button to open the boss detail panel with the same BossData.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossItem : MonoBehaviour
{
    public Text lvTxt, nameTxt;
    public RawImage icon;
    public GameObject overcomed;
    public Button lookBtn;

    public void Init(BossData d)
    {
        lvTxt.text = "Lv:" + d.lv.ToString();
        nameTxt.text = d.Name;
        icon.texture = Resources.Load<Texture>(Const.bossFloderPath + d.id);
        if (d.isOvercomed)
        {
            overcomed.SetActive(true);
        }
        lookBtn.onClick.RemoveAllListeners();
        lookBtn.onClick.AddListener(() =>
        {
            UIManager.ShowPanel(PanelType.bossDetail, d);
        });
    }
}
