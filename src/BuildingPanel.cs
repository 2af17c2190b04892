/*
 * Lists buildings. Each Refresh destroys the cards made by the previous call, clones one
 * BuildingItem card per BuildingData under container, and keeps the clones in gos for the next
 * call. Init sets Instance so the detail panel can redraw the list after an upgrade.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BuildingPanel : PanelBase
{
    public GameObject itemPrefabs, container;
    public List<GameObject> gos;
    public static BuildingPanel Instance;

    public override void Init(object data)
    {
        Instance = this;
        base.Init(data);
    }

    public override void Refresh(object data)
    {
        base.Refresh(data);
        if (gos != null && gos.Count > 0)
        {
            foreach (var go in gos)
            {
                Destroy(go);
            }
        }

        gos = new List<GameObject>();

        foreach (BuildingData d in data as List<BuildingData>)
        {
            GameObject go = Instantiate(itemPrefabs, container.transform);
            go.GetComponent<BuildingItem>().Init(d);
            go.SetActive(true);
            gos.Add(go);
        }
    }

}
