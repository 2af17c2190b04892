/*
 * Progress marker for one weekly event. Init tints both images and sets the label according to the
 * event type, then opens the marker. Set(true) shows openGo and registers a handler that hides the
 * tween's object when its animation completes, and Set(false) plays that tween.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class WeekTip : MonoBehaviour
{
    public DOTweenAnimation anim;
    public int index;
    public Image img1,img2;
    public GameObject openGo;
    public Text txt;
    public Color tribe;
    public Color firend;
    public Color hero;
    public void Init(weekType tp, int i)
    {
        index = i;
        // Types other than these three leave the colours and the text unchanged.
        switch (tp)
        {
            case weekType.tribe:
                img1.color = tribe;
                img2.color = tribe;
                txt.text = "部落";
                break;
            case weekType.firend:
                img1.color = firend;
                img2.color = firend;
                txt.text = "外交";
                break;
            case weekType.hero:
                img1.color = hero;
                img2.color = hero;
                txt.text = "将领";
                break;
        }
        Set(true);
    }
    public void Set(bool open)//true要打开
    {
        if (open)
        {
            openGo.SetActive(true);
            anim.onComplete.AddListener(() => {
                anim.gameObject.SetActive(false);
            });
        }
        else
        {
            anim.DOPlay();
        }
    }
}
