// The shop scene: gifts, the item shop, coins for an ad, the gold shop, and the save kept for the next run.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// Scenes the shop tests reach: the shop, the main page it returns to, and teachStage, which a
    /// new save enters from the title.
    /// </summary>
    static Dictionary<string, Action> Builders()
    {
        return new Dictionary<string, Action> { { "shop", ShopScene.Build }, { "mainPage", MainScene.Build }, { "teachStage", TutorialTests.Build } };
    }

    /// <summary>
    /// Main page with the given coins, then into the shop through the main page button.
    /// </summary>
    internal static setting InShop(int money)
    {
        setting setting = Run.OnMainPage(s => s.money = money, Builders());
        Run.Visit("shop");
        return setting;
    }

    [Fact]
    public void ItemBoughtInTheShopIsKeptForTheNextRun()
    {
        // One save folder is started twice, as if the game were closed and opened again.
        string save = Run.NewSave();
        Run.Start(save, Builders());
        // Waits on the title before tapping; on this first run the tap leads to the tutorial.
        Host.Wait(4f);
        Host.Tap(500, 300);
        Host.Step();
        Assert.Equal("teachStage", Host.activeScene.name);
        Run.Setting().money = 100;
        Run.Load("mainPage");
        Run.Visit("shop");
        Assert.True(Host.Click("Canvas/mainShop/openItemShop"));
        Host.Wait(0.5f);
        Assert.True(Host.Click("Canvas/ItemShop/items/item0/price/buy"));

        // The second start reads back 50 coins (100 - 50 for item 0) and one item 0 from the save,
        // and the title now leads to the main page instead.
        Run.Start(save, Builders());
        Assert.Equal(50, Run.Setting().money);
        Assert.Equal(1, Run.Setting().ItemNum[0]);
        Host.Wait(4f);
        Host.Tap(500, 300);
        Host.Step();
        Assert.Equal("mainPage", Host.activeScene.name);
    }

    [Fact]
    public void ItemShopSellsForCoinsAndPagesThroughItems()
    {
        // With 130 coins, two buys of item 0 at 50 leave 80 then 30; a third is refused, and item
        // 1 at 80 is disabled.
        setting setting = InShop(130);
        Host.Click("Canvas/mainShop/openItemShop");
        Host.Wait(0.5f);
        Assert.Equal(3, Run.BackKey().backType);
        Assert.Equal("0", Run.Find<Text>("Canvas/ItemShop/items/item0/owned").text);
        Assert.True(Host.Click("Canvas/ItemShop/items/item0/price/buy"));
        Assert.Equal(80, setting.money);
        Assert.Equal(1, setting.ItemNum[0]);
        Assert.Equal("1", Run.Find<Text>("Canvas/ItemShop/items/item0/owned").text);
        Assert.Equal("80", Run.Find<Text>("Canvas/money").text);
        Assert.True(Host.Click("Canvas/ItemShop/items/item0/price/buy"));
        Assert.False(Host.Click("Canvas/ItemShop/items/item0/price/buy"));
        Assert.Equal(30, setting.money);
        Host.Step();
        Assert.False(Run.Find<Button>("Canvas/ItemShop/items/item1/price/buy").interactable);

        shopPage shop = Run.Find<shopPage>("Canvas");
        // Eight pages give seven steps along the scrollbar, so page 2 sits at 1/7; a rightward
        // swipe goes back to page 1 and hides the left arrow again.
        Host.Click("Canvas/ItemShop/arrowR");
        Host.Wait(0.5f);
        Assert.Equal(2, shop.itemPos);
        Assert.True(GameObject.Find("Canvas/ItemShop/arrowL").activeSelf);
        Assert.Equal(1f / 7f, shop.ItemBar.value, 3);
        Host.Swipe(new Vector2(300, 800), new Vector2(700, 800));
        Assert.Equal(1, shop.itemPos);
        Assert.False(GameObject.Find("Canvas/ItemShop/arrowL").activeSelf);

        // Closing returns to mainShop with backType 0; the money bar's back button then loads
        // mainPage.
        Host.Click("Canvas/ItemShop/close");
        Host.Wait(0.5f);
        Assert.True(GameObject.Find("Canvas/mainShop").activeSelf);
        Assert.Equal(0, Run.BackKey().backType);
        Host.Click("Canvas/money/back");
        Host.Step();
        Assert.Equal("mainPage", Host.activeScene.name);
    }

    [Fact]
    public void GiftIsBoughtForHundredCoinsAndOpensIntoOneReward()
    {
        // With 150 coins a gift at 100 leaves 50, below the price, so the buy button disables; the
        // gift count is saved under "gift".
        setting setting = InShop(150);
        // A copy of the item stock, so items added by the opening can be counted.
        int[] items = (int[])setting.ItemNum.Clone();
        Assert.False(Run.Find<Button>("Canvas/mainShop/Image (6)/openGift").interactable);
        Assert.True(Host.Click("Canvas/mainShop/Image (6)/Button"));
        Assert.Equal(50, setting.money);
        Assert.Equal(1, setting.gift);
        Assert.False(Run.Find<Button>("Canvas/mainShop/Image (6)/Button").interactable);
        Assert.Equal(1, PlayerPrefsGift());

        Assert.True(Host.Click("Canvas/mainShop/Image (6)/openGift"));
        // The opening is given five seconds to finish before the reward is counted.
        Host.Wait(5f);
        Assert.Equal(0, setting.gift);
        // Exactly one reward is expected: a new monster (owned count less the one a new save
        // holds), one more item, or more coins than the 50 left, with the text matching the kind.
        int newMonsters = setting.ownMonster.Count(o => o) - 1;
        int newItems = setting.ItemNum.Sum() - items.Sum();
        int coins = setting.money - 50;
        Assert.Equal(1, newMonsters + newItems + (coins > 0 ? 1 : 0));
        string text = Run.Find<Text>("Canvas/giftOpen/result/giftText").text;
        Assert.True(newMonsters == 1 ? text.Contains("Cubiture") : coins > 0 ? text == coins + " coins" : text.Length > 0, text);
        Assert.Equal(1, GameObject.Find("Canvas/giftOpen/spawn").transform.childCount);

        // OK clears the spawned reward and the gift panel and shows the box again; with no gifts
        // left, open stays disabled.
        Assert.True(Host.Click("Canvas/giftOpen/result/ok"));
        Host.Step();
        Assert.False(GameObject.Find("Canvas/giftOpen").activeSelf);
        Assert.Equal(0, GameObject.Find("Canvas/giftOpen/spawn").transform.childCount);
        Assert.True(GameObject.Find("Canvas/mainShop/gift/box").activeInHierarchy);
        Assert.False(Run.Find<Button>("Canvas/mainShop/Image (6)/openGift").interactable);
    }

    static int PlayerPrefsGift() { return PlayerPrefs.GetInt("gift"); }

    [Fact]
    public void GiftOfAMonsterAlreadyOwnedTurnsIntoAnItemOrCoins()
    {
        setting setting = InShop(0);
        // With monsters 41 to 80 owned, each of the 40 direct openGift calls is expected to give
        // either exactly one item or some coins, never both, as the ^ (exclusive or) checks.
        for (int i = 41; i < 81; i++) setting.ownMonster[i] = true;
        setting.gift = 40;
        giftOpen opening = GameObject.Find("Canvas/mainShop").GetComponent<giftOpen>();
        for (int i = 0; i < 40; i++)
        {
            int items = setting.ItemNum.Sum(), money = setting.money;
            opening.openGift();
            Assert.True(setting.ItemNum.Sum() == items + 1 ^ setting.money > money);
        }
    }

    [Fact]
    public void OddsPanelShowsTheOddsLeftByTheMonstersOwned()
    {
        setting setting = InShop(0);
        // Monsters 41 to 45 plus 71 and 72 are owned; the panel's three figures are expected to
        // reflect these.
        for (int i = 41; i < 46; i++) setting.ownMonster[i] = true;
        setting.ownMonster[71] = setting.ownMonster[72] = true;
        Host.Click("Canvas/mainShop/openGiftInfo");
        // Each panel nests backType: 4 for gift info, 5 for odds, and back to 0 once both are
        // closed.
        Assert.Equal(4, Run.BackKey().backType);
        Host.Click("Canvas/giftInfo/openPercentageInfo");
        Assert.Equal(5, Run.BackKey().backType);
        Assert.Equal(new[] { "15%", "3.2%", "45.8%" }, GameObject.Find("Canvas/percentageInfo").GetComponent<percentageChange>().percentage.Select(t => t.text));
        Host.Click("Canvas/percentageInfo/close");
        Host.Click("Canvas/giftInfo/close");
        Assert.False(GameObject.Find("Canvas/giftInfo").activeSelf);
        Assert.Equal(0, Run.BackKey().backType);
    }

    [Fact]
    public void WatchingAnAdGivesFifteenCoins()
    {
        // 90 coins is under the gift price; an ad adds 15, and 105 enables the gift button and is
        // saved at once.
        setting setting = InShop(90);
        Assert.False(Run.Find<Button>("Canvas/mainShop/Image (6)/Button").interactable);
        Assert.True(Host.Click("Canvas/mainShop/watchAds"));
        Assert.Equal(105, setting.money);
        Assert.Equal("105", Run.Find<Text>("Canvas/money").text);
        Assert.True(Run.Find<Button>("Canvas/mainShop/Image (6)/Button").interactable);
        Assert.Equal(105, PlayerPrefs.GetInt("money"));
    }

    [Fact]
    public void GoldShopGrantsOnlyWhatTheStorePaidFor()
    {
        // Sets the price the store reports for the coins product; the gold shop shows it as
        // currency code and amount.
        StandInStore.SetPrice(CompleteProject.Purchaser.kProductIDConsumable1, "TWD", 30m);
        setting setting = Run.OnMainPage(s => { }, Builders());
        Assert.Equal("TWD 30", Run.Find<Text>("Canvas/goldShop/price0").text);
        Assert.True(Host.Click("Canvas/mainPage/money/openGoldShop"));
        Assert.Equal(2, Run.BackKey().backType);

        // Purchases the store has not paid change nothing: coins stay at 0 and X4type stays unset.
        Assert.True(Host.Click("Canvas/goldShop/Buy1000Coins"));
        Assert.True(Host.Click("Canvas/goldShop/Buy4X4Stage"));
        Assert.Equal(0, setting.money);
        Assert.False(setting.X4type);

        // Each paid purchase is granted: 1000 coins saved at once, the 4x4 stage unlocked with its
        // button disabled, then two slots taking openedItemBar to 3, after which that button is
        // disabled too.
        StandInStore.PayNextPurchase();
        Host.Click("Canvas/goldShop/Buy1000Coins");
        Assert.Equal(1000, setting.money);
        Assert.Equal(1000, PlayerPrefs.GetInt("money"));
        StandInStore.PayNextPurchase();
        Host.Click("Canvas/goldShop/Buy4X4Stage");
        Assert.True(setting.X4type);
        Assert.False(Run.Find<Button>("Canvas/goldShop/Buy4X4Stage").interactable);
        for (int i = 0; i < 2; i++)
        {
            StandInStore.PayNextPurchase();
            Host.Click("Canvas/goldShop/BuyItemSlot");
        }
        Assert.Equal(3, setting.openedItemBar);
        Assert.False(Run.Find<Button>("Canvas/goldShop/BuyItemSlot").interactable);

        Host.Click("Canvas/goldShop/cancel");
        Assert.False(GameObject.Find("Canvas/goldShop").activeSelf);
    }
}
