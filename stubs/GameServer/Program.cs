// 游戏服务器的替身：控制台程序，在 127.0.0.1 上听，账户放在内存里。
// 用法：GameServer [端口，默认 6688] [种子文件]
using System;
using System.Threading;

public static class Program
{
    public static void Main(string[] args)
    {
        GameServer server = new GameServer(args.Length > 1 ? args[1] : null);
        int port = server.Start(args.Length > 0 ? int.Parse(args[0]) : 6688);
        Console.WriteLine("GameServer listening on 127.0.0.1:" + port);
        Thread.Sleep(Timeout.Infinite);
    }
}
