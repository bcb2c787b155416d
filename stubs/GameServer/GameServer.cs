// 游戏服务器的替身：一行一条消息 son|proto|body，回复的协议号是请求加一，推送有自己的号。
// 每个回答都来自它保存的和收到的数据。
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class Account
{
    public int id;
    public string ac;
    public string ps;
    public string name;
    public int score;
    public int coins;
    public string tapId = "";
    /// <summary>还没登录过</summary>
    public bool isNew;
}

public class Client
{
    public StreamWriter writer;
    public Account account;

    public void Send(int son, int proto, object body)
    {
        lock (writer) writer.WriteLine(son + "|" + proto + "|" + body);
    }
}

public partial class GameServer
{
    private readonly object locker = new object();
    private readonly Random random = new Random();
    public readonly List<Account> accounts = new List<Account>();
    private TcpListener listener;

    /// <summary>种子文件：一行一个账户 account;password;name;score;coins</summary>
    public GameServer(string seedFile)
    {
        if (seedFile == null) return;
        foreach (string line in File.ReadAllLines(seedFile))
        {
            string[] s = line.Split(';');
            if (s.Length == 5)
                accounts.Add(new Account { id = accounts.Count + 1, ac = s[0], ps = s[1], name = s[2], score = int.Parse(s[3]), coins = int.Parse(s[4]) });
        }
    }

    /// <summary>开始监听，返回端口（0 为任选）</summary>
    public int Start(int port)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        new Thread(() =>
        {
            while (true)
            {
                TcpClient tcp = listener.AcceptTcpClient();
                new Thread(() => Serve(tcp)) { IsBackground = true }.Start();
            }
        }) { IsBackground = true }.Start();
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }

    private void Serve(TcpClient tcp)
    {
        NetworkStream stream = tcp.GetStream();
        Client client = new Client { writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" } };
        StreamReader reader = new StreamReader(stream, Encoding.UTF8);
        try
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string[] s = line.Split('|', 3);
                if (s.Length < 3) continue;
                Console.WriteLine("<- " + line);
                lock (locker) Handle(client, int.Parse(s[0]), int.Parse(s[1]), s[2]);
            }
        }
        catch (IOException) { }
    }

    private void Handle(Client client, int son, int proto, string body)
    {
        string[] s = body.Split(';');
        switch (son * 100 + proto)
        {
            default:
                Console.WriteLine("unknown message " + son + "|" + proto);
                break;
        }
    }
}
