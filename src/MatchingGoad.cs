/*
 * Shows the player's match rank from GameManager.data.pvcIndex, a level number in lv and a tier
 * title in nameTxt picked from a nine-entry table. Refresh reads the shared data on each call, so
 * it must run again after pvcIndex changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class MatchingGoad : MonoBehaviour
{
    public RawImage img;
    public Text lv;
    public Text nameTxt;

    public void Refresh()
    {
        // For example, pvcIndex 35 gives level 5 from the remainder and tier 3. With 90, the
        // remainder gives 0, then the over-80 rule replaces it with 10.
        int level;
        if (GameManager.data.pvcIndex > 10)
        {
            level = GameManager.data.pvcIndex % 10;
        }
        else
        {
            level = GameManager.data.pvcIndex;
        }
        if(GameManager.data.pvcIndex>80)
        {
            level = GameManager.data.pvcIndex - 80;
        }
        lv.text = "Lv."+ level.ToString();
        int tier = GameManager.data.pvcIndex / 10;
        string[] strs = new string[]
        {
            "超小型部落",
            "小型部落",
            "中型部落",
            "大型部落",
            "超大型部落",
            "初级文明",
            "中级文明",
            "高级文明",
            "部落之王"
        };
        // Tier 8 and above all show the last title, so indexes from 80 up read strs[8] instead of
        // running past the array.
        if (tier < 8)
        {
            nameTxt.text = strs[tier];
        }
        else
        {
            nameTxt.text = strs[8];
        }
        print("**" + GameManager.data.pvcIndex.ToString() + "***"+level.ToString() +":"+ tier.ToString());
    }
}
