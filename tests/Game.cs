// Test fixture: boots the game as the host does (the server stand-in in-process, the scene's roots,
// frames stepped with a fixed delta), in a fresh state each time, and drives it with the host's
// typed lines. Tests run one at a time (the game keeps its state in statics).
using System;
using Stopwatch = System.Diagnostics.Stopwatch;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Game : IDisposable
{
    public const float Dt = 1f / 30f;
    public GameBoot Boot { get; }
    public GameServer.Server Server => Boot.Server;
    public string DataDir => Boot.DataDir;
    /// Everything the game logged since it started.
    public readonly System.Text.StringBuilder Log = new System.Text.StringBuilder();

    /// Starts a fresh game. dataDir: reuse the data of an earlier game (a second start of the phone);
    /// serverUrl: use a server already running; beforeStart: runs after the reset, before the scene loads.
    public Game(string dataDir = null, string serverUrl = null, Action beforeStart = null)
    {
        ResetStatics();
        Debug.sink = (kind, text) => { lock (Log) Log.Append(kind).AppendLine(text); };
        Boot = new GameBoot(dataDir ?? Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N")), serverUrl);
        beforeStart?.Invoke();
        Boot.Start();
        Frames(10);
    }

    /// Runs a fresh game to the main board after a guest login.
    public static Game LoggedIn()
    {
        var g = new Game();
        g.Until(() => UIManager.Instance.uiLogin.isShow() && ExamineDone());
        g.Do("UI_Login.btnLogic_LoginTourist");
        g.UntilLoaded();
        return g;
    }

    public static bool ExamineDone() => !UnityEngine.Object.FindObjectOfType<ExamineLogic>().enabled;

    public void UntilLoaded() => Until(() => Singleton<GameServerData>.Instance.gsLoginData.isLogin());

    /// One frame; a request on its way is waited for first, as the phone would wait for the network.
    public void Frame()
    {
        WaitForNetwork();
        Boot.Step(Dt);
    }

    /// Waits (real time, at most 5 s) until no request is on its way.
    static void WaitForNetwork()
    {
        var sw = Stopwatch.StartNew();
        while (UnityEngine.Networking.HostMap.InFlight > 0 && sw.ElapsedMilliseconds < 5000) System.Threading.Thread.Sleep(1);
    }

    public void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }
    public void Seconds(float s) => Frames((int)Math.Ceiling(s / Dt));

    /// Steps frames until the condition holds (fails the test after `seconds` of game time).
    public void Until(Func<bool> condition, float seconds = 60)
    {
        for (float t = 0; t < seconds; t += Dt)
        {
            if (Safe(condition)) return;
            Frame();
        }
        Assert.Fail("not reached in " + seconds + " s of game time; log tail:\n" + Tail());
    }

    static bool Safe(Func<bool> c) { try { return c(); } catch (NullReferenceException) { return false; } }

    /// A typed line of the host (`Type.method args`, `Type.field value`, `screen`), then a few frames.
    public string Do(string line)
    {
        var r = Boot.Execute(line);
        Frames(3);
        return r;
    }

    public string Tail(int lines = 40)
    {
        lock (Log) return string.Join("\n", Log.ToString().Split('\n').TakeLast(lines));
    }

    /// Stops the game once its requests are answered, so that no late reply lands in the next game.
    public void Dispose()
    {
        WaitForNetwork();
        Boot.Dispose();
    }

    // ---------------------------------------------------------------- what the tests read and do alike

    public static string UserId => Singleton<GameServerData>.Instance.gsLoginData.userId;
    public static string Coin => CurrencySystem.Instance().getCurrencyValueOfProtocol(CurrencyType.Coin);
    public static int Diamonds => CurrencySystem.Instance().getDiamondValue();
    /// The tips on screen, the newest last.
    public static string[] Tips() => Singleton<UI_Tips>.Instance.lst.Where(t => t != null).Select(t => t.txt.text).ToArray();
    public static string LastTip() => Tips().LastOrDefault();

    /// How often the game logged the text.
    public int LogCount(string text) { lock (Log) return Log.ToString().Split(text).Length - 1; }
    public bool Logged(string text) => LogCount(text) > 0;

    /// Every request the game queued has gone out and its reply was handled.
    public static bool Settled()
    {
        var net = Singleton<NetManager>.Instance.netManagertLogic;
        return net.needSend.Count == 0 && net.curSendProtocol == null && net.handleList.Count == 0;
    }
    public void Settle() => Until(Settled);

    /// The server stand-in's kept data (its file in the data dir, written after each request).
    public static JsonNode ServerFile(string dir) => JsonNode.Parse(File.ReadAllText(Path.Combine(dir, "server.json")));
    /// The player's record on the server, once the queued requests are through (settle: false, as it is now).
    public JsonNode User(bool settle = true)
    {
        if (settle) Settle();
        return ServerFile(DataDir)["Users"][UserId];
    }

    /// A request to the server stand-in from another phone, or one it keeps from another day: the reply's data.
    public JsonNode Post(string path, string userId = null, string token = null)
    {
        var rq = new HttpRequestMessage(HttpMethod.Post, Server.BaseUrl + "/hamsterandroid/" + path);
        if (userId != null) rq.Headers.Add("userId", userId);
        if (token != null) rq.Headers.Add("usertoken", token);
        return JsonNode.Parse(http.Send(rq).Content.ReadAsStringAsync().Result)["data"];
    }
    static readonly HttpClient http = new HttpClient();

    /// The newbie guide skipped with its close button.
    public Game SkipGuide()
    {
        for (int i = 0; i < 6 && UIManager.Instance.uiGuide != null; i++) Do("UI_Guide.btn_close_all_Guide");
        return this;
    }

    /// The host's drag line: slot i is ViewColumnPosition#(i+1), #0 being the board's drag copy.
    public void Drag(int from, int to) => Do("drag ViewColumnPosition#" + (from + 1) + " ViewColumnPosition#" + (to + 1));

    /// Hears the events of a key as a listener of the game does, keeping the value each carried.
    public sealed class Heard : GzEventInterface
    {
        public readonly List<object> Values = new List<object>();
        public int count => Values.Count;
        public Heard(int key) => new GzEventSystem().addEvent(key, this);
        public void gzEventListener(int key, GzEventParam eventParam = null) => Values.Add(eventParam?.objParam);
    }

    /// The game keeps its state in statics: each test starts from them as a fresh process would. Their
    /// first values are taken once; later each gets its first value again (a new object where that was one).
    static List<(FieldInfo field, object first)> firstValues;

    static void ResetStatics()
    {
        EngineLoop.Reset();
        if (firstValues == null)
        {
            var asm = typeof(MainProcess).Assembly;
            var types = asm.GetTypes().Where(t => t.Namespace == null && !t.IsGenericTypeDefinition).ToList();
            foreach (var t in types.ToArray())
                for (var b = t.BaseType; b != null; b = b.BaseType)
                    if (b.IsGenericType && b.Assembly == asm && !types.Contains(b)) types.Add(b);
            const BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            firstValues = new List<(FieldInfo, object)>();
            foreach (var t in types)
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                foreach (var f in t.GetFields(flags))
                    if (!f.IsLiteral && !f.IsInitOnly) firstValues.Add((f, f.GetValue(null) is Array a ? a.Clone() : f.GetValue(null)));
            }
        }
        foreach (var (f, first) in firstValues)
            f.SetValue(null, first == null || first is string || first.GetType().IsValueType ? first
                : first is Array a ? a.Clone() : Activator.CreateInstance(first.GetType(), true));
    }
}
