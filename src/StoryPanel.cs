/*
 * Shows story lines one at a time, one per click. Refresh takes a StoryData, resets the index,
 * hooks the exit animation to destroy the panel and shows the first line. After the last line the
 * exit animation plays.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class StoryPanel : PanelBase
{
    public GameObject go;
    public GameObject goContainer;
    public Button btn;
    public DOTweenAnimation exitAnim;
    private string[] str;
    private int index = 0;
    private float timer = 0;
    public override void Refresh(object data)
    {
        base.Refresh(data);
        StoryData d = data as StoryData;
        str = d.strs;
        index = 0;
        exitAnim.onComplete.AddListener(() => 
        {
            Destroy(gameObject);
        });
        Show();
    }

    void Show()
    {
        // A one-second cooldown, counted down in Update, ignores fast clicks; with 3 lines the
        // fourth accepted click starts the exit.
        if (timer>0)
        {
            return;
        }
        timer = 1;
        if (index==str.Length)
        {
            exitAnim.DORestart();
            return;
        }
        GameObject g = Instantiate(go, goContainer.transform);
        g.SetActive(true);
        g.GetComponent<Text>().text = str[index];
        index++;
        btn.onClick.RemoveAllListeners();
        btn.onClick.AddListener(Show);
    }

    void Update()
    {
        if (timer>0)
        {
            timer -= Time.deltaTime;
        }
    }
}
