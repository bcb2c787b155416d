/*
 * Login and registration tests against one seeded account, 李四 with id 1. They check normal login
 * through the loading panel into home, refused logins, one-click, phone and custom registration
 * with their input rules and the 180-second wait between one-click registrations, Tap login that
 * binds a single account, and settings that survive a restart. Each restart goes through
 * StartGame, so local saves from the earlier start are still there.
 */
using System;
using System.IO;
using HotILRuntime;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LoginTests : GameTest
{
    public LoginTests() : base("li1234;pw1234;李四;100;500") { }

    private UserSettingData Data => Singleton<UserLocalSettingManager>.Instance.GetUserData();

    [Fact]
    public void LoginLoadsIntoHomeAndSavesAccount()
    {
        StartGame();
        Cmd("toggle togYingSi 1", "type inputAc li1234", "type inputPs pw1234", "click btnLogin");
        WaitFor(() => IsOpen<UIShowLoadingPanel>());
        Assert.False(IsOpen<UILoginPanel>());
        // The loading panel is placed under GameStartManager's ui1TF.
        Assert.Same(MonoSingleton<GameStartManager>.Instance.ui1TF, UnityEngine.Object.FindObjectsOfType<UIShowLoadingPanel>()[0].transform.parent);
        // The loading panel stays for about a second before home opens.
        Frames(1.1f);
        Assert.True(IsOpen<UICMHomePanel>());
        Assert.False(IsOpen<UIShowLoadingPanel>());
        Assert.Equal(1, Singleton<UserLoginManager>.Instance.id);
        Assert.Equal("李四", Singleton<FightManager>.Instance.fightName1);
        // A successful login saves the account and password locally.
        Assert.Equal("li1234", Data.Account);
        Assert.Equal("pw1234", Data.Password);
    }

    [Theory]
    [InlineData("li1234", "wrong1", "密码错误。")]
    [InlineData("nobody1", "pw1234", "账号不存在。")]
    public void BadLoginIsRefused(string ac, string ps, string msg)
    {
        StartGame();
        Cmd("toggle togYingSi 1", "type inputAc " + ac, "type inputPs " + ps, "click btnLogin");
        WaitFor(() => Remind == msg);
        Frames(1.2f);
        Assert.True(IsOpen<UILoginPanel>());
        Assert.False(IsOpen<UICMHomePanel>());
    }

    [Fact]
    public void OneClickRegistrationLogsIn()
    {
        StartGame();
        Cmd("toggle togYingSi 1", "click btnZhuCeYiJian");
        WaitFor(() => IsOpen<UICMHomePanel>());
        // The new account comes after the seeded one, at index 1.
        Account acc = server.accounts[1];
        Assert.Equal(acc.ac, Data.Account);
        Assert.Equal(acc.ps, Data.Password);
        // The local data also stores the new account's id as a string and a time under key 1001,
        // which the wait below reads.
        Assert.Equal(acc.id.ToString(), Data.ServerStr);
        Assert.True(Singleton<UserLocalSettingManager>.Instance.GetComStrDic().ContainsKey(1001));
        Assert.Equal(acc.id, Singleton<UserLoginManager>.Instance.id);
    }

    [Theory]
    [InlineData("btnPhone", "", "pw1234", "账户空的数据。")]
    [InlineData("btnPhone", "13812345678", "", "密码空的数据。")]
    [InlineData("btnPhone", "23812345678", "pw1234", "账号不是电话号，请输入电话号。")]
    [InlineData("btnPhone", "13812345678", "p-1234", "无法带有特殊符号。")]
    [InlineData("btnZiDingYi", "abc12", "pw1234", "账号的长度只能是6到11。")]
    [InlineData("btnZiDingYi", "abc123", "pw1", "密码的长度只能是4到11。")]
    [InlineData("btnZiDingYi", "abc_123", "pw1234", "账号无法带有特殊符号。")]
    [InlineData("btnZiDingYi", "li1234", "pw1234", "账号已被注册。")]
    public void RegistrationChecks(string btn, string ac, string ps, string msg)
    {
        StartGame();
        Cmd("toggle togYingSi 1", "type inputAc2 " + ac, "type inputPs2 " + ps, "click " + btn);
        WaitFor(() => Remind == msg);
        // Each rule is checked before anything is added: the server still has only the seeded
        // account.
        Assert.Single(server.accounts);
    }

    [Theory]
    [InlineData("btnPhone", "13812345678")]
    [InlineData("btnZiDingYi", "wang123")]
    public void GoodRegistrationLogsIn(string btn, string ac)
    {
        StartGame();
        Cmd("toggle togYingSi 1", "type inputAc2 " + ac, "type inputPs2 pw5678", "click " + btn);
        WaitFor(() => IsOpen<UICMHomePanel>());
        Assert.Equal(ac, Data.Account);
        // The server stores the password typed at registration.
        Assert.Equal("pw5678", server.accounts.Find(a => a.ac == ac).ps);
    }

    [Fact]
    public void SecondRegistrationWaits180Seconds()
    {
        StartGame();
        Cmd("toggle togYingSi 1", "click btnZhuCeYiJian");
        WaitFor(() => IsOpen<UICMHomePanel>());
        // The second start keeps local data, including the key 1001 time.
        StartGame();
        // Registered 10 s ago leaves 180-10 = 170 s to wait, and no account is made.
        Singleton<UserLocalSettingManager>.Instance.WriteNewComStr(1001, DateTime.Now.AddSeconds(-10).ToString(TimeTools.Format));
        Cmd("click btnZhuCeYiJian");
        Assert.Equal("剩余刷新的注册时间：170", Remind);
        // 181 s ago is past the 180 s limit, so a third account (seed plus two) appears.
        Singleton<UserLocalSettingManager>.Instance.WriteNewComStr(1001, DateTime.Now.AddSeconds(-181).ToString(TimeTools.Format));
        Cmd("click btnZhuCeYiJian");
        WaitFor(() => server.accounts.Count == 3);
    }

    [Fact]
    public void TapTapLoginBindsOneAccount()
    {
        StartGame();
        Cmd("click btnTap");
        // Without the privacy toggle on, Tap only shows the reminder.
        Assert.StartsWith("请先同意隐私协议", Remind);
        Cmd("toggle togYingSi 1", "click btnTap");
        WaitFor(() => IsOpen<UICMHomePanel>());
        Account tap = server.accounts[1];
        Assert.NotEqual("", tap.tapId);
        Assert.Equal(tap.id, Singleton<UserLoginManager>.Instance.id);
        StartGame();
        // No toggle here: the privacy choice from the last start is still on, and the saved Tap
        // account is reused, so the count stays 2.
        Cmd("click btnTap");
        WaitFor(() => IsOpen<UICMHomePanel>());
        Assert.Equal(2, server.accounts.Count);
    }

    [Fact]
    public void SettingsChangeSaveAndQuit()
    {
        Login("li1234", "pw1234");
        Cmd("click btnSet", "slide bgSlider 0.3", "slide btnSlider 0.4", "slide eftSlider 0.5");
        // Each slider sets its audio source's volume at once, which the audio log shows.
        Assert.Contains("AuBeiJing: volume 0.3", screen.ToString());
        Assert.Contains("AuAnNiu: volume 0.4", screen.ToString());
        Assert.Contains("AuEffect: volume 0.5", screen.ToString());
        Cmd("click btnSave");
        Assert.False(IsOpen<UISettingPanel>());
        StartGame();
        // After a restart the login music plays at the saved 0.3.
        Assert.Contains("AuBeiJing: plays Audio/登录 at volume 0.3", screen.ToString());
        // The saved account and password already fill the login fields.
        Cmd("toggle togYingSi 1", "click btnLogin");
        WaitFor(() => IsOpen<UICMHomePanel>());
        Cmd("click btnSet");
        Assert.Equal(0.4f, Find<Slider>("btnSlider").value);
        // Both btnOver and btnQuit quit the game; isQuit is reset between them so each is checked
        // on its own.
        Cmd("click btnOver");
        Assert.True(Application.isQuit);
        Application.isQuit = false;
        Cmd("click btnQuit");
        Assert.True(Application.isQuit);
    }

    [Fact]
    public void TapClearForgetsTheTapAccount()
    {
        StartGame();
        Cmd("toggle togYingSi 1", "click btnTap");
        WaitFor(() => IsOpen<UICMHomePanel>());
        Cmd("click btnSet", "click btnTapClear");
        // Clearing removes TapUser.txt from the local data directory, so the next Tap login
        // registers a third account.
        Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "TapUser.txt")));
        StartGame();
        Cmd("click btnTap");
        WaitFor(() => IsOpen<UICMHomePanel>());
        Assert.Equal(3, server.accounts.Count);
    }
}
