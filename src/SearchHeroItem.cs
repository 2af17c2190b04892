/*
 * Shows one hero in a search list: its name, its speed in smartTxt, and its icon from
 * Const.heroIconFloderPath plus id. The click action comes from the caller and replaces any
 * earlier listener.
 */
using UnityEngine;
using UnityEngine.UI;

public class SearchHeroItem : MonoBehaviour
{
    public Button btn;
    public Text nameTxt;
    public Text smartTxt;

    public RawImage head;
    public void Init(HeroData d,UnityEngine.Events.UnityAction btnAc)
    {
        nameTxt.text = d.Name;
        smartTxt.text = "运" + d.speed.ToString();
        head.texture = Resources.Load<Texture>(Const.heroIconFloderPath + d.id);
        btn.onClick.RemoveAllListeners();
        btn.onClick.AddListener(btnAc);
    }
}
