/*
 * Seeds the local high-score table in PlayerPrefs: Awake calls SetDataSet, which fills three
 * parallel arrays with default scores, initials and ship classes and writes ranks one to seven
 * under numbered keys, replacing any stored values.
 */
using UnityEngine;

[System.Serializable]
public class startRankingSetup : MonoBehaviour
{

	/// <summary>
	/// Index i of Score, Name and Class together forms one row, so the three arrays must stay
	/// aligned.
	/// </summary>
	private int[] Score;
	private string[] Name;
	private string[] Class;
	
	void Awake ()
	{
		SetDataSet ();
	}
	
	void SetDataSet ()
	{
		Score = new int[] {
			100000,
			80000,
			60000,
			50000,
			40000,
			30000,
			20000,
			10000
		};
		
		Name = new string[] {
			"AAA",
			"BBB",
			"CCC",
			"DDD",
			"EEE",
			"FFF",
			"GGG",
			"HHH"
		};
		
		Class = new string[] {
			"FIGHTER",
			"FIGHTER",
			"FIGHTER",
			"FIGHTER",
			"FIGHTER",
			"FIGHTER",
			"FIGHTER",
			"FIGHTER"
		};
		
		
		// Rank n reads index n-1, so rank 3 stores Score3 = 60000, Name3 = CCC and Class3 =
		// FIGHTER.
		PlayerPrefs.SetInt ("Score1", Score [0]);
		PlayerPrefs.SetString ("Name1", Name [0]);
		PlayerPrefs.SetString ("Class1", Class [0]);
		
		PlayerPrefs.SetInt ("Score2", Score [1]);
		PlayerPrefs.SetString ("Name2", Name [1]);
		PlayerPrefs.SetString ("Class2", Class [1]);
		
		PlayerPrefs.SetInt ("Score3", Score [2]);
		PlayerPrefs.SetString ("Name3", Name [2]);
		PlayerPrefs.SetString ("Class3", Class [2]);
		
		PlayerPrefs.SetInt ("Score4", Score [3]);
		PlayerPrefs.SetString ("Name4", Name [3]);
		PlayerPrefs.SetString ("Class4", Class [3]);
		
		PlayerPrefs.SetInt ("Score5", Score [4]);
		PlayerPrefs.SetString ("Name5", Name [4]);
		PlayerPrefs.SetString ("Class5", Class [4]);
		
		PlayerPrefs.SetInt ("Score6", Score [5]);
		PlayerPrefs.SetString ("Name6", Name [5]);
		PlayerPrefs.SetString ("Class6", Class [5]);
		
		PlayerPrefs.SetInt ("Score7", Score [6]);
		PlayerPrefs.SetString ("Name7", Name [6]);
		PlayerPrefs.SetString ("Class7", Class [6]);

	}
}
