// Starts the game on the engine stand-in and prints what it did.
//   dotnet run --project example -- SAVE_FOLDER [tap | language N | back]
// The title scene plays its opening, then the player taps low on the screen (tap), picks language N on
// the first-run language panel (language N), or presses the back key (back). In the tutorial the example
// presses its pass button, which goes on to the main page (MainScene.cs), whose Canvas keeps the state
// (SavingGame).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length < 1 || (args.Length == 2 && args[1] == "language"))
        {
            Console.WriteLine("usage: SAVE_FOLDER [tap | language N | back]");
            return 2;
        }
        string action = args.Length > 1 ? args[1] : "tap";
        Scenes.Register(args[0], new Dictionary<string, Action> { { "title", Scenes.Title }, { "teachStage", Tutorial }, { "mainPage", MainScene.Build } });
        Host.Launch();
        Host.Wait(4f);

        setting setting = GameObject.Find("setting").GetComponent<setting>();
        Console.WriteLine("title screen: \"" + GameObject.Find("Canvas/title/tapToStart").GetComponent<Text>().text + "\", art "
            + GameObject.Find("startBG").GetComponent<SpriteRenderer>().sprite + " at scale " + GameObject.Find("startBG").transform.localScale.x
            + ", language panel " + (GameObject.Find("Canvas/languageBG/language").activeSelf ? "shown" : "hidden"));

        if (action == "language") Host.Click("Canvas/languageBG/language/Lan" + args[2]);
        if (action == "tap") Host.Tap(540, Screen.height / 4);
        if (action == "back") Host.Press(KeyCode.Escape);
        Host.Wait(1f);
        Console.WriteLine("scene: " + Host.activeScene.name + (Host.quit ? " (the game quit)" : ""));
        Console.WriteLine("setting.firstTime: " + setting.firstTime);
        Console.WriteLine("setting.firstDate: " + setting.firstDate);
        Console.WriteLine("setting.clicktime: " + setting.clicktime);
        Console.WriteLine("setting.languageType: " + setting.languageType);

        if (Host.activeScene.name == "teachStage" && Host.Click("Canvas/pass"))
        {
            Host.Wait(1f);
            Console.WriteLine("tutorial passed, scene: " + Host.activeScene.name);
        }
        if (Host.activeScene.name == "mainPage")
        {
            Host.Step();
            Console.WriteLine("main page: monsters " + GameObject.Find("Canvas/mainPage/catched").GetComponent<Text>().text + " of "
                + GameObject.Find("Canvas/mainPage/total").GetComponent<Text>().text + ", money " + setting.money);
        }
        return 0;
    }

    // Only what the tutorial's pass button needs: the Canvas with UI, its loading screen and the pause menu's settings panel.
    static void Tutorial()
    {
        GameObject canvas = Scenes.UI("Canvas", null);
        canvas.AddComponent<AudioSource>();
        UI ui = canvas.AddComponent<UI>();
        ui.loading = MainScene.Loading(canvas);
        Scenes.UI("toolBar", Scenes.UI("pauseUI", canvas)).AddComponent<toolbar>();
        Scenes.Button("pass", canvas, ui.PassTutorial);
        new GameObject("ground").AddComponent<groundTeach>().enabled = false;
    }
}
