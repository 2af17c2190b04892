/*
 * Awake sets Instance and hides the template. Add stores each battle line in msgs and clones the
 * template into the container with an own-side or enemy prefix.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 战斗日志窗口：记下每一次行动，并逐行显示
/// </summary>
public class GameMsgWindow : Window
{
    public static GameMsgWindow Instance;
    public List<(string d, bool isMe, bool isSkill)> msgs;
    public GameObject item;
    public GameObject itemContainer;

    private void Awake()
    {
        Instance = this;
        item.SetActive(false);
    }

    public void Add(string d, bool isMe, bool isSkill)
    {
        msgs.Add((d, isMe, isSkill));
        GameObject go = Instantiate(item, itemContainer.transform);
        go.SetActive(true);
        go.GetComponent<Text>().text = (isMe ? "【己方】" : "【敌人】") + d;
    }
}
