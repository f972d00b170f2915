/*
 * Turns a tap on this object into a pause, stop or resume call on the shared VideoManager. The
 * button does nothing until PrepareButton sets isReady; the video scripts call it on their child
 * buttons when playback starts. A press is armed only when a single touch begins over this
 * object's own transform, and the action fires once, when touch 0 ends, after which the button
 * re-arms.
 */
using UnityEngine;

/*==============================================================================
@file 
    ARVideoButton.cs

@brief
    Script representing the Play/Pause/Stop functionality on the video.
    When the associated object is touched, it will perform its action on
    the associated video.

==============================================================================*/
public class ARVideoButton : MonoBehaviour {
    #region UNITY_MEMBERS
    public ARVButtonType buttonType;
    #endregion // UNITY_MEMBERS

    #region PRIVATE_MEMBERS
    /// <summary>
    /// True means no press is pending; false marks a press that began on this button and is waiting
    /// for release.
    /// </summary>
    private bool clicked = true;
    private Transform myTransform;
    private RaycastHit hit;
    private bool isReady = false;
    #endregion // PRIVATE_MEMBERS

	// Use this for initialization
	void Start () {
        myTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
        if (isReady && Input.touchCount > 0)
        {
            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.GetTouch(0).position), out hit))
                    {
                        if (clicked && hit.transform == myTransform)
                        {
                            clicked = false;
                        }
                    }
                }
            }

            // This check runs for any touch count, so lifting the first finger completes an armed
            // press even if more fingers joined meanwhile.
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (!clicked)
                {
                    clicked = true;
                    PerformButtonAction();
                }
            }
        }
	}

    /****************/
    /* CORE METHODS */
    /****************/
    public void PrepareButton()
    {
        isReady = true;
    }

    /*************************/
    /* PRIVATE CORE METHODS */
    /*************************/
    private void PerformButtonAction()
    {
        // Any buttonType other than these three values leaves a press without effect.
        if (buttonType == ARVButtonType.Pause)
        {
            VideoManager.Instance.Pause();
        }
        else if (buttonType == ARVButtonType.Stop)
        {
            VideoManager.Instance.Stop();
        }
        else if (buttonType == ARVButtonType.Play)
        {
            VideoManager.Instance.Resume();
        }
 
    }
}
