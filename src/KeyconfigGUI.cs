/*
 * Start screen that draws a full-screen backdrop with a prompt. On the first key press seen during
 * a GUI pass, it sets isLoading and loads the map scene; the loading overlay and title are drawn
 * only after that flag is set.
 */
using UnityEngine;

/// <summary>
/// Serializable pair of a joint Transform and a float weight, editable in the Inspector.
/// </summary>
[System.Serializable]
public class NonAffectedJoints
{
	public Transform joint;
	public float effect = 0;
}

[System.Serializable]
public class KeyconfigGUI : MonoBehaviour
{
	public GUISkin
		gSkin;
	public Texture2D backdrop;
	public Texture2D backdrop2;
	public Texture2D backdrop_LOAD;
	
	public Texture2D button_quit;
	
	public string selectStage;
	
	public static int selectNum;
	
	private bool isLoading = false;

	public virtual void Start()
	{
	}
	public virtual void OnGUI()
	{
		
		if (gSkin)
			GUI.skin = gSkin;
		else
			Debug.Log("StartMenuGUI : GUI Skin object missing!");
		
		GUIStyle innerStyle = new GUIStyle();
		innerStyle.normal.background = backdrop;
		GUI.Label(new Rect(
			0,                                    // X      
			0, // Y
			Screen.width,                            // Width
			Screen.height),							// Height
			
			string.Empty, innerStyle);
		
		GUILayout.Label("Press Enter To Start Game");		
		// OnGUI runs more than once per frame, so this check can fire on several passes of the
		// same frame.
		if(Input.anyKeyDown){
			isLoading = true;
			Application.LoadLevel("strike_w_Map");
		}
		
		if(isLoading){
		GUIStyle innerS = new GUIStyle();
		innerS.normal.background = backdrop_LOAD;
		GUI.Label(new Rect(
			0,                                    // X      
			0, // Y
			Screen.width,                            // Width
			Screen.height),							// Height
			
			string.Empty, innerS);		

		
		GUI.Label(new Rect(Screen.width / 2 - 110, Screen.height / 2 - 60, 400, 70), "Loading...", "mainMenuTitle");

		}
		
	}
	
	public virtual void Main()
	{
	}
}
