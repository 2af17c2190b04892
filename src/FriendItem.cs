/*
 * Fills one row of the tribe list from an EnemyData entry. It sets the level, the name and the
 * icon, and shows at most one of three status markers. Its button opens the friendDetail panel for
 * that same entry.
 */
using System; using System.Collections; using System.Collections.Generic; using UnityEngine; using UnityEngine.Events; using UnityEngine.UI; 

public class FriendItem : MonoBehaviour
{
    public Text lvTxt, nameTxt, soilderNumTxt;
    public RawImage icon;
    public GameObject good, bad, overcomed;
    public Button lookBtn;

    public void Init (EnemyData d)
    {
        lvTxt.text      = "Lv:" + d.lv;
        nameTxt.text    = d.Name;
        icon.texture    = Resources.Load<Texture> (Const.friendIconFloderPath + d.id);
        // Below 40 only the bad marker shows; from 40 to 90 no marker shows.
        if (d.relationshipValue < 40)
        {
            good.SetActive (false);
            overcomed.SetActive (false);
            bad.SetActive (true);
        }
        else
        {
            good.SetActive (false);
            overcomed.SetActive (false);
            bad.SetActive (false);
        }

        // Above 90 the good marker replaces the previous choice.
        if (d.relationshipValue > 90)
        {
            good.SetActive (true);
            overcomed.SetActive (false);
            bad.SetActive (false);
        }

        // Being overcome overrides both relationship markers, so a tribe at 95 that is overcome
        // shows only the overcomed marker.
        if (d.isOvercomed)
        {
            good.SetActive (false);
            overcomed.SetActive (true);
            bad.SetActive (false);
        }

        lookBtn.onClick.RemoveAllListeners ();
        // The lambda captures this row's entry, so each button opens its own tribe.
        lookBtn.onClick.AddListener (()=> {
            UIManager.ShowPanel (PanelType.friendDetail, d);
        });
    }
}
