/*
 * Moves the icon with the pointer and, on release, either places it into an own cell from
 * PreBattlePane.Instance.meDots or sends it back to its slot. The old cell is always released
 * first with SetOut. Any other icon on the target cell is sent back, SetIn records the hero, and
 * currentDot becomes a new DotData for that cell.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 可拖拽的将领头像：放到己方格子上就上阵，放到别处就下阵并回到原位
/// </summary>
public class PreBattle_Icon : MonoBehaviour, IDragHandler, IEndDragHandler
{
    //当前所在的格子，没有上阵为null
    public DotData currentDot;

    public void OnDrag(PointerEventData eventData)
    {
        transform.position = Input.mousePosition;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        PreBattle_dot dot = null;
        foreach (var item in PreBattlePane.Instance.meDots)
        {
            // If several cells lie within 50 units, the last one in meDots wins, not the nearest.
            if (Vector3.Distance(item.transform.position, transform.position) < 50)
            {
                dot = item;
            }
        }
        //离开原来的格子
        if (currentDot != null)
        {
            PreBattlePane.Instance.SetOut(currentDot.X, currentDot.Y);
            currentDot = null;
        }
        if (dot == null)
        {
            transform.localPosition = Vector3.zero;
            return;
        }
        //格子上原来的将领下阵，回到下方
        foreach (var item in PreBattlePane.Instance.heroImgs)
        {
            PreBattle_Icon other = item.icon;
            if (other.currentDot != null && other.currentDot.X == dot.x && other.currentDot.Y == dot.y)
            {
                other.currentDot = null;
                other.transform.localPosition = Vector3.zero;
            }
        }
        HeroData hero = transform.parent.GetComponent<PreBattle_IconImg>().data;
        PreBattlePane.Instance.SetIn(dot.x, dot.y, hero);
        transform.position = dot.transform.position;
        currentDot = new DotData { X = dot.x, Y = dot.y, data = hero };
    }
}
