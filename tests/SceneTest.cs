using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The stand-in's scene, input and PlayerPrefs are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test opens an empty "Level01" with no saved keys, and builds what it needs.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        Host.NewScene("Level01", Match.BuildOrder);
    }

    // A level as the example plays it, with the permanent object that the menu left.
    protected static GameController Level()
    {
        Match.Permanent();
        return Match.Level();
    }

    // The scenes that the scripts load frame by frame: a random pick repeated shows all its choices.
    protected static HashSet<string> ScenesLoadedOver(float seconds)
    {
        var scenes = new HashSet<string>();
        for (int frame = 0; frame < seconds / Host.DeltaTime; frame++)
        {
            Host.Step();
            scenes.Add(Host.OpenScene);
        }
        return scenes;
    }

    protected static GameObject Obj(string name, float y = 0f)
    {
        var obj = new GameObject(name);
        obj.transform.position = new Vector3(0, y, 0);
        return obj;
    }
}
