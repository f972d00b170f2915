/*==============================================================================
@file 
    Input.cs

@brief
    Stand-in for the Unity engine's touch input and screen (not the engine
    itself). The host gives each frame its touches, in pixels from the bottom
    left, and sets the screen's size.

==============================================================================*/
namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;

        public Touch(float x, float y, TouchPhase phase)
        {
            position = new Vector2(x, y);
            this.phase = phase;
        }
    }

    public static class Input
    {
        internal static Touch[] touches = new Touch[0];

        public static int touchCount { get { return touches.Length; } }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed here and can be set, while Unity's are read-only and come from the
        /// device.
        /// </summary>
        public static int width = 768;
        public static int height = 1024;
    }
}
