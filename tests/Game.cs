// Test fixture: boots the game as the host does (the server stand-in in-process, the scene's roots,
// frames stepped with a fixed delta), in a fresh state each time, and drives it with the host's
// typed lines. Tests run one at a time (the game keeps its state in statics).
using System;
using Stopwatch = System.Diagnostics.Stopwatch;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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
        var sw = Stopwatch.StartNew();
        while (UnityEngine.Networking.HostMap.InFlight > 0 && sw.ElapsedMilliseconds < 5000) System.Threading.Thread.Sleep(1);
        Boot.Step(Dt);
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
        var sw = Stopwatch.StartNew();
        while (UnityEngine.Networking.HostMap.InFlight > 0 && sw.ElapsedMilliseconds < 5000) System.Threading.Thread.Sleep(1);
        Boot.Dispose();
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
