/// <summary>
/// test.ReadCsv 读出的一行
/// </summary>
public class Tst
{
    public string Name;
    public string old;
    public string intro;
}
