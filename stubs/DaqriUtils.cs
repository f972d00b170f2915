using System.Collections.Generic;
using UnityEngine;

/*==============================================================================
@file 
    DaqriUtils.cs

@brief
    Stand-in for the AR launcher's utilities (not the launcher itself). There
    is no in-app browser or video player here: each call prints and keeps
    what it was asked.

==============================================================================*/
public class DaqriUtils
{
    public static readonly List<string> Requests = new List<string>();

    public static void OpenURL(string url, object options)
    {
        Ask("In-app browser opens " + url);
    }

    public static void PlayLocalVideo(string file, bool hideControls)
    {
        Ask("Full-screen video " + file + (hideControls ? " without controls" : " with controls"));
    }

    public static void Log(string message)
    {
        Debug.Log(message);
    }

    private static void Ask(string request)
    {
        Requests.Add(request);
        Debug.Log(request);
    }
}
