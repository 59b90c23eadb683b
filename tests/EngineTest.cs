using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Each test starts from empty PlayerPrefs; the objects it built are destroyed after it, so their
/// Invokes and coroutines end with them.
/// </summary>
public abstract class EngineTest : IDisposable
{
    readonly List<GameObject> roots = new List<GameObject>();

    protected EngineTest()
    {
        PlayerPrefs.DeleteAll();
    }

    // An inactive root to build under; activating it runs Awake and OnEnable.
    protected GameObject Root(string name)
    {
        GameObject root = new GameObject(name);
        root.SetActive(false);
        roots.Add(root);
        return root;
    }

    protected GameplayScene LoadScene(int germsToSquash)
    {
        GameplayScene scene = new GameplayScene(germsToSquash);
        roots.Add(scene.root);
        roots.Add(scene.prefabs);
        scene.root.SetActive(true);
        Time.RunFrames(1);
        return scene;
    }

    // What the action writes to the console, Debug.Log included.
    protected static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public void Dispose()
    {
        roots.ForEach(UnityEngine.Object.Destroy);
        Time.RunFrames(1);
    }
}
