using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/*==============================================================================
@file 
    SceneTest.cs

@brief
    Each test builds its own scene in the engine stand-in, with a new AR
    video player and launcher content folder, and plays its frames.

==============================================================================*/
public abstract class SceneTest
{
    protected const float Frame = 0.1f;

    /// <summary>
    /// xUnit makes a new instance for each test, so this resets the shared static state. Sharing
    /// that state is also why parallel test runs are turned off.
    /// </summary>
    protected SceneTest()
    {
        Engine.Reset();
        Screen.width = 768;
        Screen.height = 1024;
        VideoManager.Instance = new VideoManager();
        DaqriUtils.Requests.Clear();
        // A fresh folder keeps content files written by one test away from the others.
        SparkMgr.ContentFolder = Directory.CreateTempSubdirectory().FullName;
    }

    protected static GameObject Camera(string name, Vector3 position, Vector3 eulerAngles)
    {
        GameObject camera = new GameObject(name);
        camera.AddComponent<Camera>();
        camera.transform.position = position;
        camera.transform.localEulerAngles = eulerAngles;
        return camera;
    }

    protected static GameObject Box(string name, Transform parent, Vector3 position, Vector3 scale)
    {
        GameObject box = new GameObject(name);
        box.transform.parent = parent;
        // Set after the parent, so the position is relative to that parent.
        box.transform.localPosition = position;
        box.transform.localScale = scale;
        box.AddComponent<Collider>();
        return box;
    }

    // A finger that goes down on the pixel in one frame and lifts in the next.
    protected static void Press(float x, float y)
    {
        Engine.Frame(Frame, new Touch(x, y, TouchPhase.Began));
        Engine.Frame(Frame, new Touch(x, y, TouchPhase.Ended));
    }
}
