/*
 * Registers builders with Engine: three scene builders keyed start, main and battle, and one
 * prefab builder per panel keyed Const.panelFloder plus the name. Resources.Load of a GameObject
 * calls a prefab builder on every load, so each load returns a fresh object. Panel takes the root
 * component type from the panels table, lets Template add it, and then adds the children that
 * panel type needs. Scene runs an optional wiring callback on the new root and prunes Window
 * references before the root becomes active.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the engine's scenes and prefabs held: the three scenes the scripts load and the prefab
/// table under panel/. Scene objects are built inactive, wired as the scene was, then woken.
/// </summary>
public static class GameHost
{
    public static void Register()
    {
        Engine.RegisterScene("start", () => Scene<StartMene>("StartMene", null));
        Engine.RegisterScene("main", () => Scene<MainPage>("MainPage", page =>
        {
            // The scene wired each draggable button's click to its TouchMove.
            foreach (var move in page.gameObject.GetComponentsInChildren<TouchMove>(true))
            {
                // Clears follow before the page wakes, so each TouchMove starts without a follow
                // object.
                Unset(ref move.follow);
                move.gameObject.AddComponent<Button>().onClick.AddListener(move.OnClick);
            }
            // This is built while the page root is still inactive, so the overlay wakes together
            // with the page. SetParent with false leaves its local position at zero under the
            // page.
            var overlay = new GameObject("btnColor");
            overlay.transform.SetParent(page.transform, false);
            overlay.AddComponent<Image>().sprite = Resources.Load<Sprite>("ui/btnColor");
            page.btnColor.Add(overlay);
        }));
        Engine.RegisterScene("battle", () => Scene<BattleManager>("BattleManager", null));

        // A PanelType member missing from the panels table does not fail here. It throws
        // KeyNotFoundException only when that prefab is loaded.
        foreach (PanelType type in Enum.GetValues(typeof(PanelType)))
            Engine.RegisterPrefab(Const.panelFloder + type, () => Panel(type));
        // These two prefabs have no PanelType member, so each gets only a bare root component and
        // no extra children.
        Engine.RegisterPrefab(Const.panelFloder + "PopPanel", () => Template(typeof(Pop), "PopPanel"));
        Engine.RegisterPrefab(Const.panelFloder + "rewardPanel", () => Template(typeof(RewardHeroPanel), "rewardPanel"));
    }

    /// <summary>
    /// The root component for each panel. About, searchHelp and preBattleHelp get only the
    /// PanelBase base class.
    /// </summary>
    static readonly Dictionary<PanelType, Type> panels = new Dictionary<PanelType, Type>
    {
        { PanelType.About, typeof(PanelBase) },
        { PanelType.WaitingPanel, typeof(WaitingPanel) },
        { PanelType.weekPanel, typeof(WeekPanel) },
        { PanelType.storyPanel, typeof(StoryPanel) },
        { PanelType.buildingPanel, typeof(BuildingPanel) },
        { PanelType.buildingDetail, typeof(BuildingDetailPanel) },
        { PanelType.soilderPanel, typeof(HeroPanel) },
        { PanelType.HeroDetailPanel, typeof(HeroDetailPanel) },
        { PanelType.GetSoilderPanel, typeof(GetSoilderPanel) },
        { PanelType.setSkillPanel, typeof(SetSkillPanel) },
        { PanelType.bagPanel, typeof(BagPanel) },
        { PanelType.bagDetailPanel, typeof(BagDetail) },
        { PanelType.friendPanel, typeof(FriendPanel) },
        { PanelType.friendDetail, typeof(FriendDetailPanel) },
        { PanelType.chatPanel, typeof(ChatPanel) },
        { PanelType.enemyHero, typeof(FriendHeroPanel) },
        { PanelType.searchPanel, typeof(SearchPanel) },
        { PanelType.searchHelp, typeof(PanelBase) },
        { PanelType.systemPanel, typeof(SystemPanel) },
        { PanelType.codePanel, typeof(CodePanel) },
        { PanelType.MatchPanel, typeof(MatchingPanel) },
        { PanelType.bossPanel, typeof(BossPanel) },
        { PanelType.bossDetail, typeof(BossDetailPanel) },
        { PanelType.preBattlePanel, typeof(PreBattlePane) },
        { PanelType.preBattleHelp, typeof(PanelBase) },
        { PanelType.endBattlePanel, typeof(EndBattlePanel) },
    };

    static GameObject Panel(PanelType type)
    {
        var go = Template(panels[type], type.ToString());
        // Extra children are chosen by the root component's runtime type. Panels with no case are
        // returned exactly as Template built them.
        switch (go.GetComponent<PanelBase>())
        {
            case SystemPanel _:
                // The activation button of the system panel.
                var active = Child(go, "activeBtn");
                active.AddComponent<Button>();
                active.AddComponent<Active_speed>();
                break;
            case BagDetail detail:
                // The buttons that take a skill off its hero stand inside btns.
                detail.up.transform.SetParent(detail.btns.transform, false);
                detail.down.transform.SetParent(detail.btns.transform, false);
                break;
            case PreBattlePane pane:
                // Enemy cells start at left 600 and own cells at 0, so the two grids lie side by
                // side: own x runs from 100 to 400 and enemy x from 700 to 1000.
                Grid(go, pane.eDots, "eDot", 600);
                Grid(go, pane.meDots, "meDot", 0);
                break;
            case EndBattlePanel end:
                Grid(go, end.edots, "eDot", 600);
                Grid(go, end.medots, "meDot", 0);
                break;
        }
        return go;
    }

    static GameObject Template(Type root, string name)
    {
        var go = new GameObject(name);
        go.AddComponent(root);
        return go;
    }

    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    /// <summary>A 4x4 grid of cells named prefix + x + y, 100 apart.</summary>
    static void Grid(GameObject panel, List<PreBattle_dot> dots, string prefix, float left)
    {
        // Rows are filled one at a time, so dots receives (1,1), (2,1), (3,1), (4,1), then (1,2),
        // and so on up to (4,4). Names stay unique because both digits run 1 to 4, e.g. meDot34
        // for x 3, y 4.
        for (var y = 1; y <= 4; y++)
        {
            for (var x = 1; x <= 4; x++)
            {
                var cell = Child(panel, prefix + x + y);
                // Example: left 600, x 2 and y 3 give the local position (800, 300).
                cell.transform.localPosition = new Vector3(left + x * 100, y * 100);
                cell.AddComponent<RawImage>().texture = Resources.Load<Texture>("ui/grid");
                var dot = cell.AddComponent<PreBattle_dot>();
                // These 1-based values are what PreBattle_Icon compares with DotData.X and Y.
                dot.x = x;
                dot.y = y;
                dots.Add(dot);
            }
        }
    }

    /// <summary>
    /// Builds a scene's root object inactive, lets the scene's wiring run, leaves the references
    /// the scripts treat as optional unset, then wakes it.
    /// </summary>
    static void Scene<T>(string name, Action<T> wire) where T : Component
    {
        // This AudioManager is created outside the inactive root, so it is already awake when the
        // root's scripts wake. Each scene build makes a new one.
        var music = new GameObject("AudioManager").AddComponent<AudioManager>();
        music.bgms = new[] { Resources.Load<AudioClip>(Const.clipFloder + "bgm") };
        var go = new GameObject(name);
        // Deactivating before AddComponent defers T's Awake. Otherwise Awake would run inside
        // AddComponent, before wire and before the Window pruning below.
        go.SetActive(false);
        var root = go.AddComponent<T>();
        wire?.Invoke(root);
        foreach (var window in go.GetComponentsInChildren<Window>(true))
        {
            Unset(ref window.rootGo);
            // Their own Awake hides Window.Awake, so nothing would wire a close button: the scene had none.
            if (window is InfoWindow || window is MainPageMsgWindow || window is GameMsgWindow)
            {
                UnityEngine.Object.Destroy(window.closeBtn.gameObject);
                window.closeBtn = null;
            }
        }
        go.SetActive(true);
    }

    /// <summary>
    /// Destroys the object and, through ref, nulls the caller's own field rather than a local copy.
    /// </summary>
    static void Unset(ref GameObject reference)
    {
        UnityEngine.Object.Destroy(reference);
        reference = null;
    }
}
