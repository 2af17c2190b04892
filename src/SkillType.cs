/// <summary>
/// 技能类型：己方单体、己方范围、己方全体、敌方单体、敌方范围、敌方全体
/// </summary>
public enum SkillType
{
    /// <summary>
    /// Members take the implicit values 0 to 5 in declaration order.
    /// </summary>
    meSingle,
    meRound,
    meAll,
    enemySingle,
    eRound,
    eAll
}
