using System.Collections.Generic;

/*==============================================================================
@file 
    Animation.cs

@brief
    Stand-in for the Unity engine's Animation component (not the engine
    itself). The host adds clips by name with a length. A clip plays once at
    its speed (speed 0 holds it, still playing), then stops; fades are
    instant. A clip queued with CompleteOthers starts once nothing plays.

==============================================================================*/
namespace UnityEngine
{
    public enum QueueMode
    {
        CompleteOthers,
        PlayNow
    }

    public class AnimationState
    {
        public string name;
        public float length;
        public float speed = 1;
        public float time;
        public bool enabled;
    }

    public class Animation : Component
    {
        private readonly List<AnimationState> states = new List<AnimationState>();
        private readonly List<AnimationState> queue = new List<AnimationState>();

        public void AddClip(string name, float length)
        {
            states.Add(new AnimationState { name = name, length = length });
        }

        public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }

        public bool isPlaying { get { return states.Exists(s => s.enabled); } }

        public bool IsPlaying(string name)
        {
            return this[name] != null && this[name].enabled;
        }

        // Stops the other clips and plays this one from its start.
        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null)
            {
                return false;
            }
            states.ForEach(s => s.enabled = false);
            Begin(state);
            return true;
        }

        public void CrossFade(string animation)
        {
            // This plays at once with no fade, unlike Unity, which blends over 0.3 seconds by
            // default.
            Play(animation);
        }

        public AnimationState PlayQueued(string animation, QueueMode queueMode)
        {
            AnimationState state = this[animation];
            if (state != null && queueMode == QueueMode.PlayNow)
            {
                Begin(state);
            }
            else if (state != null)
            {
                queue.Add(state);
            }
            return state;
        }

        public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queueMode)
        {
            // The fadeLength is ignored here, while Unity fades over that time.
            return PlayQueued(animation, queueMode);
        }

        private static void Begin(AnimationState state)
        {
            state.time = 0;
            state.enabled = true;
        }

        internal void Advance(float deltaTime)
        {
            foreach (AnimationState state in states.FindAll(s => s.enabled))
            {
                state.time += deltaTime * state.speed;
                if (state.time >= state.length)
                {
                    state.enabled = false;
                    state.time = 0;
                }
            }
            if (!isPlaying && queue.Count > 0)
            {
                Begin(queue[0]);
                queue.RemoveAt(0);
            }
        }
    }
}
