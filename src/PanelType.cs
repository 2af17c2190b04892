/// <summary>
/// 面板类型：名字即 panel/ 下预制体的文件名
/// </summary>
public enum PanelType
{
    /// <summary>
    /// Each name forms a prefab key in GameHost.Register. A new member also needs an entry in
    /// GameHost's panels table, or loading its prefab throws.
    /// </summary>
    About,
    WaitingPanel,
    weekPanel,
    storyPanel,
    buildingPanel,
    buildingDetail,
    soilderPanel,
    HeroDetailPanel,
    GetSoilderPanel,
    setSkillPanel,
    bagPanel,
    bagDetailPanel,
    friendPanel,
    friendDetail,
    chatPanel,
    enemyHero,
    searchPanel,
    searchHelp,
    systemPanel,
    codePanel,
    MatchPanel,
    bossPanel,
    bossDetail,
    preBattlePanel,
    preBattleHelp,
    endBattlePanel
}
