/*
 * Public one-argument hooks that enable or disable an object and its children, open a URL through
 * DaqriUtils or Application.OpenURL, or play a local video, passing false or true as its second
 * argument.
 */
using UnityEngine;

public class AnimationHooks : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	
	
	
	
	public void ObjEnable(GameObject obj)
	{
		obj.SetActiveRecursively(true);
	}
	
	public void ObjDisable(GameObject obj)
	{
		obj.SetActiveRecursively(false);
	}
	
	
	public void OpenSiteInternal(string url)
	{
		DaqriUtils.OpenURL(url, null);
	}
	

	public void OpenSiteExternal(string url)
	{
		Application.OpenURL(url);
	}

	
	public void PlayVideoWithControls(string VideoFile)
	{
		DaqriUtils.PlayLocalVideo(VideoFile, false);
	}
	
	
	public void PlayVideoHideControls(string VideoFile)
	{
		DaqriUtils.PlayLocalVideo(VideoFile, true);
	}
}
