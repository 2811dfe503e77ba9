using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the tests: plays the host. Each test starts an empty scene at time 0 with a main camera,
/// a fresh save folder and new-game state.
/// </summary>
public abstract class World : IDisposable
{
    // A new game keeps the furniture, so each test starts from the first set.
    static readonly List<furnitureItems> startFurniture = memo.furnitureSet.ConvertAll(Copy);
    protected readonly Camera camera;
    protected readonly string saveFolder = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));

    protected World(string scene = "testScene", int home = 0)
    {
        Host.Reset(scene);
        Host.Seed(1);
        Host.dataPath = saveFolder;
        parameters.home = home;
        parameters.isClear = false;
        PlayerStats.resetAllParameters();
        memo.furnitureSet = startFurniture.ConvertAll(Copy);
        camera = MainCamera();
    }

    /// <summary>The scene's main camera, as each scene holds one.</summary>
    protected static Camera MainCamera()
    {
        Camera c = Make<Camera>("Main Camera");
        c.tag = "MainCamera";
        c.transform.position = new Vector3(0, 0, -10);
        return c;
    }

    static furnitureItems Copy(furnitureItems f)
    {
        return new furnitureItems { objectname = f.objectname, Enchantment = f.Enchantment, Remodeling = f.Remodeling };
    }

    public void Dispose()
    {
        if (Directory.Exists(saveFolder)) Directory.Delete(saveFolder, true);
    }

    /// <summary>A new object in the scene holding a component of type T (and the others named).</summary>
    protected static T Make<T>(string name, params Type[] others) where T : Component
    {
        List<Type> types = new List<Type> { typeof(T) };
        types.AddRange(others);
        return Host.Make(name, null, types.ToArray()).GetComponent<T>();
    }

    protected static GameObject Obj(string name, params Type[] components) { return Host.Make(name, null, components); }

    protected static GameObject Child(GameObject parent, string name, params Type[] components) { return Host.Make(name, parent.transform, components); }

    /// <summary>The canvas whose MyUIHoverListener tells the scripts the UI covers the world, with the named panels hidden.</summary>
    protected static GameObject Canvas(params string[] panels)
    {
        GameObject canvas = Obj("Canvas", typeof(MyUIHoverListener));
        foreach (string p in panels) Child(canvas, p).SetActive(false);
        return canvas;
    }

    /// <summary>A skill icon of the skill screen, with its label.</summary>
    protected static skillAct Skill(int id)
    {
        skillAct skill = Make<skillAct>("skill" + id);
        skill.tty = Make<Text>("label");
        skill.skillId = id;
        return skill;
    }

    /// <summary>Registers the object/floatText prefab that the game's messages are cloned from.</summary>
    protected static void FloatTextPrefab()
    {
        GameObject pref = Obj("floatText", typeof(floatTextScripts));
        pref.GetComponent<floatTextScripts>().tty = Child(pref, "text", typeof(Text)).GetComponent<Text>();
        Host.Prefab("object/floatText", pref);
    }

    /// <summary>The texts of the messages shown in the scene.</summary>
    protected static List<string> Messages()
    {
        List<string> texts = new List<string>();
        foreach (floatTextScripts f in Host.All<floatTextScripts>()) texts.Add(f.tty.text);
        return texts;
    }
}
