// The back key (android_backBT on the kept setting object) in the scenes as the game loads them.
using UnityEngine;
using Xunit;

public class BackKeyTests
{
    /// <summary>
    /// Presses the back key once and checks the backType it leaves, which tells which panel the
    /// next press closes.
    /// </summary>
    static void Back(int expected)
    {
        Host.Press(KeyCode.Escape);
        Assert.Equal(expected, Run.BackKey().backType);
    }

    static bool Shown(string path) { return GameObject.Find(path).activeSelf; }

    [Fact]
    public void BackKeyClosesEachMainPagePanelThenSavesAndGoesToTheTitle()
    {
        setting setting = MainTests.OnMainPage(s => s.money = 500);
        Host.Click("Canvas/mainPage/toolBarBT");
        Assert.True(Host.Click("Canvas/toolBar/languageBT"));
        // The language panel inside the toolbar gives 1, and closing it leaves the toolbar open at
        // 0.
        Back(1);
        Assert.False(Shown("Canvas/toolBar/language"));
        Back(0);
        Assert.False(Shown("Canvas/toolBar"));
        Host.Click("Canvas/mainPage/money/openGoldShop");
        Back(0);
        Assert.False(Shown("Canvas/goldShop"));

        Host.Click("Canvas/mainPage/ReadyBar");
        Host.Click("Canvas/readyBar/itemBar0");
        Back(3);
        Assert.False(Shown("Canvas/readyBar/items/panel"));
        Host.Click("Canvas/readyBar/chooseMonster");
        Back(3);
        Assert.False(Shown("MonsterUI/choosMonster"));
        Host.Click("Canvas/readyBar/openX4UI");
        Back(3);
        Assert.False(Shown("Canvas/X4UI"));
        Back(0);
        Assert.False(Shown("Canvas/readyBar"));

        Host.Click("Canvas/mainPage/openFarm");
        Host.Click("Canvas/farm/expendFarmBT");
        Back(6);
        Assert.False(Shown("Canvas/expendFarm"));
        Host.Click("Canvas/farm/ranch0/ranchBT");
        Back(6);
        Assert.False(Shown("MonsterUI/choosMonster"));
        Back(0);
        Assert.False(Shown("Canvas/farm"));

        // Set only in memory, so the saved 321 proves that leaving the main page by the back key
        // saves before the title loads.
        setting.money = 321;
        Host.Press(KeyCode.Escape);
        Host.Step();
        Assert.Equal("title", Host.activeScene.name);
        Assert.Equal(321, PlayerPrefs.GetInt("money"));
        // On the title scene the back key quits the game.
        Back(0);
        Assert.True(Host.quit);
    }

    [Fact]
    public void BackKeyClosesEachShopPanelThenGoesToTheMainPage()
    {
        ShopTests.InShop(0);
        Host.Click("Canvas/money/openGoldShop");
        Back(0);
        Assert.False(Shown("Canvas/goldShop"));
        Host.Click("Canvas/mainShop/openItemShop");
        // The item shop opens and closes over time, so this waits before and after the key instead
        // of checking backType at once.
        Host.Wait(0.5f);
        Host.Press(KeyCode.Escape);
        Host.Wait(0.5f);
        Assert.False(Shown("Canvas/ItemShop"));
        Host.Click("Canvas/mainShop/openGiftInfo");
        Host.Click("Canvas/giftInfo/openPercentageInfo");
        Back(4);
        Assert.False(Shown("Canvas/percentageInfo"));
        Back(0);
        Assert.False(Shown("Canvas/giftInfo"));
        Host.Press(KeyCode.Escape);
        Host.Step();
        Assert.Equal("mainPage", Host.activeScene.name);
    }
}
