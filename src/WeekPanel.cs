/*
 * Shows a list of weekly events one at a time, with a row of WeekTip markers that track progress.
 * Init builds the array and one marker per entry, and Refresh then displays the entry at
 * currentIndex. Each Show call rewires the buttons so that a click runs Next followed by that
 * entry's reward and pop handler. Show also advances currentIndex and collapses the previous
 * marker, and Next destroys the panel once every entry has been shown. Read-only entries offer a
 * single ok button, while the others offer ok and cancel with a good or bad reward.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class WeekPanel : PanelBase
{
    public GameObject tipsGo;
    public GameObject goContainer;
    public Button ok;
    public Button cancel;

    private List<WeekTip> tips;
    private WeekListData[] weeks;
    /// <summary>
    /// currentIndex is the position of the next entry to show; because Show increments it after
    /// displaying, it sits one past the visible entry.
    /// </summary>
    private int currentIndex = 0;

    public Text title;
    public Text content;
    public Text okTxt;
    public Text cancelTxt;
    public RawImage icon;

    /// <summary>
    /// Collapses the marker whose index equals the given position in weeks.
    /// </summary>
    private void HandleOverOne(int indxe)
    {
        foreach (WeekTip weekTip in tips)
        {
            if (weekTip.index == indxe)
            {
                weekTip.Set(false);
            }
        }
    }

    /// <summary>
    /// data must be a List&lt;WeekListData&gt;. Anything else makes weekList null, and ToArray
    /// throws.
    /// </summary>
    public override void Init(object data)
    {
        List<WeekListData> weekList = data as List<WeekListData>;
        weeks = weekList.ToArray();
        currentIndex = 0;
        tips = new List<WeekTip>();
        int tipIndex = 0;
        // One WeekTip is made per entry. Its tipIndex equals the entry's position in weeks, which
        // HandleOverOne relies on.
        foreach (WeekListData week in weekList)
        {
            GameObject tipGo = Instantiate(tipsGo,goContainer.transform);
            tipGo.SetActive(true);
            tipGo.GetComponent<WeekTip>().Init(week.type,tipIndex);
            tips.Add(tipGo.GetComponent<WeekTip>());
            tipIndex++;
        }
        base.Init(data);
    }

    public override void Refresh(object data)
    {
        base.Refresh(data);
        // Right after Init, currentIndex is 0, so this shows the first entry.
        Show(weeks[currentIndex]);
    }
    private void Next()
    {
        // Show has already advanced currentIndex, so reaching weeks.Length means every entry has
        // been shown; with 2 entries, the first click sees 1 and shows the second, and the next
        // click sees 2 and destroys the panel.
        if (currentIndex>=weeks.Length)
        {
            Destroy(gameObject);
        }
        else
        {
            Show(weeks[currentIndex]);
        }
    }
    private void Show(WeekListData d)
    {
        if (d.isReadOnly)//只看按钮，看完后点击跳到下一个
        {
            cancel.gameObject.SetActive(false);
            ok.gameObject.SetActive(true);
            ok.onClick.RemoveAllListeners();
            // Next is registered before the reward handler, and that handler captures d, so it
            // acts on this entry and not on whatever Next shows.
            ok.onClick.AddListener(Next);
            ok.onClick.AddListener(()=>{
                Util.AttributeToReward(d.reward);
                // A hero or enemy id that is empty or "0" means the entry grants none.
                if (d.hero!="0"&&!string.IsNullOrEmpty(d.hero))
                {
                    GameManager.data.heros.Add(ConfigData.GetHero(d.hero));
                    // The new hero is also announced through the reward panel, together with its
                    // first skill.
                    UIManager.ShowHeroAndSkillPanel(Const.heroIconFloderPath + d.hero, ConfigData.GetHero(d.hero).Name, ConfigData.GetHero(d.hero).Star, Const.skillIconFlolderPath + ConfigData.GetHero(d.hero).skill_1.id, ConfigData.GetHero(d.hero).skill_1.Name, ConfigData.GetHero(d.hero).skill_1.introduction);
                }
                if (d.enemy != "0" && !string.IsNullOrEmpty(d.enemy))
                {
                    GameManager.data.enemies.Add(ConfigData.GetEnemy(d.enemy));
                }
            
            });
            // When okChoice is empty, okTxt keeps the label set by an earlier entry; cancelTxt
            // behaves the same way below.
            if (!string.IsNullOrEmpty(d.okChoice))
            {
                okTxt.text = d.okChoice;
            }

        }
        else //二选一的按钮
        {
            cancel.gameObject.SetActive(true);
            if (!string.IsNullOrEmpty(d.okChoice))
            {
                okTxt.text = d.okChoice;
            }
            if (!string.IsNullOrEmpty(d.cancelChoice))
            {
                cancelTxt.text = d.cancelChoice;
            }
            ok.gameObject.SetActive(true);
            ok.onClick.RemoveAllListeners();
            ok.onClick.AddListener(Next);
            ok.onClick.AddListener(() => {
                Util.AttributeToReward(d.reward);
                // The confirmation pop's speaker depends on type: the current reporter hero for
                // tribe, the enemy config for firend, and the hero config for hero; any other type
                // shows no pop.
                switch (d.type)
                {
                    case weekType.tribe:
                        UIManager.ShowPop(new PopData(true, GameManager.data.currentReporterHero.Name, d.okStr, GameManager.data.currentReporterHero.id, PopType.hero, null, "好的吧", "不了"));
                        break;
                    case weekType.firend:
                        UIManager.ShowPop(new PopData(true, ConfigData.GetEnemy(d.id).Name, d.okStr, d.id, PopType.friend, null, "好的吧", "不了"));
                        break;
                    case weekType.hero:
                        UIManager.ShowPop(new PopData(true, ConfigData.GetHero(d.id).Name, d.okStr, d.id, PopType.hero, null, "好的吧", "不了"));
                        break;
                }
             
            });
            cancel.onClick.RemoveAllListeners();
            cancel.onClick.AddListener(Next);
            cancel.onClick.AddListener(()=> {
                // Cancel applies badReward and reports through the current reporter hero whatever
                // the entry's type.
                Util.AttributeToRewardBad(d.badReward);
                
                UIManager.ShowPop(new PopData(true, GameManager.data.currentReporterHero.Name, d.cancelStr, GameManager.data.currentReporterHero.id, PopType.hero, null, "好的吧", "不了"));
            
            });
        }
        content.text = d.content;
        switch (d.type)
        {
            case weekType.tribe:
                title.text = "部落";
                icon.texture = Resources.Load<Texture>(Const.heroIconFloderPath + GameManager.data.currentReporterHero.id);
                break;
            case weekType.firend:
                title.text = "外交";
                icon.texture = Resources.Load<Texture>(Const.friendIconFloderPath + d.id);
                // For firend entries, an icon named after d.enemy replaces the one named after
                // d.id whenever such a texture loads.
                if (Resources.Load<Texture>(Const.friendIconFloderPath + d.enemy)!=null)
                {
                    icon.texture = Resources.Load<Texture>(Const.friendIconFloderPath + d.enemy);
                }
                break;
            case weekType.hero:
                title.text = "将领";
                icon.texture = Resources.Load<Texture>(Const.heroIconFloderPath + d.id);
                break;
        }
        // Collapses the marker of the entry shown before this one; the first entry has no
        // predecessor.
        if (currentIndex!=0)
        {
            HandleOverOne(currentIndex - 1);
        }
        currentIndex++;
        
    }
}
