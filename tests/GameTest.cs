/*
 * Base for every test class: the constructor makes a fresh data directory, seeds and starts a
 * GameServer, and sends Console output into screen. StartGame nulls every game singleton, resets
 * the frame loop and runs the first frame, so calling it again acts as a restart that keeps the
 * local files. Tests drive the UI through Player.Apply via Cmd, move game time with Frames, and
 * use WaitFor for anything that crosses the network, reading results from panels, singletons,
 * server.accounts or the screen log. Dispose only restores the console.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using HotILRuntime;
using UnityEngine;
using Xunit;

// 游戏的单例是静态的：测试一个一个地跑
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// 每个测试：新的服务器替身（带种子）、新的本地数据目录、清空的单例和物体；屏幕输出收进 screen
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly GameServer server;
    /// <summary>
    /// The server thread and the game both write here once the constructor redirects Console.
    /// </summary>
    protected readonly StringWriter screen = new Screen();
    /// <summary>
    /// Captured before the redirect so Dispose can put the real console back.
    /// </summary>
    private readonly TextWriter oldOut = Console.Out;
    /// <summary>
    /// Port returned by server.Start(0); StartGame points the game at it and tests open extra raw
    /// connections to it.
    /// </summary>
    protected readonly int port;

    /// <summary>
    /// Each seed string becomes one line of seed.txt; for player rows the fields are account,
    /// password, name, score, coins.
    /// </summary>
    protected GameTest(params string[] seed)
    {
        string dir = Path.Combine(Path.GetTempPath(), "GameTest" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        // Local saves for this test go under the new GUID directory, so no test sees another
        // test's files.
        Application.persistentDataPath = dir;
        File.WriteAllLines(Path.Combine(dir, "seed.txt"), seed);
        server = new GameServer(Path.Combine(dir, "seed.txt"));
        port = server.Start(0);
        Console.SetOut(screen);
    }

    /// <summary>
    /// 启动游戏（再调用一次就是下一次启动，本地数据还在）
    /// </summary>
    protected void StartGame()
    {
        // Nulls the private static instance field of MonoSingleton<T> for MonoBehaviour types and
        // of ILRSingleton<T> for the rest, so the next Instance access builds a fresh object;
        // generic definitions, abstract types and names containing '<' are skipped.
        foreach (Type t in typeof(GameStartManager).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition && !t.IsAbstract && !t.Name.Contains('<')))
        {
            Type single = typeof(MonoBehaviour).IsAssignableFrom(t) ? typeof(MonoSingleton<>) : typeof(ILRSingleton<>);
            // Non-MonoBehaviour types without a parameterless constructor are left alone.
            if (single == typeof(ILRSingleton<>) && t.GetConstructor(Type.EmptyTypes) == null) continue;
            single.MakeGenericType(t).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
        FrameLoop.Reset();
        // A previous start may have quit through a settings button, which leaves isQuit set.
        Application.isQuit = false;
        // Set before the first frame runs, so the game connects to this test's server.
        MonoSingleton<GameStartManager>.Instance.serverPort = port;
        FrameLoop.RunFrame(0.05f);
    }

    /// <summary>
    /// 启动并登录，等到首页打开
    /// </summary>
    protected void Login(string ac, string ps)
    {
        StartGame();
        Cmd("toggle togYingSi 1", "type inputAc " + ac, "type inputPs " + ps, "click btnLogin");
        WaitFor(() => IsOpen<UICMHomePanel>());
    }

    protected void Cmd(params string[] cmds)
    {
        foreach (string cmd in cmds) Player.Apply(cmd);
    }

    protected void Frames(float seconds)
    {
        // Runs 0.1 s frames until their total reaches seconds, so Frames(3.1f) gives about 31
        // frames, just past a 3-second timer.
        for (float t = 0; t < seconds; t += 0.1f) FrameLoop.RunFrame(0.1f);
    }

    /// <summary>
    /// 跑帧直到条件成立（网络消息要时间）
    /// </summary>
    protected void WaitFor(Func<bool> cond)
    {
        // At most 300 rounds of a 10 ms sleep and a 0.01 s frame, about 3 s of both real and game
        // time; on failure the message carries the whole screen log.
        for (int i = 0; i < 300 && !cond(); i++)
        {
            Thread.Sleep(10);
            FrameLoop.RunFrame(0.01f);
        }
        Assert.True(cond(), "没等到：" + screen);
    }

    protected static T Find<T>(string name) where T : Component
    {
        // Throws when nothing has the name, and takes the last match when several do.
        return UnityEngine.Object.FindObjectsOfType<T>().Last(c => c.name == name);
    }

    protected static bool IsOpen<P>() where P : MonoBehaviour
    {
        return UnityEngine.Object.FindObjectsOfType<P>().Any();
    }

    protected static string Remind => MonoSingleton<RemindMsgManager>.Instance.txMsg.text;

    /// <summary>
    /// 服务器线程也往屏幕上写，Console 写时锁住 Console.Out：读时拿同一把锁
    /// </summary>
    private class Screen : StringWriter
    {
        public override string ToString() { lock (Console.Out) return base.ToString(); }
    }

    public void Dispose()
    {
        Console.SetOut(oldOut);
    }
}
