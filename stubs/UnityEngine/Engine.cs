using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/*==============================================================================
@file 
    Engine.cs

@brief
    Stand-in for the Unity engine (not the engine itself): the host side
    that holds the scene and plays its frames, with the engine's frame time,
    log, browser call and coroutine wait. One frame calls Start once before a
    behaviour's first Update, then Update on behaviours of active objects,
    resumes the coroutines that are due, advances the animations and calls
    OnGUI. There is no browser here: Application.OpenURL prints and keeps
    the address.

==============================================================================*/
namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static float time;

        internal class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public float due;
        }

        // Empties the scene, so that a new one can be built.
        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            time = 0;
            Input.touches = new Touch[0];
            GUI.drawn.Clear();
        }

        // Plays one frame of deltaTime seconds with the touches given.
        public static void Frame(float deltaTime, params Touch[] touches)
        {
            Input.touches = touches;
            Time.deltaTime = deltaTime;
            MonoBehaviour[] behaviours = Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>().ToArray();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start", null);
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.gameObject.active))
            {
                behaviour.Call("Update", null);
            }
            time += deltaTime;
            coroutines.RemoveAll(c => !c.owner.gameObject.active);
            foreach (Coroutine coroutine in coroutines.FindAll(c => c.due <= time))
            {
                Resume(coroutine);
            }
            foreach (Animation animation in Object.FindObjectsOfType(typeof(Animation)))
            {
                animation.Advance(deltaTime);
            }
            GUI.drawn.Clear();
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType(typeof(MonoBehaviour)))
            {
                behaviour.Call("OnGUI", null);
            }
        }

        // Runs a coroutine to its next yield; a wait makes it due again that many seconds later.
        internal static void Resume(Coroutine coroutine)
        {
            coroutines.Remove(coroutine);
            if (coroutine.routine.MoveNext())
            {
                WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
                coroutine.due = time + (wait == null ? 0 : wait.seconds);
                coroutines.Add(coroutine);
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// The host sets this every frame, while in Unity it is read-only.
        /// </summary>
        public static float deltaTime;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static string openedURL;

        public static void OpenURL(string url)
        {
            openedURL = url;
            Console.WriteLine("Browser opens " + url);
        }
    }
}
