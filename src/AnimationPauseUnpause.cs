using UnityEngine;

/*==============================================================================
@file 
    AnimationPauseUnpause.cs

@brief

    Allows you to set an animation speed to a speed of zero (0.0f). Attach
    this script to an object, set the animation object (could be the parent)
    and animation name. If you touch this object and the animation is playing,
    set the model animation speed to zero. If the animation is stopped\paused,
    this script, will reset the animation speed to one (1.0f). This is the 
    default speed of the animation. A double or triple touch does not change
    the animation speed. The animation should have only one animation clip. 
    Use this script to create a Clickable Pause\Play button.
    
==============================================================================*/
public class AnimationPauseUnpause : MonoBehaviour {
    public GameObject AnimationObject;
    public string AnimationName;
    private Ray ray;
    private RaycastHit hit;
    private bool Touched;
    private bool bQCarActive = false;
    private GameObject objQCar;

	// Use this for initialization
	void Start () {
	
	}
	
    void OnEnable()
    {
        if (AnimationName == string.Empty || AnimationName == null || AnimationObject == null)
        {
            Debug.Log("No Animation Defined for " + gameObject.name);
        }
        else
        {
            // Each enable resets the clip to normal speed, so it never comes back paused.
            AnimationObject.animation[AnimationName].speed = 1;
        }
    }
    
    // Update is called once per frame
	void Update () {
        
        // Looks the camera up by name each frame until found; taps are ignored until then and
        // while it is inactive.
        if (objQCar == null)
        {
            objQCar = GameObject.Find("ARCamera");
            bQCarActive = false;
        }
        else
        {
            bQCarActive = objQCar.active;
        }
        
        //do not allow multi-touch on the animation
        if (Input.touchCount == 1 && Touched == false && bQCarActive == true && AnimationObject != null)
        {
            ray = Camera.main.ScreenPointToRay(new Vector3( Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0));
            if (Physics.Raycast(ray, out hit, 1000)) 
            {  
                Debug.Log("Touched " + hit.transform.tag + " Name: " + hit.transform.name);
                if (hit.transform == gameObject.transform) 
                {
                    //ignore multiple touches
                    //track when we touch this object and ignore all consecutive touches
                    Touched = true;
                    if (AnimationName == string.Empty || AnimationName == null)
                    {
                        Debug.Log("No Animation Defined");    
                    }
                    else
                    {
                        // Pauses only when playing at speed 1; any other state, including stopped,
                        // sets speed back to 1.
                        if (AnimationObject.animation.isPlaying && AnimationObject.animation[AnimationName].speed == 1)
                        {
                            AnimationObject.animation[AnimationName].speed = 0;    
                        }
                        else
                        {
                            AnimationObject.animation[AnimationName].speed = 1;    
                        }
                    }
                    
                 }
            }
        }
        
        if ( Input.touchCount == 0 )
        {
            Touched = false;    
        }
	}
}
