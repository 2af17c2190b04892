/*
 * Data classes for the mission system. There is a dated message with text and an icon name, and a
 * mission pair of main and branch missions, each with a condition event and rewards. There is also
 * a dated event with an attribute change, a name and a count, and MissionSystem holds static slots
 * for these.
 */
using System.Collections.Generic;
using UnityEngine;
public class MessageData
{
    public int year;
    public int month;
    public int week;
    public string content;
    public string iconName;
}
public class MissionSystem
{
    public static List<EventData> playerEventList;
    public static MissionData data;
    public static void DoEvent()
    {

    }
}
public class MissionData
{
    public SingleMissionData currentMain;
    public SingleMissionData currentBranch;
}
public class SingleMissionData
{
    public int id;
    public string title;
    public string content;
    public EventData condition;
    public List<RewardData> rewards;
}
public class EventData
{
    public int year;
    public int month;
    public int week;
    public AttributeData change;
    public string eventName;
    public int doTime;
}
