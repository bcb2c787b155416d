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

    private string NewPassword()
    {
        return random.Next(100000, 1000000).ToString();
    }

    private Account NewAccount(string ac, string ps)
    {
        Account acc = new Account { id = accounts.Count + 1, ac = ac, ps = ps, coins = 1000, isNew = true };
        acc.name = "玩家" + acc.id;
        accounts.Add(acc);
        return acc;
    }

    /// <summary>回复 1;账户/密码/标记 或 0;原因</summary>
    private string Register(string[] acPs)
    {
        string ac;
        do ac = "yk" + random.Next(100000, 1000000); while (acPs == null && accounts.Exists(a => a.ac == ac));
        if (acPs != null && accounts.Exists(a => a.ac == acPs[0])) return "0;账号已被注册。";
        Account acc = acPs == null ? NewAccount(ac, NewPassword()) : NewAccount(acPs[0], acPs[1]);
        return "1;" + acc.ac + "/" + acc.ps + "/" + acc.id;
    }

    /// <summary>回复 1;id;名字;是否新玩家，然后推送玩家的数据</summary>
    private void Login(Client client, Account acc, int proto)
    {
        client.account = acc;
        client.Send(0, proto, "1;" + acc.id + ";" + acc.name + ";" + (acc.isNew ? 1 : 0));
        acc.isNew = false;
    }

    private void Handle(Client client, int son, int proto, string body)
    {
        string[] s = body.Split(';');
        switch (son * 100 + proto)
        {
            case 2: //注册 1;0 一键、2;账户/密码 手机、3;账户/密码 自定义
                client.Send(0, 3, Register(s[0] == "1" ? null : s[1].Split('/')));
                break;
            case 4: //登录 账户;密码
                Account acc = accounts.Find(a => a.ac == s[0]);
                if (acc == null) client.Send(0, 5, "0;账号不存在。");
                else if (acc.ps != s[1]) client.Send(0, 5, "0;密码错误。");
                else Login(client, acc, 5);
                break;
            case 14: //TapTap 登录：TapTap 用户id，第一次时建一个账户
                Account tap = accounts.Find(a => a.tapId == body) ?? NewAccount("tap" + (accounts.Count + 1), NewPassword());
                tap.tapId = body;
                Login(client, tap, 15);
                break;
            default:
                Console.WriteLine("unknown message " + son + "|" + proto);
                break;
        }
    }
}
