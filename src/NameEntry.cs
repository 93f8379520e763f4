/*
 * Asks the player for a name when the current total score is at least the stored Score7 value, and
 * otherwise goes straight to the Strike_w_Ranking scene. Awake makes that choice through
 * requirePlayerName, which OnGUI checks each frame before drawing a centred window filled by
 * NameMenu. Pressing entry saves the name under playerName in PlayerPrefs and loads the same
 * ranking scene.
 */
using System;
using UnityEngine;

[Serializable]
public class NameEntry : MonoBehaviour
{
	public GUISkin gSkin;
	public static NameEntry SP;
	
	bool requirePlayerName;
	string playerNameInput;
	public NameEntry () {
		playerNameInput = String.Empty;
	}

	public virtual void Awake() {
		SP = this;
		
		//Change name input here
		playerNameInput = "AAA";

		
		int score7;
		score7 = PlayerPrefs.GetInt("Score7");
		// A tie counts as well: a total equal to Score7 still asks for a name.
		if(score7 <= moveairplane.Total_Score) {
			this.requirePlayerName = true;
		}
		else{
			Application.LoadLevel("Strike_w_Ranking");
		}
		
		this.OpenMenu ("multiplayer");
		
	}
	
	public virtual void OnGUI () {
		
	
		if (this.gSkin)
			GUI.skin = this.gSkin;
		else
			Debug.Log ("StartMenuGUI : GUI Skin object missing!");

		if (this.requirePlayerName){
			Rect r = (
					GUILayout.Window (9, new Rect(
									Screen.width/2-150,Screen.height/2-100,300,100), 
					this.NameMenu, "enter name")
			);
		}
		
	}
	 
	public virtual void OpenMenu (string newMenu) {
		if (this.requirePlayerName ) {
			return;
		}
		// Reached only when requirePlayerName is false, which means the score was below Score7.
		Debug.LogError ("Wrong menu:" + newMenu);
		
	}
	public virtual void NameMenu (int id) {
		GUILayout.BeginVertical();
			GUILayout.Space( 10 );
			GUILayout.BeginHorizontal( );
				GUILayout.Space( 10 );
				
				GUILayout.Space( 10 );
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal( );

				GUILayout.Space( 10 );
				playerNameInput = GUILayout.TextField(playerNameInput);
				GUILayout.Space( 10 );
			GUILayout.EndHorizontal();

			GUILayout.BeginHorizontal( );
				GUILayout.Space( 10 );

				// The entry button shows only while the field holds at least one character, so
				// clearing the default text hides it.
				if(playerNameInput.Length >= 1) {
					if(GUILayout.Button("entry")) {
						this.requirePlayerName = false;
						PlayerPrefs.SetString("playerName", playerNameInput);
						Application.LoadLevel("Strike_w_Ranking");
					}
				}
				else {
					GUILayout.Label("Enter a name to continue...");
				}
				GUILayout.Space( 10 );
			GUILayout.EndHorizontal();

		GUILayout.EndVertical();
	}
}
