/*
 * Keeps a seven-place high-score table of score, name and class in static parallel arrays, stored
 * in PlayerPrefs under keys Score1–Score7, Name1–Name7 and Class1–Class7. On Awake, RankDataSet
 * loads the stored table, slots the finished run's score from moveairplane.Total_Score into it
 * with a class from ClassDataSet, and saves it back; both score totals are then cleared. Start
 * writes the rows into the TextMesh objects, and OnGUI redraws the table every frame and loads the
 * Strike_w_start scene on any key. Update keeps starting WaitLoading, which after 25 seconds fades
 * in a white overlay and 8 seconds later loads that same scene.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Ranking : MonoBehaviour
{
    public GUISkin gSkin;
    public Texture2D backdrop;
    public Texture2D backdrop2;
    public Texture2D backdrop_LOAD;
    public Texture rankingTex;
    public Color TextColor;
    public Color TextColor2;
    public string stringToEdit;
    public GUITexture whiteTexture;
    public static int selectNum;
    private bool isLoading;
    public GameObject[] TextMeshs;
    /// <summary>
    /// Defaults for the table, highest first, used whenever a PlayerPrefs key is absent;
    /// RankDataSet and OnGUI touch only indices 0 to 6, so the eighth entry is never stored or
    /// drawn.
    /// </summary>
    public static int[] Score = new int[] { 100000, 80000, 60000, 50000, 40000, 30000, 20000, 10000 };
    public static string[] Name = new string[] { "AAA", "BBB", "CCC", "DDD", "EEE", "FFF", "GGG", "HHH" };
    public static string[] Class = new string[] { "FIGHTER", "FIGHTER", "FIGHTER", "FIGHTER", "FIGHTER", "FIGHTER", "FIGHTER", "FIGHTER" };
    /// <summary>
    /// Holds a boxed int: 1 after Start, set to 0 by the first WaitLoading that starts the fade, so
    /// the fade is started only once.
    /// </summary>
    private object fadeStart;
    private string Class_var;
    private bool enterName_Flg;

    public Ranking()
    {
        this.TextColor = new Color(0.2f, 0.3f, 0.4f);
        this.TextColor2 = new Color(0.2f, 0.3f, 0.4f);
        this.stringToEdit = string.Empty;
    }

    public virtual void Awake()
    {
        // The run's score is inserted and saved before the totals are zeroed below, so the same
        // run is not ranked again on a later load of this scene.
        this.RankDataSet();
        moveairplane.Total_Score = 0;
        Result_score.Total_Score = 0;
    }

    public virtual void Start()
    {
        this.fadeStart = 1;
        this.textMeshDisp();
    }

    public virtual void Main()
    {
    }

    /// <summary>
    /// Maps moveairplane.Total_Score to a class name by descending thresholds; for example 65000
    /// fails the 200000 and 80000 tests and yields " Major" with its leading space, and exactly
    /// 200000 yields "Colonel" because the first test is strict.
    /// </summary>
    public virtual string ClassDataSet()
    {
        if (moveairplane.Total_Score > 200000)
        {
            this.Class_var = "General";
        }
        else if (moveairplane.Total_Score >= 80000)
        {
            this.Class_var = "Colonel";
        }
        else if (moveairplane.Total_Score >= 60000)
        {
            this.Class_var = " Major";
        }
        else if (moveairplane.Total_Score >= 40000)
        {
            this.Class_var = "Captain";
        }
        else if (moveairplane.Total_Score >= 20000)
        {
            this.Class_var = "Lieutenant";
        }
        else if (moveairplane.Total_Score < 20000)
        {
            this.Class_var = "Sergeant";
        }
        return this.Class_var;
    }

    /// <summary>
    /// Inserts iInsertData into the sorted first iSize entries of aiData by binary search, shifting
    /// lower entries down one slot and dropping the last; Name and Class are shifted in step and
    /// take the stored player name and current class, so aiData is expected to be Score.
    /// </summary>
    public virtual void InsertData(int[] aiData, int iSize, int iInsertData, bool down)
    {
        int mid = 0;
        int high = iSize - 1;
        int low = 0;
        while (low <= high)
        {
            // With down true the order is descending: on {100, 80, 60} inserting 70 moves low past
            // 80 to index 2, so 70 lands before 60 and 60 moves to index 2's successor.
            mid = (high + low) / 2;
            if (iInsertData == aiData[mid])
            {
                // An equal score stops the search and the new entry goes at that matching
                // position, ahead of the existing equal one.
                low = mid;
                break;
            }
            if ((down && iInsertData < aiData[mid]) || (!down && iInsertData > aiData[mid]))
            {
                low = mid + 1;
            }
            else
            {
                high = mid - 1;
            }
        }
        mid = low;
        int i = iSize - 1;
        while (i > mid)
        {
            aiData[i] = aiData[i - 1];
            i--;
        }
        // Shifting runs from the end toward mid so each entry is copied before it is overwritten.
        Debug.Log(iInsertData);
        aiData[mid] = iInsertData;
        i = iSize - 1;
        while (i > mid)
        {
            Name[i] = Name[i - 1];
            i--;
        }
        Name[mid] = PlayerPrefs.GetString("playerName");
        i = iSize - 1;
        while (i > mid)
        {
            Class[i] = Class[i - 1];
            i--;
        }
        Class[mid] = this.ClassDataSet();
    }

    /// <summary>
    /// Stretches the white overlay by moving its inset origin, then raises alpha by 0.01 every 0.1
    /// seconds, about 100 steps or 10 seconds from transparent to opaque.
    /// </summary>
    public virtual IEnumerator fadeWhite()
    {
        Rect inset = this.whiteTexture.pixelInset;
        inset.x = -800;
        this.whiteTexture.pixelInset = inset;
        inset = this.whiteTexture.pixelInset;
        inset.y = -400;
        this.whiteTexture.pixelInset = inset;
        float alphaFadeValue = 0f;
        this.whiteTexture.color = new Color(1f, 1f, 1f, alphaFadeValue);
        while (alphaFadeValue < 1f)
        {
            alphaFadeValue += 0.01f;
            this.whiteTexture.color = new Color(1f, 1f, 1f, alphaFadeValue);
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Runs every GUI event, so the any-key check and the full table redraw repeat each frame.
    /// </summary>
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
        // Red is applied to the prompt label only; the headers below switch to TextColor2.
        GUI.contentColor = new Color(0.75f, 0f, 0f);
        GUIStyle style = new GUIStyle();
        style.normal.background = this.backdrop;
        GUILayout.Label("Press Anykey to Gamestart", new GUILayoutOption[0]);
        this.isLoading = true;
        if (Input.anyKeyDown)
        {
            Application.LoadLevel("Strike_w_start");
        }
        GUI.contentColor = this.TextColor2;
        GUI.Label(new Rect((float)((Screen.width / 2) - 340), 240f, 128f, 32f), "RANK");
        GUI.Label(new Rect((float)((Screen.width / 2) - 164), 240f, 164f, 32f), "SCORE");
        GUI.Label(new Rect((float)((Screen.width / 2) + 60), 240f, 164f, 32f), "NAME");
        GUI.Label(new Rect((float)((Screen.width / 2) + 240), 240f, 164f, 32f), "CLASS");
        GUI.DrawTexture(new Rect((float)((Screen.width / 2) - 160), 160f, 370f, 48f), this.rankingTex);
        // Rows alternate white and a pale blue, with the same colour sequence repeated for the
        // rank, score, name and class columns at y = 300 to 660 in 60-pixel steps.
        GUI.contentColor = Color.white;
        GUI.Label(new Rect((float)((Screen.width / 2) - 340), 300f, 128f, 32f), "1ST");
        GUI.contentColor = new Color(0.8f, 0.9f, 1f);
        GUI.Label(new Rect((float)((Screen.width / 2) - 340), 360f, 128f, 32f), "2ND");
        GUI.contentColor = Color.white;
        GUI.Label(new Rect((float)((Screen.width / 2) - 340), 420f, 128f, 32f), "3RD");
        GUI.contentColor = new Color(0.8f, 0.9f, 1f);
        GUI.Label(new Rect((float)((Screen.width / 2) - 340), 480f, 128f, 32f), "4TH");
        GUI.contentColor = Color.white;
        GUI.Label(new Rect((float)((Screen.width / 2) - 340), 540f, 128f, 32f), "5TH");
        GUI.contentColor = new Color(0.8f, 0.9f, 1f);
        GUI.Label(new Rect((float)((Screen.width / 2) - 340), 600f, 128f, 32f), "6TH");
        GUI.contentColor = Color.white;
        GUI.Label(new Rect((float)((Screen.width / 2) - 340), 660f, 128f, 32f), "7TH");
        GUI.contentColor = Color.white;
        GUI.Label(new Rect((float)((Screen.width / 2) - 164), 300f, 164f, 32f), "" + Score[0]);
        GUI.contentColor = new Color(0.8f, 0.9f, 1f);
        GUI.Label(new Rect((float)((Screen.width / 2) - 164), 360f, 164f, 32f), "" + Score[1]);
        GUI.contentColor = Color.white;
        GUI.Label(new Rect((float)((Screen.width / 2) - 164), 420f, 164f, 32f), "" + Score[2]);
        GUI.contentColor = new Color(0.8f, 0.9f, 1f);
        GUI.Label(new Rect((float)((Screen.width / 2) - 164), 480f, 164f, 32f), "" + Score[3]);
        GUI.contentColor = Color.white;
        GUI.Label(new Rect((float)((Screen.width / 2) - 164), 540f, 164f, 32f), "" + Score[4]);
        GUI.contentColor = new Color(0.8f, 0.9f, 1f);
        GUI.Label(new Rect((float)((Screen.width / 2) - 164), 600f, 164f, 32f), "" + Score[5]);
        GUI.contentColor = Color.white;
        GUI.Label(new Rect((float)((Screen.width / 2) - 164), 660f, 164f, 32f), "" + Score[6]);
        GUI.contentColor = Color.white;
        GUI.Label(new Rect((float)((Screen.width / 2) + 60), 300f, 164f, 32f), Name[0]);
        GUI.contentColor = new Color(0.8f, 0.9f, 1f);
        GUI.Label(new Rect((float)((Screen.width / 2) + 60), 360f, 164f, 32f), Name[1]);
        GUI.contentColor = Color.white;
        GUI.Label(new Rect((float)((Screen.width / 2) + 60), 420f, 164f, 32f), Name[2]);
        GUI.contentColor = new Color(0.8f, 0.9f, 1f);
        GUI.Label(new Rect((float)((Screen.width / 2) + 60), 480f, 164f, 32f), Name[3]);
        GUI.contentColor = Color.white;
        GUI.Label(new Rect((float)((Screen.width / 2) + 60), 540f, 164f, 32f), Name[4]);
        GUI.contentColor = new Color(0.8f, 0.9f, 1f);
        GUI.Label(new Rect((float)((Screen.width / 2) + 60), 600f, 164f, 32f), Name[5]);
        GUI.contentColor = Color.white;
        GUI.Label(new Rect((float)((Screen.width / 2) + 60), 660f, 164f, 32f), Name[6]);
        GUI.contentColor = Color.white;
        GUI.Label(new Rect((float)((Screen.width / 2) + 240), 300f, 196f, 32f), Class[0]);
        GUI.contentColor = new Color(0.8f, 0.9f, 1f);
        GUI.Label(new Rect((float)((Screen.width / 2) + 240), 360f, 196f, 32f), Class[1]);
        GUI.contentColor = Color.white;
        GUI.Label(new Rect((float)((Screen.width / 2) + 240), 420f, 196f, 32f), Class[2]);
        GUI.contentColor = new Color(0.8f, 0.9f, 1f);
        GUI.Label(new Rect((float)((Screen.width / 2) + 240), 480f, 196f, 32f), Class[3]);
        GUI.contentColor = Color.white;
        GUI.Label(new Rect((float)((Screen.width / 2) + 240), 540f, 196f, 32f), Class[4]);
        GUI.contentColor = new Color(0.8f, 0.9f, 1f);
        GUI.Label(new Rect((float)((Screen.width / 2) + 240), 600f, 196f, 32f), Class[5]);
        GUI.contentColor = Color.white;
        GUI.Label(new Rect((float)((Screen.width / 2) + 240), 660f, 196f, 32f), Class[6]);
    }

    /// <summary>
    /// Reads the seven stored rows, using the current array contents as defaults, so on first run
    /// the built-in AAA–GGG table is used and then saved.
    /// </summary>
    public virtual int RankDataSet()
    {
        Score[0] = PlayerPrefs.GetInt("Score1", Score[0]);
        Name[0] = PlayerPrefs.GetString("Name1", Name[0]);
        Class[0] = PlayerPrefs.GetString("Class1", Class[0]);
        Score[1] = PlayerPrefs.GetInt("Score2", Score[1]);
        Name[1] = PlayerPrefs.GetString("Name2", Name[1]);
        Class[1] = PlayerPrefs.GetString("Class2", Class[1]);
        Score[2] = PlayerPrefs.GetInt("Score3", Score[2]);
        Name[2] = PlayerPrefs.GetString("Name3", Name[2]);
        Class[2] = PlayerPrefs.GetString("Class3", Class[2]);
        Score[3] = PlayerPrefs.GetInt("Score4", Score[3]);
        Name[3] = PlayerPrefs.GetString("Name4", Name[3]);
        Class[3] = PlayerPrefs.GetString("Class4", Class[3]);
        Score[4] = PlayerPrefs.GetInt("Score5", Score[4]);
        Name[4] = PlayerPrefs.GetString("Name5", Name[4]);
        Class[4] = PlayerPrefs.GetString("Class5", Class[4]);
        Score[5] = PlayerPrefs.GetInt("Score6", Score[5]);
        Name[5] = PlayerPrefs.GetString("Name6", Name[5]);
        Class[5] = PlayerPrefs.GetString("Class6", Class[5]);
        Score[6] = PlayerPrefs.GetInt("Score7", Score[6]);
        Name[6] = PlayerPrefs.GetString("Name7", Name[6]);
        Class[6] = PlayerPrefs.GetString("Class7", Class[6]);
        // The loop goes from 6 down to 0 and keeps overwriting insertPos, so it ends on the
        // smallest index whose score is below the run's score; with the default table and 65000,
        // indices 6 to 2 all qualify and insertPos ends at 2.
        int data = moveairplane.Total_Score;
        // 7 means no stored score is lower; the shift loop below then does nothing and the table
        // is left unchanged.
        int insertPos = 7;
        for (int i = 6; i >= 0; i--)
        {
            // A strictly lower test means a tie does not displace an existing entry; the new score
            // goes below it.
            if (Score[i] < data)
            {
                insertPos = i;
            }
        }
        // Copies run bottom-up so the old 7th row is dropped and each row is moved before being
        // overwritten.
        for (int j = 6; j > insertPos; j--)
        {
            Score[j] = Score[j - 1];
            Name[j] = Name[j - 1];
            Class[j] = Class[j - 1];
        }
        if (insertPos < 7)
        {
            Score[insertPos] = data;
            Name[insertPos] = PlayerPrefs.GetString("playerName");
            Class[insertPos] = this.ClassDataSet();
        }
        // The whole table is written back every time, including when nothing was inserted.
        PlayerPrefs.SetInt("Score1", Score[0]);
        PlayerPrefs.SetString("Name1", Name[0]);
        PlayerPrefs.SetString("Class1", Class[0]);
        PlayerPrefs.SetInt("Score2", Score[1]);
        PlayerPrefs.SetString("Name2", Name[1]);
        PlayerPrefs.SetString("Class2", Class[1]);
        PlayerPrefs.SetInt("Score3", Score[2]);
        PlayerPrefs.SetString("Name3", Name[2]);
        PlayerPrefs.SetString("Class3", Class[2]);
        PlayerPrefs.SetInt("Score4", Score[3]);
        PlayerPrefs.SetString("Name4", Name[3]);
        PlayerPrefs.SetString("Class4", Class[3]);
        PlayerPrefs.SetInt("Score5", Score[4]);
        PlayerPrefs.SetString("Name5", Name[4]);
        PlayerPrefs.SetString("Class5", Class[4]);
        PlayerPrefs.SetInt("Score6", Score[5]);
        PlayerPrefs.SetString("Name6", Name[5]);
        PlayerPrefs.SetString("Class6", Class[5]);
        PlayerPrefs.SetInt("Score7", Score[6]);
        PlayerPrefs.SetString("Name7", Name[6]);
        PlayerPrefs.SetString("Class7", Class[6]);
        return 0;
    }

    /// <summary>
    /// Writes each TextMesh row as rank, ordinal suffix, score and name, for example "1ST  100000
    /// AAA "; objects past the seventh get no text.
    /// </summary>
    public virtual void textMeshDisp()
    {
        int length = this.TextMeshs.Length;
        for (int index = 0; index < length; index++)
        {
            int rank = index + 1;
            if (rank == 1)
            {
                ((TextMesh) this.TextMeshs[index].GetComponent(typeof(TextMesh))).text = rank + "ST" + "  " + Score[index] + " " + Name[index] + " ";
            }
            if (rank == 2)
            {
                ((TextMesh) this.TextMeshs[index].GetComponent(typeof(TextMesh))).text = rank + "ND" + "  " + Score[index] + " " + Name[index] + " ";
            }
            if (rank == 3)
            {
                ((TextMesh) this.TextMeshs[index].GetComponent(typeof(TextMesh))).text = rank + "RD" + "  " + Score[index] + " " + Name[index] + " ";
            }
            if (rank == 4)
            {
                ((TextMesh) this.TextMeshs[index].GetComponent(typeof(TextMesh))).text = rank + "TH" + "  " + Score[index] + " " + Name[index] + " ";
            }
            if (rank == 5)
            {
                ((TextMesh) this.TextMeshs[index].GetComponent(typeof(TextMesh))).text = rank + "TH" + "  " + Score[index] + " " + Name[index] + " ";
            }
            if (rank == 6)
            {
                ((TextMesh) this.TextMeshs[index].GetComponent(typeof(TextMesh))).text = rank + "TH" + "  " + Score[index] + " " + Name[index] + " ";
            }
            if (rank == 7)
            {
                ((TextMesh) this.TextMeshs[index].GetComponent(typeof(TextMesh))).text = rank + "TH" + "  " + Score[index] + " " + Name[index] + " ";
            }
        }
    }

    public virtual IEnumerator WaitLoading()
    {
        yield return new WaitForSeconds(25f);
        // Update starts a new WaitLoading every frame, so many of these resume in turn; the
        // fadeStart check lets only the first one start fadeWhite.
        if (!RuntimeServices.EqualityOperator(this.fadeStart, 0))
        {
            base.StartCoroutine_Auto(this.fadeWhite());
            this.fadeStart = 0;
        }
        // Each coroutine loads the scene 8 seconds after its own 25-second wait, so the first one
        // to arrive triggers the load.
        yield return new WaitForSeconds(8f);
        Application.LoadLevel("Strike_w_start");
    }

    public virtual void Update()
    {
        base.StartCoroutine_Auto(this.WaitLoading());
    }
}
