using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/*==============================================================================
@file 
    ARVideo1.cs

@brief
    Plugs a video texture onto an Augmented Reality scene object. The video
    path is looked up by its key, polling until it is available, and played
    through the VideoManager. The video material is attached to the renderer
    on the object that this script is attached to. When the video completes,
    the configured method is broadcast to the configured object.

==============================================================================*/
public class ARVideo1 : MonoBehaviour 
{
	#region UNITY_MEMBERS
	public string videoKey = null;
	public bool autoPlay = true;
	public bool isLoop = true;
	public GameObject onARVideoCompleteObject;
	public string onARVideoCompleteMethodName;
	#endregion // UNITY_MEMBERS
	
	#region PRIVATE_MEMBERS
	private string videoPath = null;
	private bool isDownloaded = false;
	private bool canBegin = false;
	private bool hasBegun = false;
	#endregion // PRIVATE_MEMBERS
	
	// Use this for initialization
	void Start()
	{
		if (!string.IsNullOrEmpty(videoKey))
		{
			videoPath = SparkMgr.ARVideoPath(videoKey);
		
			if (!string.IsNullOrEmpty(videoPath))
			{		
				SetVideoPath(videoPath);
			}
			else
			{
				// The path may not be ready yet, so it is fetched again by polling.
				StartCoroutine(AcquireVideoPath(videoKey));	
			}			
		}
	}
	
	private IEnumerator AcquireVideoPath(string name)
	{
		// Polls every half second with no limit until a path appears; the check below always holds
		// once the loop ends.
		while (string.IsNullOrEmpty(videoPath))
		{			
			yield return new WaitForSeconds(0.5f);
			videoPath = SparkMgr.ARVideoPath(videoKey);	
			Debug.Log("videoPath" + videoPath);			
		}
		
		if (!string.IsNullOrEmpty(videoPath))
		{
			SetVideoPath(videoPath);
		}		
	}
		
	// Update is called once per frame
	void Update () 
	{
	}
	
	void OnDestroy()
	{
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
			// Re-enabling restarts with the same callback and autoplay setting as the first start.
			VideoManager.Instance.PlayArVideo(videoPath, isLoop, EndVideoCallback, autoPlay, null);
		}
	}

	/****************/
	/* CORE METHODS */
	/****************/
	public void SetVideoPath(string videoPath)
	{
		Debug.Log("Set Video Path");
		
		this.videoPath = videoPath;
		Debug.Log("Can Begin " + canBegin);
		// Only the first call starts playback; later calls just replace the stored path.
		if (!canBegin)
		{
			Debug.Log ("Entered");
			canBegin = true;
			
			Debug.Log ("Calling Video Manager");
			VideoManager.Instance.PlayArVideo(videoPath, isLoop, EndVideoCallback, autoPlay, null);

			int index = 0;
			/*****************************/
			/* INSTANTIATE VIDEO BUTTONS */
			/*****************************/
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
			// Leaves index on the last material slot, which the video material replaces.
			for (index = 0; index < materials.Length - 1; ++index)
			{
				materials[index] = renderer.materials[index];
			}
			
			Debug.Log ("Video downloaded: " + videoPath);
			materials[index] = VideoManager.Instance.CurrentMaterial; 
			
			renderer.materials = materials;	
			
			hasBegun = true;
		}
	}
	
	public void EndVideoCallback()
	{
		// With either field unset nothing is sent, but the log below still runs.
		if(onARVideoCompleteObject != null && !string.IsNullOrEmpty (onARVideoCompleteMethodName))
		{
			// Reaches every matching method on the object and on all of its children.
			onARVideoCompleteObject.BroadcastMessage(onARVideoCompleteMethodName);	
		}
		Debug.Log ("########## Message sent");
	}
}
