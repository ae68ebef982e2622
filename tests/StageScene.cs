// The stage scenes ("stage", "stage 1", "stage 2") as the engine would load them: the arena and its
// spawners, the basket, the HUD, items, the pause menu, revive and game over with their ads.
using UnityEngine;
using UnityEngine.UI;

public static class StageScene
{
    /// <summary>
    /// Builds one moving prefab, scaled three times, with a small box collider and a gravity-free
    /// Rigidbody; with feedback null it becomes a feedbackObj whose money object is itself,
    /// otherwise a monster that uses feedback for other monsters and, at 81, 82 and 83, for the
    /// gift, money and star, so feedback needs at least 84 entries, as Feedback makes.
    /// </summary>
    internal static GameObject Walker(string name, string tag, GameObject[] feedback)
    {
        GameObject go = Host.Prefab(name);
        go.tag = tag;
        go.transform.localScale = new Vector3(3, 3, 3);
        go.AddComponent<BoxCollider>().size = new Vector3(0.07f, 0.07f, 0.07f);
        go.AddComponent<Rigidbody>().useGravity = false;
        go.AddComponent<AudioSource>();
        go.AddComponent<Animator>();
        if (feedback == null)
        {
            feedbackObj obj = go.AddComponent<feedbackObj>();
            obj.money = go;
            return go;
        }
        monster m = go.AddComponent<monster>();
        m.miss = Host.Prefab("miss");
        m.miss.AddComponent<miss>();
        m.monsters = feedback;
        m.gift = feedback[81];
        m.money = feedback[82];
        m.star = feedback[83];
        // innerEnergy is given the same array as energy, not a copy, so changing an element
        // through one shows in both.
        go.AddComponent<monsterMove>().energy = new[] { Color.white, Color.white, Color.white };
        go.GetComponent<monsterMove>().innerEnergy = go.GetComponent<monsterMove>().energy;
        Scenes.Obj("inner", go).AddComponent<MeshRenderer>();
        Scenes.Obj("outer", go).AddComponent<MeshRenderer>();
        return go;
    }

    // Caught objects that are not the stage's monster: other monsters (new cards), a gift, coins, a star.
    public static GameObject[] Feedback()
    {
        // 84 entries: 0 to 80 are "cube" objects tagged monster with monsterType equal to the
        // index, 81 the gift, 82 money and 83 the star; Walker reads the last three by these
        // indexes.
        GameObject[] feedback = new GameObject[84];
        for (int i = 0; i < 81; i++)
        {
            feedback[i] = Walker("cube " + i, "monster", null);
            feedback[i].GetComponent<feedbackObj>().monsterType = i;
        }
        feedback[81] = Walker("gift", "gift", null);
        feedback[82] = Walker("money", "money", null);
        feedback[83] = Walker("star", "star", null);
        return feedback;
    }

    // The border past which objects are gone, and the basket above the arena (it catches through its whole height).
    public static GameObject Arena(Vector3 border)
    {
        GameObject edge = Scenes.Obj("border", null);
        edge.tag = "border";
        edge.AddComponent<BoxCollider>().size = border;
        GameObject basket = Scenes.Obj("stroll", null);
        basket.tag = "stroll";
        basket.transform.position = new Vector3(0, 5.2f, 0);
        basket.AddComponent<BoxCollider>().size = new Vector3(0.3f, 20, 0.3f);
        basket.AddComponent<Animation>();
        basket.AddComponent<stroll>();
        return basket;
    }

    // The combo counter on the basket: four digits, the first shown.
    public static GameObject Digits(GameObject basket)
    {
        GameObject digits = Scenes.Obj("numbers", basket);
        for (int i = 0; i < 4; i++) Scenes.Obj("digit" + i, digits).AddComponent<SpriteRenderer>().gameObject.SetActive(i == 0);
        return digits;
    }

    /// <summary>
    /// Builds the stage scenes; the tests register it for "stage", "stage 1" and "stage 2", so the
    /// part that differs comes from the active scene's name.
    /// </summary>
    public static void Build()
    {
        GameObject[] feedback = Feedback();
        GameObject[] monsters = new GameObject[81];
        // The 81 stage monsters, each with monsterType equal to its index and wired to the
        // feedback set.
        for (int i = 0; i < 81; i++) (monsters[i] = Walker("monster " + i, "monster", feedback)).GetComponent<monster>().monsterType = i;
        // Energy and bomb are built as monsters too, with the same feedback.
        GameObject energy = Walker("energy", "energy", feedback);
        GameObject bomb = Walker("bomb", "bomb", feedback);
        GameObject over = Host.Prefab("over");
        over.AddComponent<overMove>();
        over.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);

        GameObject camera = Scenes.Obj("Main Camera", null);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<Animator>();
        camera.AddComponent<AudioSource>();
        // changeLV holds ten backgrounds and ten flying objects; only bg0 and bg1 start active and
        // every fly object starts hidden.
        changeLV change = camera.AddComponent<changeLV>();
        change.flyObj = new GameObject[10];
        change.BG = new GameObject[10];
        GameObject bgRoot = Scenes.Obj("BG", null);
        GameObject bgAll = Scenes.Obj("BG", bgRoot);
        BGMChange music = bgAll.AddComponent<BGMChange>();
        music.lv8Music = new AudioClip();
        music.warmFlash = Scenes.Obj("warmFlash", bgRoot);
        music.warmFlash.SetActive(false);
        // Seven pieces of scenery, then (child 7) where each level from 6 on lays a bg8 after its first piece,
        // then the level backgrounds, destroyed one a level.
        for (int i = 0; i < 7; i++) Scenes.Obj("part", bgAll);
        Scenes.Obj("piece", Scenes.Obj("bg8", bgAll));
        for (int i = 0; i < 10; i++)
        {
            change.BG[i] = Scenes.Obj("bg" + i, bgAll);
            change.BG[i].SetActive(i < 2);
            change.flyObj[i] = Scenes.Obj("fly" + i, bgRoot);
            change.flyObj[i].SetActive(false);
        }
        // bg8 is also handed to changeLV as a separate prefab, apart from the bg8 child placed in
        // the scene.
        change.bg8 = Host.Prefab("bg8");
        GameObject X2 = Scenes.Obj("X2", null);
        // Three markers under X2, with only X0 shown at start.
        for (int i = 0; i < 3; i++) Scenes.Obj("X" + i, X2).SetActive(i == 0);

        GameObject canvas = Scenes.UI("Canvas", null);
        canvas.AddComponent<AudioSource>();
        UI ui = canvas.AddComponent<UI>();
        canvas.AddComponent<SavingGame>();
        canvas.AddComponent<googleAD>();
        GameObject flash = Scenes.UI("screenFlash", canvas);
        flash.AddComponent<Image>();
        coinModeFlash coinFlash = flash.AddComponent<coinModeFlash>();
        coinFlash.starFlash = Scenes.UI("starFlash", canvas);
        coinFlash.starFlash.AddComponent<Image>();
        coinFlash.starFlash.SetActive(false);
        flash.SetActive(false);
        GameObject health = Scenes.UI("health", canvas);
        // Five heart images, with only hearts2 shown at start.
        for (int i = 0; i < 5; i++) Scenes.UI("hearts" + i, health).SetActive(i == 2);
        GameObject stars = Scenes.UI("Star", canvas);
        for (int i = 0; i < 3; i++) Scenes.UI("star" + i, stars).SetActive(false);
        GameObject used = Scenes.UI("usedItemBar", canvas);
        ui.stage = 3;
        // reload takes the active scene's name when Build runs, so a restart reloads the same one
        // of the three stages.
        ui.reload = Host.activeScene.name;
        ui.loading = MainScene.Loading(canvas);
        ui.pauseUI = Scenes.UI("pauseUI", canvas);
        ui.toolUI = Scenes.UI("toolBar", ui.pauseUI);
        ui.toolUI.AddComponent<toolbar>().languageUI = Scenes.UI("language", ui.toolUI);
        ui.toolUI.SetActive(false);
        Scenes.Button("restart", ui.pauseUI, ui.restart);
        Scenes.Button("back", ui.pauseUI, ui.backBT);
        Scenes.Button("replay", ui.pauseUI, ui.replayBT);
        Scenes.Button("LVup", ui.pauseUI, ui.LVup);
        ui.pauseUI.SetActive(false);
        Scenes.Button("pause", canvas, ui.pauseBT);

        GameObject itemBarObj = Scenes.UI("itemBar", canvas);
        itemBarObj.AddComponent<AudioSource>();
        ItemBar bar = itemBarObj.AddComponent<ItemBar>();
        // The item bar is itself a button that calls BTdown.
        itemBarObj.AddComponent<Button>().onClick.AddListener(bar.BTdown);
        Scenes.UI("bg", itemBarObj);
        GameObject usedUI = Host.PrefabUI("usedItem");
        Scenes.UI("frame", usedUI);
        bar.Item = new GameObject[7];
        // Seven item prefabs, types 0 to 6, all sharing one usedItem prefab as their ui.
        for (int i = 0; i < 7; i++)
        {
            bar.Item[i] = Host.PrefabUI("item" + i);
            Items item = bar.Item[i].AddComponent<Items>();
            item.itemType = i;
            item.ui = usedUI;
        }

        GameObject groundObj = Scenes.Obj("ground", null);
        groundObj.tag = "ground";
        BoxCollider arena = groundObj.AddComponent<BoxCollider>();
        arena.center = new Vector3(-0.0096f, 0, -0.0096f);
        arena.size = new Vector3(0.02f, 0.02f, 0.02f);
        groundObj.AddComponent<AudioSource>();
        ground ground = groundObj.AddComponent<ground>();
        // ground starts with health 3 and places used items under usedItemBar.
        ground.health = 3;
        ground.usedItem = used.transform;
        Scenes.Obj("mesh", groundObj).AddComponent<Animation>();
        Scenes.Obj("XX", groundObj);
        ground.reviveUI = Scenes.UI("revive", canvas);
        // The revive panel has two buttons calling watchAds1, the outer "watch adds" and the
        // "watchAds" inside it, plus skip for skipRevive; the game over panel repeats the pair
        // with watchAds2.
        GameObject reviveAds = Scenes.Button("watch adds", Scenes.UI("GameObject", ground.reviveUI), canvas.GetComponent<googleAD>().watchAds1).gameObject;
        Scenes.Button("watchAds", reviveAds, canvas.GetComponent<googleAD>().watchAds1);
        Scenes.Button("skip", ground.reviveUI, ground.skipRevive);
        ground.reviveUI.SetActive(false);
        ground.gameOverUI = Scenes.UI("gameover", canvas);
        GameObject overAds = Scenes.Button("watch adds", Scenes.UI("GameObject", ground.gameOverUI), canvas.GetComponent<googleAD>().watchAds2).gameObject;
        Scenes.Button("watchAds", overAds, canvas.GetComponent<googleAD>().watchAds2);
        ground.LVtext = Scenes.UI("LV", canvas).AddComponent<Text>();
        ground.LVtextS = Scenes.UI("LVS", canvas).AddComponent<Text>();
        ground.overLV = Scenes.UI("overLV", ground.gameOverUI).AddComponent<Text>();
        ground.overLVS = Scenes.UI("overLVS", ground.gameOverUI).AddComponent<Text>();
        ground.overCombo = Scenes.UI("overCombo", ground.gameOverUI).AddComponent<Text>();
        ground.overBonus = Scenes.UI("overBonus", ground.gameOverUI).AddComponent<Text>();
        ground.bonusText = Scenes.UI("bonusText", ground.gameOverUI).AddComponent<Text>();
        ground.gameOverUI.SetActive(false);
        // The border is 12 by 4 by 12; the basket gets a mask, an energy bar with a hidden "full"
        // child and the combo digits.
        GameObject basket = Arena(new Vector3(12, 4, 12));
        Scenes.Obj("mask", basket);
        ground.energyBar = Scenes.Obj("energyBar", basket);
        ground.energyBar.AddComponent<MeshRenderer>();
        Scenes.Obj("full", ground.energyBar).SetActive(false);
        numbers count = Digits(basket).AddComponent<numbers>();
        // Ten blank sprites for the counter and four renderer slots.
        count.number = Scenes.Blank<Sprite>(10);
        count.numberPos = new SpriteRenderer[4];

        GameObject spawners = Scenes.Obj("monster", null);
        stageSetting stage = spawners.AddComponent<stageSetting>();
        // Each per-level table has ten entries, one per level, the same count as the backgrounds.
        stage.speed = new[] { 1.5f, 1.6f, 1.7f, 1.8f, 1.9f, 2f, 2.1f, 2.2f, 2.3f, 3f };
        stage.speedUp = 0.05f;
        stage.itemspeed = 1;
        stage.chanceUp = 1;
        stage.energyUp = 1;
        stage.coinUp = 1;
        // One int[] object is assigned to four fields, so they alias: writing an element through
        // any of them changes all four.
        stage.energyNum = stage.energyChange = stage.monsterChange = stage.feeverChange = new[] { 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
        stage.monsterNum = new[] { 4, 4, 5, 5, 6, 6, 7, 7, 8, 8 };
        stage.passEnergy = new[] { 4f, 4f, 5f, 5f, 6f, 6f, 7f, 7f, 8f, 8f };
        stage.bombSpace = new[] { 3, 3, 3, 3, 3, 3, 3, 3, 3, 3 };
        stage.bombWallSpace = new[] { 99, 99, 99, 99, 99, 99, 99, 99, 99, 99 };
        stage.bombWalls = 99;
        stage.bombs = 3;
        stage.giftrate = new[] { 5f, 5f, 5f, 5f, 5f, 5f, 5f, 5f, 5f, 5f };
        stage.monsterRate = new[] { 30f, 30f, 30f, 30f, 30f, 30f, 30f, 30f, 30f, 30f };
        stage.paternTime = new[] { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
        stage.spaceTime = new[] { 0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f };
        // Thirteen spawners; spawner i faces yaw -90, 180, 90 or 0 by i % 4, so spawner 5 gets 180
        // and spawner 10 gets 90.
        GameObject[] sides = new GameObject[13];
        for (int i = 0; i < 13; i++)
        {
            sides[i] = Scenes.Obj("spawner" + i, spawners);
            sides[i].transform.rotation = Quaternion.Euler(0, new[] { -90, 180, 90, 0 }[i % 4], 0);
        }
        for (int i = 0; i < 13; i++)
        {
            // Spawner 8 gets no component; 4 to 7 send lines of energy and bombs, and the rest
            // spawn monsters; X is set on odd indexes.
            if (i == 8) continue;
            if (i >= 4 && i < 8)
            {
                monsterSpawn2 lines = sides[i].AddComponent<monsterSpawn2>();
                lines.monster = energy;
                lines.bomb = bomb;
                lines.X = i % 2 == 1;
            }
            else
            {
                monsterSpawn spawn = sides[i].AddComponent<monsterSpawn>();
                // Each monsterSpawn knows the three groups of four spawners: 0 to 3, 4 to 7, and 9
                // to 12, with 8 in none.
                spawn.spawn = new[] { sides[0], sides[1], sides[2], sides[3] };
                spawn.spawn2 = new[] { sides[4], sides[5], sides[6], sides[7] };
                spawn.spawn3 = new[] { sides[9], sides[10], sides[11], sides[12] };
                spawn.monster = monsters;
                spawn.bomb = bomb;
                spawn.over = over;
                spawn.X = i % 2 == 1;
            }
            // Spawners start inactive; spawner 8 skips this line through continue, so it is
            // deactivated after the loop.
            sides[i].SetActive(false);
        }
        sides[8].SetActive(false);
        // The opening: its sign shows after 3.5 s and goes 3 s later, then the first spawner starts.
        GameObject opening = Scenes.Obj("patern", null);
        opening.AddComponent<patern>();
        // The ready sign starts hidden.
        Scenes.Obj("ready", opening).AddComponent<miss>().gameObject.SetActive(false);

        GameObject monsterUI = Scenes.Obj("MonsterUI", null);
        chooseUI cards = monsterUI.AddComponent<chooseUI>();
        // The card list as used in a stage: inStage set, the monster list from the main scene
        // builder, and a card prefab whose OK button calls newCubeUI.NewOK.
        cards.inStage = true;
        cards.monsters = MainScene.Monsters();
        cards.monstersUI = Host.Prefab("card");
        Scenes.Obj("frame", cards.monstersUI);
        Scenes.Button("OK", cards.monstersUI, cards.monstersUI.AddComponent<newCubeUI>().NewOK);
    }
}
