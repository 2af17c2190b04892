/*
 * Runs the pre-battle screen, where the player places owned heroes on a grid against an enemy
 * line-up. Init keeps the enemy data, wires the buttons, builds one icon per owned hero and fills
 * the enemy grid. It must run before SetIn, SetOut or StartBattle, because it creates meData. The
 * player's grid lives in meData as DotData entries keyed by X and Y; SetIn and SetOut edit it and
 * RefreshTotol redraws the troop total. StartBattle checks the line-up, prepares and charges for
 * the battle, fills the GameManager bridge fields and loads the battle scene. LoadArrage saves or
 * restores three stored line-ups.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PreBattlePane : PanelBase
{
    /// <summary>
    /// Bound to StartBattle in Init.
    /// </summary>
    public Button goBtn;

    public Button helpBtn;

    //上阵的弟子信息
    public List<DotData> meData;

    //对方弟子九宫格
    public List<PreBattle_dot> eDots;
    /// <summary>
    /// The player's grid slots. Their x and y match DotData coordinates, and their world positions
    /// place icons when a stored line-up loads.
    /// </summary>
    public List<PreBattle_dot> meDots;

    //对方数据
    public object eData;

    /// <summary>
    /// Set on every Init, so it points at the panel opened last.
    /// </summary>
    public static PreBattlePane Instance;

    //templete
    public GameObject heroIcon;



    /// <summary>
    /// Parent under which InitHero instantiates the hero icons.
    /// </summary>
    public GameObject hContainer;

    /// <summary>
    /// One entry per owned hero, destroyed and rebuilt by each InitHero call.
    /// </summary>
    public List<PreBattle_IconImg> heroImgs;

    //对方格子自带的图片，清空格子时用
    private List<Texture> eDotTextures;

    //总兵力文字
    public Text meTotol;
    /// <summary>
    /// Shows the enemy's total hp; the matching branch of InitEDots does not write it.
    /// </summary>
    public Text eTotol;

    /// <summary>
    /// The three line-up buttons call LoadArrage with 1, 2 and 3, which work on
    /// GameManager.data.arg1, arg2 and arg3.
    /// </summary>
    public Button argBtn1;
    public Button argBtn2;
    public Button argBtn3;
    /// <summary>
    /// Expects data to be an EnemyData, since InitEDots and StartBattle cast eData to that type.
    /// </summary>
    public override void Init(object data)
    {
        base.Init(data);
        // A new list on each Init, so a reopened panel starts with no placed heroes.
        meData = new List<DotData>();
        eData = data;
        Instance = this;

        // Every button is cleared before binding, so a repeated Init leaves one handler per
        // button.
        goBtn.onClick.RemoveAllListeners();
        goBtn.onClick.AddListener(StartBattle);




        //3套阵容按键
        argBtn1.onClick.RemoveAllListeners();
        argBtn1.onClick.AddListener(() =>
        {
            LoadArrage(1);
        });
        argBtn2.onClick.RemoveAllListeners();
        argBtn2.onClick.AddListener(() =>
        {
            LoadArrage(2);
        });
        argBtn3.onClick.RemoveAllListeners();
        argBtn3.onClick.AddListener(() =>
        {
            LoadArrage(3);
        });


        helpBtn.onClick.RemoveAllListeners();
        helpBtn.onClick.AddListener(() =>
        {
            UIManager.ShowPanel(PanelType.preBattleHelp,null);
        });

       
        // Hero icons are rebuilt before the enemy grid is drawn; the two steps share no state.
        InitHero();
        InitEDots();

    }

    /// <summary>
    /// Draws the enemy grid in one of two ways. A matching enemy is shown hidden; otherwise each
    /// enemy hero's slot shows its icon and hp and gets a button that opens its details. Each call
    /// overwrites every slot drawn by an earlier call.
    /// </summary>
    private void InitEDots()
    {
        EnemyData ed = eData as EnemyData;
        
        var heros= ed.heros;
        // Captured once, on the first call, before any enemy icon replaces them, so index i holds
        // slot i's own picture.
        if (eDotTextures == null)
            eDotTextures = eDots.ConvertAll(d => d.gameObject.GetComponent<RawImage>().texture);
       
         

        //显示伏兵时，显示问号
        if (ed.isMatching)
        {
            // Every slot gets the same question marks, unknown icon and notice popup, so nothing
            // about the matched enemy shows before battle.
            foreach (var item in eDots)
            {
                if (item.txt != null)
                {
                    item.txt.text = "???";
                }
                item.gameObject.GetComponent<RawImage>().texture = Resources.Load<Texture>(Const.heroIconFloderPath + "unknow");
                // A slot gets its Button once; a later call replaces its listener.
                if (item.gameObject.GetComponent<Button>() == null)
                    item.gameObject.AddComponent<Button>();
                item.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                item.gameObject.GetComponent<Button>().onClick.AddListener(() =>
                {
                    UIManager.ShowPop(new PopData(true, "提示", "未知将领", "admin", PopType.system, null, "好的吧", "不了", null));

                });
            }

        }
        else
        {
            // Sum of hp over every enemy hero, whether or not its coordinates hit a slot.
            int score = 0;
            // Slots of an earlier enemy get back their own picture first, so only this enemy's heroes show.
            foreach (var item in eDots)
            {
                if (item.txt != null)
                {
                    item.txt.text = "";
                }
                // IndexOf finds the slot's position so it gets back the picture captured for it.
                item.gameObject.GetComponent<RawImage>().texture = eDotTextures[eDots.IndexOf(item)];
                if (item.gameObject.GetComponent<Button>() != null)
                    item.gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
            }
            // Each enemy hero is matched to a slot by equal x and y. For example, a hero at X 1, Y
            // 2 lands on the slot with x 1 and y 2, and a hero whose coordinates match no slot
            // adds only to the total.
            foreach (var dotData in heros)
            {
                foreach (var item in eDots)
                {
                    if (item.x == dotData.X && item.y == dotData.Y)
                    {
                        if (item.txt != null)
                        {
                            item.txt.text = dotData.data.hp.ToString() + "人";
                        }
                        item.gameObject.GetComponent<RawImage>().texture = Resources.Load<Texture>(Const.heroIconFloderPath + dotData.data.id);
                        if (item.gameObject.GetComponent<Button>() == null)
                            item.gameObject.AddComponent<Button>();
                        // Listeners were cleared in the reset loop, so an occupied slot opens only
                        // what this call placed on it.
                        item.gameObject.GetComponent<Button>().onClick.AddListener(() =>
                        {
                            // Each foreach iteration captures its own dotData, so every button
                            // opens its own hero.
                            UIManager.ShowPanel(PanelType.enemyHero, dotData.data);
                        });
                    }
                }


                score = score + dotData.data.hp;
            }

            // For enemy heroes with hp 300 and 500 this reads 总兵力：800.
            eTotol.text = "总兵力：" + score.ToString();
        }

    }

    /// <summary>
    /// Creates one icon per owned hero from the heroIcon template; icons from an earlier call are
    /// destroyed first.
    /// </summary>
    private void InitHero()
    {
        foreach (var img in heroImgs)
        {
            Destroy(img.gameObject);
        }
        heroImgs = new List<PreBattle_IconImg>();
        // Icons follow the order of GameManager.data.heros. SetActive(true) makes the copy visible
        // even when the template is inactive.
        foreach (var d in GameManager.data.heros)
        {
            var t = Object.Instantiate(heroIcon, hContainer.transform);
            t.SetActive(true);
            t.GetComponent<PreBattle_IconImg>().Init(d);
            // The icon's PreBattle_IconImg is kept so LoadArrage and UnLoadAll can find and move
            // it.
            heroImgs.Add(t.GetComponent<PreBattle_IconImg>());
        }
    }

    /// <summary>
    /// Collects only the slots that still hold a hero. SetOut and UnLoadAll leave entries with null
    /// data in meData, and these are skipped.
    /// </summary>
    void StartBattle()
    {
        List<DotData> ml = new List<DotData>();
        int totol = 0;
        foreach (var item in meData)
        {
            if (item.data != null)
            {
                ml.Add(item);
                totol = totol + item.data.hp;
            }

        }

        // With nothing placed, the player gets a popup and the scene stays.
        if (ml.Count == 0)
        {
            UIManager.ShowPop(new PopData(true, "提示", "请配置将领（拖拽下方头像到上面格子中）", "admin", PopType.system, null, "好的吧", "不了", null));
            return;
        }


        EnemyData ed = eData as EnemyData;


        // A matching battle needs at least 10 filled slots: 9 shows the popup and stops, 10 goes
        // on.
        if (ed.isMatching && ml.Count < 10)
        {
            UIManager.ShowPop(new PopData(true, "提示", "请配置至少10队将领出战", "admin", PopType.system, null, "好的吧", "不了", null));
            return;
        }

        //伏击战必须克隆数据，因为会修改
        if (ed.isMatching)
        {
            //打特定pvc关卡时的固定伏击


            if (GameManager.data.pvcIndex < 60)
            {
                // The matching enemy is generated from the player's line-up, with the generator
                // chosen by GameManager.data.pvcIndex. Below 60 it is GetMatchingEnemy, 60 to 79
                // GetMatchingSkillEnemy, and 80 and up GetMatchingSkill3Enemy; for example,
                // pvcIndex 65 uses GetMatchingSkillEnemy.
                GameManager.enemyBridgeData = Util.CloneClass(GameManager.GetMatchingEnemy(ml)) as EnemyData;

            }
            else if (GameManager.data.pvcIndex >= 60 && GameManager.data.pvcIndex < 80)
            {
                GameManager.enemyBridgeData = Util.CloneClass(GameManager.GetMatchingSkillEnemy(ml)) as EnemyData;

            }
            else
            {
                GameManager.enemyBridgeData = Util.CloneClass(GameManager.GetMatchingSkill3Enemy(ml)) as EnemyData;

            }
            //扣除消费
            GameManager.data.attribute.XingDongLi = GameManager.data.attribute.XingDongLi - 100;
            // Matching and challenge battles both cost 100 XingDongLi, 10 hireCard and 5000 fruit,
            // taken here just before the scene change; ordinary battles cost nothing.
            GameManager.data.attribute.hireCard = GameManager.data.attribute.hireCard - 10;
            GameManager.data.attribute.fruit = GameManager.data.attribute.fruit - 5000;
        }
        else if(ed.isChallege)
        {
            //扣除消费
            GameManager.enemyBridgeData = Util.CloneClass(eData) as EnemyData;
            GameManager.data.attribute.XingDongLi = GameManager.data.attribute.XingDongLi - 100;
            GameManager.data.attribute.hireCard = GameManager.data.attribute.hireCard - 10;
            GameManager.data.attribute.fruit = GameManager.data.attribute.fruit - 5000;
        }
        else
        {
            // Ordinary battles pass the shown enemy through Util.CloneClass, as the challenge
            // branch does.
            GameManager.enemyBridgeData = Util.CloneClass(eData) as EnemyData;
        }

        // Both bridge fields are set before the transition starts, so they are in place when the
        // battle scene loads.
        GameManager.meBridgeData = Util.CloneClass(ml) as List<DotData>;

        //执行过度动画
        if (ed.isMatching)
        {
            // Matching battles use the LoadGap2 transition and every other battle uses LoadGap;
            // both load the battle scene in their callback.
            Util.LoadGap2(() =>
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene("battle");
            });
        }
        else
        {
            Util.LoadGap(() =>
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene("battle");
            });
        }


       

    }

    //一个英雄放进来
    public void SetIn(int x, int y, HeroData _d)
    {
       
        // The sound plays on every placement, including a swap into an occupied slot.
        AudioManager.Instance.PlayEfm("setin");

        //dot已经上的人
        foreach (var item in meData)
        {
            // meData keeps at most one entry per X, Y pair. An existing entry gets the new hero,
            // so a second drop on 1, 2 replaces the first hero; only an unseen pair adds an entry.
            if (item.X == x && item.Y == y)
            {
                // Passing null empties the slot the same way SetOut does, which happens in
                // LoadArrage when a stored hero is no longer owned.
                item.data = _d;
                RefreshTotol();
                return;
            }
        }
        DotData dotData = new DotData();
        dotData.X = x;
        dotData.Y = y;
        dotData.data = _d;

        meData.Add(dotData);

        RefreshTotol();
    }
    /// <summary>
    /// Empties a slot but keeps its entry in meData; coordinates with no entry change nothing
    /// except a redraw of the total.
    /// </summary>
    public void SetOut(int x, int y)
    {
        foreach (var item in meData)
        {
            if (item.X == x && item.Y == y)
            {
                item.data = null;
            }
        }

        RefreshTotol();

    }
    /// <summary>
    /// Sums hp over slots holding a hero: slots with 200, empty and 350 show 总兵力：550.
    /// </summary>
    void RefreshTotol()
    {
        int t = 0;
        foreach (var item in meData)
        {
            if (item.data != null)
            {
                t = t + item.data.hp;
            }
        }

        meTotol.text = "总兵力：" + t.ToString();
    }

    /// <summary>
    /// Returns every hero icon to local position zero under its parent, empties every slot while
    /// keeping the entries, then redraws the total as 0.
    /// </summary>
    void UnLoadAll()
    {
        foreach (var item in heroImgs)
        {
            item.icon.transform.localPosition = Vector3.zero;
        }
        foreach (var item in meData)
        {
            item.data = null;
        }
        RefreshTotol();
    }
    /// <summary>
    /// Handles the three line-up buttons; cases 1, 2 and 3 run the same steps on
    /// GameManager.data.arg1, arg2 and arg3 with labels A, B and C. With a stored line-up, the
    /// popup carries two callbacks: one restores it and one overwrites it with the current grid.
    /// Without one, the popup only offers to save the current grid.
    /// </summary>
    void LoadArrage(int index)
    {
        switch (index)
        {
            case 1:
                if (GameManager.data.arg1 != null)
                {
                    // A hero-type popup keyed by GameManager.data.currentReporterHero.id.
                    UIManager.ShowPop(new PopData(false, "阵容", "使用阵容A，或者替换阵容A为当前阵容？", GameManager.data.currentReporterHero.id, PopType.hero, () =>
                    {

                        // Cleared first, so heroes on the grid but absent from the stored line-up
                        // leave their slots and their icons go back.
                        UnLoadAll();
                        // The stored list goes through Util.CloneClass, and the loop below works
                        // on the result.
                        var temp = Util.CloneClass(GameManager.data.arg1) as List<DotData>;

                        foreach (var item in temp)
                        {
                            // The stored entry is used only for its hero id. The owned record with
                            // that id from GameManager.data.heros, passed through Util.CloneClass,
                            // is what SetIn places. If no owned hero has that id, h stays null and
                            // the slot ends empty.
                            HeroData h = null;
                            foreach (var item1 in GameManager.data.heros)
                            {
                                if (item1.id == item.data.id)
                                {
                                    h= Util.CloneClass(item1) as HeroData;
                                }
                            }
                            SetIn(item.X,item.Y, h);

                            // Moves the matching hero's icon onto the grid. Its
                            // PreBattle_Icon.currentDot is set to the stored entry, and the icon
                            // jumps to the world position of the meDots slot with the same x and
                            // y, or to Vector3.zero if no slot matches.
                            foreach (var item_hero in heroImgs)
                            {
                                if (item_hero.data != null&&item.data!=null &&item.data.id == item_hero.data.id)
                                {
                                    item_hero.icon.gameObject.GetComponent<PreBattle_Icon>().currentDot = item;
                                    Vector3 temPos = Vector3.zero;
                                    foreach (var item1 in meDots)
                                    {
                                        if (item1.x == item.X && item1.y == item.Y)
                                        {
                                            temPos = item1.gameObject.transform.position;
                                            print(temPos);
                                        }
                                    }
                                    item_hero.icon.gameObject.transform.position = temPos;
                                    
                                }
                            }
                        }

                       


                    }, "使用", "替换", () =>
                    {
                        // Saving collects only filled slots; an empty grid shows the notice and
                        // leaves arg1 as it was.
                        List<DotData> addArg = new List<DotData>();
                        foreach (var item in meData)
                        {
                            if (item.data != null)
                            {
                                addArg.Add(item);
                            }

                        }

                        if (addArg.Count == 0)
                        {
                            UIManager.ShowPop(new PopData(true, "提示", "请配置将领（拖拽下方头像到上面格子中）", "admin", PopType.system, null, "好的吧", "不了", null));
                            return;
                        }

                        // arg1 gets a CloneClass result of the filled entries; the debug line
                        // after it prints their count and each X:;Y::Name.
                        GameManager.data.arg1 = Util.CloneClass(addArg) as List<DotData>;
                        UIManager.ShowPop(new PopData(true, "提示", "配置完成", "admin", PopType.system, null, "好的吧", "不了", null));


                        string s = "";
                        foreach (var item in addArg)
                        {
                            s = s + item.X + ":;" + item.Y + "::" + item.data.Name;
                        }
                        print(addArg.Count+"=="+s);
                    }));

                }
                else
                {
                    // With no stored line-up A, the only callback saves the current grid, under
                    // the same empty-grid rule.
                    UIManager.ShowPop(new PopData(false, "阵容", "当前没有阵容，保存当前阵容为阵容A？", GameManager.data.currentReporterHero.id, PopType.hero, () =>
                    {
                        List<DotData> addArg = new List<DotData>();
                        int totol = 0;
                        foreach (var item in meData)
                        {
                            if (item.data != null)
                            {
                                addArg.Add(item);
                                totol = totol + item.data.hp;
                            }

                        }

                        if (addArg.Count == 0)
                        {
                            UIManager.ShowPop(new PopData(true, "提示", "请配置将领（拖拽下方头像到上面格子中）", "admin", PopType.system, null, "好的吧", "不了", null));
                            return;
                        }

                        GameManager.data.arg1 = Util.CloneClass(addArg) as List<DotData>;
                        UIManager.ShowPop(new PopData(true, "提示", "配置完成", "admin", PopType.system, null, "好的吧", "不了", null));

                        print(addArg.Count+"nnninininin");
                    }, "是的", "不", null));
                }
                break;
            // Same steps as case 1, for line-up B in arg2.
            case 2:
                if (GameManager.data.arg2 != null)
                {
                    UIManager.ShowPop(new PopData(false, "阵容", "使用阵容B，或者替换阵容B为当前阵容？", GameManager.data.currentReporterHero.id, PopType.hero, () =>
                    {

                        UnLoadAll();
                        // As in case 1, heroes are looked up by id among the owned heroes and
                        // placed with SetIn, and their icons move to the matching meDots slot.
                        var temp = Util.CloneClass(GameManager.data.arg2) as List<DotData>;

                        foreach (var item in temp)
                        {
                            HeroData h = null;
                            foreach (var item1 in GameManager.data.heros)
                            {
                                if (item1.id == item.data.id)
                                {
                                    h = Util.CloneClass(item1) as HeroData;
                                }
                            }
                            SetIn(item.X, item.Y, h);

                            foreach (var item_hero in heroImgs)
                            {
                                if (item_hero.data != null && item.data != null && item.data.id == item_hero.data.id)
                                {
                                    item_hero.icon.gameObject.GetComponent<PreBattle_Icon>().currentDot = item;
                                    Vector3 temPos = Vector3.zero;
                                    foreach (var item1 in meDots)
                                    {
                                        if (item1.x == item.X && item1.y == item.Y)
                                        {
                                            temPos = item1.gameObject.transform.position;
                                            print(temPos);
                                        }
                                    }
                                    item_hero.icon.gameObject.transform.position = temPos;
                                }
                            }
                        }




                    }, "使用", "替换", () =>
                    {
                        List<DotData> addArg = new List<DotData>();
                        foreach (var item in meData)
                        {
                            if (item.data != null)
                            {
                                addArg.Add(item);
                            }

                        }

                        // An empty grid leaves arg2 unchanged.
                        if (addArg.Count == 0)
                        {
                            UIManager.ShowPop(new PopData(true, "提示", "请配置将领（拖拽下方头像到上面格子中）", "admin", PopType.system, null, "好的吧", "不了", null));
                            return;
                        }

                        GameManager.data.arg2 = Util.CloneClass(addArg) as List<DotData>;
                        UIManager.ShowPop(new PopData(true, "提示", "配置完成", "admin", PopType.system, null, "好的吧", "不了", null));


                        string s = "";
                        foreach (var item in addArg)
                        {
                            s = s + item.X + ":;" + item.Y + "::" + item.data.Name;
                        }
                        print(addArg.Count + "==" + s);
                    }));

                }
                else
                {
                    // No stored line-up B: the only callback saves the current grid.
                    UIManager.ShowPop(new PopData(false, "阵容", "当前没有阵容，保存当前阵容为阵容B？", GameManager.data.currentReporterHero.id, PopType.hero, () =>
                    {
                        List<DotData> addArg = new List<DotData>();
                        int totol = 0;
                        foreach (var item in meData)
                        {
                            if (item.data != null)
                            {
                                addArg.Add(item);
                                totol = totol + item.data.hp;
                            }

                        }

                        if (addArg.Count == 0)
                        {
                            UIManager.ShowPop(new PopData(true, "提示", "请配置将领（拖拽下方头像到上面格子中）", "admin", PopType.system, null, "好的吧", "不了", null));
                            return;
                        }

                        GameManager.data.arg2 = Util.CloneClass(addArg) as List<DotData>;
                        UIManager.ShowPop(new PopData(true, "提示", "配置完成", "admin", PopType.system, null, "好的吧", "不了", null));

                        print(addArg.Count + "nnninininin");
                    }, "是的", "不", null));
                }
                break;
            // Same steps as case 1, for line-up C in arg3.
            case 3:
                if (GameManager.data.arg3 != null)
                {
                    UIManager.ShowPop(new PopData(false, "阵容", "使用阵容C，或者替换阵容C为当前阵容？", GameManager.data.currentReporterHero.id, PopType.hero, () =>
                    {

                        UnLoadAll();
                        var temp = Util.CloneClass(GameManager.data.arg3) as List<DotData>;

                        foreach (var item in temp)
                        {
                            HeroData h = null;
                            foreach (var item1 in GameManager.data.heros)
                            {
                                if (item1.id == item.data.id)
                                {
                                    // A stored hero that is no longer owned leaves h null, so its
                                    // slot stays empty.
                                    h = Util.CloneClass(item1) as HeroData;
                                }
                            }
                            SetIn(item.X, item.Y, h);

                            foreach (var item_hero in heroImgs)
                            {
                                if (item_hero.data != null && item.data != null && item.data.id == item_hero.data.id)
                                {
                                    item_hero.icon.gameObject.GetComponent<PreBattle_Icon>().currentDot = item;
                                    Vector3 temPos = Vector3.zero;
                                    foreach (var item1 in meDots)
                                    {
                                        if (item1.x == item.X && item1.y == item.Y)
                                        {
                                            temPos = item1.gameObject.transform.position;
                                            print(temPos);
                                        }
                                    }
                                    item_hero.icon.gameObject.transform.position = temPos;
                                }
                            }
                        }





                    }, "使用", "替换", () =>
                    {
                        List<DotData> addArg = new List<DotData>();
                        foreach (var item in meData)
                        {
                            if (item.data != null)
                            {
                                addArg.Add(item);
                            }

                        }

                        // An empty grid leaves arg3 unchanged.
                        if (addArg.Count == 0)
                        {
                            UIManager.ShowPop(new PopData(true, "提示", "请配置将领（拖拽下方头像到上面格子中）", "admin", PopType.system, null, "好的吧", "不了", null));
                            return;
                        }

                        GameManager.data.arg3 = Util.CloneClass(addArg) as List<DotData>;
                        UIManager.ShowPop(new PopData(true, "提示", "配置完成", "admin", PopType.system, null, "好的吧", "不了", null));


                        string s = "";
                        foreach (var item in addArg)
                        {
                            s = s + item.X + ":;" + item.Y + "::" + item.data.Name;
                        }
                        print(addArg.Count + "==" + s);
                    }));

                }
                else
                {
                    // No stored line-up C: the only callback saves the current grid.
                    UIManager.ShowPop(new PopData(false, "阵容", "当前没有阵容，保存当前阵容为阵容C？", GameManager.data.currentReporterHero.id, PopType.hero, () =>
                    {
                        List<DotData> addArg = new List<DotData>();
                        int totol = 0;
                        foreach (var item in meData)
                        {
                            if (item.data != null)
                            {
                                addArg.Add(item);
                                totol = totol + item.data.hp;
                            }

                        }

                        if (addArg.Count == 0)
                        {
                            UIManager.ShowPop(new PopData(true, "提示", "请配置将领（拖拽下方头像到上面格子中）", "admin", PopType.system, null, "好的吧", "不了", null));
                            return;
                        }

                        GameManager.data.arg3 = Util.CloneClass(addArg) as List<DotData>;
                        UIManager.ShowPop(new PopData(true, "提示", "配置完成", "admin", PopType.system, null, "好的吧", "不了", null));

                        print(addArg.Count + "nnninininin");
                    }, "是的", "不", null));
                }
                break;
        }
    }
}
/// <summary>
/// One grid slot. X and Y locate it, and data is the hero placed there, or null when the slot is
/// empty; StartBattle and the stored line-ups hold lists of these.
/// </summary>
[System.Serializable]
public class DotData
{
    public int X;
    public int Y;

    //进攻防守时，脱离锚点，与英雄牢牢绑定
    public HeroData data;
}
