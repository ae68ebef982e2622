// Test helpers: a run of the game in a save folder of its own, scenes built as the engine would.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: NoScriptError]

// Every test fails when a script threw during it, in any of its runs, as the Unity console would show it.
[AttributeUsage(AttributeTargets.Assembly)]
public class NoScriptError : Xunit.Sdk.BeforeAfterTestAttribute
{
    /// <summary>
    /// Host.errors is shared by all tests, so it is cleared before each and must be empty after it.
    /// </summary>
    public override void Before(System.Reflection.MethodInfo test) { Host.errors.Clear(); }
    public override void After(System.Reflection.MethodInfo test) { Assert.Empty(Host.errors); }
}

public static class Run
{
    // A new save folder, as a freshly installed game has.
    public static string NewSave() { return Path.Combine(Path.GetTempPath(), "cubitures-" + Guid.NewGuid().ToString("N")); }

    // Starts the game on its title scene (which makes the objects kept between scenes); with another
    // scene named, the game then goes there.
    public static void Start(string save, Dictionary<string, Action> builders, string first = "title")
    {
        builders["title"] = Scenes.Title;
        // A new process: the store connection Purchaser keeps for the whole run starts unset.
        foreach (string field in new[] { "m_StoreController", "m_StoreExtensionProvider" })
        {
            // These statics outlive a run within the test process. Nulling them makes each run
            // start as a new process would.
            typeof(CompleteProject.Purchaser).GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        }
        Scenes.Register(save, builders);
        Host.Launch();
        // The title scene always starts first, because it makes the objects kept between scenes.
        if (first != "title") Load(first);
    }

    // The main page as the game shows it after the title, the state prepared first, with the other scenes given.
    public static setting OnMainPage(Action<setting> prepare, Dictionary<string, Action> builders)
    {
        builders["mainPage"] = MainScene.Build;
        Start(NewSave(), builders);
        // The state is prepared on the title scene, before the main page loads and reads it.
        prepare(Setting());
        Load("mainPage");
        Host.Step();
        return Setting();
    }

    // Presses a main page button that loads another scene, and lets that scene start.
    public static void Visit(string button)
    {
        Assert.True(Host.Click("Canvas/mainPage/" + button));
        // Two frames: the load only takes effect at the end of a frame, and then the new scene
        // starts.
        Host.Step(2);
    }

    // Loads a scene as the game does, through SceneManager, and lets a frame pass.
    public static void Load(string scene)
    {
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(scene);
        Host.Step();
    }

    /// <summary>
    /// The "setting" object is the one kept between scenes, so this works in any scene.
    /// </summary>
    public static setting Setting() { return GameObject.Find("setting").GetComponent<setting>(); }
    public static android_backBT BackKey() { return GameObject.Find("setting").GetComponent<android_backBT>(); }
    public static T Find<T>(string path) { return GameObject.Find(path).GetComponent<T>(); }
}
