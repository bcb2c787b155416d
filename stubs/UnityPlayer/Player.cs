// Unity 播放器（宿主程序）的替身：创建 GameStartManager 物体，实时每秒约 30 帧，
// 另一个线程读入键入的命令，每条在一帧开始时执行。
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using HotILRuntime;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    public static void Main(string[] args)
    {
        ConcurrentQueue<string> lines = new ConcurrentQueue<string>();
        bool inputEnded = false;
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.StartsWith("wait ")) Thread.Sleep((int)(float.Parse(line.Substring(5), CultureInfo.InvariantCulture) * 1000));
                else lines.Enqueue(line);
            }
            inputEnded = true;
        }) { IsBackground = true }.Start();

        GameStartManager game = MonoSingleton<GameStartManager>.Instance;
        if (args.Length > 0) game.serverPort = int.Parse(args[0]);
        Stopwatch clock = Stopwatch.StartNew();
        double last = 0;
        FrameLoop.RunFrame(0);
        while (!Application.isQuit)
        {
            string cmd;
            while (lines.TryDequeue(out cmd) && !Application.isQuit) Apply(cmd);
            // Unlike a real Unity player, which runs until it quits, this loop also ends once
            // standard input has closed and every queued command has been applied; all commands
            // waiting in the queue run before the next frame.
            if (inputEnded && lines.IsEmpty) break;
            Thread.Sleep(33);
            double now = clock.Elapsed.TotalSeconds;
            FrameLoop.RunFrame((float)(now - last));
            last = now;
        }
    }

    private static T Find<T>(string name) where T : Component
    {
        T found = UnityEngine.Object.FindObjectsOfType<T>().LastOrDefault(c => c.name == name);
        if (found == null) Console.WriteLine("没有这个" + typeof(T).Name + "：" + name);
        return found;
    }

    /// <summary>
    /// 执行一条键入的命令
    /// </summary>
    public static void Apply(string cmd)
    {
        string[] parts = cmd.Split(' ', 3);
        string name = parts.Length > 1 ? parts[1] : "";
        string value = parts.Length > 2 ? parts[2] : "";
        switch (parts[0])
        {
            case "click": Find<Button>(name)?.onClick.Invoke(); break;
            case "type": { InputField input = Find<InputField>(name); if (input != null) input.text = value; break; }
            case "toggle": { Toggle tog = Find<Toggle>(name); if (tog != null) tog.isOn = value == "1"; break; }
            case "slide": { Slider slider = Find<Slider>(name); if (slider != null) slider.value = float.Parse(value, CultureInfo.InvariantCulture); break; }
            case "clip": GUIUtility.systemCopyBuffer = cmd.Length > 5 ? cmd.Substring(5) : ""; break;
            case "show": Show(); break;
            case "quit": Application.Quit(); break;
            case "": break;
            default: Console.WriteLine("命令：click/type/toggle/slide/clip/wait/show/quit"); break;
        }
    }

    private static void Show()
    {
        foreach (MonoBehaviour panel in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Where(p => p.GetType().Name.EndsWith("Panel")))
        {
            Console.WriteLine("[" + panel.GetType().Name + "]");
            foreach (Component c in panel.gameObject.GetComponentsInChildren<Component>().Where(c => c.gameObject.activeInHierarchy))
            {
                if (c is Text t && t.text != "") Console.WriteLine("  " + c.name + ": " + t.text);
                else if (c is InputField i) Console.WriteLine("  " + c.name + ": [" + i.text + "]");
                else if (c is Toggle g) Console.WriteLine("  " + c.name + ": " + (g.isOn ? "[x]" : "[ ]"));
                else if (c is Slider s) Console.WriteLine("  " + c.name + ": " + s.value);
                else if (c is Button) Console.WriteLine("  " + c.name + " (button)");
            }
        }
    }
}
