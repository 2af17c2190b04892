/*
 * Fills one hero list entry from a HeroData: portrait, name, troop count, level, a string of
 * stars, and an outline colour picked by star count. Clicking the entry opens HeroDetailPanel with
 * the same HeroData object.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroIcon : MonoBehaviour
{
    /// <summary>
    /// Outline colours for star counts 1 to 5 in order.
    /// </summary>
    public Color one;
    public Color two;
    public Color three;
    public Color four;
    public Color five;
    public Text nameTxt;
    public Text people;
    public Text lv;
    public Text starTxt;
    public Button btn;
    public GameObject starPrefab;
    public GameObject starContainer;
    public RawImage icon;
    public void Init(HeroData d)
    {
        
        // Listeners are added without clearing; HeroPanel creates a fresh instance for each hero
        // on every Refresh, so each icon gets Init once.
        btn.onClick.AddListener(() =>
        {
            UIManager.ShowPanel(PanelType.HeroDetailPanel, d);
        });
        icon.texture = Resources.Load<Texture>(Const.heroIconFloderPath+d.id);
        nameTxt.text = d.Name;
        people.text = d.hp.ToString() + "人";
        lv.text = d.Lv.ToString();
        // One ★ per star, so Star 3 gives ★★★ and Star 0 an empty string.
        string s = "";
        for (int i = 0; i < d.Star; i++)
        {
            s += "★";
        }
        starTxt.text = s;
        // Star counts 1 to 5 pick the matching colour for all four texts, and any other value
        // keeps the prefab's colours. Each text needs an Outline component.
        switch (d.Star)
        {
            case 1:
                nameTxt.GetComponent<Outline>().effectColor = one;
                lv.GetComponent<Outline>().effectColor = one;
                people.GetComponent<Outline>().effectColor = one;
                starTxt.GetComponent<Outline>().effectColor = one;
                break;
            case 2:
                nameTxt.GetComponent<Outline>().effectColor = two;
                lv.GetComponent<Outline>().effectColor = two;
                people.GetComponent<Outline>().effectColor = two;
                starTxt.GetComponent<Outline>().effectColor = two;
                break;
            case 3:
                nameTxt.GetComponent<Outline>().effectColor = three;
                lv.GetComponent<Outline>().effectColor = three;
                people.GetComponent<Outline>().effectColor = three;
                starTxt.GetComponent<Outline>().effectColor = three;
                break;
            case 4:
                nameTxt.GetComponent<Outline>().effectColor = four;
                lv.GetComponent<Outline>().effectColor = four;
                people.GetComponent<Outline>().effectColor = four;
                starTxt.GetComponent<Outline>().effectColor = four;
                break;
            case 5:
                nameTxt.GetComponent<Outline>().effectColor = five;
                lv.GetComponent<Outline>().effectColor = five;
                people.GetComponent<Outline>().effectColor = five;
                starTxt.GetComponent<Outline>().effectColor = five;
                break;
            default:
                break;
        }
    }
}
