// The start: plays the engine's part for the opening of the game. It builds each scene's objects
// as the scene would hold them, drives frames through the stand-in's Host, and prints each scene
// reached and each dialogue line shown. The save folder is args[0], else ./persistentData.
using System;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static int Main(string[] args)
    {
        Host.dataPath = Path.GetFullPath(args.Length > 0 ? args[0] : "persistentData");
        // The scenes the game asks for, so a saved map name can be loaded.
        foreach (string s in new[] { "firstScene", "openScene", "hsScene", "newTheater", "room1Scene", "Map",
            "dayEnd", "endPlaneScene", "finalend", "Q12Camp", "Q13Matsuri", "Q14Festvial", "pocky" })
            Host.buildScenes.Add(s);
        Console.WriteLine("save folder: " + Host.dataPath);

        // Splash: after 3 s it asks for the title.
        Host.Reset("firstScene");
        Console.WriteLine("scene: firstScene");
        GameObject text = Obj("floatText", true, typeof(floatTextScripts));
        text.GetComponent<floatTextScripts>().tty = Make<Text>("text", text);
        Host.Prefab("object/floatText", text);
        NewCamera();
        Make<firstScript>("first").chkPoint = Obj("chkPoint", true).At(30, 0);
        if (Wait() != "openScene") return 1;

        // Title: start, or continue from the save.
        NewCamera();
        openScript title = Make<openScript>("title", null, typeof(AudioSource));
        title.chkPoint1 = Obj("chkPoint1", true).At(0, -8);
        title.chkPoint2 = Obj("chkPoint2", true).At(16, 0);
        title.zoomOutMask = Obj("zoomOutMask", false);
        title.fileDeletePlane = Obj("fileDeletePlane", false);
        title.hosi1 = Obj("hosi1", true);
        title.hosi2 = Obj("hosi2", true);
        title.hosi3 = Obj("hosi3", true);
        title.skyimage = Obj("sky", true, typeof(SpriteRenderer));
        title.houseimage = Obj("house", true, typeof(SpriteRenderer));
        title.hikari = Obj("hikari", false);
        title.hiruImage = Resources.Load<Sprite>("hiruImage");
        title.yugureImage = Resources.Load<Sprite>("yugureImage");
        title.houseImage = Resources.Load<Sprite>("houseImage");
        Host.Frame();
        title.gamestart();
        if (title.fileDeletePlane.activeSelf)
        {
            Console.WriteLine("the save could not be read: deleting it");
            title.deleteSaveFiles();
            title.gamestart();
        }
        string scene = Wait();
        if (scene != "hsScene") return scene == null || Host.errors.Count > 0 ? 1 : 0;

        // Home picker: one page to the right, then confirm (this writes the save).
        NewCamera();
        hScript picker = Make<hScript>("picker", null, typeof(AudioSource));
        picker.changeMask = Obj("changeMask", true);
        picker.mimamori = Make<SpriteRenderer>("mimamori");
        picker.usaMask = Make<SpriteRenderer>("usaMask");
        picker.chkPoint = Obj("chkPoint", true).At(0, -4);
        picker.witchButton = Obj("witchButton", true);
        picker.witchButtonLight = Obj("witchButtonLight", true);
        picker.confirmPlane = Obj("confirmPlane", true);
        picker.imageMask = Obj("imageMask", false);
        picker.rabbitHouse = Obj("rabbitHouse", true);
        picker.rizeIe = Obj("rizeIe", true);
        picker.amausa = Obj("amausa", true);
        picker.syaroIe = Obj("syaroIe", true);
        picker.houseName = Make<Text>("houseName");
        picker.effectExplantion = Make<Text>("effectExplantion");
        picker.effectExplantion2 = Make<Text>("effectExplantion2");
        Host.Frame();
        picker.Rpoint();
        Host.Run(0.6f);
        Console.WriteLine("home: " + picker.houseName.text);
        picker.selectionConfirm();
        Host.Frame();
        foreach (floatTextScripts f in Host.All<floatTextScripts>()) Console.WriteLine("message: " + f.tty.text);
        if (Wait() != "newTheater") return 1;

        // Intro theater: the boxes type their lines; the next line once the shown one is typed.
        NewCamera();
        testScript2 hanacA = Box("hanacA"), hanacB = Box("hanacB");
        storyMana2 theater = Make<storyMana2>("theater", null, typeof(AudioSource));
        theater.hanacA = hanacA;
        theater.hanacB = hanacB;
        theater.sideA = Make<theaterSctipt>("sideA", null, typeof(SpriteRenderer));
        theater.sideB = Make<theaterSctipt>("sideB", null, typeof(SpriteRenderer));
        theater.sideA.transform.position = new Vector3(-4, 0, 0);
        theater.sideB.transform.position = new Vector3(4, 0, 0);
        theater.background = Make<Image>("background");
        theater.mask = Obj("mask", false);
        theater.chkPoint = Obj("chkPoint", true).At(0, -4);
        Host.Frame();
        while (hanacA.gameObject.activeSelf || hanacB.gameObject.activeSelf)
        {
            testScript2 box = hanacA.gameObject.activeSelf ? hanacA : hanacB;
            for (int i = 0; i < 5000 && !box.endPoint.activeSelf; i++) { Thread.Sleep(5); Host.Frame(); }
            Console.WriteLine((box == hanacA ? "A: " : "B: ") + box.tty.text);
            theater.nextStage();
        }
        return Wait() == "room1Scene" && Host.errors.Count == 0 ? 0 : 1;
    }

    // Frames until the game asks for another scene (at most a minute of game time); prints it.
    static string Wait()
    {
        string from = SceneManager.GetActiveScene().name;
        for (int i = 0; i < 1200 && SceneManager.GetActiveScene().name == from; i++) Host.Frame(0.05f);
        string now = SceneManager.GetActiveScene().name;
        if (now == from) { Console.WriteLine("still in " + from); return null; }
        Console.WriteLine("scene: " + now);
        return now;
    }

    static void NewCamera()
    {
        Camera camera = Make<Camera>("Main Camera");
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
    }

    // A text box: its Text and the end marker shown once the line is typed.
    static testScript2 Box(string name)
    {
        testScript2 box = Make<testScript2>(name);
        box.tty = Make<Text>("tty", box.gameObject);
        box.endPoint = Obj("endPoint", true);
        box.endPoint.transform.SetParent(box.transform);
        return box;
    }

    static T Make<T>(string name, GameObject parent = null, params Type[] others) where T : Component
    {
        Type[] types = new Type[others.Length + 1];
        types[0] = typeof(T);
        others.CopyTo(types, 1);
        return Host.Make(name, parent?.transform, types).GetComponent<T>();
    }

    static GameObject Obj(string name, bool active, params Type[] components)
    {
        GameObject g = Host.Make(name, null, components);
        g.SetActive(active);
        return g;
    }

    static GameObject At(this GameObject g, float x, float y)
    {
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }
}
