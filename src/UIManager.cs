using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class UIManager
{
    static List<GameObject> panelCache = new List<GameObject>();
    public static void ShowPop(PopData d)
    {
        GameObject go = GameObject.Instantiate(Resources.Load<GameObject>(Const.panelFloder+ "PopPanel"));
        go.GetComponent<Pop>().Init(d);
        AudioManager.Instance.PlayEfm("click");
    }
    public static void ShowPanel(PanelType type, object data = null)
    {
        // The prefab file name must match the PanelType enum name exactly.
        GameObject go = GameObject.Instantiate(Resources.Load<GameObject>(Const.panelFloder + type.ToString()));
        go.GetComponent<PanelBase>().Init(data);
        go.SetActive(true);
        AudioManager.Instance.PlayEfm("panel");
    }
    /// <summary>
    /// Pop chain state is static, so only one chain runs at a time. A new ShowWeekPopList replaces
    /// it.
    /// </summary>
    static RewardData _reward;
    static PopData[] arg;
    static int i;
    static int j;
    static UnityAction callback;
    public static void ShowWeekPopList(DialogData d)
    {
        _reward = null;
        callback = null;
        _reward = d.reward;
        callback = d.nextFunc;
        arg = d.data.ToArray();
        i = 0;
        j = arg.Length;
        WeekPopNext();
    }

    /// <summary>
    /// Each pop except the last gets a nextNodeCall that shows the following pop. The last one gets
    /// the chain's reward and callback instead.
    /// </summary>
    public static void WeekPopNext()
    {
        if (i + 1 < j)
        {
            arg[i].nextNodeCall = () => {
                WeekPopNext();
            };
        }
        else
        {
            if (_reward!=null)
            {
                arg[i].nextNodeCall = () => {
                    GameManager.SetReward( _reward);
                };
            }
            if (callback!=null)
            {
                arg[i].nextNodeCall = () => {
                    if (_reward != null)
                        GameManager.SetReward(_reward);
                    callback();
                    // The callback is cleared after its first run.
                    callback = null;
                };
            }

        }
        if (i < j)
        {
            ShowPop(arg[i]);
            // i moves on after the pop is shown, so the next WeekPopNext handles the following
            // entry.
            i++;
        }
    }
    public static void ShowHeroAndSkillPanel(string fullpath, string nm, int star, string skillIcon, string skillName, string skillContent)
    {
        AudioManager.Instance.PlayEfmMult("reward");
        GameObject go = GameObject.Instantiate(Resources.Load<GameObject>(Const.panelFloder + "rewardPanel"));
        go.GetComponent<RewardHeroPanel>().Init(fullpath,nm,star, skillIcon,skillName,skillContent);
        go.SetActive(true);
    }
}
