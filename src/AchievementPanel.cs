/*
 * Holds an achievement panel whose Init only runs the base panel setup, an item component whose
 * Init does nothing, and AchievementData, the serializable record of one achievement with its id,
 * name, text, current and total counts and reward.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class AchievementItem : MonoBehaviour
{
    public void Init()
    {


    }

}

public class AchievementPanel : PanelBase
{
    public List<AchievementData> achievement;
    public override void Init(object data)
    {
        base.Init(data);

    }
    void RigisteEvent()
    {
       
        List<AchievementData> a = new List<AchievementData>();
        a.Add(new AchievementData()
        {
            Name = "",
            content = "",
            
            
            
        });
    }
}

[System.Serializable]
public class AchievementData
{
    public string id;
    public string Name;
    public string content;
    public int currentNum;
    public int totalNum;
    public RewardData reward;
}
