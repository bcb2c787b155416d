/*
 * Home screen tests on accounts 李四 (score 2600, coins 5000) and 王五 (score 16000), with the redeem
 * code CLIMB worth 500 coins and unread announcement 3. They cover rename checks and saving, the
 * season rank view with its place, tier and badge, the announcement opening only while unread, and
 * the redeem code panel used once per account.
 */
using HotILRuntime;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HomeTests : GameTest
{
    public HomeTests() : base("li1234;pw1234;李四;2600;5000", "wang123;pw1234;王五;16000;300", "cdk;CLIMB;500", "gonggao;3;新赛季") { }

    private static UICMHomePanel Home => UnityEngine.Object.FindObjectsOfType<UICMHomePanel>()[0];

    [Theory]
    [InlineData("", "请输入正确的昵称，不能为空。")]
    [InlineData("123456789", "请输入昵称的长度不能超过8位。")]
    [InlineData("李-四", "请输入昵称不能携带特殊符号")]
    public void RenameChecks(string name, string msg)
    {
        Login("li1234", "pw1234");
        Cmd("click btnGaiMing", "type inputName " + name, "click btnQueRen04");
        Assert.Equal(msg, Remind);
        // An invalid name is refused in the client and sends no rename message.
        Assert.DoesNotContain("<- 0|6|", screen.ToString());
    }

    [Fact]
    public void RenameIsKeptAndShown()
    {
        Login("li1234", "pw1234");
        Cmd("click btnGaiMing");
        Assert.True(Home.obj4.activeSelf);
        Cmd("type inputName 新李四", "click btnQueRen04");
        // The new name reaches the client's fight name and the server account.
        WaitFor(() => Singleton<FightManager>.Instance.fightName1 == "新李四");
        Assert.Equal("新李四", server.accounts[0].name);
        Cmd("click btnGuanBi04", "click btnPaiWei");
        Assert.False(Home.obj4.activeSelf);
        Assert.Equal("新李四", Find<Text>("txGaiMing").text);
    }

    [Fact]
    public void RankViewRefreshAndQuit()
    {
        Login("li1234", "pw1234");
        Cmd("click btnPaiWei");
        Assert.False(Home.obj1.activeSelf);
        Assert.True(Home.obj3.activeSelf);
        // 李四's 2600 is below 王五's 16000, so the rank view shows second place and two rows.
        Assert.Equal("第2名", Find<Text>("txPaiMing").text);
        Assert.Equal(2, Home.tfRankList.childCount);
        // Raising the score on the server only shows after a refresh: 60000 puts 李四 first with
        // tier 6 and its badge.
        server.accounts[0].score = 60000;
        Cmd("click btnShuaXing");
        WaitFor(() => Find<Text>("txPaiMing").text == "第1名");
        Assert.Equal("赛季积分：60000 (星辉6)", Find<Text>("txSaiJiJiFeng").text);
        Assert.Equal("Assets/GameMain/TYCommon/Res/Img/comui01/xing06.png", Home.imgSaiJi.sprite.name);
        // Leaving the rank view empties the list, clears the badge sprite and shows obj1 again.
        Cmd("click btnQuitRank");
        Assert.Equal(0, Home.tfRankList.childCount);
        Assert.Null(Home.imgSaiJi.sprite);
        Assert.True(Home.obj1.activeSelf);
    }

    /// <summary>
    /// The rows pin the tier edges 2499/2500 for tiers 1 and 2 and 49999/50000 for tiers 5 and 6;
    /// 王五 is set to 5000, so 2499 and 2500 place second and 7500 and up place first.
    /// </summary>
    [Theory]
    [InlineData(2499, 0, "第2名", "星辉1")]
    [InlineData(2500, 0, "第2名", "星辉2")]
    [InlineData(7500, 0, "第1名", "星辉3")]
    [InlineData(15000, 0, "第1名", "星辉4")]
    [InlineData(49999, 0, "第1名", "星辉5")]
    [InlineData(50000, 100, "100名外", "星辉6")]
    public void RankTiers(int score, int better, string place, string tier)
    {
        server.accounts[0].score = score;
        server.accounts[1].score = 5000;
        // 100 extra accounts at 99999 push 李四 to place 101, which shows as "100名外".
        for (int i = 0; i < better; i++) server.accounts.Add(new Account { id = 10 + i, name = "高手", score = 99999 });
        Login("li1234", "pw1234");
        Cmd("click btnPaiWei");
        Assert.Equal(place, Find<Text>("txPaiMing").text);
        Assert.Equal("赛季积分：" + score + " (" + tier + ")", Find<Text>("txSaiJiJiFeng").text);
        // tier[2] is the tier digit, so "星辉6" expects a badge path ending in xing06.png.
        Assert.EndsWith("xing0" + tier[2] + ".png", Home.imgSaiJi.sprite.name);
    }

    [Fact]
    public void UnreadAnnouncementOpensOnce()
    {
        Login("li1234", "pw1234");
        Assert.True(IsOpen<UIGongGaoPanel>());
        Assert.Equal("新赛季", Find<Text>("txGongGao").text);
        Cmd("click btnReturn");
        Assert.False(IsOpen<UIGongGaoPanel>());
        // Closing the announcement records 3 as read on the server, so the next start does not
        // open it.
        WaitFor(() => server.accounts[0].readGongGao == 3);
        Login("li1234", "pw1234");
        Assert.False(IsOpen<UIGongGaoPanel>());
    }

    [Fact]
    public void CdkRedeemsOncePerAccount()
    {
        Login("li1234", "pw1234");
        // Redeeming before anything is typed, then typing and clearing, must leave the box empty.
        Cmd("click btnCDK", "click btnDuiHuan", "type inputTx abc", "click btnClear");
        Assert.Equal("", Find<InputField>("inputTx").text);
        // The clipboard command sets CLIMB, the paste button fills the box, and redeeming adds 500
        // for 5500.
        Cmd("clip CLIMB", "click btnZhanTie", "click btnDuiHuan");
        WaitFor(() => Remind == "兑换成功，获得金币500。");
        WaitFor(() => Singleton<PropManager>.Instance.GetPropIntStr(1001) == "5500");
        Cmd("click btnDuiHuan");
        WaitFor(() => Remind == "兑换码已经使用过了。");
        Cmd("type inputTx NOPE", "click btnDuiHuan");
        WaitFor(() => Remind == "兑换码不存在。");
        Assert.Equal(5500, server.accounts[0].coins);
        // No logged 5|17 line ends right after "1;", so the clicks made with an empty box sent no
        // empty code.
        Assert.DoesNotContain("<- 5|17|1;\n", screen.ToString());
        Cmd("click btnReturn", "click btnJiaQun", "click btnPingCe");
        Assert.False(IsOpen<UICMCDKPanel>());
        // The group and survey buttons each log an OpenURL line instead of opening a browser.
        Assert.Contains("OpenURL: https://qun.example/", screen.ToString());
        Assert.Contains("OpenURL: https://wj.example/", screen.ToString());
    }
}
