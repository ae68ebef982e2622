// The tutorial ("teachStage", build index 6) from its story through its catch practice to the pass.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests
{
    // A walker of a step pattern: starts outside the arena and walks along one lane, as the tutorial's objects do.
    static void Walker(GameObject pattern, string tag, Vector3 at, float yaw, GameObject miss)
    {
        // Each walker is a child of its pattern, tagged so monsters, energy and the pattern's end
        // can be told apart. A small box collider and a rigidbody without gravity let it touch the
        // basket without falling.
        GameObject walker = Scenes.Obj(tag, pattern);
        walker.tag = tag;
        walker.transform.localPosition = at;
        walker.transform.localRotation = Quaternion.Euler(0, yaw, 0);
        walker.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
        walker.AddComponent<Rigidbody>().useGravity = false;
        if (tag == "over")
        {
            // Walkers tagged "over" get only overMove, with none of the audio, animator or
            // teachMonster parts.
            walker.AddComponent<overMove>();
            return;
        }
        walker.AddComponent<AudioSource>();
        walker.AddComponent<Animator>();
        teachMonster monster = walker.AddComponent<teachMonster>();
        monster.miss = miss;
        monster.energy = new[] { Color.white, Color.white, Color.white };
        // innerEnergy refers to the same three-color array as energy. The inner and outer children
        // carry the renderers those colors are for.
        monster.innerEnergy = monster.energy;
        Scenes.Obj("inner", walker).AddComponent<MeshRenderer>();
        Scenes.Obj("outer", walker).AddComponent<MeshRenderer>();
    }

    // Step 1: one monster along z = 0.5; step 2: three along x = 0.5; then energy and the pattern's end along z = 0.
    static GameObject[] Patterns()
    {
        GameObject miss = Host.Prefab("miss");
        GameObject[] patterns = new GameObject[5];
        for (int i = 0; i < 5; i++) patterns[i] = Host.Prefab("pattern" + i);
        Walker(patterns[0], "monster", new Vector3(-2, 0, 0.5f), 90, miss);
        // The three step 2 monsters start at z = -2, -2.6 and -3.2 and face along z, so they come
        // one after another, 0.6 apart.
        for (int i = 0; i < 3; i++) Walker(patterns[1], "monster", new Vector3(0.5f, 0, -2 - 0.6f * i), 0, miss);
        for (int p = 2; p < 5; p++)
        {
            // Patterns 2 to 4 each hold an energy walker at x = -2 and the end marker 0.6 behind
            // it, at x = -2.6.
            Walker(patterns[p], "energy", new Vector3(-2, 0, 0), 90, miss);
            Walker(patterns[p], "over", new Vector3(-2.6f, 0, 0), 90, miss);
        }
        return patterns;
    }

    internal static void Build()
    {
        // The tutorial scene is built by hand: the camera, a canvas with UI, the loading screen
        // and a pause menu that holds the toolbar and its language panel, then three hearts.
        GameObject camera = Scenes.Obj("Main Camera", null);
        camera.tag = "MainCamera";
        camera.AddComponent<Animator>();

        GameObject canvas = Scenes.UI("Canvas", null);
        canvas.AddComponent<AudioSource>();
        UI ui = canvas.AddComponent<UI>();
        ui.loading = MainScene.Loading(canvas);
        ui.pauseUI = Scenes.UI("pauseUI", canvas);
        ui.toolUI = Scenes.UI("toolBar", ui.pauseUI);
        ui.toolUI.AddComponent<toolbar>().languageUI = Scenes.UI("language", ui.toolUI);
        ui.pauseUI.SetActive(false);
        GameObject health = Scenes.UI("health", canvas);
        for (int i = 0; i < 3; i++) Scenes.UI("heart" + i, health);

        GameObject groundObj = Scenes.Obj("ground", null);
        groundObj.tag = "ground";
        groundObj.AddComponent<BoxCollider>().size = new Vector3(1.5f, 1, 1.5f);
        groundObj.AddComponent<AudioSource>();
        groundTeach ground = groundObj.AddComponent<groundTeach>();
        ground.health = 3;
        ground.energyBar = Scenes.Obj("energyBar", groundObj);
        ground.energyBar.AddComponent<MeshRenderer>();
        Scenes.Obj("full", ground.energyBar).SetActive(false);
        ground.gameOverUI = Scenes.UI("gameOver", canvas);
        // Replay calls teachGameOver and ok calls PassTutorial; both panels start hidden.
        Scenes.Button("replay", ground.gameOverUI, ground.teachGameOver);
        ground.gameOverUI.SetActive(false);
        ground.PassUI = Scenes.UI("pass", canvas);
        Scenes.Button("ok", ground.PassUI, ui.PassTutorial);
        ground.PassUI.SetActive(false);
        GameObject basket = StageScene.Arena(new Vector3(6, 1, 6));
        numbersT count = StageScene.Digits(basket).AddComponent<numbersT>();
        // The digit counter gets ten blank sprites and four empty slots.
        count.number = Scenes.Blank<Sprite>(10);
        count.numberPos = new SpriteRenderer[4];

        Scenes.Obj("MonsterUI", null).AddComponent<chooseUI>().inStage = true;
        GameObject monster = Scenes.Obj("monster", null);
        stageSetting stage = monster.AddComponent<stageSetting>();
        // One speed entry and a pass energy of 1 are the only stage values the tutorial sets.
        stage.speed = new[] { 1.5f };
        stage.itemspeed = 1;
        stage.passEnergy = new[] { 1f };
        TeachState state = monster.AddComponent<TeachState>();
        state.sound = monster.AddComponent<AudioSource>();
        state.clip = new AudioClip();
        state.stroll = basket;
        state.stepPatern = Patterns();
        for (int i = 0; i < 5; i++) Scenes.Obj("step" + i, monster);
        state.steps = new GameObject[5];
        // Step panels and the three hints start hidden. Story pages 0 to 4 show only page0, and
        // the sixth story entry is the skip button, wired to PassStory.
        for (int i = 0; i < 5; i++) (state.steps[i] = Scenes.UI("stepUI" + i, canvas)).SetActive(false);
        state.teachUI = new GameObject[3];
        for (int i = 0; i < 3; i++) (state.teachUI[i] = Scenes.UI("hint" + i, canvas)).SetActive(false);
        GameObject story = Scenes.UI("story", canvas);
        state.story = new GameObject[6];
        for (int i = 0; i < 5; i++) (state.story[i] = Scenes.UI("page" + i, story)).SetActive(i == 0);
        state.story[5] = Scenes.Button("skip", canvas, state.PassStory).gameObject;
    }

    static TeachState InTutorial()
    {
        // The tutorial is loaded directly, and one Host.Step lets its start code run.
        Run.Start(Run.NewSave(), new Dictionary<string, Action> { { "teachStage", Build }, { "mainPage", MainScene.Build } });
        Run.Load("teachStage");
        Host.Step();
        return Run.Find<TeachState>("monster");
    }

    static void Swipe(float dx, float dy)
    {
        Host.Swipe(new Vector2(500, 800), new Vector2(500 + dx, 800 + dy));
        Host.Step(3);
    }

    [Fact]
    public void TutorialGoesFromItsStoryThroughCatchesToThePass()
    {
        TeachState state = InTutorial();
        // The story holds time at 0. Each of the first four taps shows the next page, and the
        // fifth ends the story: step 1 begins, time runs, the sound plays and backType is 3.
        Assert.Equal(0f, Time.timeScale);
        for (int i = 1; i < 5; i++)
        {
            Host.Tap(500, 500);
            Assert.True(GameObject.Find("Canvas/story/page" + i).activeSelf);
        }
        Host.Tap(500, 500);
        Assert.Equal(1, state.step);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(state.sound.isPlaying);
        Assert.Equal(3, Run.BackKey().backType);

        // An up-left swipe puts the basket at z = 0.5, the step 1 lane, so the monster is caught.
        // The step becomes 2, the combo 1 and monster 0's count 1, with all three hearts kept.
        Swipe(-100, 100);
        Assert.Equal(0.5f, GameObject.Find("stroll").transform.position.z, 3);
        Host.Wait(2f);
        Assert.Equal(2, state.step);
        Assert.Equal(1, Run.Find<groundTeach>("ground").times);
        Assert.Equal(1, Run.Setting().coughtMonster[0]);
        Assert.Equal(3, Run.Find<groundTeach>("ground").health);

        // An up-right swipe reaches the step 2 lane and the test expects step 3 with no pass yet.
        // A down-right swipe then leads to the pass panel with time stopped, and ok goes to
        // mainPage with time running again.
        Swipe(100, 100);
        Host.Wait(3f);
        Assert.Equal(3, state.step);
        Assert.False(GameObject.Find("Canvas/pass").activeSelf);
        Swipe(100, -100);
        Host.Wait(3f);
        Assert.True(GameObject.Find("Canvas/pass").activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Host.Click("Canvas/pass/ok"));
        Host.Step();
        Assert.Equal("mainPage", Host.activeScene.name);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void MissesCostHeartsUntilGameOverAndTheStepIsReplayed()
    {
        TeachState state = InTutorial();
        // The story is skipped and the basket is never moved, so the step 1 monster is missed: one
        // heart goes and heart2 is hidden.
        Assert.True(Host.Click("Canvas/skip"));
        groundTeach ground = Run.Find<groundTeach>("ground");
        Host.Wait(2.5f);
        Assert.Equal(2, ground.health);
        Assert.False(GameObject.Find("Canvas/health/heart2").activeSelf);
        // Six more seconds of misses bring health to 0, which shows the game-over panel, stops
        // time and sets backType to 0.
        Host.Wait(6f);
        Assert.Equal(0, ground.health);
        Assert.True(GameObject.Find("Canvas/gameOver").activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0, Run.BackKey().backType);

        // Replay brings back three hearts, heart2, time and backType 3 and repeats the step, so
        // the same up-left catch now reaches step 2.
        Assert.True(Host.Click("Canvas/gameOver/replay"));
        Host.Step();
        Assert.Equal(3, ground.health);
        Assert.True(GameObject.Find("Canvas/health/heart2").activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(3, Run.BackKey().backType);
        Swipe(-100, 100);
        Host.Wait(2.5f);
        Assert.Equal(2, state.step);

        // Escape during play opens the pause menu and stops time.
        Host.Press(KeyCode.Escape);
        Assert.True(GameObject.Find("Canvas/pauseUI").activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void StarCaughtInTheTutorialRisesAndIsGone()
    {
        InTutorial();
        Host.Click("Canvas/skip");
        // The star uses the same start point and facing as the stage's Send. Unity's == null is
        // also true for a destroyed object, so the check passes once the star has been removed.
        GameObject star = GameObject.Instantiate(StageScene.Walker("star", "star", null), new Vector3(1.5f, -1.2f, 0), Quaternion.Euler(0, -90, 0), GameObject.Find("monster").transform);
        Host.Wait(2f);
        Assert.True(star == null);
    }
}
