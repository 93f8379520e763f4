/*
 * Draws the keyboard-control help text as a fixed dark label at the screen's top-left on every
 * IMGUI pass.
 */
using UnityEngine;

[System.Serializable]
public class text : MonoBehaviour
{

	void OnGUI()
	{
		GUI.contentColor = new Color (0.1f, 0.0f, 0.1f);
		GUI.Label (new Rect (32, 48, 320, 110), "ctrl to accellerate, shift to deccellerate \nup down left right to change direction\nExit with Alt+f4 or ESC\nrestart level with F2\n\nFor Debug press 1 above the letters. \nThis brings you to height 200 with speed 700");
	}
}
