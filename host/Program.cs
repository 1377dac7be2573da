// The start: runs the game in real time, as the phone's engine would, and reads typed lines that stand
// for taps and inspector edits. Usage:
//   dotnet run --project host -- [--data DIR] [--server URL] [--fps N] [--channel NAME] [--test device,user]
//                                 [--screen WxH]
// --server (or GAME_SERVER_URL) uses that server instead of starting the stand-in; --data (or
// GAME_DATA_DIR) is the phone's data folder (default ./run); --channel (or GAME_CHANNEL) is the channel
// the phone's package reports (default unity; yyb asks for the privacy terms); --test (or GAME_TEST)
// makes the phone a test device and/or its user a test user (the developers' panel shows); --screen the
// phone's screen size in pixels (default 1080x1920). Lines: `Type.method args`, `Type#index.method args`,
// `Type.field value`, `screen`, `drag A B`, `focus false|true`, `wait SECONDS`, `quit`. Each line waits
// until the game has settled (no request in flight, no version check or loading running; at most 30 s)
// after the previous one; the host ends on `quit` or at the end of the input.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

static class Program
{
    static int Main(string[] args)
    {
        string data = Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? "run";
        string server = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
        AndroidJavaObject.channel = Environment.GetEnvironmentVariable("GAME_CHANNEL") ?? AndroidJavaObject.channel;
        string test = Environment.GetEnvironmentVariable("GAME_TEST") ?? "";
        int fps = 30;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--data") data = args[i + 1];
            else if (args[i] == "--server") server = args[i + 1];
            else if (args[i] == "--fps") fps = int.Parse(args[i + 1]);
            else if (args[i] == "--channel") AndroidJavaObject.channel = args[i + 1];
            else if (args[i] == "--test") test = args[i + 1];
            else if (args[i] == "--screen") { var wh = args[i + 1].Split('x'); Screen.width = int.Parse(wh[0]); Screen.height = int.Parse(wh[1]); }
        }
        AndroidJavaObject.isTestDrive = test.Contains("device");
        AndroidJavaObject.isTestUser = test.Contains("user");
        using var boot = new GameBoot(data, server);
        boot.Start();
        Console.WriteLine("[host] server " + boot.ServerUrl + ", data " + boot.DataDir);

        var lines = new BlockingCollection<string>();
        var reader = new Thread(() =>
        {
            string l;
            while ((l = Console.ReadLine()) != null) lines.Add(l);
            lines.CompleteAdding();
        }) { IsBackground = true };
        reader.Start();

        var clock = Stopwatch.StartNew();
        double last = 0, frame = 1.0 / fps, idleSince = 0, waitUntil = 1.0, lineAt = 0;
        while (!Application.quitRequested)
        {
            double now = clock.Elapsed.TotalSeconds;
            boot.Step((float)Math.Min(now - last, 0.25));
            last = now;
            if (GameBoot.Busy) idleSince = now;
            bool settled = now >= waitUntil && (now - idleSince >= 0.5 || now - lineAt >= 30);
            if (settled)
            {
                if (lines.TryTake(out var line))
                {
                    line = line.Trim();
                    if (line == "quit") break;
                    if (line.StartsWith("wait ")) waitUntil = now + double.Parse(line.Substring(5), System.Globalization.CultureInfo.InvariantCulture);
                    else
                    {
                        Console.WriteLine("> " + line);
                        try { var r = boot.Execute(line); if (r != null) Console.WriteLine(r); }
                        catch (Exception e) { Console.WriteLine("[host] " + (e.InnerException ?? e).Message); }
                        waitUntil = now + 0.5;
                        lineAt = now;
                    }
                }
                else if (lines.IsCompleted) break;
            }
            double sleep = frame - (clock.Elapsed.TotalSeconds - now);
            if (sleep > 0) Thread.Sleep(TimeSpan.FromSeconds(sleep));
        }
        EngineLoop.Quit();
        return 0;
    }
}
