using UnityEngine;




/*==============================================================================
@file 
    AttachToCamera.cs

@brief
    This attaches an object from the scene to the main QCAR camera.  If the
    object is a child of an ARTarget and the ARTarget is no longer tracking,
    the object is no longer visible.  This script uses a String to find a game
    object.  It then remembers the original attachment location,
    position rotation and scale so the object can be reset when this component
    gets disabled.
    @param ObjToAttach is an object in the editor you can select.
    @param NameOfCamera should stay defined as "QCARCamera" as that is the
        name of the camera it should try to attach to.
    @param AnimateAfterAttach is a bool that determines for the override
        functionality to animate the object after it is attached to the
        AR camera.
    @param ObjWithAnimation is the object animating that may be attached
        to an AR target.
    @param animationName the name of the animation to play with the ObjWithAnimation
        object.

==============================================================================*/
public class AttachToCamera : MonoBehaviour {
    public GameObject ObjToAttach;
    public string NameOfCamera;
    private GameObject TargetCamera;
    private GameObject InitalParent;
    private bool InitialStored;
    private Vector3 InitialPos;
    private Vector3 InitialRot;
    private Vector3 InitialScale;
    public Vector3 AttachPosition = new Vector3(0.0f, 0.0f, 0.0f);
    public Vector3 AttachRotation = new Vector3(0.0f,0.0f,0.0f);
    public Vector3 AttachSale = new Vector3(1.0f, 1.0f, 1.0f);
	public bool AnimateAfterAttach;
	public GameObject ObjWithAnimation;
    public string animationName;
    private bool StartedAnim;

    // Use this for initialization

	void Start () {
	}
    /// <summary>
    /// Unity never calls a method named OnAwake, so this runs only if called by name.
    /// </summary>
    void OnAwake()
    {
        InitalParent = ObjToAttach.transform.parent.gameObject;
        InitialPos = ObjToAttach.transform.localPosition;
        InitialRot = ObjToAttach.transform.localEulerAngles;
        InitialScale = ObjToAttach.transform.localScale;
    }
    
    void OnEnable()
    {
    	StartedAnim = false;
    }
    void Update () {
        // The camera is found in one frame, the original placement is stored in a later frame, and
        // the attach happens in the frame after that.
        if (TargetCamera == null )   //does the target camera exist
        {
            TargetCamera = GameObject.Find(NameOfCamera);    //Find and assign it
        }
        else if (!InitialStored && ObjToAttach != null)        			//first time store the original parent location
        {
        	Debug.Log("InitialParent is null");
            // An object at the root of the scene has no parent; it goes back to the root.
            InitialStored = true;
            InitalParent = ObjToAttach.transform.parent != null ? ObjToAttach.transform.parent.gameObject : null; 
            InitialPos = ObjToAttach.transform.localPosition;
            Debug.Log("Initial Position " + InitialPos);
            InitialRot = ObjToAttach.transform.localEulerAngles;
            Debug.Log("Initial Rotation " + InitialRot);
            InitialScale = ObjToAttach.transform.localScale;
            Debug.Log("initial scale " + InitialScale);
        }
        
        else if (ObjToAttach != null && ObjToAttach.transform.parent != TargetCamera.transform)
        {
            ObjToAttach.transform.parent = TargetCamera.transform;  //Attaching it to the Camera
            ObjToAttach.transform.localPosition = AttachPosition;
            ObjToAttach.transform.localEulerAngles = AttachRotation;
            ObjToAttach.transform.localScale = AttachSale;
        }
        // The animation starts once per enable, only after the object sits under the camera.
        if(ObjToAttach != null && TargetCamera != null && ObjToAttach.transform.parent== TargetCamera.transform) 
        {
	        if(AnimateAfterAttach && StartedAnim==false)
	        {
	        	if(ObjWithAnimation != null)
	        	{
		            ObjWithAnimation.animation.Play(animationName);
		            StartedAnim = true;     
	        	}
	        }
        }
    }
    
    void OnDisable()
    {
        if (InitalParent == null)
        {
            Debug.Log("Initial Parent Null");
        }
        if (ObjToAttach == null)
        {
            Debug.Log("ObjToAttach is null");
        }
        // Restores parent and local pose only if a placement was stored.
        if (InitialStored && ObjToAttach != null)  //Reparent
        {
            Debug.Log("Reparent Object");
            ObjToAttach.transform.parent = InitalParent != null ? InitalParent.transform : null;
            ObjToAttach.transform.localPosition = InitialPos;
            ObjToAttach.transform.localEulerAngles = InitialRot;
            ObjToAttach.transform.localScale = InitialScale;
        }

	}
}
