// The start, the language, the settings panel, and the save kept between runs.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests
{
    internal static Dictionary<string, Action> Builders()
    {
        // Builders for the two scenes the title can lead to; the title itself is expected to come
        // up from Run.Start alone.
        return new Dictionary<string, Action> { { "mainPage", MainScene.Build }, { "teachStage", TutorialTests.Build } };
    }

    [Fact]
    public void FirstTapGoesToTheTutorialThenTheSavedStateGoesToTheMainPage()
    {
        string save = Run.NewSave();
        Run.Start(save, Builders());
        Host.Wait(1f);
        // A tap one second after start is expected to leave the title where it is.
        Host.Tap(500, 300);
        Assert.Equal("title", Host.activeScene.name);

        Host.Wait(3f);
        Assert.False(Run.Find<index>("Canvas").clicked);
        // After four seconds a tap at y = 1700 is still ignored, while one at y = 300 moves on. On
        // a fresh save that leads to teachStage, clears firstTime and stamps firstDate and
        // clicktime with the current time.
        Host.Tap(500, 1700);
        Assert.Equal("title", Host.activeScene.name);
        Host.Tap(500, 300);
        Host.Step();
        Assert.Equal("teachStage", Host.activeScene.name);
        setting setting = Run.Setting();
        Assert.False(setting.firstTime);
        Assert.True((DateTime.Now - setting.firstDate).TotalMinutes < 1);
        Assert.True((DateTime.Now - setting.clicktime).TotalMinutes < 1);

        // A second run on the same save, after mainPage has been loaded, goes from the title to
        // mainPage, where catched reads "1".
        Run.Load("mainPage");
        Run.Start(save, Builders());
        Host.Wait(4f);
        Host.Tap(500, 300);
        Host.Step();
        Assert.Equal("mainPage", Host.activeScene.name);
        Assert.Equal("1", Run.Find<Text>("Canvas/mainPage/catched").text);
    }

    [Fact]
    public void ChosenLanguageShowsAndIsKeptForTheNextRun()
    {
        string save = Run.NewSave();
        Run.Start(save, Builders());
        // Four seconds after start on a fresh save the language panel is up. Picking Lan1 stores
        // languageType 1 and goes on to the tutorial.
        Host.Wait(4f);
        Assert.True(GameObject.Find("Canvas/languageBG/language").activeSelf);
        Assert.True(Host.Click("Canvas/languageBG/language/Lan1"));
        Host.Step();
        Assert.Equal("teachStage", Host.activeScene.name);
        Assert.Equal(1, Run.Setting().languageType);

        // The next run keeps language 1, along with its title text, the "Sprite 1" background and
        // a background x scale of 1.1.
        Run.Start(save, Builders());
        Host.Step();
        Assert.Equal(1, Run.Setting().languageType);
        Assert.Equal("點擊開始", Run.Find<Text>("Canvas/title/tapToStart").text);
        Assert.Equal("Sprite 1", Run.Find<SpriteRenderer>("startBG").sprite.name);
        Assert.Equal(1.1f, GameObject.Find("startBG").transform.localScale.x);
    }

    [Fact]
    public void BackKeyOnTheTitleQuits()
    {
        Run.Start(Run.NewSave(), Builders());
        Host.Wait(1f);
        // Escape on the title with no panel open sets Host.quit.
        Host.Press(KeyCode.Escape);
        Assert.True(Host.quit);
    }
}

public class SettingsPanelTests
{
    [Fact]
    public void BackKeyClosesTheTitleSettingsPanelAndItsLanguagePanel()
    {
        Run.Start(Run.NewSave(), StartTests.Builders());
        Host.Wait(4f);
        // backType follows the top open layer: 1 with the settings panel and 10 with its language
        // panel open.
        GameObject panel = GameObject.Find("Canvas/toolBar");
        Assert.True(Host.Click("Canvas/toolBarBT"));
        Assert.True(panel.activeSelf);
        Assert.Equal(1, Run.BackKey().backType);
        Assert.True(Host.Click("Canvas/toolBar/languageBT"));
        Assert.Equal(10, Run.BackKey().backType);

        // Each Escape closes only the top layer, so backType goes 10, then 1, then 0, and the app
        // does not quit. While the panel is open a tap at y = 300 leaves the title as it is; once
        // the panel is closed the same tap goes to the tutorial.
        Host.Press(KeyCode.Escape);
        Assert.False(GameObject.Find("Canvas/toolBar/language").activeSelf);
        Assert.True(panel.activeSelf);
        Assert.Equal(1, Run.BackKey().backType);
        Host.Tap(500, 300);
        Assert.Equal("title", Host.activeScene.name);

        Host.Press(KeyCode.Escape);
        Assert.False(panel.activeSelf);
        Assert.Equal(0, Run.BackKey().backType);
        Assert.False(Host.quit);
        Host.Tap(500, 300);
        Host.Step();
        Assert.Equal("teachStage", Host.activeScene.name);
    }
}
