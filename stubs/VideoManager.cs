using System;
using UnityEngine;

/*==============================================================================
@file 
    VideoManager.cs

@brief
    Stand-in for the AR launcher's video player (not the launcher itself).
    There is no player here: it keeps the video, its state and whether it
    has an AR target, and names one Material as the one it draws frames
    into. The host calls End when the video reaches its end.

==============================================================================*/
public class VideoManager
{
    public enum VideoState
    {
        Stopped,
        Playing,
        Paused
    }

    // The one AR video player; the host may put a new one in its place.
    public static VideoManager Instance = new VideoManager();

    public Material CurrentMaterial = new Material { name = "AR video" };
    public string Path { get; private set; }
    public VideoState State { get; private set; }
    public bool HasTarget { get; private set; }
    private bool isLoop;
    private Action onEnd;

    // Plays the file on the AR target, or holds it ready and paused when autoplay is off.
    public void PlayArVideo(string path, bool loop, Action onEnd, bool autoplay, object options)
    {
        Path = path;
        isLoop = loop;
        this.onEnd = onEnd;
        HasTarget = true;
        State = autoplay ? VideoState.Playing : VideoState.Paused;
    }

    public void Pause()
    {
        State = VideoState.Paused;
    }

    public void Resume()
    {
        State = VideoState.Playing;
    }

    public void Stop()
    {
        State = VideoState.Stopped;
    }

    public void RemoveTarget()
    {
        Stop();
        HasTarget = false;
    }

    // The video reached its end: a looping video plays on, another stops.
    public void End()
    {
        if (onEnd != null)
        {
            onEnd();
        }
        if (!isLoop)
        {
            Stop();
        }
    }
}
