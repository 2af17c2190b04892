/*
 * Plain serializable data types for the game, with no behaviour except the PopData constructor.
 * PlayerData is the save state: resource totals in AttributeData plus lists of heroes, buildings,
 * skills, enemies and bosses. BuildingConfigData, WeekListData, DialogData and StoryData hold
 * static content and events. PopData carries what a Pop shows. Any range rules live in the code
 * that reads these fields. Unity's serializer does not store the UnityAction fields, so they have
 * to be set at run time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Has no members; the types below are standalone classes, not nested in it.
/// </summary>
public class Model
{
}

//user data 
[Serializable]
public class PlayerData
{
    
    public bool bgm;
    public bool efm;
    //story save
    public StorySaveData storySave;
    public bool newStart;

    /// <summary>
    /// Its Name and id are the speaker and icon of the resource-shortage pops in the match flow.
    /// </summary>
    public HeroData currentReporterHero;

    public bool isColor;

    public bool lockColorActived;
    public bool speedActived;

    public bool hireGift;
    public bool testGift;
    public bool onekeyHire;
    public bool baomihua;

    public int year;
    public int month;
    public int weak;
    public string name;
    public string uid;
    public AttributeData attribute;
    public List<SkillData> skills;
    public List<BuildingData> buildings;
    /// <summary>
    /// The match check scans every entry against the stat limits.
    /// </summary>
    public List<HeroData> heros;
    public List<EnemyData> enemies;
    public List<BossData> boss;
    public ButtonData btns;
    public int heroTimes;
    public int skillTimes;
    public int searchNormalTimes;
    /// <summary>
    /// MatchingGoad takes the level from the remainder by 10 (or minus 80 above 80) and the title
    /// tier from division by 10, capped at 8.
    /// </summary>
    public int pvcIndex;

    /// <summary>
    /// Below 19, the match button opens the change panel instead of the pvc panel.
    /// </summary>
    public int ChallengeIndex;



    /// <summary>
    /// When true, a roster that exceeds the hero stat limits may still enter matching.
    /// </summary>
    public bool allowCheekPlayMathing;

    public List<DotData> arg1;
    public List<DotData> arg2;
    public List<DotData> arg3;
}


/// <summary>
/// Stored in PlayerData.storySave, so these flags are saved with the rest of the player data.
/// </summary>
[Serializable]
public class StorySaveData
{
    public bool btnLook_building;
    public bool btnLook_next;
    public bool btnLook_soilder;
    public bool btnLook_friend;
    public bool btnLook_search;
    public bool btnLook_bag;
    public bool btnLook_sys;
    public bool btnLook_achieve;
    public bool btnLook_help; 
    public bool btnLook_animal;

    public bool tt;
    public bool nt;
    public bool ji;
    public bool ntji;
    public bool tt3;
    public bool r500;
    public bool r1000;
    public bool send1;
    public bool send2;
    public bool send3;
    public bool send4; 
}
 

/// <summary>
/// Stored in PlayerData.btns alongside the player data.
/// </summary>
[Serializable]
public class ButtonData
{
    public bool build;
    public bool system;
    public bool hero;
    public bool search;
    public bool help;
    public bool friend;
    public bool achievement;
    public bool skill;
    public bool animl;

}

//attribute data 
[Serializable]
public class AttributeData
{
    /// <summary>
    /// Matching needs at least 100 and shows a pop below that.
    /// </summary>
    public int XingDongLi;
    public int XingDongLiMax;
    public int soilder;
    public int prestige;
    public int population;
    public int luck;
    public int police;
    public int health;

    //res
    public int fruit;
    public int food;
    public int meat;
    /// <summary>
    /// Matching needs at least 10 and shows a pop below that.
    /// </summary>
    public int hireCard;


    //income every next round 
    public int population_income;
    public int soilder_income;
    public int fruit_income;
    public int food_income;
    public int meat_income;

}

//用户建筑数据
[Serializable]
public class BuildingData
{
    
    public string  id;
    public string Name;
    public string  introduction;
    public string func;
    public string shortIntro;
    public string funcIntro;
    public int Lv;
    public string NextFunc;

    //建筑给用户提供资源的系数
    public int rewardCoin;
    public int rewardMeat;
    public int rewardFood;




    //升级需要的资源
    public int nextLevelCostMeat;
    public int nextLevelCostCoin;
    public int nextLevelCostFood;
    public int nextNeedPeople;
    public int nextNeedXdl;


    public bool isLock;
    public bool looked;
    public bool uped;
    public bool isDoFunc;
}
 


//配置的静态建筑数据
[Serializable]
public class BuildingConfigData
{
    public string id;
    public string Name;
    /// <summary>
    /// Holds per-level rows, each row carrying its own lv, so the list's position alone does not
    /// state the level.
    /// </summary>
    public List<BuildingDetailData>  datas;
}


//建筑每个等级的属性，随着等级的提高该属性改变
[Serializable]
public class BuildingDetailData
{
    public int lv;
    //升级需要的资源
    public int nMeat;
    public int nPeople;
    public int nCoin;
    public int nFood;
    public int nXdl;


    //资源产出
    public int oCoin;
    public int oFood;
    public int oMeat;
   
    public string thisIntro;
    public string nextIntro;
    public string shortIntro;
    public string funStr;
    public string funcIntro;
}


//hero data
[Serializable]
public class HeroData
{
     
    public int currentChatIndex;
    public int exp;
    /// <summary>
    /// Also the file name of the hero icon, loaded from Const.heroIconFloderPath plus this id by
    /// Pop and SearchHeroItem.
    /// </summary>
    public string id;
    public string  Name;
    public int Lv;
    public int      Star;
    public string   introduce;
    //属性部分
    public int attack;
    /// <summary>
    /// The match check flags a hero when this exceeds 20000.
    /// </summary>
    public int hp;
    public int  maxHp;
    public int smart;
    public int def;
    /// <summary>
    /// SearchHeroItem shows this value, not smart, in its smartTxt text.
    /// </summary>
    public int speed;
    //附加部分
    public int atkAc;
    public int hpAc;
    public int smartAc;
    public int defAc;
    public int speedAc;



    public SkillData skill_1;
    public SkillData skill_2;
    public SkillData skill_3;

    public int dotIndex;

    public bool trained;
    public bool talked;
    public bool isSearched;

}
//部长几级对应的属性
[Serializable]
public class HeroUpData
{
    public int lv;
    public int hp;
    public int exp;
}


[Serializable]
//部落技能
public class SkillData
{
    public string Name;
    public string introduction;
    public string id;
    public bool isLock;

    public SkillType type;

    public int atk;
    public int def;
    public int hp;
    public int smrt;
    public int luck;
    public int thisX;
    public int thisY;
    public bool  isDizzy;
    public int   gailv;
    public string picId;
    public string belong;
    public bool isHeroEnter;
    public bool canSearch;
}
 
[Serializable]
public class BattleData
{
    public bool isWin;
    public List<DotData> mes;
    public List<DotData> enemies;
    public int ownExp;
    public string endStr;
}

 
//部落
[Serializable]
public class EnemyData
{
    public string          introduction;
    public string                    id;
    public int                       lv;
    public string                  Name;
    public bool              isOvercomed;
    public int         relationshipValue;
    /// <summary>
    /// Uses the same type as the player's totals, so enemy and player stats share one layout.
    /// </summary>
    public AttributeData        attribute;
    public List<DotData>            heros;
    public int                disposition;
    public bool             isInteracted;
    /// <summary>
    /// PvcPanel opens the pre-battle panel with a new EnemyData that sets only this flag, leaving
    /// every other field at its default.
    /// </summary>
    public bool               isMatching;
    public bool               isChallege;

    public bool isBoss;
    public string bossReward;
}
 
//攻占部落
[Serializable]
public class BossData
{
    public string introduction;
    public string id;
    public int lv;
    public string Name;
    public bool isOvercomed;
    public int recoverWeek;
    public List<DotData> heros;
    public string reward;

}
 
//pop
[Serializable]
public class PopData
{
    /// <summary>
    /// Filled from the constructor's id argument and used as the icon file name in the folder
    /// chosen by type. The system pops in the match flow pass admin.
    /// </summary>
    public string heroId;
    /// <summary>
    /// When true, Pop hides the cancel button and ignores cancelCall.
    /// </summary>
    public bool isTip;
    public string Name;
    public string content;
    public PopType type;
    public string okString;
    public string cancelString;
    public UnityEngine.Events.UnityAction okCall;
    public UnityEngine.Events.UnityAction cancelCall;
    /// <summary>
    /// Not set by the constructor and only attached when isTip is true, after okCall.
    /// </summary>
    public UnityEngine.Events.UnityAction nextNodeCall;
    /// <summary>
    /// The name and content come before id, and the button labels default to the two strings below
    /// when omitted.
    /// </summary>
    public PopData(bool isTip,string name ,string content ,string id
        ,PopType tp
        ,UnityEngine.Events.UnityAction _okCall=null
        ,string ok="好的吧",string cacel="不了"
        ,UnityEngine.Events.UnityAction _cancelCall = null
        )
    {
        heroId = id;
        this.isTip = isTip;
        Name = name;
        this.content = content;
        type = tp;
        okString = ok;
        cancelString = cacel;
        okCall = _okCall;
        cancelCall = _cancelCall;
    }
}
[Serializable]
public class DialogData
{
    public int id;
    public int year;
    
    public int month;
    
    public int day;
 
    public List<PopData> data;
    public RewardData reward;
    /// <summary>
    /// A delegate, so it is set at run time and not read from saved or loaded data.
    /// </summary>
    public UnityEngine.Events.UnityAction nextFunc;
}

[Serializable]
public class ChatData
{
    public string content;
    public string answer;
    public string iconPath;
}

[Serializable]
public class AChatData
{
    public string hero;
    public string friend;
    public int id;
    public List<ChatData> data;
}

[Serializable]
public class AHeroChatData
{
    public string heroId;
    //一个英雄好友一人几个随机对话
    public List<AChatData> datas;
}
 
[Serializable]
public class WeekListData
{
    
    
    /// <summary>
    /// Names the stat that the heroUp field of an event refers to.
    /// </summary>
    public enum HeroUp
    {
        atk,
        def,
        smrt,
        luck
    }
     
    
    public string id;
    //概率,取值1-100
    public int gailv;
    public weekType type;
    //是否只读pop--一直显示～～
    public bool isReadOnly;
    //是否需要吃食物
    public bool idNeedFood;
    public int year;
    public int month;
    //当大于4会进第二次(两个月后发生)
    public int week;
    /// <summary>
    /// AttributeData is reused here as a set of amounts for an event outcome, not as totals.
    /// </summary>
    public AttributeData      reward;
    /// <summary>
    /// Same layout as reward, for the other outcome of the event.
    /// </summary>
    public  AttributeData   badReward;
    public string             content;
    
    public string             okStr;
    
    public string             cancelStr;
    
    public string             okChoice;
    
    public string             cancelChoice;
    
    public WeekListData.HeroUp heroUp;
    
    public string hero;

    public string enemy;



    
}

[Serializable]
public class RewardData
{
    public string hero;
    public string skill;
    public int food;
    public int meat;
    public int fruit;
    public string enemy;
    public int people;
    public int police;
    public int health;
    public int luck;

    public int xdl;
    public int hireCard;
    

}
[Serializable]
public class StoryData
{
    public string id;
    public int y;
    public int m;
    public int w;
    public string[] strs;
}
