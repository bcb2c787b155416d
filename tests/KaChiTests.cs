/*
 * Card pool shop tests on a rich account (10000 coins) and a poor one (100 coins). OpenPool writes
 * three id/quality pairs into the account's pool on the server, logs in and opens the shop; Items
 * reads the shown pool back as the item names joined by ';'. The tests cover prices by quality,
 * buying and the item show panel, a refused purchase, refreshing by request or by ad, earning
 * coins by ad, and the hero and prop collections.
 */
using System.Collections.Generic;
using HotILRuntime;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class KaChiTests : GameTest
{
    public KaChiTests() : base("rich01;pw1234;富人;0;10000", "poor01;pw1234;穷人;0;100") { }

    private Transform TfItem => UnityEngine.Object.FindObjectsOfType<UIKaChiPanel>()[0].tfItem;

    private string Items()
    {
        string s = "";
        // Each name is followed by ';', so three items give "1002;2003;1004;".
        for (int i = 0; i < TfItem.childCount; i++) s += TfItem.GetChild(i).name + ";";
        return s;
    }

    private void OpenPool(int account, params int[] pool)
    {
        // Pairs are item id and quality; the data maps quality 1 to 300 coins, 2 to 600, 3 to 1500
        // and 4 to 2600.
        server.accounts[account].pool = new List<int[]> { new[] { pool[0], pool[1] }, new[] { pool[2], pool[3] }, new[] { pool[4], pool[5] } };
        Login(server.accounts[account].ac, "pw1234");
        Cmd("click btnKaChi");
    }

    [Fact]
    public void PoolShowsCoinsItemsAndPricesByQuality()
    {
        OpenPool(0, 1002, 1, 2003, 3, 1004, 4);
        Assert.Equal("x10000", Find<Text>("txJingBi").text);
        Assert.Equal("1002;2003;1004;", Items());
        Assert.Equal("x300", Find<Text>("txJingBi01").text);
        Assert.Equal("x1500", Find<Text>("txJingBi02").text);
        Assert.Equal("x2600", Find<Text>("txJingBi03").text);
    }

    [Fact]
    public void BuyTakesPriceGivesItemAndShowsIt()
    {
        // The first slot has quality 2 here, so buying it costs 600 and leaves 9400.
        OpenPool(0, 1002, 2, 2003, 3, 1004, 4);
        Assert.False(Singleton<HeroManager>.Instance.IsHaveHero(1002));
        Cmd("click btnGouMai01");
        WaitFor(() => IsOpen<UIPropShowPanel>());
        Assert.Equal("x9400", Find<Text>("txJingBi").text);
        Assert.True(Singleton<HeroManager>.Instance.IsHaveHero(1002));
        // After the purchase the server deals a new first slot, and the panel shows whatever id
        // the server now holds there.
        Assert.Equal(server.accounts[0].pool[0][0] + ";2003;1004;", Items());
        // 1.5 s in, Return is ignored and the show panel stays; after 2 more seconds the countdown
        // says it can close and Return works.
        Frames(1.5f);
        Cmd("click btnReturn");
        Assert.True(IsOpen<UIPropShowPanel>());
        Frames(2f);
        Assert.Contains("可以点击退出了。", Find<Text>("txJiShi").text);
        Cmd("click btnReturn");
        Assert.False(IsOpen<UIPropShowPanel>());
    }

    [Fact]
    public void BuyWithoutEnoughCoinsChangesNothing()
    {
        OpenPool(1, 1002, 1, 2003, 3, 1004, 4);
        Cmd("click btnGouMai01");
        // 100 coins are below the 300 price, so only the reminder appears: coins, pool and panels
        // stay unchanged.
        WaitFor(() => Remind == "金币不足。");
        Assert.Equal(100, server.accounts[1].coins);
        Assert.Equal("1002;2003;1004;", Items());
        Assert.False(IsOpen<UIPropShowPanel>());
    }

    [Fact]
    public void RefreshAndAdsDealNewPoolOrCoins()
    {
        OpenPool(0, 1002, 1, 2003, 3, 1004, 4);
        Cmd("click btnShuaXing");
        // A plain refresh sends its request, then the shown items must match the new pool the
        // server holds.
        WaitFor(() => screen.ToString().Contains("<- 5|13|1"));
        WaitFor(() => Items() == string.Join("", server.accounts[0].pool.ConvertAll(p => p[0] + ";")));
        Cmd("click btnShiPingZhuanQian");
        WaitFor(() => screen.ToString().Contains("广告开始播放"));
        // The ad runs about three seconds of game time and then adds 200 coins, giving 10200.
        Frames(3.1f);
        WaitFor(() => Find<Text>("txJingBi").text == "x10200");
        Cmd("click btnShiPingShuaXing");
        // The second ad is logged as a second start line, so the split gives 3 pieces; when it
        // ends a refresh request goes out and the pool is dealt again.
        WaitFor(() => screen.ToString().Split("广告开始播放").Length == 3);
        Frames(3.1f);
        WaitFor(() => screen.ToString().Contains("<- 0|24|1;2"));
        WaitFor(() => Items() == string.Join("", server.accounts[0].pool.ConvertAll(p => p[0] + ";")));
    }

    [Fact]
    public void HeroAndPropCollectionsAndClose()
    {
        OpenPool(0, 1002, 1, 2003, 3, 1004, 4);
        Cmd("click btnHero");
        // Unowned heroes get a full-width "（未拥有）" suffix, while owned hero 1001 shows its plain
        // name; the prop list uses the half-width form.
        Assert.Equal("石磊（未拥有）", Find<Button>("1002").GetComponent<ComPropItemMono>().txItem.text);
        Assert.Equal("李莎", Find<Button>("1001").GetComponent<ComPropItemMono>().txItem.text);
        Cmd("click btnYes", "click btnProp");
        Assert.Equal("冰镐(未拥有)", Find<Button>("2002").GetComponent<ComPropItemMono>().txItem.text);
        Cmd("click btnYes", "click btnClose");
        Assert.False(IsOpen<UIKaChiPanel>());
        // Closing the shop also empties the manager's list of loaded objects.
        Assert.Empty(Singleton<KaChiManager>.Instance.objLoad);
    }
}
