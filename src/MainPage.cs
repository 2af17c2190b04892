/*
 * Drives the main game screen: it prepares the save data, wires the menu buttons, and keeps the
 * labels, side windows and button visibility in line with the shared static state in
 * GameManager.data. Awake runs Init, which loads config, sets up a fresh save if the uid is empty,
 * registers click handlers, fills the windows, and on a first run plays the opening story and
 * dialog. Each button handler clears its red dot, records in storySave that the button was seen,
 * and opens a panel through UIManager. ReadBattleData shows any battle result or skill reward left
 * in GameManager's static fields, then clears them.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainPage : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it points to the most recently awakened MainPage.
    /// </summary>
    public static MainPage Instance;
    public HeroWindow heroWindow;
    public FriendWindow friendWindow;
    public InfoWindow infoWin;
    public MainPageMsgWindow msgWin;
    public MissionWindow missionWin;

    public TouchMove buildingBtn;
    public TouchMove searchBtn;
    public TouchMove bagBtn;
    public TouchMove enemiesBtn;
    public TouchMove animalBtn;

    public TouchMove soilderBtn;
    public TouchMove achieveBtn;
    public TouchMove helpBtn;

    public TouchMove nextWeekbtn;
    public TouchMove systemBtn;

    public TouchMove matchingGoad;

    public Text timeTxt;
    public Text signTxt;

    public GameObject redDot_build;
    public GameObject redDot_soilder;
    public GameObject redDot_next;
    public GameObject redDot_friend;
    public GameObject redDot_search;
    public GameObject redDot_sys;
    public GameObject redDot_achieve;
    public GameObject redDot_bag;
    public GameObject redDot_hep;
    /// <summary>
    /// Objects that are switched on or off together according to the save's isColor flag.
    /// </summary>
    public List<GameObject> btnColor;
    public GridLayoutGroup laye;
    /// <summary>
    /// Init runs here rather than in Start, so every referenced window and button must already
    /// exist on this page when the object awakes.
    /// </summary>
    void Awake()
    {
        Instance = this;
        Init();
    }

    public void Init()
    {
        ConfigData.Init();
        // A save with an empty uid is replaced by the result of Util.Load and written to disk at
        // once, before anything else reads GameManager.data.
        if (GameManager.data != null && string.IsNullOrEmpty(GameManager.data.uid))
        {
            GameManager.data = Util.Load("");
            Util.Save();
            Debug.Log("save new ok");
        }
        SetBtnColor();
        // Handlers are added with AddListener, so each further call to Init would register every
        // handler again and a single click would then run it more than once.
        AddListener();
        infoWin.Init(GameManager.data.attribute);
        // The message window is initialised before it is given the cached messages.
        msgWin.Init();
        msgWin.Refresh(GameManager.msgCache);
        Refresh();
        signTxt.text = GameManager.data.name+"部落";
        RefreshButton();
        // The building with id "tt" is unlocked on every Init, whatever its saved state.
        foreach (var item in GameManager.data.buildings)
        {
            if (item.id == "tt")
            {
                item.isLock = false;
            }
        }
        // newStart is false only on a first run. It is set to true before the story panel and the
        // dialog list are shown, so once the save is written they do not appear again.
        if (!GameManager.data.newStart)
        {
            GameManager.data.newStart = true;
            UIManager.ShowPanel(PanelType.storyPanel, ConfigData.GetStory("start"));
            DialogData d = new DialogData();
            d.data = new List<PopData>() {
            new PopData(true, "胡胖","我叫胡胖，是你的手下","hupang",PopType.hero,null,"好的吧","不了",null),
            new PopData(true, "胡胖","我们任务执行失败，逃亡至此。","hupang",PopType.hero,null,"好的吧","不了",null),
            new PopData(true, "胡胖","几千的士兵现在逃亡还剩下450人了","hupang",PopType.hero,null,"好的吧","不了",null),
            new PopData(true, "胡胖","我们得好好发展。","hupang",PopType.hero,null,"好的吧","不了",null),
            new PopData(true, "胡胖","资源有金币、粮食、肉。金币很有用，可以干很多事情。粮食和肉则是维持生活的必需品！！","hupang",PopType.hero,null,"好的吧","不了",null),
            new PopData(true, "胡胖","每做一些事情也会需要行动力，行动力用光了，下一周会恢复的。","hupang",PopType.hero,null,"好的吧","不了",null),
            new PopData(true, "胡胖","居民的健康十分重要，小于60居民出生死亡率会下降，人口慢慢减少，反之则增加，居民会慢慢变多。","hupang",PopType.hero,null,"好的吧","不了",null),
            new PopData(true, "胡胖","大家一起加油吧。","hupang",PopType.hero,null,"好的吧","不了",null)};
            UIManager.ShowWeekPopList(d);
        }
        // Pending battle results are handled after the intro queue is set up, so on a first run
        // their popups come after it.
        ReadBattleData();
        // Background music starts only when it is not already playing, so returning to this page
        // does not restart the track.
        if (!AudioManager.Instance.bgm.isPlaying)
        {
            AudioManager.Instance.PlayBgm();
        }

        // Passes the player's uid and name to the TapDB analytics calls on every Init.
        TapDB.setUser(GameManager.data.uid);
        TapDB.setName(GameManager.data.name);
    }

    #region 外观
    public void SetBtnColor()
    {
        if (GameManager.data.isColor)
        {
            foreach (var b in btnColor)
            {
                b.SetActive(true);
            }
        }
        else
        {
            foreach (var b in btnColor)
            {
                b.SetActive(false);
            }
        }
    }

    void AddListener()
    {
        buildingBtn.onClick.AddListener(BuildBtn);
        searchBtn.onClick.AddListener(SearchBtn);
        bagBtn.onClick.AddListener(BagBtn);
        enemiesBtn.onClick.AddListener(FriendBtn);
        achieveBtn.onClick.AddListener(AchievemtnBtn);
        helpBtn.onClick.AddListener(HelpBtn);
        soilderBtn.onClick.AddListener(SoilderBtn);
        nextWeekbtn.onClick.AddListener(NextWeekBtn);
        systemBtn.onClick.AddListener(SystemBtn);
        animalBtn.onClick.AddListener(AnimalChallege);
        matchingGoad.onClick.AddListener(MatchGoad);
    }

    public void Refresh()
    {
        infoWin.Refresh(GameManager.data.attribute);
        // Shows the date as year, month and week, for example 3年7月2周.
        timeTxt.text = string.Format("{0}年{1}月{2}周", GameManager.data.year, GameManager.data.month, GameManager.data.weak);
        friendWindow.Refresh();
        heroWindow.Refresh();
        matchingGoad.GetComponent<MatchingGoad>().Refresh();
        // Once the "tt" building reaches level 10 the animal flag is set. Refresh never hides or
        // shows animalBtn, so the button appears only on the next RefreshButton.
        foreach (var b in GameManager.data.buildings)
        {
            if (b.id=="tt")
            {
                if (b.Lv >= 10)
                {
                    GameManager.data.btns.animl = true;
                }
            }
        }
    }
    #endregion

    #region 按钮
    public void RefreshButton()
    {
        buildingBtn.gameObject.SetActive(GameManager.data.btns.build);
        searchBtn.gameObject.SetActive(GameManager.data.btns.search);
        bagBtn.gameObject.SetActive(GameManager.data.btns.skill);
        enemiesBtn.gameObject.SetActive(GameManager.data.btns.friend);
        soilderBtn.gameObject.SetActive(GameManager.data.btns.hero);
        achieveBtn.gameObject.SetActive(GameManager.data.btns.achievement);
        helpBtn.gameObject.SetActive(GameManager.data.btns.help);
        systemBtn.gameObject.SetActive(GameManager.data.btns.system);
        // The matching button is tied to the help flag, not to a flag of its own.
        matchingGoad.gameObject.SetActive(GameManager.data.btns.help);
        foreach (var b in GameManager.data.buildings)
        {
            if (b.id == "tt")
            {
                if (b.Lv >= 10)
                {
                    GameManager.data.btns.animl = true;
                }
            }
        }
        animalBtn.gameObject.SetActive(GameManager.data.btns.animl);
        heroWindow.gameObject.SetActive(GameManager.data.btns.hero);
        friendWindow.gameObject.SetActive(GameManager.data.btns.friend);

        // These checks only switch red dots on. Each dot is switched off in its click handler,
        // which also sets the matching storySave flag so the dot stays off after a reload.
        if (GameManager.data.storySave.btnLook_building==false)
        {
            redDot_build.SetActive(true);
        }
        if (GameManager.data.storySave.btnLook_soilder == false)
        {
            redDot_soilder.SetActive(true);
        }
        if (GameManager.data.storySave.btnLook_friend == false)
        {
            redDot_friend.SetActive(true);
        }
        if (GameManager.data.storySave.btnLook_search == false)
        {
            redDot_search.SetActive(true);
        }
        if (GameManager.data.storySave.btnLook_sys == false)
        {
            redDot_sys.SetActive(true);
        }
        if (GameManager.data.storySave.btnLook_bag == false)
        {
            redDot_bag.SetActive(true);
        }
        if (GameManager.data.storySave.btnLook_achieve == false)
        {
            redDot_achieve.SetActive(true);
        }
        if (GameManager.data.storySave.btnLook_help == false)
        {
            redDot_hep.SetActive(true);
        }
        if (GameManager.data.storySave.btnLook_next == false)
        {
            redDot_next.SetActive(true);
        }
    }

    public void NextWeekBtn()
    {
        // The seen flag is written only when the dot is visible, so the first click records it and
        // later clicks skip this step.
        if (redDot_next.activeSelf)
        {
            redDot_next.SetActive(false);
            GameManager.data.storySave.btnLook_next = true;
        }
        // The week advances before the analytics calls and Refresh, so both use the new date.
        GameManager.NextWeek();
        TapDB.setUser(GameManager.data.uid);
        TapDB.setName(GameManager.data.name);
        // Packs the date into one number: year 3, month 7, week 2 gives 30000 + 700 + 2 = 30702.
        // This stays ordered only while month and week are below 100.
        TapDB.setLevel((GameManager.data.year*10000)+ (GameManager.data.month * 100) + GameManager.data.weak);
        Refresh();
    }

    public void BuildBtn()
    {
        if (redDot_build.activeSelf)
        {
            redDot_build.SetActive(false);
            GameManager.data.storySave.btnLook_building = true;           
        }
        // Each panel receives the part of the save it displays. For example, the building panel
        // gets the live buildings list.
        UIManager.ShowPanel(PanelType.buildingPanel, GameManager.data.buildings);
    }

    public void FriendBtn()
    {
        if (redDot_friend.activeSelf)
        {
            redDot_friend.SetActive(false);
            GameManager.data.storySave.btnLook_friend = true;          
        }
        UIManager.ShowPanel(PanelType.friendPanel, GameManager.data.enemies);
    }

    public void SearchBtn()
    {
        if (redDot_search.activeSelf)
        {
            redDot_search.SetActive(false);
            GameManager.data.storySave.btnLook_search = true;
        }
        UIManager.ShowPanel(PanelType.searchPanel, GameManager.data.heros);
    }

    public void BagBtn()
    {
        if (redDot_bag.activeSelf)
        {
            redDot_bag.SetActive(false);
            GameManager.data.storySave.btnLook_bag = true;
        }
        UIManager.ShowPanel(PanelType.bagPanel, GameManager.data.skills);
    }

    public void SystemBtn()
    {
        if (redDot_sys.activeSelf)
        {
            redDot_sys.SetActive(false);
            GameManager.data.storySave.btnLook_sys = true;
        }
        UIManager.ShowPanel(PanelType.systemPanel, null);
    }

    public void SoilderBtn()
    {
        if (redDot_soilder.activeSelf)
        {
            redDot_soilder.SetActive(false);
            GameManager.data.storySave.btnLook_soilder = true;
        }
        UIManager.ShowPanel(PanelType.soilderPanel, GameManager.data.heros);
    }

    public void HelpBtn()
    {
        if (redDot_hep.activeSelf)
        {
            redDot_hep.SetActive(false);
            GameManager.data.storySave.btnLook_help = true;
        }
        // Opens the same panel as MatchGoad, but it also clears the help red dot.
        UIManager.ShowPanel(PanelType.MatchPanel, null);
    }

    void MatchGoad()
    {
        UIManager.ShowPanel(PanelType.MatchPanel, null);
    }

    public void AchievemtnBtn()
    {
        if (redDot_achieve.activeSelf)
        {
            redDot_achieve.SetActive(false);
            GameManager.data.storySave.btnLook_achieve = true;
        }
        // Shows a system popup with a fixed message instead of opening a panel.
        UIManager.ShowPop(new PopData(true, "系统", "开发中\n觉得介款游戏好玩，可以关注微信公众号“星河示例组”免费获取激活码和其他更多信息哦~~", "admin", PopType.system, null, "好的吧", "不了", null));
    }

    public void AnimalChallege()
    {
        // Clears the achievement dot but sets btnLook_animal, so the two flags named here are not
        // the same.
        if (redDot_achieve.activeSelf)
        {
            redDot_achieve.SetActive(false);
            GameManager.data.storySave.btnLook_animal = true;
        }
        UIManager.ShowPanel(PanelType.bossPanel, null);
    }
    #endregion

    #region 读取战报
    public void ReadBattleData()
    {
        if (GameManager.BattleOverBridgeData != null)
        {
            // The bridge value is read with "as string", so any non-string value becomes null text
            // in the popup. The speaker comes from currentReporterHero.
            string str = GameManager.BattleOverBridgeData as string;
            UIManager.ShowPop(new PopData(true, GameManager.data.currentReporterHero.Name, str, GameManager.data.currentReporterHero.id, PopType.hero, null, "好的吧", "不了", null));
            // Each bridge field is set to null once handled, so a later Init does not show the
            // same report or grant the same skill again.
            GameManager.BattleOverBridgeData = null;
        }

        if (GameManager.BattleOverBridgeDataskill != null)
        {
            // The skill id is wrapped in a RewardData with only its skill field set and passed to
            // GameManager.SetReward.
            GameManager.SetReward(new RewardData() { skill = GameManager.BattleOverBridgeDataskill as string });
            GameManager.BattleOverBridgeDataskill = null;
        }
    }
    #endregion

    void Update()
    {
    }

}
