/// <summary>
/// 弹窗头像类型：决定头像从哪个文件夹读取
/// </summary>
public enum PopType
{
    hero,
    friend,
    system
}
