using System.Collections.Generic;

/*==============================================================================
@file 
    GUI.cs

@brief
    Stand-in for the Unity engine's immediate GUI and rendering (not the
    engine itself). Nothing is drawn: what GUI.DrawTexture and GUI.Button
    draw in a frame is kept for the host to read, and a button is pressed in
    the frame in which a touch ends inside it (GUI y runs down from the top).
    Textures are blank placeholders with a name.

==============================================================================*/
namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Material : Object
    {
        public Color color;
    }

    public class Renderer : Component
    {
        private Material[] shown = new Material[0];

        // A copy of the array; the materials in it are the renderer's own.
        public Material[] materials
        {
            // Unity's getter instead hands out instanced copies of the shared materials.
            get { return (Material[])shown.Clone(); }
            set { shown = (Material[])value.Clone(); }
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class GUIStyleState
    {
        public Texture background;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        public static readonly List<KeyValuePair<Rect, Texture>> drawn = new List<KeyValuePair<Rect, Texture>>();

        public static void DrawTexture(Rect position, Texture image)
        {
            drawn.Add(new KeyValuePair<Rect, Texture>(position, image));
        }

        public static bool Button(Rect position, Texture image, GUIStyle style)
        {
            DrawTexture(position, image);
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Ended && position.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
