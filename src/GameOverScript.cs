/*
 * Shows a full-screen backdrop on every GUI pass and, fifteen seconds after Start, loads either
 * the name-entry scene or the ranking scene depending on the final score. The loading overlay is
 * drawn only while isLoading is true.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameOverScript : MonoBehaviour
{

	public GUISkin
		gSkin;
	public Texture2D backdrop;
	public Texture2D backdrop2;
	public Texture2D backdrop_LOAD;
	public Texture2D[] loadtext;
	
	private object loadtext_tmp;
	private int loadtext_flag;
	
	private bool isLoading = false;
	
	public virtual void Start()
	{
		StartCoroutine(WaitLoading());
	}
	
	public virtual void OnGUI()
	{

		if (gSkin)
			GUI.skin = gSkin;
		else
			Debug.Log("StartMenuGUI : GUI Skin object missing!");
		
		GUIStyle innerStyle = new GUIStyle();
		innerStyle.normal.background = backdrop;
		GUI.Label(new Rect(0,                                    // X      
				  0, // Y
				  Screen.width,                            // Width
				  Screen.height),						   // Height
				  string.Empty, innerStyle);
		
		if(isLoading){
		GUIStyle innerS = new GUIStyle();
		innerS.normal.background = backdrop_LOAD;
		GUI.Label(new Rect(0,                                    // X      
				  0, // Y
				  Screen.width,                            // Width
				  Screen.height),						   // Height				  
				  string.Empty, innerS);		

		
		GUI.Label(new Rect(Screen.width / 2 - 110, Screen.height / 2 - 60, 400, 70), "Loading...", "mainMenuTitle");

		}
		
	}
	
	public virtual IEnumerator WaitLoading()
	{
		// After the wait, a score at least equal to the value stored under "Score7" goes to name
		// entry. PlayerPrefs.GetInt returns 0 for a missing key, so in that case any score of zero
		// or more qualifies.
		yield return new WaitForSeconds(15f);
		if(PlayerPrefs.GetInt("Score7") <= moveairplane.Total_Score){
		Application.LoadLevel("strike_w_NameEntry");
		}else{
		Application.LoadLevel("strike_w_Ranking");			
		}
		
	}
	
	public virtual void Main()
	{
	}
}
