using System.IO;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void NewPlayerLogsInAfterTheNameChecks()
    {
        Click("start");
        Assert.False(Util.CheckSave());
        Click("logBtn");
        Assert.Contains("名字不能为空", Screen);
        Click("okBtn");
        Engine.Type("ipf", "一二三四五六七");
        Click("logBtn");
        Assert.Contains("名字太长", Screen);
        Click("okBtn");
        Engine.Type("ipf", "小明");
        Click("logBtn");
        Assert.NotNull(MainPage.Instance);
        Assert.Equal("小明部落", MainPage.Instance.signTxt.text);
        Assert.Equal(450, Data.attribute.population);
        Assert.True(Util.CheckSave());
    }
}
