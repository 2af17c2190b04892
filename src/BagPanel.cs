/*
 * Fills a container with one icon per skill. Refresh clones the item template under itemCotainer,
 * activates each clone and passes it one SkillData through BagIcon.Init.
 */
using System.Collections.Generic;
using UnityEngine;


public class BagPanel : PanelBase
{
    public GameObject item;
    public GameObject itemCotainer;

    public override void Init(object data)
    {
        base.Init(data);
    }

    public override void Refresh(object data)
    {
        base.Refresh(data);
        // The data must be a List<SkillData>. Any other value leaves datas null, and the foreach
        // then throws.
        List<SkillData> datas = data as List<SkillData>;

        foreach (var d in datas)
        {
            var go = Instantiate(item, itemCotainer.transform);
            go.SetActive(true);
            BagIcon icon = go.GetComponent<BagIcon>();
            icon.Init(d);
        }
    }

}
