// The main page: the ready bar and stage start, the stage's monster, items to bring, the farm.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainTests
{
    /// <summary>
    /// Starts a fresh save on the main page after prepare has set its state; all three stage scene
    /// names map to the same StageScene builder, so whichever stage the ready bar loads can be
    /// built.
    /// </summary>
    public static setting OnMainPage(Action<setting> prepare)
    {
        return Run.OnMainPage(prepare, new Dictionary<string, Action> { { "stage", StageScene.Build }, { "stage 1", StageScene.Build }, { "stage 2", StageScene.Build } });
    }

    [Fact]
    public void ReadyBarStartsTheStageChosen()
    {
        // openedItemBar 2 should leave slots 0 and 1 usable and slot 2 locked; owning monster 5
        // besides the one a new save starts with makes the caught count 2.
        setting setting = OnMainPage(s => { s.openedItemBar = 2; s.ownMonster[5] = true; });
        Assert.Equal("46", Run.Find<Text>("Canvas/mainPage/total").text);
        Assert.Equal("2", Run.Find<Text>("Canvas/mainPage/catched").text);
        Assert.True(Run.Find<Button>("Canvas/readyBar/itemBar1").interactable);
        Assert.False(Run.Find<Button>("Canvas/readyBar/itemBar2").interactable);

        // Opening the ready bar hides the main page and shows the stage's monster model; the test
        // expects backType 3 while it is open.
        Assert.True(Host.Click("Canvas/mainPage/ReadyBar"));
        Assert.Equal(3, Run.BackKey().backType);
        Assert.True(GameObject.Find("MonsterUI/monster").activeSelf);
        Assert.False(GameObject.Find("Canvas/mainPage").activeSelf);
        // X4type is unset here, so the 4x4 button must refuse the click; the hard 3x3 button loads
        // "stage 1" with difficultType 1 and X2type 3.
        Assert.False(Host.Click("Canvas/readyBar/X4"));
        Assert.True(Host.Click("Canvas/readyBar/X3hard"));
        // Host.Step lets the scene load requested by the click complete before the scene name is
        // read.
        Host.Step();
        Assert.Equal("stage 1", Host.activeScene.name);
        Assert.Equal(1, setting.difficultType);
        Assert.Equal(3, setting.X2type);
    }

    [Fact]
    public void FourByFourStageOpensOnlyOnceBought()
    {
        // Owning the 4x4 stage is set up through X4type before the main page loads; its button
        // then leads to "stage 2" with difficultType 2 and X2type 4.
        setting setting = OnMainPage(s => s.X4type = true);
        Host.Click("Canvas/mainPage/ReadyBar");
        Assert.True(Host.Click("Canvas/readyBar/X4"));
        Host.Step();
        Assert.Equal("stage 2", Host.activeScene.name);
        Assert.Equal(2, setting.difficultType);
        Assert.Equal(4, setting.X2type);
    }

    [Fact]
    public void ItemsPickedForTheStageComeOutOfTheStockAndGoBackOnCancel()
    {
        // Stock is two of item 0, one of item 3 and none of item 1, which is why item1's entry
        // refuses the click.
        setting setting = OnMainPage(s => { s.ItemNum[0] = 2; s.ItemNum[3] = 1; });
        Host.Click("Canvas/mainPage/ReadyBar");
        Assert.True(Host.Click("Canvas/readyBar/itemBar0"));
        Host.Step();
        // Opening slot 0's item list moves backType to 4; picking an item closes the list again.
        Assert.Equal(4, Run.BackKey().backType);
        string list = "Canvas/readyBar/items/panel/scroll/viewport/content/";
        Assert.Equal("x2", Run.Find<Text>(list + "item0/num").text);
        Assert.False(Host.Click(list + "item1"));
        // Picking item 0 for slot 0 takes one from stock, so 2 becomes 1.
        Assert.True(Host.Click(list + "item0"));
        Assert.Equal(1, setting.ItemNum[0]);
        Assert.Equal(0, setting.bringItemType[0]);
        Assert.False(GameObject.Find("Canvas/readyBar/items/panel").activeSelf);

        // Swapping slot 0 to item 3 gives back the item 0 it held (1 back to 2) and takes item 3
        // (1 to 0); the slot's first child then carries an Items of type 3.
        Host.Click("Canvas/readyBar/itemBar0");
        Host.Click(list + "item3");
        Host.Step();
        Assert.Equal(2, setting.ItemNum[0]);
        Assert.Equal(0, setting.ItemNum[3]);
        Assert.Equal(3, setting.bringItemType[0]);
        Assert.Equal(3, GameObject.Find("Canvas/readyBar/itemBar0").transform.GetChild(0).GetComponent<Items>().itemType);

        // Cancelling the item list returns backType to 3 without changing the slot; cancelling the
        // whole ready bar then returns item 3 to stock, resets slot 0 to -1 and removes its icon.
        Host.Click("Canvas/readyBar/itemBar0");
        Host.Click("Canvas/readyBar/items/panel/cancel");
        Assert.Equal(3, Run.BackKey().backType);
        Host.Click("Canvas/readyBar/cancel");
        Host.Step();
        Assert.Equal(1, setting.ItemNum[3]);
        Assert.Equal(-1, setting.bringItemType[0]);
        Assert.Equal(0, GameObject.Find("Canvas/readyBar/itemBar0").transform.childCount);
    }

    [Fact]
    public void MonsterListSetsTheStagesMonster()
    {
        // Monsters 3 and 7 are owned with 7 chosen; the model under MonsterUI/monster at child 2
        // is a clone named after the chosen monster.
        setting setting = OnMainPage(s => { s.ownMonster[3] = s.ownMonster[7] = true; s.monstertype = 7; });
        Host.Click("Canvas/mainPage/ReadyBar");
        Host.Step();
        Assert.Equal("monster 7(Clone)", GameObject.Find("MonsterUI/monster").transform.GetChild(2).name);
        Assert.True(Host.Click("Canvas/readyBar/chooseMonster"));
        Host.Step();
        Assert.Equal(5, Run.BackKey().backType);
        Transform content = GameObject.Find("MonsterUI/choosMonster/panel/scroll/content").transform;
        // Three cards are listed; the test expects monster 3's card at child 1, and picking it
        // swaps the model and closes the list.
        Assert.Equal(3, content.childCount);
        Assert.True(Host.Click(content.GetChild(1).GetComponent<Button>()));
        Host.Step();
        Assert.Equal(3, setting.monstertype);
        Assert.Equal("monster 3(Clone)", GameObject.Find("MonsterUI/monster").transform.GetChild(2).name);
        Assert.False(GameObject.Find("MonsterUI/choosMonster").activeSelf);

        // The list's cancel button ("cansel" as the scene names it) closes the list and leaves the
        // ready bar open with backType back at 3.
        Host.Click("Canvas/readyBar/chooseMonster");
        Assert.True(Host.Click("MonsterUI/choosMonster/panel/cansel"));
        Assert.Equal(3, Run.BackKey().backType);
        Assert.False(GameObject.Find("MonsterUI/choosMonster").activeSelf);
        Assert.True(GameObject.Find("Canvas/readyBar").activeSelf);
    }

    [Fact]
    public void FarmTakesMonstersExpandsAndMakesCoins()
    {
        // 150 coins and a clicktime five minutes back; only ranch 0 is open at first, so ranch1's
        // button refuses the click.
        setting setting = OnMainPage(s => { s.ownMonster[3] = true; s.money = 150; s.clicktime = DateTime.Now.AddMinutes(-5); });
        Assert.True(Host.Click("Canvas/mainPage/openFarm"));
        Assert.Equal(6, Run.BackKey().backType);
        Assert.False(Host.Click("Canvas/farm/ranch1/ranchBT"));
        // The test expects backType 6 on the farm and 8 while a monster is being picked for a
        // ranch.
        Assert.True(Host.Click("Canvas/farm/ranch0/ranchBT"));
        Assert.Equal(8, Run.BackKey().backType);
        Host.Step();
        Transform content = GameObject.Find("MonsterUI/choosMonster/panel/scroll/content").transform;
        // Child 1 is monster 3's card, as in the monster list test; placing it writes
        // farmMonster[0] and puts its clone under farmer0's model.
        Assert.True(Host.Click(content.GetChild(1).GetComponent<Button>()));
        Host.Step();
        Assert.Equal(3, setting.farmMonster[0]);
        Assert.Equal("monster 3(Clone)", GameObject.Find("menuGround/monsters/farmer0/model").transform.GetChild(0).name);

        // The first expansion costs 100: 150 - 100 leaves 50, opens a second ranch and is written
        // to PlayerPrefs at once; the next costs 200, more than the 50 left, so buy is refused.
        Host.Click("Canvas/farm/expendFarmBT");
        Assert.Equal("100", Run.Find<Text>("Canvas/expendFarm/price").text);
        Assert.True(Host.Click("Canvas/expendFarm/buy"));
        Assert.Equal(50, setting.money);
        Assert.Equal(2, setting.openedFarmRanch);
        Assert.Equal(2, PlayerPrefs.GetInt("openedFarmRanch"));
        Host.Click("Canvas/farm/expendFarmBT");
        Assert.Equal("200", Run.Find<Text>("Canvas/expendFarm/price").text);
        Assert.False(Host.Click("Canvas/expendFarm/buy"));
        Host.Click("Canvas/expendFarm/close");

        // Monster 3 already works ranch 0, so its card is disabled for ranch 1; Escape closes the
        // list back onto the farm.
        Assert.True(Host.Click("Canvas/farm/ranch1/ranchBT"));
        Host.Step();
        Assert.False(content.GetChild(1).GetComponent<Button>().interactable);
        Host.Press(KeyCode.Escape);
        Assert.True(GameObject.Find("Canvas/farm").activeSelf);
    }

    [Fact]
    public void FarmExpandsNoFurtherThanItsNineRanches()
    {
        // With eight ranches open and ample coins, one purchase reaches nine, after which the
        // expand button refuses clicks and the expand panel stays shut.
        setting setting = OnMainPage(s => { s.openedFarmRanch = 8; s.money = 20000; });
        Host.Click("Canvas/mainPage/openFarm");
        Host.Click("Canvas/farm/expendFarmBT");
        Assert.True(Host.Click("Canvas/expendFarm/buy"));
        Assert.Equal(9, setting.openedFarmRanch);
        Assert.False(Host.Click("Canvas/farm/expendFarmBT"));
        Assert.False(GameObject.Find("Canvas/expendFarm").activeSelf);
    }

    [Fact]
    public void FarmMonstersMakeACoinAMinuteUpToTenAndTwiceThatForFurBalls()
    {
        // Thirty minutes away on two ranches: the test expects ranch 0 (monster 3) capped at 10
        // coins and ranch 1 (monster 5) at 20, so collecting gives 10 + 20 = 30.
        setting setting = OnMainPage(s => { s.farmMonster[0] = 3; s.farmMonster[1] = 5; s.openedFarmRanch = 2; s.clicktime = DateTime.Now.AddMinutes(-30); });
        Assert.Equal(10, Run.Find<MMmoney>("menuGround/monsters/farmer0").money);
        Assert.Equal(20, Run.Find<MMmoney>("menuGround/monsters/farmer1").money);
        Assert.True(GameObject.Find("menuGround/monsters/farmer0/coin").activeSelf);
        Assert.True(Host.Click("Canvas/mainPage/reseiveMoney"));
        // Collecting is given two seconds before the coins, the money text, the reset clicktime
        // and the hidden coin sign are checked.
        Host.Wait(2f);
        Assert.Equal(30, setting.money);
        Assert.Equal("30", Run.Find<Text>("Canvas/mainPage/money").text);
        Assert.True((DateTime.Now - setting.clicktime).TotalMinutes < 1);
        Assert.False(GameObject.Find("menuGround/monsters/farmer0/coin").activeSelf);
    }
}
