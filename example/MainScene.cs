// The "mainPage" scene (build index 1) as the engine would load it: the main page with its money and
// counts, its gold shop, its ways to the shop, the collection and the missions, the ready bar with its item
// list, the monster list, the farm and its monsters, the settings panel.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Build is the builder Program registers under "mainPage"; Loading is also called by the title and
/// tutorial scene builders, so changing it changes all three scenes.
/// </summary>
public static class MainScene
{
    // Monster prefabs, as the game's monster models carry them: an Animator, a collider and a body.
    public static GameObject[] Monsters()
    {
        // The 81 slots match the 81 entries of setting's coughtMonster and ownMonster made in
        // Scenes.Kept and the monsterTypes array below; the index i is the monster type that every
        // script reading this array uses.
        GameObject[] monsters = new GameObject[81];
        for (int i = 0; i < monsters.Length; i++)
        {
            monsters[i] = Host.Prefab("monster " + i);
            monsters[i].AddComponent<Animator>();
            monsters[i].AddComponent<BoxCollider>();
            monsters[i].AddComponent<Rigidbody>();
        }
        return monsters;
    }

    /// <summary>
    /// Builds the loading screen as a child of the given parent, with an Image, the loading
    /// component and a child "slider" holding a Slider, and returns it inactive so nothing shows
    /// until a script turns it on.
    /// </summary>
    public static GameObject Loading(GameObject canvas)
    {
        GameObject loading = Scenes.UI("loading", canvas);
        loading.AddComponent<Image>();
        loading.AddComponent<loading>();
        Scenes.UI("slider", loading).AddComponent<Slider>();
        loading.SetActive(false);
        return loading;
    }

    /// <summary>
    /// Returns the object it deactivates, so a panel can be created and hidden in one expression
    /// and still be stored in a field.
    /// </summary>
    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    // The coins shown and the gold shop they open, its buttons wired to the store's Purchaser.
    public static moneyShop Money(GameObject parent, GameObject canvas, GameObject loading)
    {
        // The coins Text sits on the same object as moneyShop and Purchaser, so purchaser.moneyObj
        // and the moneyShop refer to one object.
        GameObject moneyObj = Scenes.UI("money", parent);
        moneyShop money = moneyObj.AddComponent<moneyShop>();
        money.money = moneyObj.AddComponent<Text>();
        money.loading = loading;
        money.restore = Scenes.UI("restore", moneyObj);
        // The gold shop is parented to the Canvas, not to the money object, so it is a sibling of
        // the main page panels rather than part of the main page.
        money.goldShop = Scenes.UI("goldShop", canvas);
        CompleteProject.Purchaser purchaser = moneyObj.AddComponent<CompleteProject.Purchaser>();
        purchaser.moneyObj = moneyObj;
        // Five price texts, one per product button: the three coin packs in BTs plus the two
        // one-time buys in nonBTs make 3 + 2 = 5, created as price0 to price4 ahead of the
        // buttons.
        purchaser.product = new Text[5];
        for (int i = 0; i < 5; i++) purchaser.product[i] = Scenes.UI("price" + i, money.goldShop).AddComponent<Text>();
        money.BTs = new[]
        {
            Scenes.Button("Buy1000Coins", money.goldShop, purchaser.Buy1000Coins),
            Scenes.Button("Buy5500Coins", money.goldShop, purchaser.Buy5500Coins),
            Scenes.Button("Buy22000Coins", money.goldShop, purchaser.Buy22000Coins),
        };
        money.nonBTs = new[]
        {
            Scenes.Button("Buy4X4Stage", money.goldShop, purchaser.Buy4X4Stage),
            Scenes.Button("BuyItemSlot", money.goldShop, purchaser.BuyItemSlot),
        };
        Scenes.Button("cancel", money.goldShop, money.cancel);
        // Hidden only after its buttons exist; openGoldShop, added next on the money object, is
        // the way back to it.
        money.goldShop.SetActive(false);
        Scenes.Button("openGoldShop", moneyObj, money.openGoldShop);
        return money;
    }

    public static void Build()
    {
        // Created first so the one array can be shared by the chooseUI on the MonsterUI root, the
        // chooseMonsterUI list, its chooseBT template and every menuAI.
        GameObject[] monsters = Monsters();
        GameObject canvas = Scenes.UI("Canvas", null);
        canvas.AddComponent<AudioSource>();
        mainPage main = canvas.AddComponent<mainPage>();
        canvas.AddComponent<SavingGame>();

        // The main page panel stays active; every other panel below starts hidden and is reached
        // through the buttons wired on it.
        main.mainPageUI = Scenes.UI("mainPage", canvas);
        main.readyBarUI = Hidden(Scenes.UI("readyBar", canvas));
        main.toolBarUI = Hidden(Scenes.UI("toolBar", canvas));
        toolbar panel = main.toolBarUI.AddComponent<toolbar>();
        panel.languageUI = Hidden(Scenes.UI("language", main.toolBarUI));
        Scenes.Button("close", main.toolBarUI, panel.Cancel);
        Scenes.Button("languageBT", main.toolBarUI, panel.Language);
        Scenes.Button("cancel", panel.languageUI, panel.LanguageCancel);
        main.X4UI = Hidden(Scenes.UI("X4UI", canvas));
        Scenes.Button("close", main.X4UI, main.closeX4UI);
        main.farmUI = Hidden(Scenes.UI("farm", canvas));
        main.farmUI2 = Hidden(Scenes.UI("farm2", canvas));
        main.expendFarmUI = Hidden(Scenes.UI("expendFarm", canvas));
        main.loading = Loading(Scenes.UI("loadingCanvas", null)); // shown while the page hides its Canvas

        Scenes.UI("menu", main.mainPageUI);
        // Money returns the moneyShop, but mainPage keeps only its Text.
        main.money = Money(main.mainPageUI, canvas, main.loading).money;
        Scenes.Button("shop", main.mainPageUI, main.Shop);
        Scenes.Button("collect", main.mainPageUI, main.collect);
        Scenes.Button("mission", main.mainPageUI, main.mission);
        // The names "total" and "catched" are load-bearing: Program finds these texts by the path
        // Canvas/mainPage/catched and Canvas/mainPage/total.
        main.totalMonster = Scenes.UI("total", main.mainPageUI).AddComponent<Text>();
        main.catchedMonster = Scenes.UI("catched", main.mainPageUI).AddComponent<Text>();
        Scenes.Button("toolBarBT", main.mainPageUI, main.toolBar);
        Scenes.Button("openFarm", main.mainPageUI, main.openFarmUI);
        Scenes.Button("reseiveMoney", main.mainPageUI, main.reseiveMoney);
        // "ReadyBar" and "openFarm" are also looked up by path further down to add chooseUI
        // listeners, so renaming them breaks that wiring.
        Scenes.Button("ReadyBar", main.mainPageUI, main.ReadyBar);

        // The ready bar: stage buttons, item bars, and (child 20) the item list.
        main.X4stage = Scenes.Button("X4", main.readyBarUI, main.X4);
        // The 4x4 stage button starts disabled.
        main.X4stage.interactable = false;
        Scenes.Button("X3", main.readyBarUI, main.X3);
        Scenes.Button("X3hard", main.readyBarUI, main.X3hard);
        Scenes.Button("cancel", main.readyBarUI, main.cancel);
        Scenes.Button("chooseMonster", main.readyBarUI, main.chooseMonsterUI);
        Scenes.Button("openX4UI", main.readyBarUI, main.openX4UI);
        main.itemBar = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // The empty lambda only fills Scenes.Button's listener parameter; the real openItemBar
            // listeners are added once the item list exists.
            main.itemBar[i] = Scenes.Button("itemBar" + i, main.readyBarUI, () => { }).gameObject;
            main.itemBar[i].GetComponent<Button>().interactable = false;
        }
        while (main.readyBarUI.transform.childCount < 20) Scenes.UI("part", main.readyBarUI);
        // The padding loop leaves "items" at child index 20. The ready bar already holds X4, X3,
        // X3hard, cancel, chooseMonster and openX4UI plus three item bars, 9 children, so 11
        // "part" fillers are added before it.
        GameObject itemPanel = Hidden(Scenes.UI("panel", Scenes.UI("items", main.readyBarUI)));
        // Five fillers put the "scroll" object at child index 5 of the panel.
        for (int i = 0; i < 5; i++) Scenes.UI("part", itemPanel);
        GameObject content = Scenes.UI("content", Scenes.UI("viewport", Scenes.UI("scroll", itemPanel)));
        // Eight item prefabs whose itemType is their index; eight matches the length of
        // setting.ItemNum made in Scenes.Kept.
        GameObject[] items = new GameObject[8];
        for (int i = 0; i < items.Length; i++)
        {
            items[i] = Host.Prefab("item " + i);
            items[i].AddComponent<Items>().itemType = i;
        }
        for (int i = 0; i < items.Length; i++)
        {
            GameObject itemBT = Scenes.UI("item" + i, content);
            // Every item button gets its own chooseItem with its type, but all of them share the
            // one panel, the itemBar array and the items array.
            chooseItem choose = itemBT.AddComponent<chooseItem>();
            choose.itemType = i;
            choose.ItemBar = itemPanel;
            choose.bringItemBar = main.itemBar;
            choose.Item = items;
            itemBT.AddComponent<Button>().onClick.AddListener(choose.pickItem);
            Scenes.UI("picture", itemBT);
            Scenes.UI("name", itemBT);
            Scenes.UI("num", itemBT).AddComponent<Text>();
        }
        // Child 0 of content is item0, because content was empty before the loop. This one
        // chooseItem handles opening the panel for each of the three bars and cancelling it.
        chooseItem first = content.transform.GetChild(0).GetComponent<chooseItem>();
        main.itemBar[0].GetComponent<Button>().onClick.AddListener(first.openItemBar0);
        main.itemBar[1].GetComponent<Button>().onClick.AddListener(first.openItemBar1);
        main.itemBar[2].GetComponent<Button>().onClick.AddListener(first.openItemBar2);
        Scenes.Button("cancel", itemPanel, first.cancel);

        // The farm: nine ranch buttons, the expansion, its price and buy button (ranchBT[9]).
        main.ranchBT = new Button[10];
        for (int i = 0; i < 9; i++)
        {
            farmBT ranch = Scenes.UI("ranch" + i, main.farmUI).AddComponent<farmBT>();
            ranch.farmNum = i;
            main.ranchBT[i] = Scenes.Button("ranchBT", ranch.gameObject, ranch.BT);
            // Each ranch button gets two listeners, ranch.BT and then main.chooseFarmerUI, which
            // UnityEvent calls in the order they were added.
            main.ranchBT[i].onClick.AddListener(main.chooseFarmerUI);
        }
        main.expendFarmBT = Scenes.Button("expendFarmBT", main.farmUI, main.openExpendFarmUI).gameObject;
        Scenes.Button("closeFarm", main.farmUI, main.closeFarmUI);
        main.expendFarmMoney = Scenes.UI("price", main.expendFarmUI).AddComponent<Text>();
        main.ranchBT[9] = Scenes.Button("buy", main.expendFarmUI, main.expendFarm);
        Scenes.Button("close", main.expendFarmUI, main.closeExpendFarmUI);

        // MonsterUI: the farm's monsters (0), the stage's monster (1), the monster list (2).
        GameObject monsterRoot = Scenes.Obj("MonsterUI", null);
        // This root is a plain object, not under the Canvas. Its children keep the indices named
        // above: farmer is 0, monster is 1 and choosMonster is 2.
        chooseUI shown = monsterRoot.AddComponent<chooseUI>();
        shown.monsters = monsters;
        GameObject farmerUI = Scenes.Obj("farmer", monsterRoot);
        // Nine ranch holders, one per farm ranch, each with a "ground" child.
        for (int i = 0; i < 9; i++) Scenes.Obj("ground", Scenes.Obj("ranch" + i, farmerUI));
        main.MonsterUI = Hidden(Scenes.Obj("monster", monsterRoot));
        Scenes.Obj("stand", main.MonsterUI);
        Scenes.Obj("light", main.MonsterUI);
        main.chooseUI = Hidden(Scenes.UI("choosMonster", monsterRoot));
        chooseMonsterUI list = main.chooseUI.AddComponent<chooseMonsterUI>();
        list.monsters = monsters;
        // One type slot per monster prefab, all starting at 0.
        list.monsterTypes = new int[81];
        // A template for the list's entries: its chooseUI has instance set and carries the shared
        // monster array and its own click listener.
        list.chooseBT = Host.PrefabUI("chooseBT");
        chooseUI pick = list.chooseBT.AddComponent<chooseUI>();
        pick.instance = true;
        pick.monsters = monsters;
        list.chooseBT.AddComponent<Button>().onClick.AddListener(pick.BT);
        GameObject listPanel = Scenes.UI("panel", main.chooseUI);
        Scenes.UI("title", listPanel);
        Scenes.Button("cansel", listPanel, list.cansel);
        Scenes.UI("content", Scenes.UI("scroll", listPanel));
        while (listPanel.transform.childCount < 7) Scenes.UI("part", listPanel);
        // The padding loop puts "head" at child index 7 and "farmHead" at 8. The panel already
        // holds title, cansel and scroll, 3 children, so 4 fillers come first.
        Hidden(Scenes.UI("head", listPanel));
        Hidden(Scenes.UI("farmHead", listPanel));
        // GameObject.Find only finds active objects, so this works because the main page and these
        // buttons were built earlier in this method and left active. The listener runs after
        // main.ReadyBar, the one added when the button was made.
        GameObject.Find("Canvas/mainPage/ReadyBar").GetComponent<Button>().onClick.AddListener(shown.defalt);
        GameObject.Find("Canvas/mainPage/openFarm").GetComponent<Button>().onClick.AddListener(shown.defaltFarm);

        // The farm's monsters on the menu ground, each making coins.
        GameObject menuMonsters = Scenes.Obj("monsters", Scenes.Obj("menuGround", null));
        // Nine farmers to match the nine ranches and the nine slots of setting.farmMonster.
        for (int i = 0; i < 9; i++)
        {
            GameObject farmer = Scenes.Obj("farmer" + i, menuMonsters);
            menuAI ai = farmer.AddComponent<menuAI>();
            // Num ties the farmer to ranch i.
            ai.Num = i;
            ai.monsters = monsters;
            ai.anic = new RuntimeAnimatorController();
            farmer.AddComponent<MMmoney>();
            Scenes.Obj("placeholder", Scenes.Obj("model", farmer));
            // Each farmer's coin starts hidden.
            Hidden(Scenes.Obj("coin", farmer));
        }
    }
}
