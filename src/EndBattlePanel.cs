/*
 * Fills the end-of-battle panel from a BattleData. Both sides' hero slots and troop totals come
 * from it, and the battle log is replayed from GameMsgWindow. A win or loss label is shown. Init
 * must run before the exit button is used, because Back reads the stored data. Back hands the
 * return to the main scene to Util.LoadGap, adds a result message to GameManager.msgCache and
 * stores the battle's end string in GameManager.BattleOverBridgeData.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class EndBattlePanel : PanelBase
{
    /// <summary>
    /// Set by Init; Back and the dot and total helpers all read it, so they fail if Init has not
    /// run.
    /// </summary>
    BattleData d;
    public List<PreBattle_dot> edots;
    public List<PreBattle_dot> medots;
    public UnityEngine.UI.Text etotolTxt;
    public UnityEngine.UI.Text meTotolTxt;
    public UnityEngine.UI.Text isWinTxt;
    public GameObject item;
    public GameObject itemContainer;
    void Back()
    {

        // The main scene load and its sound are passed as a callback to Util.LoadGap rather than
        // run directly here.
        Util.LoadGap(() => {
            SceneManager.LoadScene("main");
            AudioManager.Instance.PlayEfm("gapover");
        });

        // The result message goes into GameManager.msgCache, which MainPageMsgWindow.Init lists
        // when it builds the main page message list.
        if (d.isWin)
        {
            GameManager.msgCache.Add(Util.GetMsgData("与【" + BattleManager.Instance.eData.Name + "】的战斗胜利", GameManager.data.currentReporterHero.id));
        }
        else
        {
            GameManager.msgCache.Add(Util.GetMsgData("战斗输了，不要放弃", GameManager.data.currentReporterHero.id));
        }
        // The rest of the game reads the battle's end string from this static field.
        GameManager.BattleOverBridgeData = d.endStr;
    }
    public  override void Init(object data)
    {
        base.Init(data);
        // The cast gives null for any other type, and the helpers below then throw on first use of
        // d.
        this.d = data as BattleData;
        // exitBtn is inherited from PanelBase, and Back is added without clearing earlier
        // listeners.
        exitBtn.onClick.AddListener(Back);
        //data bind
        InitMeDots();
        InitEDots();
        InitMsg();
        if(d.isWin==true)
        {
            isWinTxt.text = "胜利";
            isWinTxt.color = Color.green;
        }
        else
        {
            isWinTxt.text = "战败";
            isWinTxt.color = Color.red;
        }
    }
    void InitMeDots()
    {
        // A unit is placed on the dot whose x and y equal its X and Y; units with no matching dot
        // are still counted in the total.
        foreach (var item in d.mes)
        {
            foreach (var item2 in medots)
            {
                if(item2.x == item.X&& item2.y == item.Y)
                {
                    if(item2.txt!=null)
                    {
                        item2.txt.text = item.data.hp.ToString()+"人";
                    }
                    item2.gameObject.GetComponent<UnityEngine.UI.RawImage>().texture = Resources.Load<Texture>(Const.heroIconFloderPath + item.data.id);
                    item2.gameObject.AddComponent<UnityEngine.UI.Button>();
                    // The foreach variable is captured per iteration, so each dot's button opens
                    // the panel for its own hero.
                    item2.gameObject.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
                    {
                        UIManager.ShowPanel(PanelType.enemyHero, item.data);
                    });

                }
            }
        }
        // Totals add up hp over all units, so with units of 30 and 45 the label shows 75.
        var mesTotal = 0;
        foreach (var item in d.mes)
        {
            mesTotal += item.data.hp;
        }
        meTotolTxt.text = "总兵力："+mesTotal.ToString();
    }
    void InitEDots()
    {
        foreach (var item in d.enemies)
        {
            foreach (var item2 in edots)
            {
                if (item2.x == item.X && item2.y == item.Y)
                {
                    if (item2.txt != null)
                    {
                        item2.txt.text = item.data.hp.ToString() + "人";
                    }
                    item2.gameObject.GetComponent<UnityEngine.UI.RawImage>().texture = Resources.Load<Texture>(Const.heroIconFloderPath + item.data.id);
                    item2.gameObject.AddComponent<UnityEngine.UI.Button>();
                    item2.gameObject.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
                    {
                        UIManager.ShowPanel(PanelType.enemyHero, item.data);
                    });
                }
            }
        }
        var enemiesTotal = 0;
        foreach (var item in d.enemies)
        {
            enemiesTotal += item.data.hp;
        }
        etotolTxt.text = "总兵力：" + enemiesTotal.ToString();
    }
   void InitMsg()
    {
        
        // Replays every message already in the in-battle log window, keeping its order and its
        // own-side or enemy and skill flags.
        foreach (var item in GameMsgWindow.Instance.msgs)
        {
            Add(item.d, item.isMe, item.isSkill);
        }
    }
    /// <summary>
    /// The parameter d shadows the BattleData field d within this method.
    /// </summary>
    public void Add(string d,bool isMe,bool isSKill)
    {
        GameObject go = GameObject.Instantiate(item, itemContainer.transform);
        go.SetActive(true);

        // Enemy messages get an enemy tag prefix and are always colored red.
        if(isMe==false)
        {
            d = "【敌人】" + d;
            if(isSKill)
            {
                go.GetComponent<UnityEngine.UI.Text>().color = Color.red;
            }
            else
            {
                go.GetComponent<UnityEngine.UI.Text>().color = Color.red;
            }
        }
        else
        {
            // Own-side messages get an own-side tag and turn blue only for skills; other own-side
            // messages keep the prefab's text color.
            d = "【己方】" + d;
            if(isSKill)
            {

                go.GetComponent<UnityEngine.UI.Text>().color = Color.blue;
            }
        }
        go.GetComponent<UnityEngine.UI.Text>().text = d;
    }
}
