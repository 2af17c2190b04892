using UnityEngine;
using UnityEngine.UI;

public class RewardHeroPanel : MonoBehaviour
{
    public RawImage img;
    public RawImage skillImg;

    public Text nmTxt;
    public Text skillTxt;
    public Text skillContentTxt;

    public Button btn;

    public GameObject star;
    public GameObject conatiner;

    /// <summary>
    /// Zero or less starCount adds no stars. The star template is cloned and shown, so
    /// it can stay hidden itself.
    /// </summary>
    public void Init(string fullIconPath ,string nm,int starCount,string skillIcon ,string skillName, string skillContent)
    {
        img.texture = Resources.Load<Texture>(fullIconPath);
        skillImg.texture = Resources.Load<Texture>(skillIcon);
        nmTxt.text = nm;
        skillTxt.text = skillName;
        skillContentTxt.text = skillContent;
        // Stars are only added, so calling Init twice on one item doubles them.
        for(int i=0;i<starCount;i++)
        {
             var obj= Instantiate(star, conatiner.transform);
            obj.SetActive(true);
        }
        btn.onClick.RemoveAllListeners();
        btn.onClick.AddListener(()=> { Destroy(gameObject); });
    }

}
