/*
 * Base for UI panels: Init wires closing and then calls Refresh, which subclasses override to draw
 * their data.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PanelBase : MonoBehaviour
{
    public DOTweenAnimation anim;
    public Button exitBtn;
    public virtual void Init(object data)
    {
       
        if (anim != null)
            anim.onComplete.AddListener(()=> { Destroy(gameObject); });
       
        if (exitBtn != null)
            exitBtn.onClick.AddListener(()=> { AudioManager.Instance.PlayEfm("close"); if(anim!=null)anim.DOPlay();else Destroy(gameObject); });

       

         Refresh(data);
    }
    public virtual void Refresh(object data)
    {
        
      

    }
  
}
