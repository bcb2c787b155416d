/*
 * Mail panel tests: each test writes one email row straight into the seeded account on the test
 * server, logs in and opens that mail from the home screen. They then check how content,
 * attachments and remaining time are rendered, and that attachments are granted only once.
 */
using System;
using HotILRuntime;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EmailTests : GameTest
{
    public EmailTests() : base("li1234;pw1234;李四;0;100") { }

    private static UIEmailPanel Panel => UnityEngine.Object.FindObjectsOfType<UIEmailPanel>()[0];

    private void OpenEmail(string content, string fuJian, int days, string createTime)
    {
        // Row order is id, title, sender, content, attachments, valid days, creation time; content
        // uses '@' as a line break and attachments are '@'-separated id/count pairs, so
        // "1001/300@2003/1" means 300 of item 1001 and one of item 2003.
        server.accounts[0].emails.Add(new[] { "7", "赛季奖励", "系统", content, fuJian, days.ToString(), createTime });
        Login("li1234", "pw1234");
        // The panel asserts that follow run with no frames in between, so opening the mail list
        // and selecting mail "7" must take effect within these clicks.
        Cmd("click btnReturn", "click btnEmail", "click 7");
    }

    [Fact]
    public void EmailShowsAndAttachmentsAreClaimedOnce()
    {
        OpenEmail("第一行@第二行", "1001/300@2003/1", 30, DateTime.Now.AddDays(-1).ToString(TimeTools.Format));
        Assert.Equal(1, Panel.tfTiao.childCount);
        Assert.True(Panel.obj2.activeSelf);
        Assert.Equal("赛季奖励", Panel.txBiaoTi.text);
        Assert.Equal("发件人：系统", Panel.txFaJianRen.text);
        Assert.Equal("第一行\n第二行", Panel.txNeiRong.text);
        Assert.Equal(2, Panel.tfDaoJu.childCount);
        // Claiming closes the detail view; 2003 then shows up in the fight props, and 1001 goes
        // from the seeded 100 to 400.
        Cmd("click btnLingQu");
        Assert.False(Panel.obj2.activeSelf);
        WaitFor(() => Singleton<FightPropManager>.Instance.IsHave(2003));
        Assert.Equal("400", Singleton<PropManager>.Instance.GetPropIntStr(1001));
        // Reopened after the claim, the same mail lists no attachment items.
        Cmd("click 7");
        Assert.Equal(0, Panel.tfDaoJu.childCount);
        // A second claim still reaches the server: its reply line now appears twice in the screen
        // log, so splitting on it gives 3 pieces, and the server-side coins stay at 400.
        Cmd("click btnLingQu");
        WaitFor(() => screen.ToString().Split("<- 5|19|1;7").Length == 3);
        Frames(0.2f);
        Assert.Equal(400, server.accounts[0].coins);
        Cmd("click btnLiKai");
        Assert.False(IsOpen<UIEmailPanel>());
    }

    /// <summary>
    /// Remaining time is days*86400 minus seconds since creation: 2 days, 10 s ago leaves 172790 s
    /// = 1d 23h 59m 50s; 1 day, 82830 s ago leaves 3570 s = 59 min; 86370 s ago leaves 30 s; 86460
    /// s ago is 60 s past expiry; -1 writes the unparseable time "昨天".
    /// </summary>
    [Theory]
    [InlineData(2, 10, "剩余时间：1天23小时59分钟")]
    [InlineData(1, 10, "剩余时间：23小时59分钟")]
    [InlineData(1, 82830, "剩余时间：59分钟")]
    [InlineData(1, 86370, "剩余时间：不足一分钟")]
    [InlineData(1, 86460, "日期异常。")]
    [InlineData(1, -1, "日期异常。")]
    public void RemainingTimeBranches(int days, int secondsAgo, string expected)
    {
        // Content "0" and attachments "0" are expected to show an empty body and no attachment
        // items.
        OpenEmail("0", "0", days, secondsAgo < 0 ? "昨天" : DateTime.Now.AddSeconds(-secondsAgo).ToString(TimeTools.Format));
        Assert.Equal(expected, Panel.txTime.text);
        Assert.Equal("", Panel.txNeiRong.text);
        Assert.Equal(0, Panel.tfDaoJu.childCount);
    }
}
