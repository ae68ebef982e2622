// A stage: play, items, the pause menu, game over and revive.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageTests
{
    /// <summary>
    /// Starts a run on a fresh save whose builders cover only the given stage scene and the main
    /// page. prepare runs between Run.Start and Run.Load, so its changes to the setting are already
    /// in place when the scene is built. One Host.Step then lets the scene's start code run before
    /// the ground is looked up.
    /// </summary>
    static ground InStage(string scene, Action<setting> prepare)
    {
        Run.Start(Run.NewSave(), new Dictionary<string, Action> { { scene, StageScene.Build }, { "mainPage", MainScene.Build } });
        prepare(Run.Setting());
        Run.Load(scene);
        Host.Step();
        return Run.Find<ground>("ground");
    }

    /// <summary>
    /// The stageSetting sits on the object named "monster", the same parent that Send puts its
    /// walkers under.
    /// </summary>
    static stageSetting Stage() { return Run.Find<stageSetting>("monster"); }

    // What a spawner would send: one of its objects in the lane through the basket, walking towards it.
    static void Send(Func<monsterSpawn, GameObject> what, float x)
    {
        // Each object is copied from a prefab held by spawner0, so a test gets the real prefab
        // with all its parts; the what argument picks which of the spawner's fields to copy. Only
        // x varies, along the lane at y = -1.2.
        GameObject.Instantiate(what(Run.Find<monsterSpawn>("monster/spawner0")), new Vector3(x, -1.2f, 0), Quaternion.Euler(0, -90, 0), GameObject.Find("monster").transform);
    }

    /// <summary>
    /// Five frames pass after each swipe so the move it starts can show in the basket's position
    /// before the next assertion; the tutorial's Swipe steps three.
    /// </summary>
    static void Swipe(float dx, float dy)
    {
        Host.Swipe(new Vector2(500, 800), new Vector2(500 + dx, 800 + dy));
        Host.Step(5);
    }

    [Fact]
    public void StagePlaysCatchesAndMissesUntilTheRevivePanel()
    {
        // monstertype is set before the scene loads, and the test expects the stage to keep it and
        // to count the catches under index 2.
        ground ground = InStage("stage", s => s.monstertype = 2);
        Assert.Equal(75f, ground.transform.localScale.x);
        Assert.Equal(2.9f, GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize);
        Assert.Equal(2, Stage().monstertype);
        Swipe(100, 100);
        Swipe(100, 100);
        // Positions are floats, so they are compared to three decimal places.
        Assert.Equal(0.5f, GameObject.Find("stroll").transform.position.x, 3);
        Swipe(-100, -100);
        Assert.Equal(0f, GameObject.Find("stroll").transform.position.x, 3);

        // Eleven seconds with no input let the spawner's walkers reach the basket, so the test
        // expects both catches and lost hearts. Every catch is counted both under the monster type
        // and in catchNum.
        Host.Wait(11f);
        setting setting = Run.Setting();
        Assert.True(setting.coughtMonster[2] > 0);
        Assert.Equal(setting.coughtMonster[2], setting.catchNum);
        Assert.True(ground.energy > 0.1f);
        // The energy bar's y scale is expected to follow energy times 0.33; an energy of 0.5, for
        // example, gives a scale of 0.165.
        Assert.Equal(ground.energy * 0.33f, ground.energyBar.transform.localScale.y, 3);
        Assert.True(ground.maxcombo > 0);
        Assert.True(ground.health < 3);
        // Three more seconds let the last hearts run out. At zero health the revive panel shows
        // and timeScale is 0, and the run's best combo and its level are expected to be stored
        // under index 0.
        Host.Wait(3f);
        Assert.Equal(0, ground.health);
        Assert.True(GameObject.Find("Canvas/revive").activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(ground.maxcombo, setting.maxCombo[0]);
        Assert.Equal(1, setting.maxLevel[0]);
    }

    [Fact]
    public void CaughtBombCostsAHeartAndTheCombo()
    {
        ground ground = InStage("stage", s => { });
        // times holds the running combo; setting it to 5 lets the test see the bomb put it back to
        // 0.
        ground.times = 5;
        Send(spawn => spawn.bomb, 1.5f);
        Host.Wait(2f);
        // The caught bomb costs one heart, leaving health at 2, and the heart image hearts1 must
        // still be shown.
        Assert.Equal(2, ground.health);
        Assert.Equal(0f, ground.times);
        Assert.True(GameObject.Find("Canvas/health/hearts1").activeSelf);
    }

    [Fact]
    public void ThreeStarsStartCoinModeWhereMonstersTurnIntoCoins()
    {
        ground ground = InStage("stage", s => { });
        // Three stars are spaced 0.4 apart, at x = 1.5, 1.9 and 2.3, so they arrive one after
        // another within the 2.5-second wait.
        for (int i = 0; i < 3; i++) Send(spawn => spawn.monster[0].GetComponent<monster>().star, 1.5f + 0.4f * i);
        Host.Wait(2.5f);
        // Filling the star bar turns coin mode on, empties the bar to 0 and shows the screen
        // flash, and time keeps running.
        Assert.True(Stage().coinMode);
        Assert.Equal(0, ground.starBar);
        Assert.True(GameObject.Find("Canvas/screenFlash").activeSelf);
        Assert.Equal(1f, Time.timeScale);
        // In coin mode a caught monster adds money, and after this one catch the money is expected
        // to be exactly 1.
        Send(spawn => spawn.monster[0], 1.5f);
        Host.Wait(2f);
        Assert.Equal(1, Run.Setting().money);
    }

    [Fact]
    public void MonstersCaughtForTheFirstTimeGetCardsShownOneAfterAnotherAtGameOver()
    {
        ground ground = InStage("stage", s => { });
        // Monsters 9 and 12 are sent at x = 1.5 and x = 2, so both are caught in the same wait, 9
        // first.
        Send(spawn => spawn.monster[0].GetComponent<monster>().monsters[9], 1.5f);
        Send(spawn => spawn.monster[0].GetComponent<monster>().monsters[12], 2f);
        Host.Wait(2f);
        setting setting = Run.Setting();
        Assert.True(setting.ownMonster[9] && setting.ownMonster[12]);
        // Catching monster 9 is expected to set mission entry 9 * 4 + 50 = 86 to 1.
        Assert.Equal(1, setting.missionState[9 * 4 + 50]);
        Transform cards = GameObject.Find("MonsterUI").transform;
        // A card is built for each new monster during play but stays hidden. The caught monster's
        // copy sits two levels below the card.
        Assert.Equal("monster 9(Clone)", cards.GetChild(0).GetChild(0).GetChild(0).name);
        Assert.False(cards.GetChild(0).gameObject.activeSelf);
        // Pause and then restart resume the game, which is then ended at once by setting health to
        // 0. Skipping the revive leads to game over, where only the first card is shown.
        Host.Click("Canvas/pause");
        Host.Click("Canvas/pauseUI/restart");
        ground.health = 0;
        Host.Step();
        Host.Click("Canvas/revive/skip");
        Assert.True(cards.GetChild(0).gameObject.activeSelf);
        Assert.False(cards.GetChild(1).gameObject.activeSelf);
        // Pressing the first card's button removes that card after one frame. The card for monster
        // 12 then stands alone and is shown, so the cards come up in the order the monsters were
        // caught.
        Assert.True(Host.Click(cards.GetChild(0).GetChild(1).GetComponent<Button>()));
        Host.Step();
        Assert.Equal(1, cards.childCount);
        Assert.True(cards.GetChild(0).gameObject.activeSelf);
        Assert.Equal("monster 12(Clone)", cards.GetChild(0).GetChild(0).GetChild(0).name);
    }

    /// <summary>
    /// Each call uses the pause menu's LVup button, resumes, then waits 1.2 seconds so the level
    /// change can end before the next step.
    /// </summary>
    static void LevelUp()
    {
        Host.Click("Canvas/pause");
        Host.Click("Canvas/pauseUI/LVup");
        Host.Click("Canvas/pauseUI/restart");
        Host.Wait(1.2f);
    }

    [Fact]
    public void ItemsBroughtAreUsedUntilTheirLevelsRunOut()
    {
        // The items brought are 0, 1 and 3. Once the stage has loaded, the save's bringItemType is
        // expected to read -1 in all three slots.
        ground ground = InStage("stage", s => s.bringItemType = new[] { 0, 1, 3 });
        stageSetting stage = Stage();
        Assert.Equal(new[] { -1, -1, -1 }, Run.Setting().bringItemType);
        // Each click on itemBar uses the next item in the order brought. Item 0 adds a heart, so
        // health is 4 and hearts3 is shown.
        Assert.True(Host.Click("Canvas/itemBar"));
        Host.Step(2);
        Assert.Equal(4, ground.health);
        Assert.True(GameObject.Find("Canvas/health/hearts3").activeSelf);

        Host.Click("Canvas/itemBar");
        Host.Step();
        // Item 1 sets coinUp to 2 and puts one marker in usedItemBar.
        Assert.Equal(2, stage.coinUp);
        Assert.Equal(1, GameObject.Find("Canvas/usedItemBar").transform.childCount);
        // coinUp stays 2 through the first two level-ups and is back to 1 after the third, with
        // its marker gone. The LV label shows lv + 1, so level 3 reads "4".
        for (int level = 1; level <= 3; level++)
        {
            Assert.Equal(2, stage.coinUp);
            LevelUp();
            Assert.Equal(level, ground.lv);
        }
        Assert.Equal(1, stage.coinUp);
        Assert.Equal(0, GameObject.Find("Canvas/usedItemBar").transform.childCount);
        Assert.Equal("4", Run.Find<Text>("Canvas/LV").text);

        Host.Click("Canvas/itemBar");
        Host.Step();
        // Item 3 sets itemspeed to 0.7, and with all three items used the itemBar button is
        // disabled. This item lasts a single level, so one level-up brings itemspeed back to 1.
        Assert.Equal(0.7f, stage.itemspeed);
        Assert.False(Run.Find<Button>("Canvas/itemBar").interactable);
        LevelUp();
        Assert.Equal(1f, stage.itemspeed);
    }

    [Fact]
    public void EightLevelsChangeTheMusicAndTheStagePlaysOn()
    {
        ground ground = InStage("stage", s => { });
        // Ten level-ups, each followed by 0.6 more seconds, are expected to end at level 10 with
        // the level 8 music on the camera and three children under bg8.
        for (int i = 0; i < 10; i++)
        {
            ground.health = 5; // all hearts for each level: this test plays the level changes, not the catches
            LevelUp();
            Host.Wait(0.6f);
        }
        Host.Wait(1f);
        Assert.Equal(10, ground.lv);
        Assert.Same(Run.Find<BGMChange>("BG/BG").lv8Music, GameObject.Find("Main Camera").GetComponent<AudioSource>().clip);
        // The label shows the next level's number, so level 10 reads "11".
        Assert.Equal("" + (ground.lv + 1), Run.Find<Text>("Canvas/LV").text);
        Assert.False(GameObject.Find("Main Camera").GetComponent<changeLV>().changing);
        Assert.Equal(3, GameObject.Find("BG/BG/bg8").transform.childCount);
    }

    // The level change's own flash (lvChange), shown by the camera's animation: it flashes three times, each time it is shown.
    [Fact]
    public void LevelChangeFlashPlaysEachTimeItIsShown()
    {
        InStage("stage", s => { });
        // The flash is built by hand while inactive, with an Image and a coinModeFlash flagged
        // lvChange, so each SetActive(true) starts it again.
        GameObject flash = Scenes.UI("lvFlash", GameObject.Find("Canvas"));
        flash.SetActive(false);
        flash.AddComponent<Image>();
        flash.AddComponent<coinModeFlash>().lvChange = true;
        for (int shown = 0; shown < 2; shown++)
        {
            // It must still be shown after 0.5 seconds and gone by 2.5 seconds, both times it is
            // shown, so it has to reset when shown again.
            flash.SetActive(true);
            Host.Wait(0.5f);
            Assert.True(flash.activeSelf);
            Host.Wait(2f);
            Assert.False(flash.activeSelf);
        }
    }

    [Fact]
    public void PauseMenuStopsResumesReplaysAndGoesBack()
    {
        InStage("stage", s => { });
        // Escape pauses with timeScale 0. Restart resumes and sets backType to 3, the same value
        // the tutorial uses while it is being played.
        Host.Press(KeyCode.Escape);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(GameObject.Find("Canvas/pauseUI").activeSelf);
        Host.Click("Canvas/pauseUI/restart");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(3, Run.BackKey().backType);
        Host.Click("Canvas/pause");
        // Replay reloads the stage with the pause menu closed. Back goes to mainPage and leaves
        // timeScale at 1.
        Host.Click("Canvas/pauseUI/replay");
        Host.Step();
        Assert.Equal("stage", Host.activeScene.name);
        Assert.False(GameObject.Find("Canvas/pauseUI").activeSelf);
        Host.Click("Canvas/pause");
        Host.Click("Canvas/pauseUI/back");
        Host.Step();
        Assert.Equal("mainPage", Host.activeScene.name);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void RevivedByAnAdThenResultBonusDoubledByAnother()
    {
        // The run starts with 10 money, and 14 idle seconds bring up the revive panel. Watching an
        // ad gives back one heart, resumes time and closes the panel.
        ground ground = InStage("stage", s => s.money = 10);
        Host.Wait(14f);
        Assert.True(GameObject.Find("Canvas/revive").activeSelf);
        Assert.True(Host.Click("Canvas/revive/GameObject/watch adds"));
        Host.Wait(0.6f);
        Assert.Equal(1, ground.health);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(GameObject.Find("Canvas/revive").activeSelf);
        Assert.Equal(13, GameObject.Find("monster").transform.childCount);

        // The second game over shows a bonus of 2 with the label X2, so money is 10 + 2 = 12, in
        // the setting and in PlayerPrefs alike. The game-over ad doubles the bonus to 4, which
        // makes the money 14 in both places, and the button is then disabled.
        Host.Wait(12f);
        Assert.True(GameObject.Find("Canvas/gameover").activeSelf);
        Assert.Equal("X2", Run.Find<Text>("Canvas/gameover/bonusText").text);
        Assert.Equal("2", Run.Find<Text>("Canvas/gameover/overBonus").text);
        setting setting = Run.Setting();
        Assert.Equal(12, setting.money);
        Assert.Equal(12, PlayerPrefs.GetInt("money"));
        Assert.True(Host.Click("Canvas/gameover/GameObject/watch adds"));
        Assert.Equal(14, setting.money);
        Assert.Equal("4", Run.Find<Text>("Canvas/gameover/overBonus").text);
        Assert.Equal(14, PlayerPrefs.GetInt("money"));
        Assert.False(Run.Find<Button>("Canvas/gameover/GameObject/watch adds").interactable);
    }

    [Fact]
    public void FourByFourStageWidensTheArenaAndTriplesTheBonus()
    {
        // "stage 2" with X2type 4 is expected to give a ground x scale of 100 against the first
        // stage's 75, and to show child 1 of X2. After three down-left swipes the basket sits at x
        // = -1.
        ground ground = InStage("stage 2", s => { s.X2type = 4; s.money = 0; });
        Assert.Equal(100f, ground.transform.localScale.x);
        Assert.True(GameObject.Find("X2").transform.GetChild(1).gameObject.activeSelf);
        for (int i = 0; i < 3; i++) Swipe(-100, -100);
        Assert.Equal(-1f, GameObject.Find("stroll").transform.position.x, 3);
        ground.health = 0;
        Host.Step();
        // Skipping the revive from 0 money pays a bonus of 3 under the label X3.
        Assert.True(Host.Click("Canvas/revive/skip"));
        Assert.Equal("X3", Run.Find<Text>("Canvas/gameover/bonusText").text);
        Assert.Equal(3, Run.Setting().money);
    }
}
