/*
 * Base class for panels: Awake wires closeBtn to hide the window, and Init passes data to Refresh,
 * which subclasses override to redraw.
 */
using UnityEngine;

public class Window : MonoBehaviour
{
    public UnityEngine.UI.Button closeBtn;
    [Header("点击关闭隐藏的根物体,不设置则为挂载")]
    public GameObject rootGo;

    private void Awake()
    {
        if(closeBtn!=null)
        {
            closeBtn.onClick.RemoveAllListeners();
            closeBtn.onClick.AddListener(() =>
            {
                // With no rootGo set, the object this component sits on is hidden; otherwise only
                // rootGo is.
                if(rootGo==null)
                {
                    this.gameObject.SetActive(false);
                }
                else
                {
                    rootGo.SetActive(false);
                }
               
            });
        }
    }
   public virtual void Init(object data)
    {
        Refresh(data);
    }

    public virtual void Refresh(object data)
    {
        
    }
}
