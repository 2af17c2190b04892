// Stand-in for the Unity engine's player loop, scene and prefab loading, and the screen and input
// (the renderer's stand-in): what host/ and tests/ use to run the game's scripts. Not Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine
{
    /// <summary>
    /// Unity's AddComponent never creates child objects for unset fields. In this stub, Fill gives
    /// each null serialized GameObject or Component field a new child named after the field, so
    /// scripts find their references already filled.
    /// </summary>
    public static class Engine
    {
        /// <summary>Game time of one frame at timeScale 1.</summary>
        const float FrameTime = 0.02f;
        internal const double Epsilon = 1e-4;
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
            public int frame;
        }

        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<DOTweenAnimation> tweens = new List<DOTweenAnimation>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<GameObject> listed = new List<GameObject>();
        static bool buildingTemplate;
        static int frameCount;

        /// <summary>Every exception logged, so a test fails when the game logged one.</summary>
        public static readonly List<string> Errors = new List<string>();
        public static bool QuitRequested { get; internal set; }
        internal static string PendingScene { get; set; }

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        public static void RegisterPrefab(string path, Func<GameObject> build) => prefabs[path] = build;

        /// <summary>Empties the scene, the registrations, the clock and the logged errors.</summary>
        public static void Reset()
        {
            foreach (var go in scene.ToArray()) DestroyNow(go);
            scene.Clear(); pendingDestroy.Clear(); routines.Clear(); tweens.Clear();
            scenes.Clear(); prefabs.Clear(); listed.Clear(); Errors.Clear();
            Time.now = 0; Time.timeScale = 1; Time.deltaTime = 0;
            Input.mousePosition = Vector3.zero;
            QuitRequested = false; PendingScene = null; frameCount = 0;
        }

        #region objects
        internal static void Created(GameObject go)
        {
            if (buildingTemplate) go.template = true;
            else scene.Add(go);
        }

        internal static Component Add(GameObject go, Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = go;
            go.components.Add(c);
            Fill(c);
            if (!go.template && go.activeInHierarchy) Wake(c);
            return c;
        }

        /// <summary>
        /// Scene and prefab content: each null serialized reference field gets what the prefab would
        /// have held - a child named after the field, holding the component the field asks for.
        /// </summary>
        static void Fill(Component c)
        {
            for (var t = c.GetType(); t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
            {
                foreach (var f in t.GetFields(Members))
                {
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (f.IsNotSerialized || f.GetValue(c) != null) continue;
                    var type = f.FieldType;
                    if (type == typeof(GameObject))
                        f.SetValue(c, Child(c.gameObject, f.Name));
                    else if (typeof(Component).IsAssignableFrom(type))
                        f.SetValue(c, Child(c.gameObject, f.Name).AddComponent(type));
                    else if (type.IsArray)
                        f.SetValue(c, Array.CreateInstance(type.GetElementType(), 0));
                    else if (typeof(IList).IsAssignableFrom(type) || typeof(UnityEventBase).IsAssignableFrom(type))
                        f.SetValue(c, Activator.CreateInstance(type));
                }
            }
        }

        static GameObject Child(GameObject parent, string name)
        {
            var go = new GameObject(name);
            if (parent.template && !go.template)
            {
                go.template = true;
                scene.Remove(go);
            }
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        /// <summary>Awake for every component of a subtree that just became active, children first.</summary>
        internal static void WakeTree(GameObject go)
        {
            if (go.template || !go.activeInHierarchy) return;
            foreach (var child in go.transform.children.ToArray()) WakeTree(child.gameObject);
            foreach (var c in go.components.ToArray()) Wake(c);
        }

        static void Wake(Component c)
        {
            if (c.awoken || c.destroyed) return;
            c.awoken = true;
            // Unity follows Awake with OnEnable on an active object, but this stub sends only
            // Awake.
            Send(c, "Awake");
        }

        /// <summary>Messages are looked up by name on the most derived class that declares them.</summary>
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            for (var t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(Members).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == 0);
            return methods[(type, name)] = found;
        }

        static void Send(Component c, string message)
        {
            if (!(c is MonoBehaviour)) return;
            var m = FindMethod(c.GetType(), message);
            if (m == null) return;
            try { m.Invoke(c, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        /// <summary>
        /// Instantiate: the object and its children are copied; each copied component gets the
        /// original's field values with references into the tree pointing at the copies, new lists,
        /// and events without listeners; then Awake runs on the copy.
        /// </summary>
        internal static Object Copy(Object original, Transform parent, bool worldPositionStays)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            copy.transform.SetParent(parent, false);
            if (parent == null || worldPositionStays) copy.transform.position = source.transform.position;
            foreach (var pair in map.ToArray())
                if (pair.Key is Component from && !(from is Transform))
                    CopyFields(from, (Component)pair.Value, map);
            WakeTree(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { active = source.active };
            go.transform.localPosition = source.transform.localPosition;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (var c in source.components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType());
                copy.gameObject = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in source.transform.children)
                CopyTree(child.gameObject, map).transform.SetParent(go.transform, false);
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // Unity's Instantiate copies only serialized fields. This stub copies every declared
            // field, private and non-serialized ones included, so a clone starts with the
            // original's runtime state.
            for (var t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (var f in t.GetFields(Members))
                {
                    var value = f.GetValue(from);
                    if (value is UnityEventBase) value = Activator.CreateInstance(value.GetType());
                    else if (value is Array array)
                    {
                        var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                        for (var i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                        value = copy;
                    }
                    else if (value is IList list)
                    {
                        var copy = (IList)Activator.CreateInstance(value.GetType());
                        foreach (var item in list) copy.Add(Remap(item, map));
                        value = copy;
                    }
                    else value = Remap(value, map);
                    f.SetValue(to, value);
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
            => value is Object o && map.TryGetValue(o, out var copy) ? copy : value;

        internal static void Destroy(Object obj)
        {
            if (obj != null && !pendingDestroy.Contains(obj)) pendingDestroy.Add(obj);
        }

        /// <summary>
        /// Unlike Unity, no OnDisable or OnDestroy message is sent. Components and objects are only
        /// flagged destroyed and unlinked from their parent and the scene list.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            var go = (GameObject)obj;
            foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
            go.transform.parent?.children.Remove(go.transform);
            foreach (var comp in go.components) comp.destroyed = true;
            go.destroyed = true;
            scene.Remove(go);
        }

        internal static GameObject BuildPrefab(string path)
        {
            if (!prefabs.TryGetValue(path, out var build)) return null;
            buildingTemplate = true;
            try { return build(); }
            finally { buildingTemplate = false; }
        }
        #endregion

        #region frames
        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            if (Advance(r)) routines.Add(r);
            return new Coroutine();
        }

        static bool Advance(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return false;
            }
            r.frame = frameCount;
            // Only WaitForSeconds delays a routine here. Any other yielded value resumes it on the
            // next frame, including a nested IEnumerator or Coroutine that Unity would wait for.
            r.resumeAt = r.body.Current is WaitForSeconds w ? Time.now + w.seconds : 0;
            return true;
        }

        internal static void Play(DOTweenAnimation tween)
        {
            if (!tweens.Contains(tween)) tweens.Add(tween);
        }

        /// <summary>
        /// One frame of FrameTime times Time.timeScale: Start and Update, coroutines, tweens, then
        /// the deferred Destroys and a pending scene load.
        /// </summary>
        public static void Frame()
        {
            frameCount++;
            // Unity measures deltaTime from real frame time, but here every frame is exactly 0.02
            // s times timeScale. For example, Wait(1) runs 50 frames, each adding 0.02 to
            // Time.now.
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.now += Time.deltaTime;
            var live = scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components).ToArray();
            foreach (var c in live)
            {
                if (!c.awoken || c.started || c.destroyed || !c.gameObject.activeInHierarchy) continue;
                c.started = true;
                Send(c, "Start");
            }
            foreach (var c in live)
                if (c.started && !c.destroyed && c.gameObject.activeInHierarchy) Send(c, "Update");
            foreach (var r in routines.ToArray())
            {
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (r.frame < frameCount && Time.now + Epsilon >= r.resumeAt && !Advance(r)) routines.Remove(r);
            }
            foreach (var t in tweens.ToArray())
            {
                if (t.destroyed) tweens.Remove(t);
                else if (Time.now + Epsilon >= t.endsAt)
                {
                    tweens.Remove(t);
                    t.endsAt = -1;
                    t.onComplete.Invoke();
                }
            }
            foreach (var obj in pendingDestroy.ToArray()) DestroyNow(obj);
            pendingDestroy.Clear();
            if (PendingScene != null)
            {
                var name = PendingScene;
                PendingScene = null;
                foreach (var go in scene.Where(go => go.transform.parent == null && !go.kept).ToArray()) DestroyNow(go);
                scenes[name]();
            }
        }

        /// <summary>Runs the frames of the given span of game time at timeScale 1.</summary>
        public static void Wait(float seconds)
        {
            for (var i = 0; i < Math.Round(seconds / FrameTime) && !QuitRequested; i++) Frame();
        }
        #endregion

        #region screen and input
        /// <summary>
        /// What is on screen: every object active in the hierarchy that shows something, numbered,
        /// indented by hierarchy, in creation order. The numbers name objects for the input calls.
        /// </summary>
        public static string Show()
        {
            listed.Clear();
            var text = new StringBuilder();
            foreach (var go in scene.Where(go => go.transform.parent == null).ToArray()) List(go, 0, text);
            return text.ToString();
        }

        static void List(GameObject go, int depth, StringBuilder text)
        {
            if (!go.activeInHierarchy) return;
            var parts = new List<string>();
            foreach (var c in go.components)
            {
                switch (c)
                {
                    case Text t when t.text != "": parts.Add("\"" + t.text.Replace("\n", "\\n") + "\""); break;
                    case Button _: parts.Add("[button]"); break;
                    case Toggle t: parts.Add(t.isOn ? "[toggle on]" : "[toggle off]"); break;
                    case InputField f: parts.Add("[input \"" + f.text + "\"]"); break;
                    case Slider s: parts.Add("[slider " + s.value + "]"); break;
                    case Image i when i.sprite != null: parts.Add("<" + i.sprite.name + ">"); break;
                    case RawImage i when i.texture != null: parts.Add("<" + i.texture.name + ">"); break;
                }
            }
            if (parts.Count > 0)
            {
                listed.Add(go);
                text.Append(' ', depth * 2).Append(listed.Count).Append(". ").Append(go.name).Append(": ")
                    .AppendJoin(" ", parts).AppendLine();
            }
            foreach (var child in go.transform.children.ToArray()) List(child.gameObject, depth + 1, text);
        }

        /// <summary>A number from the last Show, or a name: the newest active object of that name.</summary>
        public static GameObject Find(string target)
        {
            if (int.TryParse(target, out var n) && n >= 1 && n <= listed.Count && !listed[n - 1].destroyed)
                return listed[n - 1];
            return scene.LastOrDefault(go => go.name == target && go.activeInHierarchy)
                   ?? throw new ArgumentException("nothing on screen is called " + target);
        }

        static T Widget<T>(string target) where T : Component
            => Find(target).components.OfType<T>().FirstOrDefault() ?? throw new ArgumentException(target + " has no " + typeof(T).Name);

        public static void Click(string target)
        {
            Widget<Button>(target).onClick.Invoke();
            Frame();
        }

        public static void Type(string target, string text)
        {
            Widget<InputField>(target).text = text;
            Frame();
        }

        public static void Toggle(string target)
        {
            var toggle = Widget<Toggle>(target);
            toggle.isOn = !toggle.isOn;
            Frame();
        }

        public static void Slide(string target, float value)
        {
            Widget<Slider>(target).value = value;
            Frame();
        }

        /// <summary>
        /// Drags one object onto another: the pointer ends at the target's position. As in Unity, a
        /// button that was pressed and dragged along gets its click on release, before OnEndDrag.
        /// </summary>
        public static void Drag(string target, string onto) => Drag(Find(target), Find(onto));

        public static void Drag(GameObject go, GameObject onto)
        {
            Input.mousePosition = onto.transform.position;
            var pointer = new PointerEventData { position = Input.mousePosition };
            var handlers = go.components.ToArray();
            foreach (var c in handlers) UnityEventBase.Call(() => (c as IBeginDragHandler)?.OnBeginDrag(pointer));
            foreach (var c in handlers) UnityEventBase.Call(() => (c as IDragHandler)?.OnDrag(pointer));
            if (handlers.Any(c => c is IDragHandler))
                foreach (var c in handlers.OfType<Button>()) c.onClick.Invoke();
            foreach (var c in handlers) UnityEventBase.Call(() => (c as IEndDragHandler)?.OnEndDrag(pointer));
            Frame();
        }
        #endregion
    }
}
