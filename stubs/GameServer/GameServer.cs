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
    public HashSet<int> heroes = new HashSet<int> { 1001 };
    public HashSet<int> props = new HashSet<int> { 2001 };
    /// <summary>卡池：id、品质</summary>
    public List<int[]> pool = new List<int[]>();
    public int ads;
    public int readGongGao;
    public HashSet<string> cdks = new HashSet<string>();
    /// <summary>邮件：id、标题、发件人、内容、附件（id/数量@…，0 为没有或已领）、天数、创建时间</summary>
    public List<string[]> emails = new List<string[]>();
    public bool adOk;
}

public class Client
{
    public StreamWriter writer;
    public Account account;
    /// <summary>所在的战斗：双方的 名字/角色/道具</summary>
    public string[] fight;
    public Client[] fighters;

    public void Send(int son, int proto, object body)
    {
        lock (writer) writer.WriteLine(son + "|" + proto + "|" + body);
    }
}

public partial class GameServer
{
    private readonly object locker = new object();
    private readonly Random random = new Random();
    /// <summary>卡池里可能出现的角色和道具，品质的价格</summary>
    private static readonly int[] catalogue = { 1001, 1002, 1003, 1004, 2001, 2002, 2003, 2004 };
    private static readonly int[] prices = { 300, 600, 1500, 2600 };
    public readonly List<Account> accounts = new List<Account>();
    private TcpListener listener;
    /// <summary>兑换码和它给的金币</summary>
    private readonly Dictionary<string, int> cdkCoins = new Dictionary<string, int>();
    private Client waiting;
    private int gongGaoId = 1;
    private int emailId;
    private string gongGao = "欢迎来到攀登者！";

    /// <summary>种子文件：一行一个账户 account;password;name;score;coins，
    /// 或兑换码 cdk;码;金币，或公告 gonggao;id;内容，或邮件 email;账户;标题;发件人;内容;附件;天数;创建时间</summary>
    public GameServer(string seedFile)
    {
        if (seedFile == null) return;
        foreach (string line in File.ReadAllLines(seedFile))
        {
            string[] s = line.Split(';');
            if (s[0] == "cdk") cdkCoins[s[1]] = int.Parse(s[2]);
            else if (s[0] == "gonggao") (gongGaoId, gongGao) = (int.Parse(s[1]), s[2]);
            else if (s[0] == "email") accounts.Find(a => a.ac == s[1]).emails.Add(new[] { "" + ++emailId }.Concat(s[2..]).ToArray());
            else if (s.Length == 5)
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
        acc.emails.Add(new[] { "" + ++emailId, "欢迎", "攀登者", "欢迎来到攀登者！@送你一些金币和道具。", "1001/500@2002/1", "7", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
        accounts.Add(acc);
        return acc;
    }

    /// <summary>回复 1;账户/密码/标记 或 0;原因</summary>
    private string Register(string[] acPs)
    {
        if (acPs == null)
        {
            string ac;
            do ac = "yk" + random.Next(100000, 1000000); while (accounts.Exists(a => a.ac == ac));
            acPs = new[] { ac, NewPassword() };
        }
        else if (accounts.Exists(a => a.ac == acPs[0])) return "0;账号已被注册。";
        Account acc = NewAccount(acPs[0], acPs[1]);
        return "1;" + acc.ac + "/" + acc.ps + "/" + acc.id;
    }

    /// <summary>回复 1;id;名字;是否新玩家，然后推送玩家的数据</summary>
    private void Login(Client client, Account acc, int proto)
    {
        client.account = acc;
        client.Send(0, proto, "1;" + acc.id + ";" + acc.name + ";" + (acc.isNew ? 1 : 0));
        acc.isNew = false;
        PushProps(client, acc);
        if (acc.pool.Count == 0) Deal(acc);
        client.Send(5, 12, Pool(acc));
        client.Send(0, 11, Rank(acc));
        client.Send(5, 22, Emails(acc));
        client.Send(0, 12, gongGaoId + ";" + (acc.readGongGao == gongGaoId ? 1 : 0) + ";" + gongGao);
    }

    /// <summary>名次（0 为100名外）;积分;前100名 名字/积分</summary>
    private string Rank(Account acc)
    {
        List<Account> top = accounts.OrderByDescending(a => a.score).Take(100).ToList();
        return top.IndexOf(acc) + 1 + ";" + acc.score + string.Concat(top.Select(a => ";" + a.name + "/" + a.score));
    }

    private void PushProps(Client client, Account acc)
    {
        client.Send(5, 10, "1001/" + acc.coins);
        client.Send(5, 24, string.Join(",", acc.heroes));
        client.Send(5, 26, string.Join(",", acc.props));
    }

    private int[] DealOne()
    {
        return new[] { catalogue[random.Next(catalogue.Length)], random.Next(1, 5) };
    }

    private void Deal(Account acc)
    {
        acc.pool = new List<int[]> { DealOne(), DealOne(), DealOne() };
    }

    private string Pool(Account acc)
    {
        return string.Join(";", acc.pool.Select(p => p[0] + "/" + p[1]));
    }

    /// <summary>匹配成功；没有对手的一方由别的账户当机器人，角色和道具随机</summary>
    private void StartFight(Client a, Client b)
    {
        string[] fight = new string[2];
        Account robot = accounts.Find(x => x != a.account) ?? a.account;
        if (b == null) fight[1] = robot.name + "/" + catalogue[random.Next(4)] + "/" + catalogue[random.Next(4, 8)];
        foreach (Client c in new[] { a, b })
        {
            if (c == null) continue;
            c.fight = fight;
            c.fighters = new[] { a, b };
            c.Send(6, 4, "1;" + (c == a ? b?.account.name ?? robot.name : a.account.name));
        }
    }

    private string Emails(Account acc)
    {
        return string.Join(";", acc.emails.Select(e => string.Join("#", e)));
    }

    private Account Acc(string id)
    {
        return accounts.Find(a => a.id.ToString() == id);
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
            case 6: //改名 id@名字
                string[] rename = body.Split('@');
                Acc(rename[0]).name = rename[1];
                client.Send(0, 7, "1;" + rename[1]);
                break;
            case 8: //读过公告 id;公告id
                Acc(s[0]).readGongGao = int.Parse(s[1]);
                client.Send(0, 9, s[1]);
                break;
            case 10: //排位 id
                client.Send(0, 11, Rank(Acc(body)));
                break;
            case 517: //兑换码 id;码
                Account cdk = Acc(s[0]);
                if (!cdkCoins.ContainsKey(s[1])) client.Send(5, 18, "兑换码不存在。");
                else if (!cdk.cdks.Add(s[1])) client.Send(5, 18, "兑换码已经使用过了。");
                else
                {
                    cdk.coins += cdkCoins[s[1]];
                    client.Send(5, 18, "兑换成功，获得金币" + cdkCoins[s[1]] + "。");
                    PushProps(client, cdk);
                }
                break;
            case 601: //匹配 id：有人在等就配对，否则等5秒后配机器人
                if (client.fight != null || waiting == client)
                {
                    client.Send(6, 2, "0;已经在匹配中了。");
                    break;
                }
                client.Send(6, 2, "1");
                if (waiting != null) StartFight(waiting, client);
                waiting = waiting == null ? client : null;
                System.Threading.Tasks.Task.Delay(5000).ContinueWith(_ =>
                {
                    lock (locker) if (waiting == client) { waiting = null; StartFight(client, null); }
                });
                break;
            case 605: //选好的角色和道具 id;角色;道具，双方都选好就开战
                if (client.fight == null) break;
                client.fight[client.fighters[0] == client ? 0 : 1] = client.account.name + "/" + s[1] + "/" + s[2];
                client.Send(6, 6, "4");
                if (client.fight[0] == null || client.fight[1] == null) break;
                foreach (Client c in client.fighters.Where(c => c != null).ToList())
                {
                    c.Send(6, 8, string.Join(";", c.fight));
                    c.fight = null;
                }
                break;
            case 519: //领邮件附件 id;邮件id，领过的附件变成 0
                Account owner = Acc(s[0]);
                string[] email = owner.emails.Find(e => e[0] == s[1]);
                if (email != null && email[4] != "0")
                {
                    foreach (string[] fj in email[4].Split('@').Select(f => f.Split('/')))
                    {
                        if (fj[0] == "1001") owner.coins += int.Parse(fj[1]);
                        else owner.props.Add(int.Parse(fj[0]));
                    }
                    email[4] = "0";
                    PushProps(client, owner);
                }
                client.Send(5, 20, Emails(owner));
                break;
            case 22: //看广告 id;1赚金币|2刷新卡池
                Account ad = Acc(s[0]);
                ad.adOk = ad.ads < 5;
                if (ad.adOk) ad.ads++;
                client.Send(0, 23, ad.adOk ? "1;" + s[1] : "0;今天的广告次数用完了。");
                break;
            case 24: //广告播完的奖励 id;1|2
                Account reward = Acc(s[0]);
                if (!reward.adOk) break;
                reward.adOk = false;
                if (s[1] == "1") reward.coins += 200;
                else Deal(reward);
                if (s[1] == "1") PushProps(client, reward);
                else client.Send(5, 12, Pool(reward));
                break;
            case 513: //刷新卡池 id
                Account deal = Acc(body);
                Deal(deal);
                client.Send(5, 14, Pool(deal));
                break;
            case 515: //购买 id;第几个
                Account buyer = Acc(s[0]);
                int[] item = buyer.pool[int.Parse(s[1]) - 1];
                if (buyer.coins < prices[item[1] - 1])
                {
                    client.Send(5, 16, "0;金币不足。");
                    break;
                }
                buyer.coins -= prices[item[1] - 1];
                (item[0] < 2000 ? buyer.heroes : buyer.props).Add(item[0]);
                buyer.pool[int.Parse(s[1]) - 1] = DealOne();
                client.Send(5, 16, "1;" + item[0]);
                PushProps(client, buyer);
                client.Send(5, 12, Pool(buyer));
                break;
            default:
                Console.WriteLine("unknown message " + son + "|" + proto);
                break;
        }
    }
}
