/*
 * Redeems a typed code. Check compares the input text with a fixed set of codes. Some codes switch
 * on a feature flag in GameManager.data; others grant a reward through GameManager.SetReward,
 * guarded by their own flag. Every recognised code shows a notice and destroys the panel. Any
 * other text shows an invalid-code notice and leaves the panel open for another try.
 */
using UnityEngine;
using UnityEngine.UI;

public class CodePanel : PanelBase
{
    public Button sureBtn;
    public InputField ipf;
   public override  void Init(object data)
    {
        base.Init(data);
        sureBtn.onClick.RemoveAllListeners();
        sureBtn.onClick.AddListener(Check);
    }


    void Check()
    {
        string str = ipf.text;
        // Matching is exact, case-sensitive equality with no trimming, so an extra space makes a
        // code invalid.
        if (str == "onekeyhire123456")
        {
            GameManager.data.onekeyHire = true;
            UIManager.ShowPop(new PopData(true, "纸上部落", "成功激活一键征兵", "admin", PopType.system, null, "好的吧", "不了"));
            Destroy(this.gameObject);
            return;
        }
        if (str == "baomihua")
        {
            // The flag is checked first and set before the reward, so entering the code again only
            // shows the already-claimed notice. The skill is granted once.
            if (!GameManager.data.baomihua)
            {

                GameManager.data.baomihua = true;
                GameManager.SetReward(new RewardData()
                {
                    skill = "BA10"
                });
                UIManager.ShowPop(new PopData(true, "纸上部落", "获得爆米花", "admin", PopType.system, null, "好的吧", "不了"));
            }
            else
            {
                UIManager.ShowPop(new PopData(true, "纸上部落", "已经领取过了", "admin", PopType.system, null, "好的吧", "不了"));
            }
            Destroy(this.gameObject);
            return;
        }
        // Feature codes only set a flag, so entering one again shows the same success notice and
        // changes nothing more.
        if (str=="Color_0201028")
        {
            GameManager.data.lockColorActived = true;
            UIManager.ShowPop(new PopData(true, "纸上部落", "成功激活颜色模式,现在可在设置中开启", "admin", PopType.system, null, "好的吧", "不了"));
            Destroy(this.gameObject);
            return;
        }
        if (str=="Speed_20931")
        {
            GameManager.data.speedActived = true;
            UIManager.ShowPop(new PopData(true, "纸上部落", "成功激活战斗倍速,现在可在战斗中调整倍速", "admin", PopType.system, null, "好的吧", "不了"));
            Destroy(this.gameObject);
            return;
        }
        if (str == "allowedDataErrorPlayMatching")
        {
            GameManager.data.allowCheekPlayMathing = true;
            UIManager.ShowPop(new PopData(true, "纸上部落", "开发者允许数据异常游玩匹配模式", "admin", PopType.system, null, "好的吧", "不了"));
            Destroy(this.gameObject);
            return;
        }
        if (str == "howareyouimfinethankyou")
        {
            // Both reward codes grant 50 hire cards each, but each has its own flag, so each can
            // be claimed once.
            if (!GameManager.data.hireGift)
            {
                GameManager.data.hireGift = true;
                GameManager.SetReward(new RewardData() {
                    hireCard=50
                });
                UIManager.ShowPop(new PopData(true, "纸上部落", "获得50部落令牌", "admin", PopType.system, null, "好的吧", "不了"));
            }
            else
            {
                UIManager.ShowPop(new PopData(true, "纸上部落", "已经领取过了", "admin", PopType.system, null, "好的吧", "不了"));
            }
            Destroy(this.gameObject);
            return;
        }
        if (str == "thanksfortester020116")
        {
            if (!GameManager.data.testGift)
            {
                GameManager.data.testGift = true;
                GameManager.SetReward(new RewardData()
                {
                    hireCard = 50
                });
                UIManager.ShowPop(new PopData(true, "纸上部落", "感谢测试玩家,获得50部落令牌", "admin", PopType.system, null, "好的吧", "不了"));
            }
            else
            {
                UIManager.ShowPop(new PopData(true, "纸上部落", "已经领取过了", "admin", PopType.system, null, "好的吧", "不了"));
            }
            Destroy(this.gameObject);
            return;
        }
        UIManager.ShowPop(new PopData(true, "纸上部落", "无效兑换码", "admin", PopType.system, null, "好的吧", "不了"));
    }
}
