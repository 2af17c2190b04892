/*
 * Fills one tribe entry in the friend list: shows its relationship value, tints the number's mask
 * by which band that value falls in, loads the tribe's icon from Resources by id, and makes the
 * button open the friend detail panel with that tribe's data.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 友好部落小界面
/// </summary>
public class FriendWindowItem : MonoBehaviour
{
    public Button btn;
    public RawImage img;
    public Image numMask;
    public Text num;
    public Color c1;
    public Color c2;
    public Color c3;
    public Color c4;
    public Color c5;
    /// <summary>
    /// 传入部落数据
    /// </summary>
    /// <param name="h"></param>
    public void Init(EnemyData h)
    {
        this.num.text = h.relationshipValue.ToString();
        // Each band includes its upper bound: 20 gets c1, 21 to 40 c2, 41 to 60 c3, 61 to 90 c4,
        // and anything above 90, such as 95, gets c5.
        if (h.relationshipValue <= 20)
        {
            numMask.color = c1;
        }
        else if (h.relationshipValue > 20 && h.relationshipValue <= 40)
        {
            numMask.color = c2;
        }
        else if (h.relationshipValue > 40 && h.relationshipValue <= 60)
        {
            numMask.color = c3;
        }
        else if (h.relationshipValue > 60 && h.relationshipValue <= 90)
        {
            numMask.color = c4;
        }
        else
        {
            numMask.color = c5;
        }
        this.btn.onClick.RemoveAllListeners();
        this.btn.onClick.AddListener(() =>
        {
            UIManager.ShowPanel(PanelType.friendDetail, h);
        });
        img.texture = Resources.Load<Texture>(Const.friendIconFloderPath + h.id);
    }
}
