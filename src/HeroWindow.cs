/*
 * On each Refresh, destroys the earlier clones, hides the template item, and clones it once per
 * hero in GameManager.data.heros. Each clone is filled by HeroWindowsItem.Init.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 主界面将领小窗口：每个拥有的将领一个头像
/// </summary>
public class HeroWindow : Window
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
        foreach (var h in GameManager.data.heros)
        {
            GameObject go = Instantiate(item, itemContainer.transform);
            go.SetActive(true);
            go.GetComponent<HeroWindowsItem>().Init(h);
            items.Add(go);
        }
    }
}
