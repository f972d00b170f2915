/*
 * Draws a top bar of three toggle buttons and, when opened, a bottom bar that switches between two
 * wheel objects and recolors this object's first material. Update recomputes scale as the smaller
 * screen side over 768, so a layout made for 768 pixels scales with the screen; on a 1536 by 2048
 * screen scale is 2 and buttons are 210 pixels. The three panels are exclusive: opening one closes
 * the other two. Button presses only set fields, and Update applies showWheelOne to the wheel
 * objects on the next frame.
 */
using UnityEngine;

public class ValviviaInterface : MonoBehaviour {
	
	public Texture topBar;
	
	public Texture flagImage;
	public Texture tagImage;
	public Texture arrowImage;
	public Texture bottomBar;
	
	public Texture wheelOne;
	public Texture wheelTwo;
	
	public Texture paintBlack;
	public Texture paintBlue;
	public Texture paintRed;
	public Texture paintGray;
	
	public GameObject wheelOneObject;
	public GameObject wheelTwoObject;
	
	public Texture generalInfo;
	public Texture purchaseInfo;
	
	public bool showWheelOne = true;
	
	public bool isBottomBarHidden = true;
	public bool isGeneralInfoHidden = true;
	public bool isPurchaseInfoHidden = true;
	
	private float scale;
	
	private GUIStyle buttonStyle;
	
	// Use this for initialization
	void Start () {
		buttonStyle = new GUIStyle ();
		// With no background image, each button draws only its own texture.
		buttonStyle.normal.background = null;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Exactly one of the two wheel objects is active at any time.
		wheelOneObject.SetActiveRecursively (showWheelOne);
		wheelTwoObject.SetActiveRecursively (!showWheelOne);
					
		float sizeLimit = Mathf.Min (Screen.width, Screen.height); 
		scale = sizeLimit/768.0f;			
		
	}
	
	void OnGUI () {
		
		float padding = 100 * scale;
		
		// Buttons step by padding plus size; at scale 1 they sit at x of 130, 335 and 540.
		float posX = padding + 30 * scale; 
		float posY = 0;
				
		float size = 105 * scale; 
		
		GUI.DrawTexture (new Rect(0,0,768*scale,105*scale), topBar);			
		
		if (GUI.Button(new Rect(posX,posY,size,size),arrowImage,buttonStyle))
		{	
			// Pressing the same button again closes its own panel.
			isBottomBarHidden = !isBottomBarHidden;	
			isPurchaseInfoHidden = true;
			isGeneralInfoHidden = true;
		}
		
		posX += padding + size;
		
		if (GUI.Button(new Rect(posX,posY,size,size),flagImage,buttonStyle))
		{
			isGeneralInfoHidden = !isGeneralInfoHidden;	
			isPurchaseInfoHidden = true;
			isBottomBarHidden = true;
		}
		
		posX += padding + size;
		
		if (GUI.Button(new Rect(posX,posY,size,size),tagImage,buttonStyle))
		{
			isPurchaseInfoHidden = !isPurchaseInfoHidden;	
			isGeneralInfoHidden = true;
			isBottomBarHidden = true;
		}
		
		
		
		
		if (!isPurchaseInfoHidden)
		{
			GUI.DrawTexture (new Rect(34*scale,125*scale,700*scale,300*scale), purchaseInfo);	
		}
		
		if (!isGeneralInfoHidden)
		{
			GUI.DrawTexture (new Rect(0,125*scale,768*scale,960*scale), generalInfo);	
		}
		
		if (!isBottomBarHidden)
		{
			ShowBottomBar();	
		}

	}
	
	void ShowBottomBar()
	{
		float padding = 10 * scale;
		
		float posX = padding + 30 * scale; 
		
		float size = 105 * scale; 
		
		float menuheight = 0;
				
		// The bar is anchored to the screen bottom and is 67*scale tall, while the 105*scale
		// buttons rise above it; at scale 1 they step 115 pixels from x of 40.
		GUI.DrawTexture (new Rect(0,Screen.height-(67*scale)-menuheight,768*scale,67*scale), bottomBar);	
		
		
		if (GUI.Button(new Rect(posX,Screen.height-size-menuheight,size,size),wheelOne,buttonStyle))
		{	
			showWheelOne = true;
			
			Debug.Log("Show wheel one = "+showWheelOne);
		}
		
		posX += padding + size;
		
		if (GUI.Button(new Rect(posX,Screen.height-size-menuheight,size,size),wheelTwo,buttonStyle))
		{
			showWheelOne = false;
			
			Debug.Log("Show wheel one = "+showWheelOne);
			
		}
		
		posX += padding + size;
		
		if (GUI.Button(new Rect(posX,Screen.height-size-menuheight,size,size),paintBlack,buttonStyle))
		{
			// Only the first material slot of this object's renderer is recolored.
			renderer.materials[0].color = Color.black;
		}
		
		posX += padding + size;
		
		if (GUI.Button(new Rect(posX,Screen.height-size-menuheight,size,size),paintRed,buttonStyle))
		{
			renderer.materials[0].color = new Color(0.304f,0.03125f,0.03125f,1);
		}
		
		posX += padding + size;
		
		if (GUI.Button(new Rect(posX,Screen.height-size-menuheight,size,size),paintGray,buttonStyle))
		{
			renderer.materials[0].color = Color.grey;
		}
		
		posX += padding + size;
		
		if (GUI.Button(new Rect(posX,Screen.height-size-menuheight,size,size),paintBlue,buttonStyle))
		{
			renderer.materials[0].color = new Color(0.058593f,0.10156f,0.1875f,1);
		}
	}
	
	void OnDisable()
	{
		
	}
			
}
