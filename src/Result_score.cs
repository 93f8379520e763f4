/*
 * Draws the end-of-stage result panel, hidden while the static visible_flg is 0, which Start sets.
 * Once shown, it freezes the stage score on the first drawn frame, computes a clamped hit ratio,
 * picks a rank label and rank bonus from moveairplane.Total_Score, and adds a time bonus from
 * TimeLeft.bossTimer. The sum is recomputed into the static Total_Score every frame, but the total
 * label shows Total_ScoreTMP, captured once on that first visible frame.
 */
using System;
using UnityEngine;

[Serializable]
public class Result_score : MonoBehaviour
{
    public GUISkin mainskin;
    public Texture resultTex;
    public Color TextColor;
    public static int visible_flg;
    public static int Copytime;
    public static int Totalhits;
    /// <summary>
    /// Starts at a tiny non-zero value so the hit ratio division gives 0 rather than dividing by
    /// zero before any shot is counted.
    /// </summary>
    public static float TotalShotNum = 0.0001f;
    public static int Total_Score;
    public static object Total_ScoreTMP;
    public static object ScoreTMP;
    private object Rankscore;
    private int StageEnd;
    private int StageEndA;

    public Result_score()
    {
    }

    public virtual void Awake()
    {
        // Seeds the displayed total with whatever Total_Score holds when this object wakes.
        Total_ScoreTMP = Total_Score;
    }

    public virtual void Main()
    {
    }

    public virtual void OnGUI()
    {
        GUI.skin = this.mainskin;
        GUI.contentColor = this.TextColor;
        if (visible_flg == 0)
        {
            return;
        }
        GUI.DrawTexture(new Rect((float)((Screen.width / 2) - 160), 220f, 320f, 32f), this.resultTex);
        GUI.Label(new Rect((float)((Screen.width / 2) - 260), 300f, 128f, 32f), "SCORE");
        GUI.Label(new Rect((float)((Screen.width / 2) - 260), 360f, 128f, 32f), "HIT RATIO");
        GUI.Label(new Rect((float)((Screen.width / 2) - 260), 420f, 128f, 32f), "RANK");
        GUI.Label(new Rect((float)((Screen.width / 2) - 260), 480f, 128f, 32f), "TIME BONUS");
        GUI.Label(new Rect((float)((Screen.width / 2) - 262), 540f, 128f, 32f), "TOTAL SCORE");
        // StageEndA and StageEnd make the shown score and total snapshots from the first visible
        // frame; later changes to the totals do not alter the labels.
        if (this.StageEndA == 0)
        {
            ScoreTMP = moveairplane.Total_Score;
            this.StageEndA = 1;
        }
        GUI.Label(new Rect((float)((Screen.width / 2) + 96), 300f, 160f, 32f), "00" + ScoreTMP);
        // For example 30 hits over 40 shots gives 75; the clamp keeps the result in 0 to 100.
        int hitRatio = (int) Mathf.Clamp((float)((Totalhits / TotalShotNum) * 100f), 0f, 100f);
        GUI.Label(new Rect((float)((Screen.width / 2) + 112), 360f, 160f, 32f), "    " + hitRatio + "%");
        // These thresholds are a tenth of those in Ranking.ClassDataSet, so the rank shown here
        // can differ from the class stored in the table; the branches cover every value, so
        // Rankscore is always set before it is unboxed below.
        if (moveairplane.Total_Score > 20000)
        {
            GUI.Label(new Rect((float)((Screen.width / 2) + 32), 420f, 320f, 32f), "   General");
            this.Rankscore = 20000;
        }
        else if (moveairplane.Total_Score >= 8000)
        {
            GUI.Label(new Rect((float)((Screen.width / 2) + 32), 420f, 320f, 32f), "   Colonel");
            this.Rankscore = 10000;
        }
        else if (moveairplane.Total_Score >= 6000)
        {
            GUI.Label(new Rect((float)((Screen.width / 2) + 32), 420f, 320f, 32f), "     Major");
            this.Rankscore = 8000;
        }
        else if (moveairplane.Total_Score >= 4000)
        {
            GUI.Label(new Rect((float)((Screen.width / 2) + 32), 420f, 320f, 32f), "   Captain");
            this.Rankscore = 6000;
        }
        else if (moveairplane.Total_Score >= 2000)
        {
            GUI.Label(new Rect((float)((Screen.width / 2) + 32), 420f, 320f, 32f), " Lieutenant");
            this.Rankscore = 4000;
        }
        else if (moveairplane.Total_Score < 2000)
        {
            GUI.Label(new Rect((float)((Screen.width / 2) + 32), 420f, 320f, 32f), "  Sergeant");
            this.Rankscore = 2000;
        }
        Copytime = (int) TimeLeft.bossTimer;
        GUI.Label(new Rect((float)((Screen.width / 2) + 96), 480f, 160f, 32f), "00" + ((Copytime * 100)));
        // For example score 9000, ratio 75, Colonel bonus 10000 and 30 seconds left give 9000 +
        // 7500 + 10000 + 3000 = 29500.
        Total_Score = moveairplane.Total_Score + (hitRatio * 100) + (int)this.Rankscore + Copytime * 100;
        if (this.StageEnd == 0)
        {
            Total_ScoreTMP = Total_Score;
            this.StageEnd = 1;
        }
        GUI.Label(new Rect((float)((Screen.width / 2) + 96), 540f, 160f, 32f), "0" + Total_ScoreTMP);
    }

    public virtual void Start()
    {
        visible_flg = 0;
    }
}
