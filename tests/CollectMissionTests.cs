// The collection ("collect", build index 3) and the missions ("mission", build index 4).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CollectMissionTests
{
    /// <summary>
    /// One shared instance: the tests use Assert.Same, so a locked model must be given this very
    /// material.
    /// </summary>
    static readonly Material Locked = new Material { name = "locked" };

    // A monster model as the collection and the missions show it: an Animator, parts drawn and turning.
    static GameObject Model(GameObject parent)
    {
        // Each part points back to the model through Objectcontrol; the tests expect locked models
        // to lose these, and the Animator.
        GameObject model = Scenes.Obj("model", parent);
        model.AddComponent<Animator>();
        for (int i = 0; i < 2; i++)
        {
            GameObject part = Scenes.Obj("part" + i, model);
            part.AddComponent<MeshRenderer>();
            part.AddComponent<Rigidbody>().useGravity = false;
            part.AddComponent<Objectcontrol>().item = model;
        }
        return model;
    }

    static void Collection()
    {
        GameObject canvas = Scenes.UI("Canvas", null);
        GameObject[] pages = { Scenes.UI("page0", canvas), Scenes.UI("page1", canvas) };
        // Only the first page shows at start; the next button swaps the two.
        pages[1].SetActive(false);
        for (int type = 0; type < 2; type++)
        {
            GameObject card = Scenes.UI("monster" + type, pages[0]);
            collect entry = card.AddComponent<collect>();
            entry.monsterType = type;
            entry.locked = Locked;
            entry.page = pages;
            Model(card);
            card.AddComponent<Button>().onClick.AddListener(entry.monsterBT);
        }
        pageChange colour = Scenes.UI("next", pages[0]).AddComponent<pageChange>();
        colour.image = colour.gameObject.AddComponent<Image>();
        colour.color = new[] { Color.white, Color.black };
        Button next = colour.gameObject.AddComponent<Button>();
        // The first card's collect turns the page and pageChange turns the colour. The test sees
        // the colour change within three frames and the page swap after half a second.
        next.onClick.AddListener(pages[0].transform.GetChild(0).GetComponent<collect>().changePage);
        next.onClick.AddListener(colour.Change);
        Back(canvas);
    }

    static void Back(GameObject canvas)
    {
        missionCollectBack back = canvas.AddComponent<missionCollectBack>();
        back.loading = MainScene.Loading(canvas);
        Scenes.Button("back", canvas, back.cancel);
    }

    static missionReward Reward(Transform list, int type, Action<missionReward> rule, mission page)
    {
        // Entries are named by their place in the list, so the first reward added to a list is
        // "mission0".
        GameObject entry = Scenes.UI("mission" + list.childCount, list.gameObject);
        GameObject button = Scenes.UI("reward", Scenes.UI("panel", entry));
        missionReward reward = button.AddComponent<missionReward>();
        reward.missionType = type;
        reward.locked = Locked;
        rule(reward);
        Model(button);
        Button bt = button.AddComponent<Button>();
        // Every button starts off and every entry hidden; the mission page turns on only those its
        // state allows.
        bt.interactable = false;
        bt.onClick.AddListener(reward.reward);
        // Listeners run in the order added, so the page is refreshed after the claim is made.
        bt.onClick.AddListener(page.refresh);
        entry.SetActive(false);
        return reward;
    }

    // Page 1: best level and best combo missions (0, 1, 10, 20, 30, 36, 42); page 2: monsters caught (50 on) and time played;
    // page 3: two kinds of monster caught (240 on).
    static void Missions()
    {
        GameObject canvas = Scenes.UI("Canvas", null);
        canvas.AddComponent<SavingGame>();
        mission page1 = Scenes.UI("page1", canvas).AddComponent<mission>();
        mission page2 = Scenes.UI("page2", canvas).AddComponent<mission>();
        page1.pageType = 1;
        page2.pageType = 2;
        page1.pageR = page2.gameObject;
        page2.pageL = page1.gameObject;
        page2.gameObject.SetActive(false);
        Scenes.Button("right", page1.gameObject, page1.changePageR);
        page1.missions = new Transform[6];
        for (int i = 0; i < 6; i++) page1.missions[i] = Scenes.UI("group" + i, page1.gameObject).transform;
        // Mission 0 needs askLevel 5, pays 50, and opens mission 1 when claimed.
        Reward(page1.missions[0], 1, r => { r.missionNum = 0; r.askLevel = 5; r.money = 50; r.openMission = true; r.openedMission = 1; }, page1);
        Reward(page1.missions[0], 2, r => { r.missionNum = 1; r.askLevel = 5; r.money = 80; }, page1);
        // askLevel 5 here matches the first test's maxLevel[0] of 6.
        Reward(page1.missions[1], 2, r => { r.missionNum = 10; r.askLevel = 5; }, page1);
        Reward(page1.missions[2], 3, r => { r.missionNum = 20; r.askLevel = 5; }, page1);
        Reward(page1.missions[3], 4, r => { r.missionNum = 30; r.askCombo = 20; r.money = 60; }, page1);
        Reward(page1.missions[4], 5, r => { r.missionNum = 36; r.askCombo = 20; }, page1);
        Reward(page1.missions[5], 6, r => { r.missionNum = 42; r.askCombo = 20; }, page1);

        page2.missionType = new int[164];
        GameObject frame = Scenes.UI("frame", page2.gameObject);
        Scenes.UI("bg1", Scenes.UI("bg", frame));
        // Puts bg2 under bg, beside bg1.
        Scenes.UI("bg2", frame.transform.GetChild(0).gameObject);
        page2.missions = new[] { frame.transform, Scenes.UI("list", page2.gameObject).transform };
        Reward(page2.missions[1], 7, r =>
        {
            // Asks for 4 of monster 3. ismonster with monsterType 3 makes the claim give monster 3
            // itself (ownMonster[3] in the catch test).
            r.missionNum = 50; r.askMonster = new[] { 3 }; r.askCatch = 4; r.askMonsters = new[] { Model(r.gameObject) };
            r.caughtNum = new[] { Scenes.UI("caught", r.gameObject).AddComponent<Text>() }; r.ismonster = true; r.monsterType = 3;
        }, page2);
        // A time-played mission. The catch test sets firstDate 21 hours back to meet it.
        Reward(page2.missions[1], 8, r => r.missionNum = 51, page2);

        // Page 3 (240 on): a mission of two monsters caught.
        mission page3 = Scenes.UI("page3", canvas).AddComponent<mission>();
        page3.pageType = 3;
        page3.missionType = new int[29];
        page2.pageR = page3.gameObject;
        page3.gameObject.SetActive(false);
        Scenes.Button("right", page2.gameObject, page2.changePageR);
        GameObject frame3 = Scenes.UI("frame", page3.gameObject);
        // The same shape as page 2's frame, built the other way round: bg2 goes under bg1's
        // parent, bg.
        Scenes.UI("bg2", Scenes.UI("bg1", Scenes.UI("bg", frame3)).transform.parent.gameObject);
        page3.missions = new[] { frame3.transform, Scenes.UI("list", page3.gameObject).transform };
        Reward(page3.missions[1], 7, r =>
        {
            // Both monsters 1 and 2 must reach askCatch 3; each has its own caught label.
            r.missionNum = 240; r.askMonster = new[] { 1, 2 }; r.askCatch = 3; r.askMonsters = new[] { Model(r.gameObject), Model(r.gameObject) };
            r.caughtNum = new[] { Scenes.UI("caught", r.gameObject).AddComponent<Text>(), Scenes.UI("caught", r.gameObject).AddComponent<Text>() };
        }, page3);
        Back(canvas);
    }

    static setting In(string scene, Action<setting> prepare)
    {
        // Only these two scenes are added to the main page's. In() then presses the main page
        // button of the same name.
        setting setting = Run.OnMainPage(prepare, new Dictionary<string, Action> { { "collect", Collection }, { "mission", Missions } });
        Run.Visit(scene);
        return setting;
    }

    [Fact]
    public void CollectionShowsOwnedMonstersAndLocksTheOthers()
    {
        // Only monster 0 is owned, so monster 1's card shows locked and can't be clicked.
        setting setting = In("collect", s => s.monstertype = 0);
        Transform locked = GameObject.Find("Canvas/page0/monster1/model").transform;
        Assert.Same(Locked, locked.GetChild(0).GetComponent<MeshRenderer>().material);
        Assert.Null(locked.GetChild(0).GetComponent<Objectcontrol>());
        Assert.Null(locked.GetComponent<Animator>());
        Assert.False(Host.Click("Canvas/page0/monster1"));
        Assert.NotNull(GameObject.Find("Canvas/page0/monster0/model/part0").GetComponent<Objectcontrol>());

        // The collection reads ownership when it loads, so the test leaves and visits again.
        setting.ownMonster[1] = true;
        Host.Press(KeyCode.Escape);
        Host.Step();
        Run.Visit("collect");
        Assert.True(Host.Click("Canvas/page0/monster1"));
        Assert.Equal(1, setting.monstertype);
        Assert.True(Host.Click("Canvas/page0/next"));
        Host.Step(3);
        Assert.NotEqual(Color.white, Run.Find<Image>("Canvas/page0/next").color);
        Host.Wait(0.5f);
        Assert.True(GameObject.Find("Canvas/page1").activeSelf);
        Assert.False(GameObject.Find("Canvas/page0").activeSelf);
        Host.Press(KeyCode.Escape);
        Host.Step();
        Assert.Equal("mainPage", Host.activeScene.name);
    }

    [Fact]
    public void MissionMetIsClaimedOnceAndOpensTheNext()
    {
        // States as these tests read them: 1 open, 2 met (set when the page loads, as asserted
        // below), 3 claimed.
        setting setting = In("mission", s => { s.missionState[0] = 1; s.missionState[30] = 1; s.maxLevel[0] = 6; s.maxCombo[0] = 20; });
        string first = "Canvas/page1/group0/mission0/panel/reward";
        Assert.True(GameObject.Find("Canvas/page1/group0/mission0").activeSelf);
        Assert.False(GameObject.Find("Canvas/page1/group0/mission1").activeSelf);
        Assert.Equal(2, setting.missionState[0]);
        Assert.False(Run.Find<Button>("Canvas/page1/group3/mission0/panel/reward").interactable);

        // Claiming mission 0 pays 50, marks it 3, opens mission 1 at 1, and saves.
        Assert.True(Host.Click(first));
        Assert.Equal(50, setting.money);
        Assert.Equal(3, setting.missionState[0]);
        Assert.Equal(1, setting.missionState[1]);
        // States are saved comma-separated, in mission order.
        Assert.StartsWith("3,1,", PlayerPrefs.GetString("missionState"));
        Assert.False(GameObject.Find("Canvas/page1/group0/mission0").activeSelf);
        Assert.True(GameObject.Find("Canvas/page1/group0/mission1").activeSelf);
        Host.Step();
        // Mission 1 is opened but this save doesn't meet it, so its button stays off and its state
        // stays 1.
        Assert.False(Run.Find<Button>("Canvas/page1/group0/mission1/panel/reward").interactable);
        Assert.Equal(1, setting.missionState[1]);

        Host.Click("Canvas/back");
        Host.Step();
        Assert.Equal("mainPage", Host.activeScene.name);
    }

    [Fact]
    public void CatchAndTimeMissionsCountAndLayOut()
    {
        // Two of the four asked are caught, so mission 50 shows "2/4" and stays locked. The 21
        // hours meet the time mission 51.
        setting setting = In("mission", s => { s.missionState[50] = s.missionState[51] = 1; s.coughtMonster[3] = 2; s.firstDate = DateTime.Now.AddHours(-21); });
        Assert.True(Host.Click("Canvas/page1/right"));
        Host.Wait(0.5f);
        Transform list = GameObject.Find("Canvas/page2/list").transform;
        Assert.Equal(-70f, list.GetChild(1).GetComponent<RectTransform>().anchoredPosition.y);
        Assert.Equal(470f, GameObject.Find("Canvas/page2/frame").GetComponent<RectTransform>().sizeDelta.y);
        Assert.Equal("2/4", Run.Find<Text>("Canvas/page2/list/mission0/panel/reward/caught").text);
        Assert.False(Run.Find<Button>("Canvas/page2/list/mission0/panel/reward").interactable);
        Assert.Same(Locked, Run.Find<MeshRenderer>("Canvas/page2/list/mission0/panel/reward/model/part0").material);
        Assert.True(Host.Click("Canvas/page2/list/mission1/panel/reward"));
        Assert.Equal(3, setting.missionState[51]);

        setting.coughtMonster[3] = 4; // exactly as many as asked
        setting.coughtMonster[1] = 3;
        setting.coughtMonster[2] = 5;
        // Counts are read when the page loads, so the test leaves and comes back for the new ones.
        Host.Click("Canvas/back");
        Host.Step();
        Run.Visit("mission");
        Host.Click("Canvas/page1/right");
        Host.Wait(0.5f);
        Assert.Equal("4/4", Run.Find<Text>("Canvas/page2/list/mission0/panel/reward/caught").text);
        Assert.True(Host.Click("Canvas/page2/list/mission0/panel/reward"));
        Assert.True(setting.ownMonster[3]);
        Host.Click("Canvas/page2/right");
        Host.Wait(0.5f);
        Assert.Equal("3/3", Run.Find<Text>("Canvas/page3/list/mission0/panel/reward/caught").text);
        Assert.True(Host.Click("Canvas/page3/list/mission0/panel/reward"));
        Assert.Equal(3, setting.missionState[240]);
    }

    [Fact]
    public void NewGameShowsAMissionOnEachPage()
    {
        // An empty save still shows a first mission on every page, each placed at the list's
        // start.
        In("mission", s => { });
        Assert.True(GameObject.Find("Canvas/page1/group0/mission0").activeSelf);
        Host.Click("Canvas/page1/right");
        Host.Wait(0.5f);
        Assert.True(GameObject.Find("Canvas/page2/list/mission0").activeSelf);
        Host.Click("Canvas/page2/right");
        Host.Wait(0.5f);
        Assert.True(GameObject.Find("Canvas/page3/list/mission0").activeSelf);
        Assert.Equal(new Vector2(-40, -10), Run.Find<RectTransform>("Canvas/page3/list/mission0").anchoredPosition);
        Assert.Equal("0/3", Run.Find<Text>("Canvas/page3/list/mission0/panel/reward/caught").text);
    }
}
