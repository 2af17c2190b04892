/*
 * One card in the building list. Init shows the name with level, the icon and the short intro,
 * sets the lock overlay and both dots, and binds the button. On click, the button marks the
 * matching saved building as looked, hides the red dot and opens the detail panel with the same
 * BuildingData.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildingItem : MonoBehaviour
{
    public RawImage icon;
    public Text nameTxt, contentTxt;
    public Button upBtn;
    public GameObject lockGo;
    public GameObject redDot;
    public GameObject canDoDot;

    public void Init(BuildingData d)
    {
        if (!d.looked)
        {
            redDot.SetActive(true);
        }
        nameTxt.text = d.Name+"Lv:"+d.Lv;
        icon.texture = Resources.Load<Texture>(Const.buildingFloderPath + d.id);
        contentTxt.text = d.shortIntro;
        if (!d.isLock)
        {
            lockGo.SetActive(false);
        }
        if (d.isLock)
        {
            lockGo.SetActive(true);
        }
        // The can-do dot shows only for an unlocked building whose function has not been done, so
        // a locked building never shows it.
        if (!d.isDoFunc&&!d.isLock)
        {
            canDoDot.SetActive(true);
        }
        else
        {
            canDoDot.SetActive(false);
        }
        upBtn.onClick.RemoveAllListeners();
        upBtn.onClick.AddListener(() => 
        {
            redDot.SetActive(false);
            foreach (var item in GameManager.data.buildings)
            {
                if (item.id == d.id)
                {
                    item.looked = true;
                }
            }
            UIManager.ShowPanel(PanelType.buildingDetail, d);

        });
    }
}
