// The engine's part for the example and the tests: the build list, and the title scene built from the
// game's own components, with blank placeholders for its art (scenes themselves are not in src/).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    // The build list, in build index order, as android_backBT reads it.
    public static readonly string[] BuildList = { "title", "mainPage", "stage", "collect", "mission", "shop", "teachStage", "stage 1", "stage 2" };

    // A new run: saved data in dataPath, every scene of the build list registered, those without a builder empty.
    public static void Register(string dataPath, Dictionary<string, Action> builders)
    {
        Host.Reset(dataPath, 1);
        foreach (string name in BuildList)
        {
            Host.AddScene(name, builders.TryGetValue(name, out Action build) ? build : () => { });
        }
    }

    public static GameObject Obj(string name, GameObject parent)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go;
    }

    public static GameObject UI(string name, GameObject parent)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go;
    }

    public static Button Button(string name, GameObject parent, UnityEngine.Events.UnityAction onClick)
    {
        Button button = UI(name, parent).AddComponent<Button>();
        button.gameObject.AddComponent<Image>();
        button.onClick.AddListener(onClick);
        return button;
    }

    public static T[] Blank<T>(int count) where T : UnityEngine.Object, new()
    {
        T[] assets = new T[count];
        for (int i = 0; i < count; i++) assets[i] = new T { name = typeof(T).Name + " " + i };
        return assets;
    }

    // The objects that survive scene loads, as the title scene holds them (under other names until they wake).
    public static setting Kept()
    {
        GameObject go = new GameObject("setting object");
        setting s = go.AddComponent<setting>();
        s.firstTime = true;
        s.X2type = 3;
        s.maxCombo = new int[3];
        s.maxLevel = new int[3];
        s.soundValue = 1;
        s.musicValue = 1;
        s.ItemNum = new int[8];
        s.openedItemBar = 1;
        s.bringItemType = new[] { -1, -1, -1 };
        s.openedFarmRanch = 1;
        s.farmMonster = new[] { -1, -1, -1, -1, -1, -1, -1, -1, -1 };
        // Every mission the scripts read (feedbackObj opens monsterType * 4 + 50 for each of the 81 monsters),
        // with the first mission of each group open: page 1's six groups, page 2's and page 3's.
        s.missionState = new int[371];
        foreach (int first in new[] { 0, 10, 20, 30, 36, 42, 50, 240 }) s.missionState[first] = 1;
        s.coughtMonster = new int[81];
        s.ownMonster = new bool[81];
        s.ownMonster[0] = true;
        go.AddComponent<android_backBT>();
        new GameObject("adReward object").AddComponent<adReward>();
        GameObject bgm = new GameObject("BGM object");
        bgm.AddComponent<AudioSource>();
        bgm.AddComponent<BGM>();
        return s;
    }

    // Build index 0: the opening, the title art, its language texts, the settings panel and the tap to start.
    public static void Title()
    {
        Kept();
        GameObject canvas = UI("Canvas", null);
        index title = canvas.AddComponent<index>();
        canvas.AddComponent<SavingGame>();

        GameObject texts = UI("title", canvas);
        Text tap = UI("tapToStart", texts).AddComponent<Text>();
        language words = tap.gameObject.AddComponent<language>();
        words.tex = new[] { "Tap to start", "點擊開始", "タップしてスタート", "탭하여 시작" };
        words.font = Blank<Font>(4);
        words.size = new[] { 40, 42, 38, 38 };

        GameObject languageBG = UI("languageBG", canvas);
        GameObject choice = UI("language", languageBG);
        choice.SetActive(false);
        LanguageButtons(choice, title);

        GameObject toolBar = UI("toolBar", canvas);
        toolbar panel = toolBar.AddComponent<toolbar>();
        Button("languageBT", toolBar, panel.Language);
        panel.languageUI = UI("language", toolBar);
        panel.languageUI.SetActive(false);
        toolBar.SetActive(false);
        title.toolBarUI = toolBar;
        Button("toolBarBT", canvas, title.toolBar);

        title.saving = UI("saving", canvas);
        title.saving.AddComponent<SavingGame>();
        title.saving.SetActive(false);

        title.loading = MainScene.Loading(canvas);
        title.clicked = true;

        GameObject startOp = UI("StartOp", canvas);
        startOp.AddComponent<Image>();
        startOp.AddComponent<StartOp>().canvas = canvas;
        UI("logo", startOp).AddComponent<Image>();
        UI("opening", canvas).AddComponent<Image>().gameObject.AddComponent<opening>();

        GameObject bg = new GameObject("startBG");
        bg.AddComponent<SpriteRenderer>();
        startBG art = bg.AddComponent<startBG>();
        art.sprite = Blank<Sprite>(4);
        art.scale = new[] { 1f, 1.1f, 1.2f, 1.3f };
        art.language = choice;

        GameObject click = new GameObject("clickSound");
        click.AddComponent<AudioSource>();
        click.AddComponent<clickSound>().clip = new AudioClip();
    }

    static void LanguageButtons(GameObject panel, index title)
    {
        Button("Lan0", panel, title.Lan0);
        Button("Lan1", panel, title.Lan1);
        Button("Lan2", panel, title.Lan2);
        Button("Lan3", panel, title.Lan3);
    }
}
