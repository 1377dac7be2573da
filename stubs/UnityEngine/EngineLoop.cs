// Stand-in for the Unity player loop and scene (not a Unity API): the host and the tests step frames
// through it. It runs the MonoBehaviour messages (Awake/OnEnable on add, Start before the first Update,
// Update while enabled and active, OnDisable, OnDestroy), coroutines, Invoke/InvokeRepeating, the
// per-frame updaters of other stand-ins (tweens), work posted from other threads (HTTP replies), and
// plays the scene's part: serialized fields that nothing set get placeholders when a component is
// added (an event field an empty event), and array fields get the length that src/Resources/scene.txt gives
// (an enum field on an object of a given name: the value that it gives, `Type.field@object VALUE`; a
// single field: the path of its placeholder under its owner, `Type.field parent/name`).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;

namespace UnityEngine
{
    public static class EngineLoop
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Inv> invokes = new List<Inv>();
        static readonly List<Action> updaters = new List<Action>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly Queue<Action> posted = new Queue<Action>();
        static int order;
        public static int MainThreadId { get; private set; } = Environment.CurrentManagedThreadId;

        /// Runs one frame of dt seconds.
        public static void Step(float dt)
        {
            MainThreadId = Environment.CurrentManagedThreadId;
            Time.Advance(dt);
            while (true)
            {
                Action a;
                lock (posted) { if (posted.Count == 0) break; a = posted.Dequeue(); }
                Guard(a);
            }
            var snapshot = behaviours.ToArray();
            foreach (var mb in snapshot)
                if (!mb.destroyed && mb.awoken && !mb.started && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    var r = Send(mb, "Start");
                    if (r is IEnumerator ie) mb.StartCoroutine(ie);
                }
            foreach (var mb in snapshot)
                if (!mb.destroyed && mb.started && mb.isActiveAndEnabled) Send(mb, "Update");
            foreach (var r in routines.ToArray()) r.Tick();
            foreach (var inv in invokes.ToArray())
            {
                if (inv.owner.destroyed) { invokes.Remove(inv); continue; }
                if (Time.time < inv.at) continue;
                if (inv.repeat > 0) inv.at += inv.repeat; else invokes.Remove(inv);
                var m = FindMethod(inv.owner.GetType(), inv.name, 0);
                if (m != null) Guard(() => m.Invoke(inv.owner, null));
            }
            foreach (var u in updaters.ToArray()) Guard(u);
            foreach (var o in toDestroy.ToArray()) DestroyNow(o);
            toDestroy.Clear();
        }

        /// Queues work for the main thread's next frame (safe from any thread).
        public static void Post(Action a) { lock (posted) posted.Enqueue(a); }
        public static void AddUpdater(Action a) => updaters.Add(a);

        /// The app lost or got the focus (the phone's pause and resume).
        public static void FocusChanged(bool focus)
        {
            foreach (var mb in behaviours.ToArray()) if (!mb.destroyed && mb.awoken) Send(mb, "OnApplicationFocus", focus);
        }

        /// The host quits: Application.wantsToQuit is asked, then OnApplicationQuit is sent. False if refused.
        public static bool Quit()
        {
            if (!Application.AskQuit()) return false;
            foreach (var mb in behaviours.ToArray()) if (!mb.destroyed && mb.awoken) Send(mb, "OnApplicationQuit");
            return true;
        }

        /// A root object of the scene, with its components (the host creates the scene's roots with it).
        public static GameObject SceneObject(string name, params Type[] components)
        {
            var go = new GameObject(name) { placeholder = true };
            foreach (var t in components) go.AddComponent(t);
            return go;
        }

        /// Other stand-ins clear what they keep for the scene here.
        public static event Action OnReset;

        /// Counts the resets: work from an earlier game (a late HTTP reply) is not run in a later one.
        public static int Generation { get; private set; }

        /// Forgets the whole scene and the clock, so that a test can start a fresh game in the same process.
        public static void Reset()
        {
            Generation++;
            objects.Clear(); behaviours.Clear(); routines.Clear(); invokes.Clear(); toDestroy.Clear();
            lock (posted) posted.Clear();
            Time.Reset();
            Application.Reset();
            Screen.Reset();
            Resources.Reset();
            OnReset?.Invoke();
        }

        public static IEnumerable<MonoBehaviour> Behaviours => behaviours.Where(b => !b.destroyed);

        internal static void Register(GameObject go) { go.sceneOrder = ++order; objects.Add(go); }

        internal static GameObject NewPlaceholder(string name, Transform parent)
        {
            var go = new GameObject(name) { placeholder = true };
            if (parent != null) go.transform.SetParent(parent, false);
            return go;
        }

        // ---------------------------------------------------------------- components and messages

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (go.destroyed) return null;
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (go.components.All(c => !req.m_Type0.IsInstanceOfType(c))) AddComponent(go, req.m_Type0);
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = go;
            go.components.Add(c);
            var mb = c as MonoBehaviour;
            if (mb != null) { mb.order = ++order; behaviours.Add(mb); }
            if (type.Namespace == null) SceneFill.Fill(c);
            if (mb != null && go.activeInHierarchy && !go.isAsset) { mb.awoken = true; Send(mb, "Awake"); if (mb.enabled && !mb.destroyed) Send(mb, "OnEnable"); }
            return c;
        }

        internal static void ActivationChanged(GameObject go, bool active)
        {
            if (go.isAsset) return;
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (mb.destroyed) continue;
                if (active)
                {
                    if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
                    if (mb.enabled) Send(mb, "OnEnable");
                }
                else
                {
                    foreach (var r in mb.routines.ToArray()) r.Stop();
                    if (mb.enabled && mb.awoken) Send(mb, "OnDisable");
                }
            }
            foreach (var ch in go.transform.children.ToArray()) if (ch.gameObject.activeSelf) ActivationChanged(ch.gameObject, active);
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        /// The method of that name on the most-derived type, non-public included, as the engine finds it.
        internal static MethodInfo FindMethod(Type t, string name, int args)
        {
            if (methods.TryGetValue((t, name, args), out var m)) return m;
            for (var k = t; k != null && m == null; k = k.BaseType)
                m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
            return methods[(t, name, args)] = m;
        }

        internal static object Send(MonoBehaviour mb, string message, params object[] args)
        {
            var m = FindMethod(mb.GetType(), message, args.Length);
            if (m == null) return null;
            object r = null;
            Guard(() => r = m.Invoke(mb, args));
            return r;
        }

        /// Runs game code as the engine does: an exception is logged and the frame goes on.
        internal static void Guard(Action a)
        {
            try { a(); }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Debug.LogException(e);
            }
        }

        // ---------------------------------------------------------------- find and destroy

        internal static IEnumerable<Object> FindAll(Type type)
        {
            var live = objects.Where(o => !o.destroyed && !o.isAsset).ToList();
            var ordered = live.Where(o => o.activeInHierarchy).Concat(live.Where(o => !o.activeInHierarchy));
            if (type == typeof(GameObject)) return ordered;
            return ordered.SelectMany(o => o.components.Where(c => !c.destroyed && type.IsInstanceOfType(c)));
        }

        internal static GameObject FindGameObject(string name)
        {
            var live = objects.Where(o => !o.destroyed && !o.isAsset && o.activeInHierarchy);
            if (!name.Contains("/")) return live.FirstOrDefault(o => o.name == name);
            var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
            foreach (var r in live.Where(o => o.name == parts[0]))
            {
                var t = r.transform.Find(parts[1]);
                if (t != null) return t.gameObject;
            }
            return null;
        }

        internal static void DestroyLater(Object o) { if (!toDestroy.Contains(o)) toDestroy.Add(o); }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                if (go.activeInHierarchy) ActivationChanged(go, false);
                foreach (var ch in go.transform.children.ToArray()) DestroyNow(ch.gameObject);
                foreach (var c in go.components.ToArray()) Kill(c);
                go.transform.parent?.children.Remove(go.transform);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (o is Component c)
            {
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                if (c is MonoBehaviour mb && mb.enabled && mb.awoken && c.gameObject.activeInHierarchy) Send(mb, "OnDisable");
                Kill(c);
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        static void Kill(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                foreach (var r in mb.routines.ToArray()) r.Stop();
                invokes.RemoveAll(i => i.owner == mb);
                if (mb.awoken) Send(mb, "OnDestroy");
                behaviours.Remove(mb);
            }
            c.destroyed = true;
        }

        // ---------------------------------------------------------------- Instantiate

        internal static Object Clone(Object original, Transform parent)
        {
            if (original is GameObject g) return CloneObject(g, parent);
            if (original is Component c)
            {
                var copy = CloneObject(c.gameObject, parent);
                int i = c.gameObject.components.IndexOf(c);
                return copy.components[i];
            }
            return original.CloneAsset();
        }

        static GameObject CloneObject(GameObject original, Transform parent)
        {
            var map = new Dictionary<object, object>();
            GameObject Make(GameObject src, Transform p, bool root)
            {
                var go = new GameObject(root ? src.name + "(Clone)" : src.name) { placeholder = src.placeholder, activeSelfFlag = src.activeSelfFlag, tag = src.tag };
                map[src] = go;
                go.transform.CopyFrom(src.transform);
                go.transform.SetParent(p, false);
                map[src.transform] = go.transform;
                foreach (var c in src.components.Skip(1))
                {
                    if (c.destroyed) continue;
                    var n = (Component)Activator.CreateInstance(c.GetType(), true);
                    n.gameObject = go;
                    go.components.Add(n);
                    if (n is MonoBehaviour mb) { mb.order = ++order; behaviours.Add(mb); mb.enabledFlag = ((MonoBehaviour)c).enabledFlag; }
                    else if (n is Behaviour b) b.enabledFlag = ((Behaviour)c).enabledFlag;
                    map[c] = n;
                }
                foreach (var ch in src.transform.children.ToArray()) Make(ch.gameObject, go.transform, false);
                return go;
            }
            // built inactive under no parent, then attached, so that the messages come once it is whole
            var copy = Make(original, null, true);
            foreach (var pair in map.ToArray())
                if (pair.Key is Component sc && !(sc is Transform))
                {
                    var dc = (Component)pair.Value;
                    if (sc.GetType().Namespace == null) CopyFields(sc, dc, typeof(MonoBehaviour), map);
                    else { CopyFields(sc, dc, sc is MonoBehaviour ? typeof(MonoBehaviour) : sc is Behaviour ? typeof(Behaviour) : typeof(Component), null); dc.AfterClone(); }
                }
            bool keep = copy.activeSelfFlag;
            copy.activeSelfFlag = false;
            copy.isAsset = false;
            if (parent != null) copy.transform.SetParent(parent, false);
            copy.activeSelfFlag = keep;
            if (copy.activeInHierarchy) ActivationChanged(copy, true);
            return copy;
        }

        /// Copies the fields declared below `stop`. With a map (game components) only serialized fields
        /// are copied, and references into the copied hierarchy point at the copies, as Unity does.
        static void CopyFields(object src, object dst, Type stop, Dictionary<object, object> map)
        {
            for (var t = src.GetType(); t != null && t != stop && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (map != null && !SceneFill.IsSerialized(f)) continue;
                    f.SetValue(dst, map == null ? f.GetValue(src) : Remap(f.GetValue(src), map));
                }
        }

        static object Remap(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (map.TryGetValue(v, out var m)) return m;
            if (v is Array a && a.GetType().GetElementType() is Type et && typeof(Object).IsAssignableFrom(et))
            {
                var n = Array.CreateInstance(et, a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
                return n;
            }
            if (v is IList l && v.GetType().IsGenericType && typeof(Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0]))
            {
                var n = (IList)Activator.CreateInstance(v.GetType());
                foreach (var x in l) n.Add(Remap(x, map));
                return n;
            }
            return v;
        }

        // ---------------------------------------------------------------- coroutines

        public sealed class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator root;
            readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            object wait;
            float until;
            int frame;
            internal bool done;

            internal Routine(MonoBehaviour owner, IEnumerator root) { this.owner = owner; this.root = root; stack.Push(root); }

            internal void Stop()
            {
                done = true;
                routines.Remove(this);
                owner.routines.Remove(this);
            }

            internal void Tick()
            {
                if (done || frame == Time.frameCount) return;
                if (owner.destroyed) { Stop(); return; }
                switch (wait)
                {
                    case WaitForSeconds _ when Time.time < until: return;
                    case AsyncOperation op when !op.isDone: return;
                    case Coroutine co when co.routine != null && !co.routine.done: return;
                }
                Advance();
            }

            internal void Advance()
            {
                frame = Time.frameCount;
                while (!done)
                {
                    var top = stack.Peek();
                    bool moved = false;
                    try { moved = top.MoveNext(); }
                    catch (Exception e) { Debug.LogException(e); Stop(); return; }
                    if (!moved)
                    {
                        stack.Pop();
                        if (stack.Count == 0) { Stop(); return; }
                        continue;
                    }
                    var y = top.Current;
                    if (y is IEnumerator nested) { stack.Push(nested); continue; }
                    if (y is WaitForSeconds w) until = Time.time + w.m_Seconds;
                    wait = y;
                    return;
                }
            }
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var r = new Routine(owner, routine);
            routines.Add(r);
            owner.routines.Add(r);
            var handle = new Coroutine { routine = r };
            r.Advance();
            return handle;
        }

        // ---------------------------------------------------------------- Invoke

        sealed class Inv { public MonoBehaviour owner; public string name; public float at, repeat; }

        internal static void AddInvoke(MonoBehaviour mb, string name, float time, float repeat) =>
            invokes.Add(new Inv { owner = mb, name = name, at = Time.time + time, repeat = repeat });
        internal static void CancelInvoke(MonoBehaviour mb, string name) => invokes.RemoveAll(i => i.owner == mb && (name == null || i.name == name));
        internal static bool IsInvoking(MonoBehaviour mb, string name) => invokes.Any(i => i.owner == mb && i.name == name);
    }

    /// The scene's part: a serialized field of an engine or component type that nothing set, and that the
    /// game's code does not assign itself, gets a blank placeholder when its component is added. A field whose type is a singleton or a one-per-scene
    /// component gets that one instance; one whose component is on the object or a parent gets that one;
    /// any other gets a child placeholder holding it. Array and list fields get the length that the scene
    /// file (Resources/scene.txt, one `Type.field count` or `Type.field name name...` a line) gives them;
    /// `Type.field.localPosition x y` places a field's object where the scene's layout has it. The scene
    /// file also wires a field to what a field of the scene's one Other holds (`Type.field =
    /// Other.field`), gives the RawImages of a field a picture of a size (`Type.field.texture WxH`), sets
    /// an enum field on the object of that name (`Type.field@object VALUE`), gives a number field the prefab's
    /// value (`Type.field = VALUE`) and puts a field's object at a path under its owner (`Type.field parent/name`).
    static class SceneFill
    {
        const int MaxDepth = 12;
        static Dictionary<string, string[]> content;

        internal static bool IsSerialized(FieldInfo f) =>
            !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && (f.Attributes & FieldAttributes.NotSerialized) == 0 &&
            (f.IsPublic || f.IsDefined(typeof(SerializeField), true));

        /// The names of an array or list field's elements as the scene gives them: `Type.field 3` gives
        /// "0", "1", "2"; `Type.field stand run` gives elements named so (e.g. an Animator's clips).
        internal static string[] ContentOf(Type t, string field)
        {
            if (content == null)
            {
                content = new Dictionary<string, string[]>();
                var path = Path.Combine(AppContext.BaseDirectory, "Resources", "scene.txt");
                if (File.Exists(path))
                    foreach (var line in File.ReadAllLines(path))
                    {
                        var p = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                        if (p.Length < 2 || line.StartsWith("#")) continue;
                        content[p[0]] = p.Length == 2 && int.TryParse(p[1], out int n)
                            ? Enumerable.Range(0, n).Select(i => i.ToString()).ToArray() : p.Skip(1).ToArray();
                    }
            }
            for (var k = t; k != null; k = k.BaseType)
                if (content.TryGetValue(k.Name + "." + field, out var names)) return names;
            return new string[0];
        }

        [ThreadStatic] static int depth;

        internal static void Fill(Component c)
        {
            if (depth > MaxDepth) return;
            depth++;
            try { FillFields(c); } finally { depth--; }
        }

        static void FillFields(Component c)
        {
            for (var t = c.GetType(); t != null && t.Namespace == null; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!IsSerialized(f)) continue;
                    var ft = f.FieldType;
                    var cur = f.GetValue(c);
                    if (ft.IsEnum && ContentOf(t, f.Name + "@" + c.gameObject.name) is { Length: 1 } value)
                        f.SetValue(c, Enum.Parse(ft, value[0]));
                    else if (ft.IsPrimitive && ContentOf(t, f.Name) is { Length: 2 } set && set[0] == "=")
                        f.SetValue(c, Convert.ChangeType(set[1], ft, System.Globalization.CultureInfo.InvariantCulture));
                    else if (ft.IsArray && IsSceneType(ft.GetElementType()))
                    {
                        var arr = cur as Array;
                        var names = ContentOf(t, f.Name);
                        if (arr == null || arr.Length == 0) arr = Array.CreateInstance(ft.GetElementType(), names.Length);
                        for (int i = 0; i < arr.Length; i++)
                            if (arr.GetValue(i) == null) arr.SetValue(Picture(t, f.Name, Make(ft.GetElementType(), i < names.Length ? names[i] : i.ToString(), c, false)), i);
                        f.SetValue(c, arr);
                    }
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && IsSceneType(ft.GetGenericArguments()[0]))
                    {
                        var list = cur as IList ?? (IList)Activator.CreateInstance(ft);
                        if (list.Count == 0)
                            foreach (var name in ContentOf(t, f.Name)) list.Add(Picture(t, f.Name, Make(ft.GetGenericArguments()[0], name, c, false)));
                        f.SetValue(c, list);
                    }
                    else if (IsSceneType(ft) && (cur == null || (cur is Object o && o == null)) && !SetByCode(f))
                    {
                        f.SetValue(c, SameAs(t, f) ?? Picture(t, f.Name, ContentOf(t, f.Name) is { Length: 1 } path && path[0].Contains('/')
                            ? AtPath(ft, path[0], c) : Make(ft, f.Name, c, true)));
                        var at = ContentOf(t, f.Name + ".localPosition").Select(v => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                        if (at.Length == 2 && f.GetValue(c) is Object placed)
                            ((placed as GameObject)?.transform ?? ((Component)placed).transform).localPosition = new Vector3(at[0], at[1], 0);
                    }
                    else if (cur == null && typeof(UnityEngine.Events.UnityEvent).IsAssignableFrom(ft))
                        f.SetValue(c, Activator.CreateInstance(ft));
                }
        }

        static HashSet<FieldInfo> stored;
        /// A field that the game's code itself assigns (outside constructors) is runtime state, which a
        /// scene leaves empty: found by reading the stores (stfld) in the game's method bodies.
        static bool SetByCode(FieldInfo f)
        {
            if (stored == null)
            {
                stored = new HashSet<FieldInfo>();
                var sizes = new Dictionary<short, OperandType>();
                foreach (var fi in typeof(OpCodes).GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    var op = (OpCode)fi.GetValue(null);
                    sizes[op.Value] = op.OperandType;
                }
                const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                foreach (var t in f.Module.GetTypes())
                {
                    if (t.Namespace != null) continue;
                    foreach (var m in t.GetMethods(all))
                    {
                        var il = m.GetMethodBody()?.GetILAsByteArray();
                        for (int i = 0; il != null && i < il.Length;)
                        {
                            short code = il[i] == 0xFE ? (short)(0xFE00 | il[i + 1]) : il[i];
                            i += il[i] == 0xFE ? 2 : 1;
                            if (!sizes.TryGetValue(unchecked((short)code), out var ot)) break;
                            if (code == 0x7D)
                                try { stored.Add(f.Module.ResolveField(BitConverter.ToInt32(il, i), t.IsGenericType ? t.GetGenericArguments() : null, null)); }
                                catch (ArgumentException) { }
                            i += ot switch
                            {
                                OperandType.InlineNone => 0,
                                OperandType.ShortInlineBrTarget or OperandType.ShortInlineI or OperandType.ShortInlineVar => 1,
                                OperandType.InlineVar => 2,
                                OperandType.InlineI8 or OperandType.InlineR => 8,
                                OperandType.InlineSwitch => 4 + 4 * BitConverter.ToInt32(il, i),
                                _ => 4,
                            };
                        }
                    }
                }
            }
            return stored.Contains(f);
        }

        /// `Type.field = Other.field`: the object that field of the scene's one Other holds.
        static object SameAs(Type t, FieldInfo f)
        {
            var p = ContentOf(t, f.Name);
            if (p.Length != 2 || p[0] != "=") return null;
            int dot = p[1].LastIndexOf('.');
            var other = f.Module.GetTypes().First(k => k.Namespace == null && k.Name == p[1].Substring(0, dot));
            var owner = Object.FindObjectOfType(other) ?? EngineLoop.NewPlaceholder(other.Name, null).AddComponent(other);
            var v = other.GetField(p[1].Substring(dot + 1)).GetValue(owner);
            return f.FieldType.IsInstanceOfType(v) ? v : null;
        }

        /// `Type.field.texture WxH`: a RawImage of that field shows a picture of that size (the scene's image, blank white).
        static object Picture(Type t, string field, object made)
        {
            var p = ContentOf(t, field + ".texture");
            if (p.Length != 1 || !(made is UI.RawImage image) || image.texture != null) return made;
            var size = p[0].Split('x');
            var tex = new Texture2D(int.Parse(size[0]), int.Parse(size[1]));
            tex.Fill(new Color32(255, 255, 255, 255));
            image.texture = tex;
            return made;
        }

        /// A placeholder at a path under its owner, as the scene gives it (`Type.field parent/name`).
        static object AtPath(Type ft, string path, Component owner)
        {
            var go = owner.transform.Find(path).gameObject;
            return ft == typeof(GameObject) ? go : typeof(Transform).IsAssignableFrom(ft) ? go.transform : go.GetComponent(ft);
        }

        static bool IsSceneType(Type t) => typeof(Object).IsAssignableFrom(t) && !t.IsAbstract || typeof(Component).IsAssignableFrom(t);

        static object Make(Type ft, string name, Component owner, bool share)
        {
            if (ft == typeof(GameObject)) return EngineLoop.NewPlaceholder(name, owner.transform);
            if (!typeof(Component).IsAssignableFrom(ft))
            {
                try { var asset = ft.IsAbstract ? null : (Object)Activator.CreateInstance(ft, true); if (asset != null) asset.name = name; return asset; }
                catch (MissingMethodException) { return null; }
            }
            if (ft == typeof(Transform) || ft == typeof(RectTransform)) return EngineLoop.NewPlaceholder(name, owner.transform).transform;
            if (ft.IsAbstract) return null;
            if (share && ft.Namespace == null)
            {
                if (IsOnePerScene(ft))
                    return Object.FindObjectOfType(ft) ?? EngineLoop.NewPlaceholder(ft.Name, null).AddComponent(ft);
                for (var p = owner.transform; p != null; p = p.parent)
                    foreach (var pc in p.gameObject.components) if (!pc.destroyed && ft.IsInstanceOfType(pc)) return pc;
            }
            var go = EngineLoop.NewPlaceholder(name, owner.transform);
            return go.AddComponent(ft);
        }

        /// Singleton<T>/SingletonMono<T> subclasses and components that keep a static instance of themselves.
        static bool IsOnePerScene(Type t)
        {
            for (var k = t; k != null; k = k.BaseType)
                if (k.IsGenericType && (k.GetGenericTypeDefinition().Name.StartsWith("Singleton"))) return true;
            return t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Any(f => f.FieldType == t);
        }
    }
}
