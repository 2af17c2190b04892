/*
 * Lets the pointer drag this object, and an optional follow object moves along with it. Clicks are
 * passed to onClick only when no drag is in progress.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.Events;

public class TouchMove : MonoBehaviour,IDragHandler, IEventSystemHandler, IBeginDragHandler, IEndDragHandler
{
    public bool isDrag = false;
    public UnityEvent onClick;
    public GameObject follow;
    public void OnClick()
    {
        // isDrag is set by every OnDrag and cleared only by OnEndDrag, so a click raised during a
        // drag is dropped.
        if(isDrag)
        {
            return;
        }
        onClick?.Invoke();
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        
    }

    public void OnDrag(PointerEventData eventData)
    {
        print("ing");
        isDrag = true;
        // The object is placed at the raw screen-space pointer position on each drag event.
        this.gameObject.transform.position= Input.mousePosition;
        if(follow!=null)
        {
            follow.transform.position = this.gameObject.transform.position;
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (follow != null)
        {
            follow.transform.position = Input.mousePosition;
        }
        isDrag = false;
    }
}
