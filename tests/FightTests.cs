/*
 * Match and fight flow tests for two seeded accounts. 王五 is played by a second raw TCP connection
 * that logs in and joins the queue by writing protocol lines, so 李四's game client finds a match as
 * soon as it starts matching. The tests then follow the home matching counter, hero select, prop
 * select and the fight text that names both sides, plus the new-player guide steps along the same
 * path.
 */
using System.IO;
using System.Net.Sockets;
using HotILRuntime;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FightTests : GameTest
{
    public FightTests() : base("li1234;pw1234;李四;0;0", "wang123;pw1234;王五;0;0") { }

    private static T Panel<T>() where T : MonoBehaviour => UnityEngine.Object.FindObjectsOfType<T>()[0];

    /// <summary>
    /// 王五从另一个客户端先排队，游戏里开始匹配就配上
    /// </summary>
    private StreamWriter other;

    private void WangQueues()
    {
        // AutoFlush sends each line at once, and NewLine "\n" ends every message with a bare
        // newline on any platform.
        other = new StreamWriter(new TcpClient("127.0.0.1", port).GetStream()) { AutoFlush = true, NewLine = "\n" };
        // Logs 王五 in with account and password, then puts that connection in the match queue.
        other.WriteLine("0|4|wang123;pw1234");
        other.WriteLine("6|1|2");
    }

    private void MatchWithWang()
    {
        WangQueues();
        // Waits until the screen log shows the queue message, so 王五 is already queued before 李四
        // presses start.
        WaitFor(() => screen.ToString().Contains("<- 6|1|2"));
        Cmd("click btnStartFight");
        WaitFor(() => IsOpen<UIHeroSelectPanel>());
    }

    [Fact]
    public void MatchingCountsThenOpensFight()
    {
        Login("li1234", "pw1234");
        Assert.False(Panel<UICMHomePanel>().newObj01.activeSelf);
        Cmd("click btnStartFight");
        WaitFor(() => Panel<UICMHomePanel>().obj2.activeSelf);
        Assert.False(Panel<UICMHomePanel>().obj1.activeSelf);
        // About two seconds of frames; by then the matching counter reads "3".
        Frames(2.05f);
        Assert.Equal("3", Find<Text>("txPiPeiTime").text);
        Assert.Equal("匹配中..", Find<Text>("txPiPei").text);
        // Pressing start again while matching only brings obj1 back with a reminder and starts no
        // second match.
        Cmd("click btnStartFight");
        WaitFor(() => Panel<UICMHomePanel>().obj1.activeSelf);
        Assert.Equal("已经在匹配中了。", Remind);
        // Once 王五 queues, the match forms and the loading, fight and hero select panels open while
        // home closes.
        WangQueues();
        WaitFor(() => IsOpen<UIShowLoadingPanel>());
        Assert.True(IsOpen<UIFightPanel>() && IsOpen<UIHeroSelectPanel>());
        Assert.False(IsOpen<UICMHomePanel>());
    }

    [Theory]
    [InlineData(false, 1001, 2001)]
    [InlineData(true, 1002, 2003)]
    public void HeroAndPropSelectThenFight(bool owned, int heroId, int propId)
    {
        // With owned false the account lacks 1002 and 2003, and the data expects the confirmed
        // picks to fall back to 1001 and 2001.
        if (owned) { server.accounts[0].heroes.Add(1002); server.accounts[0].props.Add(2003); }
        Login("li1234", "pw1234");
        MatchWithWang();
        Cmd("click 1002");
        // A hero that is not owned is labelled with a full-width "（未拥有）", while the prop label
        // below uses the half-width "(未拥有)".
        Assert.Equal(owned ? "石磊" : "石磊（未拥有）", Find<Text>("txName").text);
        Assert.StartsWith("等级：1", Find<Text>("txShow1").text);
        Assert.Equal("石磊", Panel<UIHeroSelectPanel>().tfHero.GetChild(0).name);
        Cmd("click btnYes");
        // Confirming the hero moves the fight state to the prop select step.
        Assert.Equal((int)FightType.StepType.选道具阶段, Singleton<FightManager>.Instance.state);
        Assert.Equal(heroId, Singleton<FightManager>.Instance.firstId);
        Cmd("click 2003");
        Assert.Equal(owned ? "护身符" : "护身符(未拥有)", Find<Text>("txName").text);
        Cmd("click btnYes");
        Assert.Equal(propId, Singleton<FightManager>.Instance.firstPropId);
        Assert.True(Panel<UIFightPanel>().obj1.activeSelf);
        // The client sends side 1's pick as "6|5|1;hero;prop" and then shows the waiting text
        // until the opponent's pick arrives.
        WaitFor(() => screen.ToString().Contains("<- 6|5|1;" + heroId + ";" + propId));
        WaitFor(() => Find<Text>("txZB").text == "战斗准备阶段，等待对手……");
        // 王五's pick, hero 1003 with prop 2004, arrives as the side-2 message and appears in the
        // fight text as 云溪 and 疾风靴.
        other.WriteLine("6|5|2;1003;2004");
        WaitFor(() => Panel<UIFightPanel>().obj2.activeSelf);
        Assert.Contains("李四（" + ComPropItemMono.GetName(heroId) + "，" + ComPropItemMono.GetName(propId) + "）", Find<Text>("txFight").text);
        Assert.Contains("王五（云溪，疾风靴）", Find<Text>("txFight").text);
    }

    [Fact]
    public void NewPlayerGuideSteps()
    {
        server.accounts[0].isNew = true;
        Login("li1234", "pw1234");
        UICMHomePanel home = Panel<UICMHomePanel>();
        Assert.True(home.newObj01.activeSelf);
        // Just over three seconds of frames; the first guide step then gives way to the second.
        Frames(3.1f);
        Assert.False(home.newObj01.activeSelf);
        Assert.True(home.newObj02.activeSelf);
        MatchWithWang();
        Assert.False(home.newObj02.activeSelf);
        GameObject step4 = Panel<UIHeroSelectPanel>().newObj04;
        Assert.True(step4.activeSelf);
        // Before three seconds have passed, Next leaves step 4 open; after them it closes it.
        Cmd("click btnNext");
        Assert.True(step4.activeSelf);
        Frames(3.1f);
        Cmd("click btnNext");
        Assert.False(step4.activeSelf);
        Cmd("click btnYes");
        GameObject step5 = Panel<UIFightPropSelectPanel>().newObj05;
        Assert.True(step5.activeSelf);
        Frames(3.1f);
        Cmd("click btnNext");
        Assert.False(step5.activeSelf);
        // After the prop step the guide level is 6.
        Assert.Equal(6, Singleton<NewPlayerManager>.Instance.curLv);
    }
}
