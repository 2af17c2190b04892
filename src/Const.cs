 /// <summary>
 /// Holds shared folder prefixes, each ending in a slash so a file name can be appended directly;
 /// the two save paths start empty and, being non-readonly static fields, can be assigned at
 /// runtime.
 /// </summary>
 public class Const //静态常量   解决上层依赖底层的问题
{
    public static string androidSavePath = "";
    public static string unitySavePath = "";
    public static string heroIconFloderPath = "hero/";
    public static string systemIconFloderPath = "system/";
    public static string panelFloder = "panel/";
    public static string gamePrefabFloder = "game/";
    public static string clipFloder = "Audio/";
    public static string skillIconFlolderPath = "skill/";
    public static string friendIconFloderPath = "friend/";
    public static string buildingFloderPath = "building/";
    public static string bossFloderPath = "boss/";
}
