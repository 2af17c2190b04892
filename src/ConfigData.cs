/*
 * Builds the game's static configuration tables at startup and serves lookups over them. Most
 * tables come from comma-separated text assets loaded from Resources under Csv/, and one dialog
 * and the tutorial story list are written into the code. Init must run before any getter, and its
 * call order matters because later loaders resolve skill ids and enemy-hero ids through getters
 * over lists loaded earlier. Most getters scan their list and return the first match or null, and
 * GetWeekGroupData returns all matches. Heroes, enemies, skills and hero level rows are passed
 * through Util.CloneClass on the way out, while dialogs, events, chats, buildings and stories are
 * returned as the stored objects.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Text.RegularExpressions;

public class ConfigData : MonoBehaviour { 
	/// <summary>
	/// These lists stay null until Init builds them, and each lookup does a foreach over its list,
	/// so calling a getter first throws NullReferenceException. Each loader assigns a new list, so
	/// calling Init again rebuilds the tables rather than appending to them.
	/// </summary>
	public static List<HeroData> heros;
	public static List<HeroData> eHeros;
	public static List<EnemyData> enemies;
	public static List<BossData> boss;
	public static List<SkillData> skills;
	//可搜索获得的技能池
	public static List<SkillData> skillsCanGet;
	public static List<DialogData> dialogs;
	public static List<AHeroChatData> chats;
	public static List<HeroUpData> heroUps;
	public static List<WeekListData> weekDatas;
	public static List<BuildingConfigData> buildings;
	
	//建筑等级
	public static BuildingDetailData GetBuildingUpData(string id,int lv){
		// Matches the building id first and then the level within that building's datas. It
		// returns null if either is absent, so callers must check the result.
		foreach (var item in buildings) {
			if (item.id == id) {
				foreach (var item2 in item.datas) {
					if (item2.lv == lv) {
						return item2;
					}
				}
			}
		}
		return null;
	}

	//将领数据(敌对)
	public static HeroData GetEHero(string id){
		// eHeros and heros are filled from separate files, so an id is looked up only in the list
		// its getter names.
		foreach (var item in eHeros) {
			if (item.id == id) {
				return Util.CloneClass(item) as HeroData;
			}
		}
		return null;
	}

	//将领数据(自己)
	public static HeroData GetHero(string id){
		foreach (var item in heros) {
			if (item.id == id) {
				return Util.CloneClass(item) as HeroData;
			}
		}
		return null;
	}

	//敌人数据
	public static EnemyData GetEnemy(string id){
		foreach (var item in enemies) {
			if (item.id == id) {
				//返回一个副本
				return Util.CloneClass(item) as EnemyData;
			}
		}
		return null;
	}

	public static SkillData GetSkill(string id){
		foreach (var item in skills) {
			if (item.id == id) {
				return Util.CloneClass(item) as SkillData;
			}
		}
		return null;
	}

	//获取对话
	public static DialogData GetDialog(int id){
		foreach (var item in dialogs) {
			if (item.id == id) {
				return item;
			}
		}
		return null;
	}
	/// <summary>
	/// The third argument is compared with the dialog's day field. The first dialog that matches
	/// all three values wins.
	/// </summary>
	public static DialogData GetDialog(int y,int m,int w){
		foreach (var item in dialogs) {
			if (item.year == y && item.month == m && item.day == w) {
				return item;
			}
		}
		return null;
	}
	//获取英雄升级数据
	public static HeroUpData GetHeroUpData(int lv){
		foreach (var item in heroUps) {
			if (item.lv == lv) {
				return Util.CloneClass(item) as HeroUpData;
			}
		}
		return null;
	}

	//获取一个等级的英雄（生命值根据等级而提高）
	public static HeroData GetLeveledHero(string id,int lv){
		HeroData hero = GetHero(id);
		// The base hp is replaced, not added to, by the hp from the level table, and so is maxHp.
		// A level missing from heroUps makes GetHeroUpData return null and this line throws. An
		// unknown id throws one line earlier.
		hero.hp = GetHeroUpData(lv).hp;
		hero.maxHp = hero.hp;
		hero.Lv = lv;
		// Each growth stat adds its per-level increment once for every level above 1. With attack
		// 10, atkAc 2 and lv 5, attack becomes 10 + 2 × 4 = 18, and lv 1 leaves the table values
		// unchanged.
		hero.attack += hero.atkAc * (lv - 1);
		hero.def += hero.defAc * (lv - 1);
		hero.smart += hero.smartAc * (lv - 1);
		hero.speed += hero.speedAc * (lv - 1);
		return Util.CloneClass(hero) as HeroData;
	}
	//获取事件
	public static WeekListData GetWeekData(string id){
		foreach (var item in weekDatas) {
			if (item.id == id) {
				return item;
			}
		}
		return null;
	}
	/// <summary>
	/// Collects every entry with the id in list order, unlike GetWeekData(string). It returns an
	/// empty list, never null, when nothing matches.
	/// </summary>
	public static List<WeekListData> GetWeekGroupData(string id){
		List<WeekListData> l = new List<WeekListData>();
		foreach (var item in weekDatas) {
			if (item.id == id) {
				l.Add(item);
			}
		}
		return l;
	}
	//获取事件
	public static WeekListData GetWeekData(int y,int m,int w){
		foreach (var item in weekDatas) {
			// The non-short-circuit & gives the same result as && here, and all three comparisons
			// are always evaluated.
			if (item.year == y & item.month == m & item.week == w) {
				return item;
			}
		}
		return null;
	}
	//获取聊天对话
	public static AChatData GetChat(string hero,int id){
		foreach (var item in chats) {
			// The same chat id can appear under different heroes, so the hero id decides which
			// group is searched.
			if (item.heroId == hero) {
				foreach (var item2 in item.datas) {
					if (item2.id == id) {
						return item2;
					}
				}
			}
		}
		return null;
	}


	/// <summary>
	/// InitHeroData and IniteHeroData call GetSkill, so skills must load before them. InitEnemyData
	/// and InitBossData call GetEHero, so eHeros must exist first, and InitSkillPool filters
	/// skills. Moving any of these earlier makes a lookup hit a null list. heroUps is read later by
	/// GetLeveledHero, not by Init.
	/// </summary>
	public static void Init(){
		//初始化升级
		InitHeroUpdata();
		//初始化技能
		InitSkillData();
		//初始化敌对武将
		IniteHeroData ();
		//初始化武将
		InitHeroData ();
		//初始化敌人
		InitEnemyData ();
		//初始化对话
		InitDialogData ();
		//初始化event
		InitEventData ();
		//初始化聊天
		InitChatsData();
		//初始化建筑
		InitBuilding ();
		//初始化技能池
		InitSkillPool ();
		//初始化引导数据
		InitStory ();
		//初始化boss数据
		InitBossData ();
	}
	//初始化技能池
	static void InitSkillPool(){
		// Adds the same SkillData objects held in skills, so a change made through one list is
		// seen through the other.
		skillsCanGet = new List<SkillData> ();
		foreach (var item in skills) {
			if (item.canSearch == true) {
				skillsCanGet.Add (item);
			}
		}
	}
	static void InitHeroData(){
		heros = new List<HeroData>();
		UnityEngine.TextAsset tex= Resources.Load("Csv/heros", typeof(TextAsset)) as TextAsset;
		string mytext = tex.text;
		// Rows are split only on '\r', so with CRLF line ends every row after the first starts
		// with '\n'. The whitespace regex on the name and int.Parse, which accepts leading white
		// space, absorb it. Row 0 is the header and is skipped. Fields are split on every comma,
		// so no field may contain one.
		string[] strs = mytext.Split("\r"[0]);
		for(int i = 0;i<strs.Length;i++){
			if (i != 0) {
				string[] items = strs[i].Split(","[0]);
				HeroData data = new HeroData ();
				data.Name = Regex.Replace(items [0], @"\s", "");
				data.id = items[1];
				// Base attack, def, smart and speed sit in columns 5 to 8, and their per-level
				// increments sit in columns 9 to 12 in the same order. Column 2 is not read.
				data.Lv =  int.Parse(items[3]);
				data.Star = int.Parse(items[4]);
				data.attack = int.Parse(items[5]);
				data.atkAc = int.Parse(items[9]);
				data.def = int.Parse(items[6]);
				data.defAc = int.Parse(items[10]);
				data.speed = int.Parse(items[8]);
				data.speedAc = int.Parse(items[12]);
				data.smart = int.Parse(items[7]);
				data.smartAc = int.Parse(items[11]);
				// hp and maxHp start at 1, and GetLeveledHero overwrites both with the heroUps
				// value for the requested level.
				data.hp = 1;
				data.maxHp = 1;
				string skillId = items[13];
				data.skill_1 = GetSkill(skillId);
				// The hero's own clone of its skill records its owner; the entry in skills stays
				// free. If the skill id is unknown, GetSkill returns null and this line throws.
				data.skill_1.belong = data.id;
				// skill_2 is an empty unlocked slot and skill_3 is an empty locked one.
				data.skill_2 = new SkillData (){isLock = false};
				data.skill_3 = new SkillData (){isLock = true};
				heros.Add (data);
			}
		}
	}
	//敌对武将
	static void IniteHeroData(){
		eHeros = new List<HeroData>();
		UnityEngine.TextAsset tex= Resources.Load("Csv/eHeros", typeof(TextAsset)) as TextAsset;
		string mytext = tex.text;
		string[] strs = mytext.Split("\r"[0]);
		for(int i = 0;i<strs.Length;i++){
			if (i != 0) {
				string[] items = strs[i].Split(","[0]);
				HeroData data = new HeroData ();
				data.Name = Regex.Replace(items [0], @"\s", "");
				data.id = items[1];
				// Enemy-hero rows use another layout: the skill id is in column 3, stats in 5 to 8
				// and hp in 9. There are no growth increments. Lv and Star are both read from
				// column 4.
				data.Lv =  int.Parse(items[4]);
				data.Star = int.Parse(items[4]);
				data.attack = int.Parse(items[5]);
				data.def = int.Parse(items[6]);
				data.speed = int.Parse(items[8]);
				data.smart = int.Parse(items[7]);

				data.hp = int.Parse(items[9]);
				data.maxHp = int.Parse(items[9]);
				string skillId = items[3];
				data.skill_1 = GetSkill(skillId);
				// Same as in InitHeroData: skill_1 records its owner.
				data.skill_1.belong = data.id;
				// Both extra skill slots are locked for enemy heroes.
				data.skill_2 = new SkillData (){isLock = true};
				data.skill_3 = new SkillData (){isLock = true};
				eHeros.Add (data);
			}
		}
	}
	//敌人
	static void InitEnemyData(){
		enemies = new List<EnemyData> ();
		UnityEngine.TextAsset tex= Resources.Load("Csv/enemy", typeof(TextAsset)) as TextAsset;
		string mytext = tex.text;
		string[] strs = mytext.Split("\r"[0]);
		for(int i = 0;i<strs.Length;i++){
			if (i != 0) {
				string[] items = strs[i].Split(","[0]);
				EnemyData data = new EnemyData ();
				data.Name = Regex.Replace(items [0], @"\s", "");
				data.id = items [1];
				data.lv = int.Parse (items [2]);
				data.introduction = items [3];
				data.heros = new List<DotData>();
				// Every enemy starts with relationshipValue 61. Columns 5 to 8 are not read.
				data.relationshipValue = 61;
				data.disposition = int.Parse (items [9]);//性情
				data.attribute = new AttributeData ();
				string herosStr = items [4];
				// Column 4 holds the formation as '%'-separated entries of the form heroId*X*Y.
				// For example, "a*1*2%b*0*3" gives two DotData: hero a at (1, 2) and hero b at (0,
				// 3). An unknown hero id leaves dot.data null, while an empty entry or one with
				// fewer than two '*' throws on indexing or int.Parse.
				string[] herosDot = herosStr.Split("%"[0]);
				foreach (var item in herosDot) {
					if(item != null){
						string[] oneHeroDot = item.Split("*"[0]);
						HeroData hero = GetEHero (oneHeroDot [0]);
						DotData dot = new DotData ();
						dot.data = hero;
						dot.X = int.Parse (oneHeroDot [1]);
						dot.Y = int.Parse (oneHeroDot [2]);
						data.heros.Add (dot);
					}
				}
				enemies.Add (data);
			}
		}
	}
	//技能
	static void InitSkillData(){
		skills = new List<SkillData> ();
		UnityEngine.TextAsset tex= Resources.Load("Csv/skills", typeof(TextAsset)) as TextAsset;
		string mytext = tex.text;
		string[] strs = mytext.Split("\r"[0]);
		for(int i = 0;i<strs.Length;i++){
			if (i != 0) {
				string[] items = strs[i].Split(","[0]);
				SkillData data = new SkillData ();
				data.Name = Regex.Replace(items [0], @"\s", "");
				// Name, introduction and id are in columns 0, 1 and 2. The two-letter target code
				// is in column 3 and the numeric effects are in columns 4 to 8.
				data.id = items [2];
				data.introduction = items [1];
				data.atk = int.Parse(items[4]);
				data.def = int.Parse(items[5]);
				data.smrt = int.Parse(items[6]);
				data.luck = int.Parse(items[7]);
				data.hp = int.Parse(items[8]);
				data.isLock = false;
				data.gailv = int.Parse (items [9]);
				data.picId = items [10];
				// Only the value 1 in column 11 puts the skill in the searchable pool that
				// InitSkillPool builds. Any other number leaves it out.
				if(int.Parse (items [11]) == 1){
					data.canSearch = true;
				}
				else{
					data.canSearch = false;
				}
				// A code other than the six listed leaves data.type at its default value and
				// raises no error.
				switch (items[3]) {
					case "AA":
						{
							data.type = SkillType.meSingle;
						}
						break;
					case "AB":
						{
							data.type = SkillType.meRound;
						}
						break;
					case "AC":
						{
							data.type = SkillType.meAll;
						}
						break;
					case "BA":
						{
							data.type = SkillType.enemySingle;
						}
						break;
					case "BB":
						{
							data.type = SkillType.eRound;
						}
						break;
					case "BC":
						{
							data.type = SkillType.eAll;
						}
						break;
				}
				skills.Add (data);
			}
		}
	}
	//日历驱动剧情
	static void InitDialogData(){
		
		// This single dialog fires on year 1, month 1, day 1 and rewards 10 food. Every line uses
		// the same speaker.
		List<DialogData> dlgs = new List<DialogData> ();
		dlgs.Add (new DialogData () {
			id = 1,
			year = 1,
			month = 1,
			day = 1,
			reward = new RewardData () {food = 10},
			data = new List<PopData>(){
				new PopData (true, "胡胖", "咳咳咳，你来了，我来跟你讲讲这里的情况", "hupang", PopType.hero, null, "好的吧", "不了", null),
				new PopData (true, "胡胖", "我是跟随你的第一个成员，现在我们已经有100个成员了，所以我在处理很多部落中的事情，我会向你汇报许多的信息", "hupang", PopType.hero, null, "好的吧", "不了", null),
				new PopData (true, "胡胖", "首先你会看到一个信息便签，一个情报便签。信息便签可以查看你的一些基本信息，情报便签可看到你的部落的事件记录", "hupang", PopType.hero, null, "好的吧", "不了", null),
				new PopData (true, "胡胖", "点击下一周按钮即可立即进入下一周时间。", "hupang", PopType.hero, null, "好的吧", "不了", null),
				new PopData (true, "胡胖", "当然，按钮和便签是可以拖！动！的！哦！！！这样可以按照你的意思来布局。", "hupang", PopType.hero, null, "好的吧", "不了", null),
				new PopData (true, "胡胖", "在此版本当中，任务系统是没有的，所有功能都是解锁状态，在正式版本中会随着图腾的升级来一步一步解锁下方的按钮", "hupang", PopType.hero, null, "好的吧", "不了", null),
				new PopData (true, "胡胖", "玩家不断的升级，开放解锁建设部分，抵挡敌人的入侵，发展自己的部落，收集将领，收集装备宝物，扩大实力，攻打其他部落，获得更多稀有的资源、宝物和将领", "hupang", PopType.hero, null, "好的吧", "不了", null),
				new PopData (true, "胡胖", "好了，我讲完了", "hupang", PopType.hero, null, "好的吧", "不了", null),
				new PopData (true, "胡胖", "这里先给你一点基础的物资，现在开始你的表演吧", "hupang", PopType.hero, null, "好的吧", "不了", null)
			}
		});
		dialogs = dlgs;
	}
	//与将领聊天
	static void InitChatsData(){
		// Each hero id names its own asset, Csv/chat_<id>, and becomes one AHeroChatData group, in
		// this order.
		string[] heroIds = new string[]{ "good", "lzs", "bad" };
		chats = new List<AHeroChatData> ();
		for (int i = 0; i < heroIds.Length; i++) {
			AHeroChatData data = new AHeroChatData();
			data.datas = new List<AChatData>();
			data.heroId = heroIds [i];
			UnityEngine.TextAsset tex= Resources.Load("Csv/chat_" + heroIds[i], typeof(TextAsset)) as TextAsset;
			string mytext = tex.text;
			string[] strs = mytext.Split("\r"[0]);
			for(int j = 0;j<strs.Length;j++){
				if (j != 0) {
					string[] items = strs[j].Split(","[0]);
					AChatData aData = new AChatData ();
					aData.hero = heroIds[i];
					aData.id = int.Parse (items [0]);
					List<ChatData> chat = new List<ChatData> ();
					// Columns 1 to 10 hold up to ten lines of one chat, and the text "0" marks an
					// unused column that is skipped. Every other cell must contain '&': "Hi&Hello"
					// gives content "Hi" and answer "Hello". A cell without '&' throws, as does a
					// row with fewer than 11 columns.
					for (int k = 1; k < 11; k++) {
						if (items[k] != "0") {
							ChatData da = new ChatData ();
							string str = items [k];
							string[] ss = str.Split ("&" [0]);
							string content = ss [0];
							string answer = ss [1];
							da.content = content;
							da.answer = answer;
							chat.Add (da);
						}
					}
					aData.data = chat;
					data.datas.Add (aData);
				}
			}
			chats.Add (data);
		}



	}
	//英雄升级数据
	static void InitHeroUpdata(){
		heroUps = new List<HeroUpData> ();
		UnityEngine.TextAsset tex= Resources.Load("Csv/heroUp", typeof(TextAsset)) as TextAsset;
		string mytext = tex.text;
		string[] strs = mytext.Split("\r"[0]);
		for(int i = 0;i<strs.Length;i++){
			if (i != 0) {
				string[] items = strs[i].Split(","[0]);
				HeroUpData data = new HeroUpData ();
				// Each row gives a level, the hp a hero has at that level, and an exp value.
				// GetLeveledHero finds rows here by exact level match.
				data.lv = int.Parse(items[0]);
				data.hp = int.Parse (items [1]);
				data.exp = int.Parse (items [2]);
				heroUps.Add (data);
			}
		}
	}
	//每周events
	static void InitEventData(){
		weekDatas = new List<WeekListData> ();
		UnityEngine.TextAsset tex= Resources.Load("Csv/weeks", typeof(TextAsset)) as TextAsset;
		string mytext = tex.text;
		string[] strs = mytext.Split("\r"[0]);
		for(int i = 0;i<strs.Length;i++){
			if (i != 0) {
				string[] items = strs[i].Split(","[0]);
				WeekListData data = new WeekListData ();
				// The id is the first field, so it carries the '\n' left by splitting on '\r'.
				// Removing it lets GetWeekData(string) match ids exactly.
				string  id = items [0].Replace ("\n", "");
				data.id = id;
				data.gailv = int.Parse (items [1]);
				data.year = int.Parse (items [2]);
				data.month = int.Parse (items [3]);
				data.week = int.Parse (items [4]);
				int typeInt = int.Parse (items [5]);
				// Codes other than 1, 2 and 3 leave data.type at its default. Column 6 is not
				// read.
				switch (typeInt) {
				case 1:
					data.type = weekType.tribe;
					break;
				case 2:
					data.type = weekType.hero;
					break;
				case 3:
					data.type = weekType.firend;
					break;
				}
				data.content = items [7];
				typeInt = int.Parse (items [8]);
				// Only 0 and 1 set these flags, and any other number leaves them at their
				// defaults.
				if (typeInt == 0 ) {
					data.isReadOnly = false;
				}else if(typeInt == 1){
					data.isReadOnly = true;
				}
				typeInt = int.Parse (items [9]);
				if (typeInt == 0) {
					data.idNeedFood = false;
				}else if(typeInt == 1){
					data.idNeedFood = true;
				}
				data.okStr = items [10];
				data.cancelStr = items [11];
				data.reward = new AttributeData ();
				data.badReward = new AttributeData ();
				// reward takes columns 12 to 18 and badReward takes columns 19 to 25, both in the
				// order population, police, luck, meat, fruit, food, health.
				data.reward.population = int.Parse(items[12]);
				data.reward.police = int.Parse(items[13]);
				data.reward.luck = int.Parse(items[14]);
				data.reward.meat = int.Parse(items[15]);
				data.reward.fruit = int.Parse(items[16]);
				data.reward.food = int.Parse(items[17]);
				data.reward.health = int.Parse(items[18]);
				data.badReward.population = int.Parse (items [19]);
				data.badReward.police = int.Parse(items[20]);
				data.badReward.luck = int.Parse(items[21]);
				data.badReward.meat = int.Parse(items[22]);
				data.badReward.fruit = int.Parse(items[23]);
				data.badReward.food = int.Parse(items[24]);
				data.badReward.health = int.Parse(items[25]);
				// hero and enemy stay as raw strings, and nothing here resolves them against heros
				// or enemies.
				data.hero = items [26];
				data.enemy = items [27];
				weekDatas.Add(data);
			}
		}
	}

	//初始化建筑
	static void InitBuilding(){
		// ids and names are parallel arrays. Index i loads Csv/building_<ids[i]> and takes
		// names[i] as its Name, so both arrays must keep the same length and order.
		string[] ids = new string[]{ "tt", "nt", "gy", "ji", "ya", "zhu","yang" };
		string[] names = new string[]{"图腾","农田","果园","养鸡场","养鸭场","养猪场","养羊场"};
		buildings = new List<BuildingConfigData>();
		for (int i = 0; i < ids.Length; i++) {
			UnityEngine.TextAsset tex= Resources.Load("Csv/building_" + ids[i], typeof(TextAsset)) as TextAsset;
			string mytext = tex.text;
			string[] strs = mytext.Split("\r" [0]);
			BuildingConfigData configData = new BuildingConfigData ();
			configData.datas = new List<BuildingDetailData> ();
			configData.id = ids [i];
			configData.Name = names[i];
			for (int j = 0; j < strs.Length; j++) {
				if (j != 0) {
					string[] items = strs [j].Split ("," [0]);
					BuildingDetailData data = new BuildingDetailData ();
					// The n-values are in columns 1 to 5, the two intro texts in 6 and 7, and the
					// o-values in 8 to 10, followed by shortIntro, funStr and funcIntro in 11 to
					// 13. Rows keep file order, and GetBuildingUpData returns the first row with a
					// given lv.
					data.lv =  int.Parse(items[0]);
					data.nMeat =  int.Parse(items[1]);
					data.nPeople =  int.Parse(items[2]);
					data.nCoin =  int.Parse(items[3]);
					data.nFood =  int.Parse(items[4]);
					data.nXdl =  int.Parse(items[5]);
					data.oCoin =  int.Parse(items[8]);
					data.oFood =  int.Parse(items[9]);
					data.oMeat =  int.Parse(items[10]);
					data.thisIntro = items [6];
					data.nextIntro = items [7];
					data.shortIntro = items [11];
					data.funStr = items[12];
					data.funcIntro = items[13];
					configData.datas.Add (data);
				}
			}
			buildings.Add (configData);
		}
	}
	static void InitBossData(){
		boss = new List<BossData>();
		UnityEngine.TextAsset tex= Resources.Load("Csv/boss", typeof(TextAsset)) as TextAsset;
		string mytext = tex.text;
		string[] strs = mytext.Split("\r"[0]);
		for(int i = 0;i<strs.Length;i++){
			if (i != 0) {
				string[] items = strs[i].Split(","[0]);
				BossData data = new BossData ();
				data.Name = Regex.Replace(items [0], @"\s", "");
				data.id = items [1];
				data.lv = int.Parse (items [2]);
				data.introduction = items [3];
				data.reward = items [5];
				data.heros = new List<DotData>();
				// The formation column is parsed exactly as in InitEnemyData, with the same format
				// and the same failure cases. The reward is kept as the raw string from column 5.
				string herosStr = items [4];
				string[] herosDot = herosStr.Split("%"[0]);
				foreach (var item in herosDot) {
					if(item != null){
						string[] oneHeroDot = item.Split("*"[0]);
						HeroData hero = GetEHero (oneHeroDot [0]);
						DotData dot = new DotData ();
						dot.data = hero;
						dot.X = int.Parse (oneHeroDot [1]);
						dot.Y = int.Parse (oneHeroDot [2]);
						data.heros.Add (dot);
					}
				}
				boss.Add (data);
			}
		}

	}
	static void InitStory(){
		List<StoryData> datas = new List<StoryData> ();
		// Only "1day" sets y, m and w. The others keep their default values for those fields and
		// are meant to be fetched by id through GetStory(string).
		datas.Add (new StoryData () {
			id = "start",
			strs = new string[]{ "点击任意地方继续", "快跑啊！逃命！！", "（逃跑中）.....", "好了，追兵们被甩得远远的了。", "不过这是什么地方？", "这里是？","不管那么多了，大伙们。我们先在这里扎营吧" ,"携带的粮食还有很多...."},
		});
		datas.Add (new StoryData () {
			id = "1day",
			y = 1,
			m = 1,
			w = 2,
			strs = new string[]{ "我们现在只有几百人，粮食虽然充足，但是总有用完的一天","那....怎么办呢？", "我们现在需要【农田】和养殖地方", "【农田】给大家带来【食物】，【肉】能提高大家的【健康】", "【粮食】不足，就会有人饿死。【肉】不足，【健康】就会下降。死亡人数会增加","所以要保证有充足的【粮食】和【肉】，人口会自然增长的。", "现在需要500【居民】来进行建设，肉、粮充足。","现在的目标是发展到500【居民】","另外，昨天我发现附近有个【小型野蛮人部落】，似乎不是很大","了解"},
		});
		datas.Add (new StoryData () {
			id = "500r",
			strs = new string[]{ "好了，现在部落已经有500人了。" ,"现在已经具备了建设能力","现在最重要的事情是，把部落的【图腾】升到2级，点击【建设】，再点击【图腾】-【升级】，就可以了 ","2级的【图腾】，部落会开启【农田】和【养鸡场】功能", "【农田】能够给部落带来大量的固定粮食收入，【养鸡场】能够给部落带来肉收入","现在去升级【图腾】吧！","现在去升级【图腾】吧！","现在去升级【图腾】吧！"},
		});
		datas.Add (new StoryData () {
			id = "tt",
			strs = new string[]{"2级【图腾】已建成","现在已经开放【农田】和【养鸡场】","现在最重要的事情是！！！！", "把【养鸡场】和【农田】升级到2","这样部落每周就会有固定收入，来保证居民的日常开支","每一个居民【每个月】消耗【1粮食】和【0.1肉】，【士兵】会多消耗0.1肉","所以赶紧去升级【农田】和【养鸡场】吧！！","所以赶紧去升级【农田】和【养鸡场】吧！！重要事情说3次","所以赶紧去升级【农田】和【养鸡场】吧！！重要事情说3次"},
		});
		datas.Add (new StoryData () {
			id = "nt",
			strs = new string[]{"2级【农田】已建成","现在可以养活许多居民了","恭喜！！！！","所以现在我们不需要外出捕猎采集了","我们现在可以让更多的人加入我们部落了"},
		});
		datas.Add (new StoryData () {
			id = "ji",
			strs = new string[]{"2级【养鸡场】已建成","居民的【健康】现在暂时已经没有问题了","恭喜！！！！"},
		});
		datas.Add (new StoryData () {
			id = "ntji",
			strs = new string[]{"现在我们的食物都已经得到满足","我们现在需要做的事情是，发展壮大！！","现在，我们需要把部落人扩大到1000人！","1000人！加油！"},
		});
		datas.Add (new StoryData () {
			id = "1000r",
			strs = new string[]{ "已经有1000人了，我们可以升级图腾到3级别" ,"现在赶紧去升级【图腾】到3级吧！！","现在赶紧去升级【图腾】到3级吧！！重要事情说3次","现在赶紧去升级【图腾】到3级吧！！重要事情说3次"},
		});
		datas.Add (new StoryData () {
			id = "tt3",
			strs = new string[]{ "【图腾】到了3级！意味着我们可以开始重整兵力","现在开放了【部队】、【外交】、【搜索】功能","另外解锁了【果园】，果园能够带来大量的金币收入！！","部队中可以调整部队的各种属性", "外交可以查看以及发现的其他部落，部落关系低于60有可能会遭受侵略","到此，引导就已经差不多结束了。", "现在，可以自由经营您的部落，维护与其他部落的关系。发展壮大！", "随着时间的推移，会有越来越多的东西会被发现。加油！！"},
		});
		storys = datas;
	}
	/// <summary>
	/// Private; filled only by InitStory and read by both GetStory overloads.
	/// </summary>
	static List<StoryData> storys;
	public static StoryData GetStory(string id){
		foreach (var item in storys) {
			if (item.id == id) {
				return item;
			}
		}
		return null;
	}
	/// <summary>
	/// Entries without a date keep default y, m and w, so a query with those same default values
	/// returns "start", the first entry added.
	/// </summary>
	public static StoryData GetStory(int y,int m, int w){
		foreach (var item in storys) {
			if (item.y == y && item.m == m && item.w == w) {
				return item;
			}
		}
		return null;
	}
}
