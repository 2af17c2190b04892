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
        HeroData hero = transform.parent.GetComponent<PreBattle_IconImg>().data;
        PreBattlePane.Instance.SetIn(dot.x, dot.y, hero);
        transform.position = dot.transform.position;
        currentDot = new DotData { X = dot.x, Y = dot.y, data = hero };
    }
}
