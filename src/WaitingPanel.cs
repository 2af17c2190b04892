/*
 * Runs a timed waiting panel. Init stores a WaitingData, fills in the title and content, and
 * starts the timer. Each frame, Update fills the bar by elapsed time over data.time. Once the
 * timer reaches that time, it invokes onComplete and destroys the panel.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 等待界面
/// </summary>
public class WaitingPanel : PanelBase
{
    WaitingData data;
    float timer;
    bool isStart;
    public Text nameTxt;
    public Text contentTxt;
    public Image bar;
    private void Update()
    {
        if (!isStart) return;
        this.timer += Time.deltaTime;
        // With a time of 5 and 2.5 seconds elapsed, the bar is half filled.
        this.bar.fillAmount = timer / data.time;
        if (timer >= data.time)
        {
            data.onComplete.Invoke();
            Over();
        }
    }
    void Over()
    {
        this.isStart = false;
        Destroy(this.gameObject);
    }
    public override void Init(object d)
    {
        base.Init(this.data);
        this.data = d as WaitingData;
        this.nameTxt.text = data.Name;
        this.contentTxt.text = data.content;
        this.isStart = true;
    }
}
public class WaitingData
{
    WaitingPanel type;
    /// <summary>
    /// 持续时间
    /// </summary>
    public float time;
    /// <summary>
    /// 标题
    /// </summary>
    public string Name;
    /// <summary>
    /// 内容
    /// </summary>
    public string content;
    /// <summary>
    /// 持续时间到的回调函数
    /// </summary>
    public UnityAction onComplete;
}
