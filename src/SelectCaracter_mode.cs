/*
 * Runs a character-select screen in which the arrow keys cycle a value from 0 to 5, and OnGUI maps
 * that value to selectNum and copies it into SelectCharacter.selectPlayerNum. Pressing "z" writes
 * the character under CharSelectSmoothFollow.CurrentSelect into the next of three slots of
 * SelectCharacter.PlayerNumber, moves that character's icon and marks it as taken in selectFlag,
 * while "x" takes back the last pick. Once three picks are made, another "z" fills the remaining
 * slots at random, shows the loading overlay, loads the stage and destroys this component. Update
 * restarts the key-check coroutine every frame, and the static fields Num and selectNum carry the
 * selection state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SelectCaracter_mode : MonoBehaviour
{
	public string[] SelectTargetName;
	public GUITexture[] SelectTargetIcon;
	public GUISkin gSkin;
	public Texture2D backdrop;
	public Texture2D backdrop2;
	public Texture2D backdrop_LOAD;
	public Texture2D button_start;
	public Texture2D button_quit;
	public Texture2D unitKeyconfig;
	public Texture2D[] unitNumbers;
	public static int selectNum;
	private bool isLoading;
	private int CurrentSelectNum;
	/// <summary>
	/// Indexed by character number (CurrentSelect + 1, or 1–13 from RndCharSelect); true means the
	/// character can still be picked.
	/// </summary>
	private bool[] selectFlag;
	/// <summary>
	/// Count of manual picks so far (0–3), which is also the next slot of PlayerNumber to fill.
	/// </summary>
	public static int Num;
	
	public SelectCaracter_mode()
	{
		this.selectFlag = (new bool[]
		{
			true,
			true,
			true,
			true,
			true,
			true,
			true,
			true,
			true,
			true,
			true,
			true,
			true,
			true
		});
	}
	
	public virtual void Start()
	{
		// Slots 0–2 start with these defaults until picked over; -1 marks slots that RndCharSelect
		// fills later.
		SelectCharacter.PlayerNumber = (new int[]
		{
			4,
			10,
			11,
			-1,
			-1,
			-1,
			-1,
			-1,
			-1,
			-1,
			-1,
			-1,
			-1,
			-1
		});
		this.CurrentSelectNum = 0;
		SelectCaracter_mode.Num = 0;
	}
	
	public virtual void Update()
	{
		// StartCoroutine runs Getkeycheck up to its first yield right away, so keys are read in
		// this same frame.
		StartCoroutine(Getkeycheck());
	}
	
	public virtual void OnGUI()
	{
		if (this.gSkin)
		{
			GUI.skin = this.gSkin;
		}
		else
		{
			Debug.Log("StartMenuGUI : GUI Skin object missing!");
		}
		GUIStyle style = new GUIStyle();
		style.normal.background = this.backdrop;
		// CurrentPlayer is treated as 1-based, hence the -1 when indexing SelectTargetName.
		GUI.Label(
			new Rect((float)(Screen.width / 2 - 200), (float)(Screen.height / 2 - 200), 280f, 240f),
			" " + CharSelectSmoothFollow.CurrentPlayer + " " + this.SelectTargetName[CharSelectSmoothFollow.CurrentPlayer - 1]);
		GUI.Label(new Rect((float)(Screen.width / 2 - 500), (float)20, 480f, 240f), this.unitKeyconfig);
		GUI.Label(new Rect((float)(Screen.width / 2 - 500), (float)(Screen.height - 200), 480f, 320f), this.unitNumbers[this.CurrentSelectNum]);
		// Maps the cycled value to a player count, e.g. 0→3, 3→7, 5→11; values 0 and 1 both give
		// 3.
		if (this.CurrentSelectNum == 0)
		{
			SelectCaracter_mode.selectNum = 3;
		}
		else
		{
			if (this.CurrentSelectNum == 1)
			{
				SelectCaracter_mode.selectNum = 3;
			}
			else
			{
				if (this.CurrentSelectNum == 2)
				{
					SelectCaracter_mode.selectNum = 5;
				}
				else
				{
					if (this.CurrentSelectNum == 3)
					{
						SelectCaracter_mode.selectNum = 7;
					}
					else
					{
						if (this.CurrentSelectNum == 4)
						{
							SelectCaracter_mode.selectNum = 9;
						}
						else
						{
							if (this.CurrentSelectNum == 5)
							{
								SelectCaracter_mode.selectNum = 11;
							}
						}
					}
				}
			}
		}
		SelectCharacter.selectPlayerNum = SelectCaracter_mode.selectNum;
		if (this.isLoading)
		{
			style.normal.background = this.backdrop_LOAD;
			// The x expression is multiplied by 0, so the overlay always starts at the left edge
			// and is 1.33 times the screen height wide.
			GUI.Label(new Rect((float)((Screen.width - Screen.height * 2) * 0), (float)0, (float)Screen.height * 1.33F, (float)Screen.height), string.Empty, style);
			GUI.Label(new Rect((float)(Screen.width / 2 - 110), (float)(Screen.height / 2 - 60), 400f, 70f), "Loading...", "mainMenuTitle");
		}
	}
	
	public virtual IEnumerator Getkeycheck()
	{
		if (Input.GetKeyDown(KeyCode.UpArrow))
		{
			this.CurrentSelectNum++;
		}
		if (Input.GetKeyDown(KeyCode.DownArrow))
		{
			this.CurrentSelectNum--;
		}
		// Wraps at both ends: Up at 5 gives 6, which becomes 0, and Down at 0 gives -1, which
		// becomes 5.
		if (this.CurrentSelectNum > 5)
		{
			this.CurrentSelectNum = 0;
		}
		else
		{
			if (this.CurrentSelectNum < 0)
			{
				this.CurrentSelectNum = 5;
			}
		}
		if (Input.GetKeyDown("z"))
		{
			if (SelectCaracter_mode.Num < 3)
			{
				if (this.selectFlag[CharSelectSmoothFollow.CurrentSelect + 1])
				{
					SelectCharacter.PlayerNumber[SelectCaracter_mode.Num] = CharSelectSmoothFollow.CurrentSelect + 1;
					Debug.Log("character2=" + CharSelectSmoothFollow.CurrentSelect);
					if (SelectCaracter_mode.Num == 0)
					{
						// Rect is a struct, so pixelInset is copied, edited and assigned back; the
						// three branches differ only in y (200, 100, 0) for slots 0, 1 and 2.
						Rect insetX = this.SelectTargetIcon[CharSelectSmoothFollow.CurrentSelect].pixelInset;
						insetX.x = -600F;
						this.SelectTargetIcon[CharSelectSmoothFollow.CurrentSelect].pixelInset = insetX;
						Rect insetY = this.SelectTargetIcon[CharSelectSmoothFollow.CurrentSelect].pixelInset;
						insetY.y = 200F;
						this.SelectTargetIcon[CharSelectSmoothFollow.CurrentSelect].pixelInset = insetY;
					}
					else
					{
						if (SelectCaracter_mode.Num == 1)
						{
							Rect insetX = this.SelectTargetIcon[CharSelectSmoothFollow.CurrentSelect].pixelInset;
							insetX.x = -600F;
							this.SelectTargetIcon[CharSelectSmoothFollow.CurrentSelect].pixelInset = insetX;
							Rect insetY = this.SelectTargetIcon[CharSelectSmoothFollow.CurrentSelect].pixelInset;
							insetY.y = 100F;
							this.SelectTargetIcon[CharSelectSmoothFollow.CurrentSelect].pixelInset = insetY;
						}
						else
						{
							if (SelectCaracter_mode.Num == 2)
							{
								Rect insetX = this.SelectTargetIcon[CharSelectSmoothFollow.CurrentSelect].pixelInset;
								insetX.x = -600F;
								this.SelectTargetIcon[CharSelectSmoothFollow.CurrentSelect].pixelInset = insetX;
								Rect insetY = this.SelectTargetIcon[CharSelectSmoothFollow.CurrentSelect].pixelInset;
								insetY.y = 0F;
								this.SelectTargetIcon[CharSelectSmoothFollow.CurrentSelect].pixelInset = insetY;
							}
						}
					}
					SelectCaracter_mode.Num++;
					this.selectFlag[CharSelectSmoothFollow.CurrentSelect + 1] = false;
				}
			}
			else
			{
				// Reached when "z" is pressed with Num at 3, after all three manual picks; the
				// slot count is passed on before this component is destroyed.
				this.RndCharSelect();
				this.isLoading = true;
				Application.LoadLevel("strike_w_STAGEADV01");
				SelectCharacter.PlayerNum = SelectCaracter_mode.selectNum;
				UnityEngine.Object.Destroy(this);
			}
		}
		else
		{
			if (Input.GetKeyDown("x"))
			{
				// At Num 0 the decrement is skipped, so slot 0's current entry is the one whose
				// icon is moved off-screen and whose flag is restored.
				if (SelectCaracter_mode.Num > 0)
				{
					Debug.Log("Num=" + SelectCaracter_mode.Num);
					SelectCaracter_mode.Num--;
				}
				Rect insetX = this.SelectTargetIcon[SelectCharacter.PlayerNumber[SelectCaracter_mode.Num] - 1].pixelInset;
				insetX.x = 3000F;
				this.SelectTargetIcon[SelectCharacter.PlayerNumber[SelectCaracter_mode.Num] - 1].pixelInset = insetX;
				Rect insetY = this.SelectTargetIcon[SelectCharacter.PlayerNumber[SelectCaracter_mode.Num] - 1].pixelInset;
				insetY.y = -300F;
				this.SelectTargetIcon[SelectCharacter.PlayerNumber[SelectCaracter_mode.Num] - 1].pixelInset = insetY;
				this.selectFlag[SelectCharacter.PlayerNumber[SelectCaracter_mode.Num]] = true;
			}
		}
		// The key handling has already run before this wait, which only delays the end of this
		// coroutine instance.
		yield return new WaitForSeconds(200F);
	}
	
	public virtual void RndCharSelect()
	{
		// Fills slots 3 to 10, eight in all; after three manual picks, ten of characters 1–13
		// remain free, so each draw loop ends.
		int slot = 3;
		for (; slot < 11; slot++)
		{
			int character;
			for (;;)
			{
				// The int overload excludes the upper bound, giving 1–13, so index 0 of selectFlag
				// is never drawn.
				character = UnityEngine.Random.Range(1, 14);
				if (this.selectFlag[character])
				{
					break;
				}
			}
			SelectCharacter.PlayerNumber[slot] = character;
			this.selectFlag[character] = false;
		}
	}
	
	public virtual void Main()
	{
	}
}
