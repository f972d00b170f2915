/*
 * Tests components that start an AR video from a key by finding a file named after it in the
 * content folder (.mp4 or .mov here), and buttons that control the video when pressed. One
 * component waits over later frames for the file to appear. Results are read from the video
 * manager's path, state and target flag, and from the screen's second material, which the video
 * takes over.
 */
using System.IO;
using UnityEngine;
using Xunit;

/*==============================================================================
@file 
    VideoTests.cs

@brief
    AR video by key, AR video that waits for its file, and the video
    buttons.

==============================================================================*/
public class VideoTests : SceneTest
{
    private readonly Material body = new Material();
    /// <summary>
    /// The manager is read on each use, since the base constructor puts a new one in place before
    /// every test.
    /// </summary>
    private VideoManager video { get { return VideoManager.Instance; } }

    // A screen with two materials, and buttons of the given types at pixels 118, 384 and 650
    // across the middle of the screen.
    private GameObject VideoScreen(params ARVButtonType[] buttons)
    {
        Camera("ARCamera", new Vector3(0, 0, -10), new Vector3(0, 0, 0));
        GameObject screen = new GameObject("Screen");
        screen.AddComponent<Renderer>().materials = new Material[] { body, new Material() };
        for (int index = 0; index < buttons.Length; index++)
        {
            ARVButtonType type = buttons[index];
            // With the camera 10 back and a 60° view on a 768 × 1024 screen, half the width at the
            // buttons is 10 × 0.577 × 0.75 ≈ 4.33. So pixel 118 maps to (2 × 118 / 768 − 1) × 4.33
            // ≈ −3, the first button's centre, and 384 and 650 give 0 and 3.
            Box("Button", screen.transform, new Vector3(3 * index - 3, 0, 0), new Vector3(2, 2, 0.1f))
                .AddComponent<ARVideoButton>(b => b.buttonType = type);
        }
        return screen;
    }

    private void AssertPlaysOnScreen(GameObject screen, string file)
    {
        // The path is the full file path inside the content folder, not the key.
        Assert.Equal(Path.Combine(SparkMgr.ContentFolder, file), video.Path);
        Assert.True(video.HasTarget);
        Material[] materials = screen.GetComponent<Renderer>().materials;
        // Only the second material is replaced; the first keeps the body material.
        Assert.Same(body, materials[0]);
        Assert.Same(video.CurrentMaterial, materials[1]);
    }

    [Fact]
    public void PlaysTheVideoOfTheKeyAndFollowsTheObjectsLife()
    {
        // An empty file is enough, since only its presence under the key's name is tested.
        File.WriteAllBytes(Path.Combine(SparkMgr.ContentFolder, "intro.mp4"), new byte[0]);
        GameObject screen = VideoScreen();
        screen.AddComponent<ARVideo>(v => v.videoKey = "intro");
        Engine.Frame(Frame);
        AssertPlaysOnScreen(screen, "intro.mp4");
        Assert.Equal(VideoManager.VideoState.Playing, video.State);

        screen.active = false;
        // Disabling removes the AR target, and re-enabling brings it back, still playing.
        Assert.False(video.HasTarget);
        screen.active = true;
        Assert.True(video.HasTarget);
        Assert.Equal(VideoManager.VideoState.Playing, video.State);
        // Destroying the screen removes the target as well.
        Object.Destroy(screen);
        Assert.False(video.HasTarget);
    }

    [Fact]
    public void AnEmptyOrUnknownKeyStartsNothingAndItsButtonStaysUnprepared()
    {
        GameObject screen = VideoScreen(ARVButtonType.Pause);
        screen.AddComponent<ARVideo>(v => v.videoKey = "missing");
        new GameObject("Other").AddComponent<ARVideo>(v => v.videoKey = "");
        Engine.Frame(Frame);
        // The Pause button is pressed, yet the state stays Stopped; VideoManager.Pause would set
        // Paused, so the button does not call it when no video was started.
        Press(118, 512);
        Assert.Null(video.Path);
        Assert.False(video.HasTarget);
        Assert.Equal(VideoManager.VideoState.Stopped, video.State);
    }

    [Fact]
    public void WaitsForTheFileThenPlaysAndBroadcastsTheEnd()
    {
        GameObject screen = VideoScreen(ARVButtonType.Play);
        GameObject listener = new GameObject("Listener");
        Receiver parent = listener.AddComponent<Receiver>();
        Receiver child = new GameObject("Child").AddComponent<Receiver>();
        child.transform.parent = listener.transform;
        screen.AddComponent<ARVideo1>(v =>
        {
            v.videoKey = "promo";
            v.autoPlay = false;
            v.isLoop = false;
            v.onARVideoCompleteObject = listener;
            v.onARVideoCompleteMethodName = "VideoDone";
        });
        // Eight frames without the file start nothing.
        for (int frame = 0; frame < 8; frame++)
        {
            Engine.Frame(Frame);
        }
        Assert.Null(video.Path);

        // The file appears with a .mov extension and is picked up within the next five frames.
        File.WriteAllBytes(Path.Combine(SparkMgr.ContentFolder, "promo.mov"), new byte[0]);
        for (int frame = 0; frame < 5; frame++)
        {
            Engine.Frame(Frame);
        }
        AssertPlaysOnScreen(screen, "promo.mov");
        // With autoPlay off, the video is handed over paused, and the Play button then resumes it.
        Assert.Equal(VideoManager.VideoState.Paused, video.State);
        Press(118, 512);
        Assert.Equal(VideoManager.VideoState.Playing, video.State);

        // End runs the completion callback, which reaches the listener and its child once each,
        // even though VideoDone is private. With isLoop off, the manager then stops.
        video.End();
        Assert.Equal(1, parent.calls);
        Assert.Equal(1, child.calls);
        Assert.Equal(VideoManager.VideoState.Stopped, video.State);
    }

    [Fact]
    public void ButtonsPauseStopAndResumeOnAPressThatBeganOnThem()
    {
        File.WriteAllBytes(Path.Combine(SparkMgr.ContentFolder, "intro.mp4"), new byte[0]);
        VideoScreen(ARVButtonType.Pause, ARVButtonType.Stop, ARVButtonType.Play)
            .AddComponent<ARVideo>(v => v.videoKey = "intro");
        Engine.Frame(Frame);
        Press(118, 512);
        Assert.Equal(VideoManager.VideoState.Paused, video.State);
        // Play resumes even from Stopped.
        Press(384, 512);
        Assert.Equal(VideoManager.VideoState.Stopped, video.State);
        Press(650, 512);
        Assert.Equal(VideoManager.VideoState.Playing, video.State);

        // A press that began off the buttons does nothing where it ends.
        Engine.Frame(Frame, new Touch(10, 10, TouchPhase.Began));
        Engine.Frame(Frame, new Touch(118, 512, TouchPhase.Ended));
        Assert.Equal(VideoManager.VideoState.Playing, video.State);
    }

    private class Receiver : MonoBehaviour
    {
        public int calls;

        /// <summary>
        /// The method is private and is reached only by its name, given as
        /// onARVideoCompleteMethodName.
        /// </summary>
        void VideoDone()
        {
            calls++;
        }
    }
}
