/*
 * Fills a boss list panel when it opens, seeding the shared game data with boss 1 when no list
 * exists, then cloning the template item once per boss.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class BossPanel : PanelBase
{
    public GameObject items;
    public GameObject itemContainer;
    public override void Init(object data)
    {
        base.Init(data);
        // Only a null list gets seeded, so an empty list shows no items.
        if (GameManager.data.boss == null) {
            GameManager.data.boss = new List<BossData>();
            GameManager.data.boss.Add(GameManager.GetBoss(1));
        }
        foreach (BossData b in GameManager.data.boss) {
            // Each clone goes under the container and is switched on.
            GameObject clone = Instantiate(items.gameObject,itemContainer.transform);
            clone.SetActive(true);
            clone.GetComponent<BossItem>().Init(b);
        }
    }
}
