/*
 * On each GUI pass, draws a full-screen backdrop and a start prompt. Any key press flags loading,
 * requests the strike_w_start scene, and overlays a loading backdrop with a label.
 */
using UnityEngine;

[System.Serializable]
public class preStartGUI : MonoBehaviour
{
	public GUISkin gSkin;
	public Texture2D backdrop;
	public Texture2D backdrop2;
	public Texture2D backdrop_LOAD;
	public Texture2D button_quit;
	public string selectStage;
	public static int selectNum;
	private bool isLoading;

	public virtual void Start()
	{
	}

	public virtual void OnGUI()
	{
		// Without a skin, the current GUI skin stays in use and a message is logged every GUI
		// pass.
		if (gSkin) GUI.skin = gSkin; else Debug.Log("StartMenuGUI : GUI Skin object missing!");
		GUIStyle bgStyle = new GUIStyle();
		bgStyle.normal.background = backdrop;
		GUI.Label(new Rect(0, 0, Screen.width, Screen.height), string.Empty, bgStyle);
		GUILayout.Label("Press Enter To Start Game");
		if (Input.anyKeyDown)
		{
			isLoading = true;
			Application.LoadLevel("strike_w_start");
		}
		if (isLoading)
		{
			bgStyle.normal.background = backdrop_LOAD;
			GUI.Label(new Rect(0, 0, Screen.width, Screen.height), string.Empty, bgStyle);
			// "mainMenuTitle" is looked up as a style in the active skin.
			GUI.Label(new Rect(Screen.width / 2 - 110, Screen.height / 2 - 60, 400, 70), "Loading...", "mainMenuTitle");
		}
	}
}
