/*
 * On each Refresh, destroys the earlier clones, hides the template item, and clones it once per
 * entry in GameManager.data.enemies. Each clone is filled by FriendWindowItem.Init.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 主界面部落小窗口：每个已知部落一个头像和关系值
/// </summary>
public class FriendWindow : Window
{
    public GameObject item;
    public GameObject itemContainer;
    List<GameObject> items = new List<GameObject>();

    public void Refresh()
    {
        item.SetActive(false);
        foreach (var go in items)
        {
            Destroy(go);
        }
        items = new List<GameObject>();
        foreach (var e in GameManager.data.enemies)
        {
            GameObject go = Instantiate(item, itemContainer.transform);
            go.SetActive(true);
            go.GetComponent<FriendWindowItem>().Init(e);
            items.Add(go);
        }
    }
}
