/*
 * Tests of the first start with no seeded accounts: the login panel with music, saved account and
 * remembered privacy choice, the other registrations panel, the client-side login checks that send
 * nothing, and hot-update sample classes that log and run a coroutine. ToolsTests checks the text
 * and time helpers directly, with no game started.
 */
using HotILRuntime;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void StartOpensLoginWithMusicAndSavedAccount()
    {
        StartGame();
        UserSettingData data = Singleton<UserLocalSettingManager>.Instance.GetUserData();
        data.Account = "zhang123";
        data.Password = "pw1234";
        // Saved locally and then restarted, so the login fields below are filled from the saved
        // data.
        Singleton<UserLocalSettingManager>.Instance.SetUserData(data);
        StartGame();
        Assert.True(IsOpen<UILoginPanel>());
        Assert.Contains("AuBeiJing: plays Audio/登录", screen.ToString());
        Assert.Equal("zhang123", Find<InputField>("inputAc").text);
        Assert.Equal("pw1234", Find<InputField>("inputPs").text);
    }

    [Fact]
    public void PrivacyIsKeptAcrossStarts()
    {
        StartGame();
        Assert.False(Find<Toggle>("togYingSi").isOn);
        Cmd("toggle togYingSi 1");
        // The privacy toggle is stored too: on after one restart, off again after the next.
        StartGame();
        Assert.True(Find<Toggle>("togYingSi").isOn);
        Cmd("toggle togYingSi 0");
        StartGame();
        Assert.False(Find<Toggle>("togYingSi").isOn);
        Cmd("click btnYinSi");
        Assert.Contains("OpenURL: https://privacy.example/", screen.ToString());
    }

    [Fact]
    public void OtherRegistrationsShowAndHide()
    {
        StartGame();
        GameObject objUi2 = UnityEngine.Object.FindObjectsOfType<UILoginPanel>()[0].objUi2;
        Assert.False(objUi2.activeSelf);
        Cmd("click btnQiTaZhuCe");
        Assert.True(objUi2.activeSelf);
        Cmd("click btnGuanBiobj2");
        Assert.False(objUi2.activeSelf);
    }

    [Theory]
    [InlineData("0", "abc123", "pw1234", "请先同意隐私协议")]
    [InlineData("1", "", "pw1234", "无法输入空数据。")]
    [InlineData("1", "abc123", "", "无法输入空数据。")]
    [InlineData("1", "abc-123", "pw1234", "请不要输入特殊符号。")]
    public void LoginChecksShowRemindAndSendNothing(string yinSi, string ac, string ps, string msg)
    {
        StartGame();
        Cmd("toggle togYingSi " + yinSi, "type inputAc " + ac, "type inputPs " + ps, "click btnLogin");
        // A few frames let the reminder show; every case must also leave no login message in the
        // log.
        Frames(0.3f);
        Assert.StartsWith(msg, Remind);
        Assert.DoesNotContain("<- 0|4|", screen.ToString());
    }

    [Fact]
    public void HotfixTestClassesLogThroughGameStart()
    {
        StartGame();
        TestAAA.TestHello();
        new TestAAA(7).TestFJ2(5);
        TestAAA.DownLoad<string>("包");
        TestCoroutine.Run();
        Assert.Contains("Hello world 16+++++++", screen.ToString());
        Assert.Contains("调用了非静态函数TestFJ2,参数是:5", screen.ToString());
        Assert.Contains("调用了泛型方法:包", screen.ToString());
        Assert.Contains("打印了3s启动携程成功", screen.ToString());
        // The coroutine ends after 3 s: at 2.8 s its end line is not logged yet, and another 0.3 s
        // adds it.
        Frames(2.8f);
        Assert.DoesNotContain("打印了3s启动携程结束", screen.ToString());
        Frames(0.3f);
        Assert.Contains("打印了3s启动携程结束", screen.ToString());
    }
}

/// <summary>
/// Calls the helpers directly, without starting the game.
/// </summary>
public class ToolsTests
{
    [Fact]
    public void TxToolsRules()
    {
        TxTools tools = new TxTools();
        Assert.False(tools.IsHaveTeShuString("abc123李莎"));
        // A space counts as special, while Chinese letters and digits do not.
        Assert.True(tools.IsHaveTeShuString("abc 123"));
        Assert.True(tools.IsHaveFeiFaStr("名字!"));
        // Eleven digits starting 13 pass; a 12 start or only ten digits fail.
        Assert.True(tools.IsChineseMobilePhoneNumber("13812345678"));
        Assert.False(tools.IsChineseMobilePhoneNumber("12812345678"));
        Assert.False(tools.IsChineseMobilePhoneNumber("1381234567"));
    }

    [Fact]
    public void TimeToolsCountsSecondsOrZero()
    {
        TimeTools tools = new TimeTools();
        int js = tools.GetTimeOldForTimeNewNow(System.DateTime.Now.AddSeconds(-100).ToString(TimeTools.Format));
        // The range allows for the clock moving around the call; text that cannot be parsed gives
        // 0.
        Assert.InRange(js, 99, 101);
        Assert.Equal(0, tools.GetTimeOldForTimeNewNow("昨天"));
    }
}
