/*
 * Wires the two buttons of the match panel. The change button shows a one-second waiting panel
 * first. Its completion callback then checks hero stats and resources in a fixed order and opens
 * either changePanel or pvcPanel. The online button only shows a system pop. Each button's
 * listeners are removed before new ones are added, so calling Init again does not stack click
 * handlers.
 */
using UnityEngine;
using UnityEngine.UI;

public class MatchingPanel : PanelBase
{
    public Button changeBtn;
    public Button onlineBattleBtn;

    public GameObject changePanel;
    public GameObject pvcPanel;


    public override void Init(object data)
    {
        // base.Init adds the exit and close-animation handlers and then calls Refresh, which this
        // class does not override.
        base.Init(data);
        changeBtn.onClick.RemoveAllListeners();
        changeBtn.onClick.AddListener(() => 
        {
            UIManager.ShowPanel(PanelType.WaitingPanel,new WaitingData {
                Name="检查开挂行为",
                content="正在检查",
                time=1,
                onComplete=()=> {
                    // isChook is set if any hero has hp above 20000 or attack, def, smart or speed
                    // above 300. The loop has no early exit, so every hero is scanned even after a
                    // match.
                    bool isChook = false;
                    foreach(var item in GameManager.data.heros)
                    {
                        if(item.hp>20000)
                        {
                            isChook = true;
                        }
                        if(item.attack>300)
                        {
                            isChook = true;
                        }
                        if (item.def > 300)
                        {
                            isChook = true;
                        }
                        if (item.smart > 300)
                        {
                            isChook = true;
                        }
                        if (item.speed > 300)
                        {
                            isChook = true;
                        }
                    }
                    // When allowCheekPlayMathing is true, a flagged roster still passes. Otherwise
                    // a system pop is shown and the callback returns before any resource check.
                    if(isChook&&!GameManager.data.allowCheekPlayMathing)
                    {
                        UIManager.ShowPop(new PopData(
                                true,
                                "系统",
                                "很抱歉在1.4之前的版本因为bug原因导致将领数据错误，现已改正，如有疑问，请公众号【青柠游戏屋】或者qq群100000000联系开发者~谢谢支持~",
                                "admin",
                                PopType.system
                             ));
                        return;
                    }
                    // The checks run in this order: action points (100), hire cards (10), then
                    // fruit (5000). The first shortfall shows one pop, with currentReporterHero as
                    // the speaker, and returns. The player therefore learns about one missing
                    // resource at a time. None of these amounts is deducted here.
                    if (GameManager.data.attribute.XingDongLi < 100)
                    {
                        UIManager.ShowPop(new PopData(true, GameManager.data.currentReporterHero.Name, " 行动力不足，需要100行动力", GameManager.data.currentReporterHero.id, PopType.hero));
                        return;
                    }
                    if (GameManager.data.attribute.hireCard < 10)
                    {
                     
                        UIManager.ShowPop(new PopData(true, GameManager.data.currentReporterHero.Name, "部落令牌不足，需要10部落令牌", GameManager.data.currentReporterHero.id, PopType.hero));
                        return;
                    }
                    if (GameManager.data.attribute.fruit < 5000)
                    {
                        UIManager.ShowPop(new PopData(true, GameManager.data.currentReporterHero.Name, "金币不足，需要5000金币", GameManager.data.currentReporterHero.id, PopType.hero));
                        return;
                    }
                    // With ChallengeIndex below 19 the player is sent to changePanel; from 19 up
                    // the pvc panel opens. Each target is activated before its Init runs, and its
                    // Init resets that panel's own button listeners.
                    if(GameManager.data.ChallengeIndex<19)
                    {
                        changePanel.SetActive(true);
                        changePanel.GetComponent<ChanagePanel>().Init();
                        return;
                    }
                    pvcPanel.SetActive(true);
                    pvcPanel.GetComponent<PvcPanel>().Init();
                    
                }
            });
        });
        onlineBattleBtn.onClick.RemoveAllListeners();
        // Only shows a system tip with sender id admin; no panel is opened.
        onlineBattleBtn.onClick.AddListener(() => 
        {
            UIManager.ShowPop(new PopData(
                              true,
                              "系统",
                              "开发中````\n测试版本很多功能都在开发中~~觉得介款游戏好玩，可以加qq群或者，关注微信公众号“青柠游戏屋”免费获取激活码和其他更多信息哦~~",
                              "admin",
                              PopType.system
                           ));
        });
    }
}
