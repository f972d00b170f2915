using UnityEngine;

/*==============================================================================
@file 
    ARVideo.cs

@brief
    Plugs a video texture onto an Augmented Reality scene object. The video
    path is looked up by its key and played through the VideoManager, and the
    video material is attached to the renderer on the object that this script
    is attached to. Child video buttons are prepared when the video begins.

==============================================================================*/
public class ARVideo : MonoBehaviour 
{
    #region UNITY_MEMBERS
    public string videoKey = null;
    #endregion // UNITY_MEMBERS

    #region PRIVATE_MEMBERS
    private string videoPath = null;
    private bool isDownloaded = false;
    private bool canBegin = false;
    private bool isLoop = false;
    private bool hasBegun = false;
    #endregion // PRIVATE_MEMBERS

    // Use this for initialization
    void Start()
    {
        if (!string.IsNullOrEmpty(videoKey))
        {
            // An empty or unknown key leaves the video unstarted; this script never retries.
            videoPath = SparkMgr.ARVideoPath(videoKey);

            if (!string.IsNullOrEmpty(videoPath))
            {
                SetVideoPath(videoPath, true);
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
	}

    void OnDestroy()
    {
        // The target is removed even if the video never began.
        VideoManager.Instance.RemoveTarget();
    }

    void OnDisable()
    {
        if (hasBegun)
        {
            VideoManager.Instance.RemoveTarget();
        }
    }

    void OnEnable()
    {
        if (hasBegun)
        {
            // Replays from the start of the stored path each time the object is re-enabled after
            // the first start.
            VideoManager.Instance.PlayArVideo(videoPath, isLoop, null, /*autoplay*/ true, null);
        }
    }

    /****************/
    /* CORE METHODS */
    /****************/
    public void SetVideoPath(string videoPath, bool isLoop)
    {
        Debug.Log("Start Video Download from: " + videoPath);
        this.videoPath = videoPath;
        this.isLoop = isLoop;

        // Only the first call starts playback and swaps the material; later calls only update the
        // stored path and loop flag.
        if (!canBegin)
        {
            canBegin = true;
			
			Debug.Log("Play Video");
			VideoManager.Instance.PlayArVideo(videoPath, isLoop, null, /*autoplay*/ true, null);
			
            int index = 0;
            /*****************************/
            /* INSTANTIATE VIDEO BUTTONS */
            /*****************************/
            Debug.Log("Video Buttons");
            ARVideoButton[] buttons = gameObject.GetComponentsInChildren<ARVideoButton>();
            if (buttons != null)
            {
                for (index = 0; index < buttons.Length; ++index)
                {
                    buttons[index].PrepareButton();
                }
            }
            buttons = null;
            /***************************/
            /* INSTANTIATE VIDEO PLANE */
            /***************************/
            Material[] materials = new Material[renderer.materials.Length];
            // Every material but the last is copied, so the loop leaves index on the last slot,
            // which the video material then fills.
            for (index = 0; index < materials.Length - 1; ++index)
            {
                materials[index] = renderer.materials[index];
            }
            Debug.Log("Video downloaded: " + videoPath);
			
			materials[index] = VideoManager.Instance.CurrentMaterial;
			
            // Assigning the whole array is needed because editing the returned copy would not
            // change the renderer.
            renderer.materials = materials;

            hasBegun = true;
        }
    }
}
