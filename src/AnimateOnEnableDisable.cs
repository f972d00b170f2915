using UnityEngine;

/*==============================================================================
@file 
    AnimateOnEnableDisable.cs

@brief
    Allows a designer to set all the animations that should be played by
    arrays. These animations will be played when the associated object is
    activated and deactivated. Specify whether or not to play them in sequence
    (wait for one to end to start the other) or in parallel (start everything
    at once). Lastly, select whether or not to crossfade the animations, and
    if so, how much. The provided animation.Play method takes priority.

==============================================================================*/

public class AnimateOnEnableDisable : MonoBehaviour {
    public Animation animator;
    public bool animationSequence;
    public string[] onEnable;
    public string[] onDisable;
    public bool crossFadeAnimations;
    public float crossFadeTime = 0.3f;

    void OnEnable()
    {
        PlayArray(onEnable);
    }

    void OnDisable()
    {
        PlayArray(onDisable);
    }

    private void PlayArray(string[] animSequence)
    {
        if(crossFadeAnimations)
        {
	        PlayArray(animSequence, CrossFadeQueuedWrapper);
        }
        else
        {
			PlayArray(animSequence, animator.PlayQueued);   
		}
    }


    private delegate AnimationState AnimationMethod(string animationName, QueueMode queueMode);

    /// <summary>
    /// The first name always starts at once; the rest wait in turn in sequence mode and start at
    /// once too otherwise.
    /// </summary>
    private void PlayArray(string[] animSequence, AnimationMethod animMethod)
    {
        if (animSequence.Length > 0)
        {
            animMethod(animSequence[0], QueueMode.PlayNow);
        }

        for (int i = 1; i < animSequence.Length; i++)
        {
            // In sequence mode each queued clip waits for those before it to finish.
            animMethod(animSequence[i], animationSequence ? QueueMode.CompleteOthers : QueueMode.PlayNow);
        }
    }
    
	/// <summary>
	/// Adapts CrossFadeQueued to the shared two-argument signature, with the fade time taken from
	/// crossFadeTime.
	/// </summary>
	private AnimationState CrossFadeQueuedWrapper(string animationName, QueueMode queueMode)
	{
		return animator.CrossFadeQueued(animationName, crossFadeTime, queueMode);
	}

}
