/*
 * Toggles the tip object and replays the tip's DOTween animation from the start each time it is
 * shown.
 */
using UnityEngine;
using DG.Tweening;
public class ClickShowTip : MonoBehaviour
{
    public GameObject tip;
    public void Click()
    {
        if (tip.activeSelf)
        {
            tip.SetActive(!tip.activeSelf);
        }
        else
        {
            tip.SetActive(!tip.activeSelf);
            tip.GetComponent<DOTweenAnimation>().DORestart();
        }



    }
}
