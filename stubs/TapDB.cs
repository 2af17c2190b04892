// Stand-in for the TapDB analytics SDK: records what it is told and sends nothing.
public static class TapDB
{
    public static string user;
    public static string name;
    public static int level;

    public static void setUser(string userId) => user = userId;
    public static void setName(string userName) => name = userName;
    public static void setLevel(int userLevel) => level = userLevel;
}
