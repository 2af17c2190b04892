/*
 * Enters codes through the system panel's code screen and checks their effects. An unknown code
 * leaves the panel open, gift codes pay once per code, and activation codes each set one flag and
 * close the panel.
 */
using UnityEngine;
using Xunit;

public class CodeTests : GameTest
{
    /// <summary>Opens the code panel from the system panel's activation button and enters a code.</summary>
    static void Redeem(string code)
    {
        Unlock();
        Click("systemBtn");
        Click("activeBtn");
        Engine.Type("ipf", code);
        Click("sureBtn");
    }

    [Fact]
    public void UnknownCodeKeepsThePanelOpen()
    {
        NewGame();
        Redeem("nothing");
        Assert.Contains("无效兑换码", Screen);
        Assert.True(Exists("codePanel(Clone)"));
    }

    [Fact]
    public void GiftCodesRewardOnce()
    {
        NewGame();
        Redeem("howareyouimfinethankyou");
        Assert.Contains("获得50部落令牌", Screen);
        // A new game holds 5 tokens, so 50 more makes 55; entering the same code again leaves the
        // count at 55.
        Assert.Equal(55, Data.attribute.hireCard);
        CloseAll();
        Redeem("howareyouimfinethankyou");
        Assert.Contains("已经领取过了", Screen);
        Assert.Equal(55, Data.attribute.hireCard);
        CloseAll();
        Redeem("baomihua");
        // This code grants a skill rather than tokens.
        Assert.Equal("BA10", Data.skills[0].id);
        CloseAll();
        Redeem("thanksfortester020116");
        Assert.Equal(105, Data.attribute.hireCard);
    }

    [Fact]
    public void ActivationCodesSetTheirFlags()
    {
        NewGame();
        Redeem("onekeyhire123456");
        Assert.Contains("成功激活一键征兵", Screen);
        Assert.False(Exists("codePanel(Clone)"));
        CloseAll();
        Redeem("Color_0201028");
        CloseAll();
        Redeem("Speed_20931");
        CloseAll();
        Redeem("allowedDataErrorPlayMatching");
        // By now all four flags are set, one per activation code.
        Assert.True(Data.onekeyHire && Data.lockColorActived && Data.speedActived && Data.allowCheekPlayMathing);
    }
}
