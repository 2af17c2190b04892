/// <summary>
/// 周报条目类型：部落、将领、外交
/// </summary>
public enum weekType
{
    tribe,
    hero,
    firend
}
