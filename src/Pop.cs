/*
 * Fills a popup from a PopData: the texts, an icon loaded from Resources by type and heroId, and
 * the button handlers. Each button first queues the popup's own destruction and then runs the
 * caller's callbacks in the order they were added.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pop : MonoBehaviour
{
    public RawImage img;
    public Text nameTxt;
    public Text contentTxt;

    public Text okT;
    public Text cancelT;

    public  Button   okBtn;
    public  Button   cancelBtn;
     
    public void Init(PopData d)
    {



        nameTxt.text= d.Name;
        contentTxt.text= d.content;
        okT.text= d.okString;
        cancelT.text= d.cancelString;
        // The folder is chosen by type; any other type leaves the image's current texture in
        // place.
        switch (d.type)
        {
            case PopType.hero:
                img.texture = Resources.Load<Texture>(Const.heroIconFloderPath + d.heroId);
                break;
            case PopType.friend:
                img.texture = Resources.Load<Texture>(Const.friendIconFloderPath + d.heroId);
                break;
            case PopType.system:
                img.texture = Resources.Load<Texture>(Const.systemIconFloderPath + d.heroId);
                break;
            
        }
          
        // A tip shows only ok, which runs okCall and then nextNodeCall. In the two-button case
        // nextNodeCall is never attached.
        if (d.isTip)
        {
            cancelBtn.gameObject.SetActive(false);
            // Clearing first stops a reused Pop from keeping handlers from an earlier PopData.
            okBtn.onClick.RemoveAllListeners();
            // Unity's Destroy takes effect at the end of the frame, so the callbacks added after
            // this still run on the same click.
            okBtn.onClick.AddListener(()=> { Destroy(gameObject); });
            if(d.okCall!=null)
                okBtn.onClick.AddListener(d.okCall);
            if (d.nextNodeCall != null)
                okBtn.onClick.AddListener(d.nextNodeCall);
        }
        else
        {
            cancelBtn.gameObject.SetActive(true);
            okBtn.onClick.RemoveAllListeners();
            cancelBtn.onClick.RemoveAllListeners();
            okBtn.onClick.AddListener(()=> { Destroy(gameObject); });
            cancelBtn.onClick.AddListener(()=> { Destroy(gameObject); });
            if(d.okCall!=null)
                okBtn.onClick.AddListener(d.okCall);
            if(d.cancelCall!=null)
                cancelBtn.onClick.AddListener(d.cancelCall);
        }
    }
}
