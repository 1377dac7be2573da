// The host's part of the engine: it starts the game-server stand-in (unless an address is given),
// points the client's HTTP stand-ins at it, creates the scene's root objects, steps frames and runs
// the typed lines that stand for taps and inspector edits. The host program and the tests share it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public sealed class GameBoot : IDisposable
{
    /// The scene's root objects and their components: MainProcess (which reaches UIManager, GameSta,
    /// LoadingLogic and ExamineLogic through its fields), the components that the code finds with
    /// FindObjectOfType or that set a static instance in Awake or OnEnable or build themselves in
    /// Start, and those that nothing else creates and that do the scene's work (AppSta: focus and quit;
    /// GzTimer: the second timer; LookRewardTime: the ad cooldowns; GzSoundBtn: a button that clicks
    /// with a sound). The board (ViewColumnSystem) is reached through UI_ColumnFunction.
    public static readonly Type[][] SceneRoots =
    {
        new[] { typeof(MainProcess) }, new[] { typeof(AppSta) }, new[] { typeof(GzTimer) }, new[] { typeof(imgGuide) },
        new[] { typeof(TestBattleAni) }, new[] { typeof(GzNodeOfUGUIInstantiate), typeof(GzNodeOfUGUI) },
        new[] { typeof(GzSound) }, new[] { typeof(CameraUtil) }, new[] { typeof(SaveFile) }, new[] { typeof(StaPanel) },
        new[] { typeof(AndroidGameManager) }, new[] { typeof(ViewBattleManager) }, new[] { typeof(UI_Rect) }, new[] { typeof(GzIOSCallBack) },
        new[] { typeof(GzSoundBtn) }, new[] { typeof(LookRewardTime) },
    };

    public GameServer.Server Server { get; private set; }
    public string ServerUrl { get; private set; }
    public string DataDir { get; }

    /// dataDir holds the phone's data (PlayerPrefs, saved files) and the server stand-in's data file.
    /// serverUrl: an existing server to use instead of starting the stand-in.
    public GameBoot(string dataDir, string serverUrl = null)
    {
        DataDir = Path.GetFullPath(dataDir);
        ServerUrl = serverUrl;
    }

    public void Start()
    {
        Directory.CreateDirectory(DataDir);
        Application.persistentDataPath = DataDir;
        if (string.IsNullOrEmpty(ServerUrl))
        {
            Server = new GameServer.Server(DataDir);
            Server.Start(0);
            ServerUrl = Server.BaseUrl;
        }
        UnityEngine.Networking.HostMap.PointAllAt(ServerUrl);
        foreach (var r in SceneRoots) EngineLoop.SceneObject(r[r.Length - 1].Name, r);
    }

    /// Set by `focus false`: the app is in the background, where the phone runs no frames until `focus true`.
    public bool InBackground { get; private set; }

    public void Step(float dt) { if (!InBackground) EngineLoop.Step(dt); }

    /// The game has not settled: a request is on its way, the version check runs, or the loading runs.
    public static bool Busy
    {
        get
        {
            var examine = UnityEngine.Object.FindObjectOfType<ExamineLogic>();
            var sta = UnityEngine.Object.FindObjectOfType<GameSta>();
            return UnityEngine.Networking.HostMap.InFlight > 0 || (examine != null && examine.enabled)
                || (sta != null && sta.loadSta > LoadSta.LS_NULL && sta.loadSta < LoadSta.LS_HIDE_LOADING);
        }
    }

    public void Dispose() { Server?.Stop(); Server = null; }

    // ------------------------------------------------------------------ typed input

    static readonly Dictionary<string, Type> types = typeof(MainProcess).Assembly.GetTypes()
        .Where(t => !t.IsNested && !t.IsGenericTypeDefinition).GroupBy(t => t.Name).ToDictionary(g => g.Key, g => g.First());

    /// The live components of a type in the order they were made (index as in `Type#index`).
    public static List<MonoBehaviour> Live(Type t) =>
        EngineLoop.Behaviours.Where(b => t.IsInstanceOfType(b)).OrderBy(b => b.order).ToList();

    /// Runs one typed line: `Type.method args`, `Type#index.method args`, `Type.field value`,
    /// `Type.field.member value`, `screen`, `drag A B`, `focus false|true` (the app goes to the background
    /// or comes back). Returns what to print.
    public string Execute(string line)
    {
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith("#")) return null;
        var words = Split(line);
        if (words[0] == "screen") return Screen();
        if (words[0] == "drag" && words.Length == 3) return Drag(words[1], words[2]);
        if (words[0] == "focus" && words.Length == 2)
        {
            InBackground = !(bool)Convert(words[1], typeof(bool));
            EngineLoop.FocusChanged(!InBackground);
            return "focus " + words[1];
        }
        var target = words[0];
        var path = target.Split('.');
        if (path.Length < 2) return "unknown command: " + line;
        var typePart = path[0];
        var member = path[path.Length - 1];
        int index = -1;
        int hash = typePart.IndexOf('#');
        if (hash >= 0) { index = int.Parse(typePart.Substring(hash + 1)); typePart = typePart.Substring(0, hash); }
        if (!types.TryGetValue(typePart, out var type)) return "unknown type: " + typePart;
        var args = words.Skip(1).ToArray();

        object obj = null;
        var live = Live(type);
        if (index >= 0)
        {
            if (index >= live.Count) return "no " + typePart + "#" + index + " (" + live.Count + " live)";
            obj = live[index];
        }
        else obj = live.FirstOrDefault(b => b.isActiveAndEnabled) ?? live.FirstOrDefault();
        if (obj == null && (path.Length > 2 || type.GetMember(member, BindingFlags.Public | BindingFlags.Instance).Length > 0)) obj = Create(type);
        // `Type.field.member`: a member of an object that the component holds (as the inspector shows it), or of
        // one of its properties (`Type.transform.localScale`)
        for (int i = 1; i < path.Length - 1 && obj != null; i++)
        {
            var holder = obj.GetType().GetField(path[i], BindingFlags.Public | BindingFlags.Instance);
            var held = holder == null ? obj.GetType().GetProperty(path[i], BindingFlags.Public | BindingFlags.Instance) : null;
            if (holder == null && held == null) return "unknown member: " + typePart + "." + path[i];
            obj = holder != null ? holder.GetValue(obj) : held.GetValue(obj);
            type = obj?.GetType() ?? holder?.FieldType ?? held.PropertyType;
        }

        const BindingFlags all = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;
        var method = type.GetMethods(all).Where(m => m.Name == member)
            .FirstOrDefault(m => m.GetParameters().Length >= args.Length && m.GetParameters().Skip(args.Length).All(p => p.IsOptional));
        if (method != null)
        {
            if (!method.IsStatic && obj == null) return "no live " + typePart;
            var ps = method.GetParameters();
            var values = ps.Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray();
            var r = method.Invoke(method.IsStatic ? null : obj, values);
            return method.ReturnType == typeof(void) ? "ok " + target : target + " = " + Show(r);
        }
        var field = type.GetField(member, all);
        var prop = field == null ? type.GetProperty(member, all) : null;
        if (field == null && prop == null) return "unknown member: " + target;
        var owner = (field?.IsStatic ?? prop.GetMethod.IsStatic) ? null : obj;
        if (owner == null && !(field?.IsStatic ?? prop.GetMethod.IsStatic)) return "no live " + typePart;
        if (args.Length == 0) return target + " = " + Show(field != null ? field.GetValue(owner) : prop.GetValue(owner));
        var ft = field?.FieldType ?? prop.PropertyType;
        if (field != null) field.SetValue(owner, Convert(args[0], ft)); else prop.SetValue(owner, Convert(args[0], ft));
        return target + " = " + args[0];
    }

    /// The drag that the EventSystem delivers: the pointer goes down on A's drag handlers, moves to B's
    /// position and goes up there (screen positions are the objects' world positions).
    string Drag(string a, string b)
    {
        var from = ((Component)Convert(a, typeof(Component))).gameObject;
        var to = ((Component)Convert(b, typeof(Component))).transform.position;
        var down = new UnityEngine.EventSystems.PointerEventData { position = from.transform.position };
        var move = new UnityEngine.EventSystems.PointerEventData { position = to };
        foreach (var h in from.GetComponents<UnityEngine.EventSystems.IPointerDownHandler>()) h.OnPointerDown(down);
        foreach (var h in from.GetComponents<UnityEngine.EventSystems.IDragHandler>()) h.OnDrag(move);
        foreach (var h in from.GetComponents<UnityEngine.EventSystems.IPointerUpHandler>()) h.OnPointerUp(move);
        return "ok drag " + a + " " + b;
    }

    /// Components that nothing in the code makes: the developers' test components (inspector switches),
    /// which the scene holds on objects of their own, and those that only the scene or prefabs hold (AutoLookAD,
    /// AD_Button, the tablet scale SYRODOR_IPAD_Scale, AutoScale).
    public static readonly Type[] OwnObjects =
    {
        typeof(TestProtocol), typeof(TestRankProtocol), typeof(TestAD), typeof(TestAnimal), typeof(TestShopVar), typeof(TestJson),
        typeof(TestTime), typeof(TestMatchTime), typeof(TestDestroy), typeof(TestGzSound), typeof(Test_GzEvent), typeof(TesgGzLogic),
        typeof(StringMathTools), typeof(AutoLookAD), typeof(AD_Button), typeof(SYRODOR_IPAD_Scale), typeof(AutoScale),
    };

    /// The instance a line reaches when no component is live: the one instance of a singleton or of a game
    /// class that is no component, through its static Instance, Instance() or GetInstance() (the first
    /// access creates it, as the game's own code does); else one of OwnObjects on its own new object, as the
    /// scene or a copy of its prefab holds it (its string and list fields empty, not null), logging what it holds.
    static object Create(Type type)
    {
        const BindingFlags st = BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy;
        var p = type.GetProperty("Instance", st);
        if (p != null && p.PropertyType == type) return p.GetValue(null);
        var m = type.GetMethods(st).FirstOrDefault(x => (x.Name == "Instance" || x.Name == "GetInstance") && x.GetParameters().Length == 0 && x.ReturnType == type);
        if (m != null) return m.Invoke(null, null);
        if (!OwnObjects.Contains(type)) return null;
        var c = EngineLoop.SceneObject(type.Name, type).GetComponent(type);
        foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(c) == null))
            if (f.FieldType == typeof(string) || f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                f.SetValue(c, f.FieldType == typeof(string) ? "" : Activator.CreateInstance(f.FieldType));
        var children = c.transform.Cast<Transform>().Select(k => k.name + (k.gameObject.activeSelf ? "" : " (hidden)"));
        Debug.Log("[host] made " + type.Name + "; children: " + string.Join(", ", children));
        return c;
    }

    static string[] Split(string line)
    {
        var list = new List<string>();
        var cur = new StringBuilder();
        bool quoted = false, any = false;
        foreach (var ch in line)
        {
            if (ch == '"') { quoted = !quoted; any = true; }
            else if (char.IsWhiteSpace(ch) && !quoted) { if (any) list.Add(cur.ToString()); cur.Clear(); any = false; }
            else { cur.Append(ch); any = true; }
        }
        if (any) list.Add(cur.ToString());
        return list.ToArray();
    }

    static object Convert(string s, Type t)
    {
        if (t == typeof(string)) return s;
        if (t.IsEnum) return int.TryParse(s, out int n) ? Enum.ToObject(t, n) : Enum.Parse(t, s);
        if (t == typeof(bool)) return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
        // an image of that size (`1080x1920`), blank as the stand-in's image assets are
        if (typeof(Texture).IsAssignableFrom(t) && s.Contains('x')) return new Texture2D(int.Parse(s.Split('x')[0]), int.Parse(s.Split('x')[1]));
        // a list of names: `a,b,c`
        if (t == typeof(List<string>)) return s.Split(',', StringSplitOptions.RemoveEmptyEntries).ToList();
        if (typeof(UnityEngine.Object).IsAssignableFrom(t) || t.IsInterface)
        {
            if (s == "null") return null;
            int hash = s.IndexOf('#');
            var live = Live(types[hash < 0 ? s : s.Substring(0, hash)]);
            var c = hash < 0 ? live.FirstOrDefault() : live[int.Parse(s.Substring(hash + 1))];
            return t == typeof(GameObject) ? c.gameObject : c;
        }
        return System.Convert.ChangeType(s, t, System.Globalization.CultureInfo.InvariantCulture);
    }

    static string Show(object o) => o == null ? "null" : o is Text text ? text.name + " (Text): " + text.text : o is UnityEngine.Object u ? u.name + " (" + o.GetType().Name + ")" : o.ToString();

    /// The open UIs (the UI stack first, then the other shown UIs), the texts that they show, and the tips on screen.
    public string Screen()
    {
        var sb = new StringBuilder();
        var shown = EngineLoop.Behaviours.OfType<ABS_UI>().Where(u => u.gameObject.activeInHierarchy && !MainNodeHidden(u.transform)).OrderBy(u => u.order).ToList();
        var stack = UIManager.Instance != null ? UIManager.Instance.uiList.Where(u => u != null).ToList() : new List<ABS_UI>();
        sb.AppendLine("UI stack: " + string.Join(" > ", stack.Select(u => u.GetType().Name)));
        foreach (var ui in shown)
        {
            sb.AppendLine("[" + ui.GetType().Name + "]");
            foreach (var text in ui.GetComponentsInChildren<Text>())
                if (!string.IsNullOrEmpty(text.text)) sb.AppendLine("  " + PathOf(text.transform, ui.transform) + ": " + text.text.Replace("\n", " / "));
        }
        foreach (var tip in EngineLoop.Behaviours.OfType<UI_TipsItem>().Where(t => t.gameObject.activeInHierarchy && !string.IsNullOrEmpty(t.txt?.text)))
            sb.AppendLine("[tip] " + tip.txt.text);
        var dots = EngineLoop.Behaviours.OfType<ViewRedDotItem>().Where(d => d.gameObject.activeInHierarchy).Select(d => d.redDotKey).OrderBy(k => k);
        if (dots.Any()) sb.AppendLine("red dots shown: " + string.Join(" ", dots));
        return sb.ToString().TrimEnd();
    }

    /// A UI that hides its main node (UI_Loading, UI_ColumnFunction...) keeps its own object active.
    static bool MainNodeHidden(Transform t) =>
        t != null && (t.GetComponents<ABS_UI>().Any(u => u.GetType().GetField("mainNode")?.GetValue(u) is GameObject m && !m.activeSelf) || MainNodeHidden(t.parent));

    static string PathOf(Transform t, Transform top)
    {
        var parts = new List<string>();
        for (var k = t; k != null && k != top; k = k.parent) parts.Insert(0, k.name);
        return string.Join("/", parts);
    }
}
