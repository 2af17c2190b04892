/*
 * Checks that the bag panel lists the owned skills in the order they were added to the save data.
 * It then checks that pressing an icon opens a detail panel showing the skill's name and trigger
 * chance, with no remove action offered.
 */
using Xunit;

public class BagTests : GameTest
{
    [Fact]
    public void BagListsOwnedSkillsAndShowsThemWithoutRemove()
    {
        NewGame();
        Data.skills.Add(ConfigData.GetSkill("BA01"));
        Data.skills.Add(ConfigData.GetSkill("AC01"));
        Unlock();
        Click("bagBtn");
        var icons = Panel<BagPanel>(PanelType.bagPanel).itemCotainer.GetComponentsInChildren<BagIcon>(true);
        // The icons' order follows Data.skills: BA01 first, then AC01.
        Assert.Equal(new[] { "投石", ConfigData.GetSkill("AC01").Name }, System.Array.ConvertAll(icons, i => i.nameTxt.text));
        Press(icons[0].GetComponent<UnityEngine.UI.Button>());
        var detail = Panel<BagDetail>(PanelType.bagDetailPanel);
        Assert.Equal("投石", detail.nameTxt.text);
        Assert.Equal("触发概率:35 % ", detail.gailv.text);
        // The remove action is checked two ways: the detail panel's btns group is hidden, and
        // nothing named down is on screen.
        Assert.False(detail.btns.activeSelf);
        Assert.False(Exists("down"));
    }
}
