using UnityEngine;

/*==============================================================================
@file 
    AnimationHooks2.cs

@brief
     Various animation functionality includes: enable a GO - ObjEnable,
     disable a GO - ObjDisable, Open an url without the browser turning off
     the camera - OpenSiteInternal, Open an url in the browser - OpenSiteExternal,
     Open a video with controls and slider bar - PlayVideoWithControls,
     Open a video and auto-close it - PlayVideoHideControls,
     play or stop a particle system - PlayParticles, StopParticles.
     The OpenSite and Video functions only work using the launcher for
     iOS. 

==============================================================================*/
public class AnimationHooks2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	
	
	/// <summary>
	/// Uses the hierarchy walk so inactive objects can be found; ObjDisable uses GameObject.Find,
	/// which finds only active ones.
	/// </summary>
	public void ObjEnable(string obj)
	{
		GameObject go = GameObjectHardFind(obj);
		if (go != null) {
			go.SetActiveRecursively(true);
		}
		else
		{
			Debug.Log("Animation Hooks: ObjEnable: Can't find Object " + obj);
		}
	}
	
	public void ObjDisable(string obj)
	{
		GameObject go = GameObject.Find(obj);
		if (go != null) {
			go.SetActiveRecursively(false);
		}
		else
		{
			Debug.Log("Animation Hooks: ObjDisable: Can't find Object " + obj);
		}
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
	
	public void PlayParticles(string ParticleObject)
	{	
		GameObject ParticleSystem = GameObject.Find(ParticleObject);
		if (ParticleSystem != null) {
			// The named object itself must hold the particle system.
			ParticleSystem.transform.particleSystem.Play();
		}
		else
		{
			DaqriUtils.Log("Particle System not found = " + ParticleObject);
		}
	}
	
	
	public void StopParticles(string ParticleObject)
	{		
		GameObject ParticleSystem = GameObject.Find(ParticleObject);
		if (ParticleSystem != null) {
			ParticleSystem.transform.particleSystem.Stop();
		}
		else
		{
			DaqriUtils.Log("Particle System not found = " + ParticleObject);
		}
	}
	
	/// <summary>
	/// Walks each root down through every child, including inactive ones, and returns the first
	/// name match in depth-first order.
	/// </summary>
	public static GameObject GameObjectHardFind(string str)
	{
		GameObject objReturn = null;
		foreach (Transform transform in Object.FindObjectsOfType(typeof(Transform))) {
			if (transform.parent == null) {
				objReturn = GameObjectHardFind(transform.gameObject, str, 0);	
				if (objReturn != null)
				{
					break;
				}
			}
		}
		return objReturn;
	}
	
	//recursive game object search down the hierarchy
	static GameObject GameObjectHardFind(GameObject item, string str, int index)
	{		
		Debug.Log("GameObjectHardFind: Item " + item.name);
		
		// index 0 means this item's own name has not yet been checked; higher indexes step through
		// its children in turn.
		if (index == 0 && item.name == str)
		{
			return item;
		}
		else if (index < item.transform.childCount)
		{
			GameObject ret = GameObjectHardFind(item.transform.GetChild(index).gameObject, str, 0);
			if (ret == null) //second attempt to find the item
			{
				// Moves on to the next child of the same item; each step adds a level of
				// recursion.
				return GameObjectHardFind(item, str, ++index);			
			}
			else
			{	
				return ret;
			}
		}		
		return null; //terminate recursion, game object has not been found
		
	}

	
}
