/// <summary>
/// Shows a continue prompt while the static ContinueFlg is true. On Y or N it restores game speed,
/// loads a scene and clears the game-state flags.
/// </summary>
[System.Serializable]
public class Continue : UnityEngine.MonoBehaviour
{
	
	public UnityEngine.GUISkin mainskin;
	public UnityEngine.GUIStyle gameOverText;
	public static bool ContinueFlg;
	
	
	public virtual  void  OnGUI (){
		UnityEngine.GUI.skin = this.mainskin;
		UnityEngine.GUI.contentColor = UnityEngine.Color.white;
		if(Continue.ContinueFlg)
		{
			// Centred horizontally: a 320-wide label at width/2 - 160, e.g. x = 480 on a 1280-wide
			// screen, placed 60 above the vertical middle.
			UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 160, UnityEngine.Screen.height / 2 - 60, 320f, 32f), "Continue Y or N");
			// OnGUI can run several times per frame while GetKeyDown stays true for that whole
			// frame, so clearing ContinueFlg stops the answer from being handled twice.
			if((UnityEngine.Input.GetKeyDown("y")))
			{
				UnityEngine.Time.timeScale = 1f;
				Continue.ContinueFlg = false;
				UnityEngine.Application.LoadLevel(GameFlowController.CurrentStageName);
				moveairplane.stageclear = 0;
				moveairplane.gameover = 0;
				// Scores are restored from their TMP copies, so the retried stage starts from the
				// saved totals.
				Result_score.Total_Score = (int)Result_score.Total_ScoreTMP;
				moveairplane.Total_Score = (int)moveairplane.Total_ScoreTMP;
				UnityEngine.Object.Destroy(this);
			}
			else
			{
				if((UnityEngine.Input.GetKeyDown("n")))
				{
					UnityEngine.Time.timeScale = 1f;
					Continue.ContinueFlg = false;
					UnityEngine.Application.LoadLevel("strike_w_gameover");
					moveairplane.stageclear = 0;
					moveairplane.gameover = 0;
					UnityEngine.Object.Destroy(this);
				}
			}
		}
		else
		{
			UnityEngine.GUI.enabled = false;
		}
	}
	
	public virtual void Main (){
	}
}
