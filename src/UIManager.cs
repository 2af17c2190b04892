/*
 * Static helpers that load panel prefabs from Resources under Const.panelFloder, instantiate and
 * initialise them, and play a sound. They also run a chained sequence of pops. ShowWeekPopList
 * stores the pops, a reward and a callback in static fields and starts WeekPopNext. Each shown
 * pop's nextNodeCall calls WeekPopNext again until the last pop, so a second ShowWeekPopList call
 * overwrites the state of a chain that is still running.
 */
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
        // The prefab is looked up by the PanelType member's name, so every enum value needs a
        // prefab with exactly that name.
        GameObject go = GameObject.Instantiate(Resources.Load<GameObject>(Const.panelFloder + type.ToString()));
        go.GetComponent<PanelBase>().Init(data);
        go.SetActive(true);
        AudioManager.Instance.PlayEfm("panel");
    }
    static RewardData _reward;
    static PopData[] pops;
    static int popIndex;
    static int popCount;
    static UnityAction callback;
    public static void ShowWeekPopList(DialogData d)
    {
        _reward = d.reward;
        callback = d.nextFunc;
        pops = d.data.ToArray();
        popIndex = 0;
        popCount = pops.Length;
        WeekPopNext();
    }

    /// <summary>
    /// Each pop except the last gets a nextNodeCall that shows the following pop. The last one gets
    /// the chain's reward and callback instead.
    /// </summary>
    public static void WeekPopNext()
    {
        // Example with three pops: the calls at popIndex 0 and 1 link each pop to the next, and
        // the call at 2 attaches the reward and the callback.
        if (popIndex + 1 < popCount)
        {
            pops[popIndex].nextNodeCall = () => {
                WeekPopNext();
            };
        }
        else
        {
            if (_reward!=null)
            {
                pops[popIndex].nextNodeCall = () => {
                    GameManager.SetReward( _reward);
                };
            }
            // When both a reward and a callback exist, this assignment replaces the reward-only
            // handler above, so it grants the reward itself before calling the callback.
            if (callback!=null)
            {
                pops[popIndex].nextNodeCall = () => {
                    if (_reward != null)
                        GameManager.SetReward(_reward);
                    callback();
                    // The stored callback is cleared after it is called.
                    callback = null;
                };
            }

        }
        if (popIndex < popCount)
        {
            ShowPop(pops[popIndex]);
            // popIndex moves on after the pop is shown, so the next WeekPopNext handles the
            // following entry.
            popIndex++;
        }
    }
    /// <summary>
    /// Plays the reward sound, then passes every argument unchanged to RewardHeroPanel.Init on a
    /// new rewardPanel instance.
    /// </summary>
    public static void ShowHeroAndSkillPanel(string fullpath, string nm, int star, string skillIcon, string skillName, string skillContent)
    {
        AudioManager.Instance.PlayEfmMult("reward");
        GameObject go = GameObject.Instantiate(Resources.Load<GameObject>(Const.panelFloder + "rewardPanel"));
        go.GetComponent<RewardHeroPanel>().Init(fullpath,nm,star, skillIcon,skillName,skillContent);
        go.SetActive(true);
    }
}
