/*
 * Each test starts a screen scene by index through Game.Start, drives keys, typed text and clicks
 * through Host.Run, and checks the loaded scene name, PlayerPrefs and drawn text. Ranking tests
 * boot scene 0 first so the high-score table is seeded, then load the ranking scene directly.
 */
using UnityEngine;
using Xunit;

/// <summary>Boot, title, game-over, name-entry and ranking screens, and the help text.</summary>
public class ScreenTests
{
	[Fact]
	public void BootPromptsSeedsRankingAndAnyKeyLoadsTitle()
	{
		Host host = Game.Start(0);
		host.Run(0.5f);
		Assert.True(Game.Drawn("Press Enter To Start Game"));
		// Booting seeds the table; Score3 and Name7 sample it.
		Assert.Equal(60000, PlayerPrefs.GetInt("Score3"));
		Assert.Equal("GGG", PlayerPrefs.GetString("Name7"));
		host.Run(1, "key@0.2:return");
		Assert.Equal("strike_w_start", Application.loadedLevelName);
		// CopyValue is expected to outlive the scene change.
		Assert.NotNull(GameObject.Find("CopyValue"));
	}

	[Fact]
	public void TitleShowsLoadingAndLoadsTeamSelectOnAnyKey()
	{
		Host host = Game.Start(1);
		host.Run(0.5f);
		Assert.Equal("strike_w_start", Application.loadedLevelName);
		host.Run(0.5f, "key@0.2:a");
		Assert.True(Game.Shown(host, "gui label Loading..."));
		Assert.Equal("strike_w_Map", Application.loadedLevelName);
	}

	[Fact]
	public void GameOverGoesToNameEntryAfterFifteenSecondsForARankingScore()
	{
		Host host = Game.Start(6, () => moveairplane.Total_Score = 30000);
		PlayerPrefs.SetInt("Score7", 20000);
		// At 14.9 s the game over is still up and by 15.1 s name entry has loaded, pinning the
		// switch near 15 s; 30000 beats the seventh score of 20000.
		host.Run(14.9f);
		Assert.Equal("strike_w_gameover", Application.loadedLevelName);
		host.Run(0.2f);
		Assert.Equal("strike_w_NameEntry", Application.loadedLevelName);
	}

	[Fact]
	public void GameOverGoesToRankingForAScoreBelowTheSeventh()
	{
		Host host = Game.Start(6, () => moveairplane.Total_Score = 5000);
		PlayerPrefs.SetInt("Score7", 20000);
		host.Run(15.2f);
		Assert.Equal("strike_w_Ranking", Application.loadedLevelName);
	}

	[Fact]
	public void NameEntryNeedsANameThenSavesItAndLoadsRanking()
	{
		Host host = Game.Start(7, () => moveairplane.Total_Score = 1);
		// Three backspaces empty the name, so the prompt is drawn and no entry button; typing Ann
		// and then clicking entry saves it.
		host.Run(0.5f, @"type@0.2:\b\b\b");
		Assert.True(Game.Drawn("Enter a name to continue..."));
		Assert.False(Game.Drawn("entry"));
		host.Run(0.5f, "type@0.1:Ann", "click@0.3:entry");
		Assert.Equal("Ann", PlayerPrefs.GetString("playerName"));
		Assert.Equal("strike_w_Ranking", Application.loadedLevelName);
	}

	[Fact]
	public void NameEntrySkipsToRankingForAScoreBelowTheSeventh()
	{
		Host host = Game.Start(0);
		// The score is set after Start so it still holds when scene 7 loads directly.
		moveairplane.Total_Score = 5000;
		EngineHost.LoadLevel(7);
		host.Run(0.1f);
		Assert.Equal("strike_w_Ranking", Application.loadedLevelName);
	}

	/// <summary>Boots to seed the table, then opens the ranking with the given score and name.</summary>
	static Host Ranking(int score)
	{
		Host host = Game.Start(0);
		PlayerPrefs.SetString("playerName", "Ann");
		moveairplane.Total_Score = score;
		EngineHost.LoadLevel(8);
		host.Run(0.1f);
		return host;
	}

	[Fact]
	public void RankingInsertsTheScoreSavesAndShowsItAndAKeyReturnsToTitle()
	{
		Host host = Ranking(55000);
		// 55000 goes in fourth, the rows below move down a place (DDD now fifth), the old seventh
		// score of 20000 drops off, and Total_Score is reset to 0.
		Assert.Equal(new[] { 100000, 80000, 60000, 55000, 50000, 40000, 30000 }, new[] {
			PlayerPrefs.GetInt("Score1"), PlayerPrefs.GetInt("Score2"), PlayerPrefs.GetInt("Score3"), PlayerPrefs.GetInt("Score4"),
			PlayerPrefs.GetInt("Score5"), PlayerPrefs.GetInt("Score6"), PlayerPrefs.GetInt("Score7") });
		Assert.Equal("Ann", PlayerPrefs.GetString("Name4"));
		Assert.Equal("Captain", PlayerPrefs.GetString("Class4"));
		Assert.Equal("DDD", PlayerPrefs.GetString("Name5"));
		Assert.True(Game.Drawn("55000"));
		Assert.Equal("4TH  55000 Ann ", Game.Get<TextMesh>("RankLine4").text);
		Assert.Equal(0, moveairplane.Total_Score);
		host.Run(0.5f, "key@0.2:space");
		Assert.Equal("strike_w_start", Application.loadedLevelName);
	}

	[Fact]
	public void RankingPlacesATopScoreFirstWithItsClass()
	{
		Ranking(250000);
		Assert.Equal(250000, PlayerPrefs.GetInt("Score1"));
		Assert.Equal("General", PlayerPrefs.GetString("Class1"));
		Assert.Equal(100000, PlayerPrefs.GetInt("Score2"));
		Assert.Equal(30000, PlayerPrefs.GetInt("Score7"));
		Assert.Equal("1ST  250000 Ann ", Game.Get<TextMesh>("RankLine1").text);
	}

	[Fact]
	public void RankingLeavesTheTableAsItIsForAScorePastSeventh()
	{
		// 15000 is below the seventh score of 20000, so no row moves.
		Ranking(15000);
		Assert.Equal(20000, PlayerPrefs.GetInt("Score7"));
		Assert.Equal("GGG", PlayerPrefs.GetString("Name7"));
	}

	[Fact]
	public void RankingReturnsToTitleAfterItsTimeout()
	{
		Host host = Ranking(0);
		// The ranking is still up at 32.6 s and back at the title by 33.6 s.
		host.Run(32.5f);
		Assert.Equal("strike_w_Ranking", Application.loadedLevelName);
		host.Run(1);
		Assert.Equal("strike_w_start", Application.loadedLevelName);
	}

	[Fact]
	public void StageShowsTheKeyHelp()
	{
		Host host = Game.Start(3);
		host.Run(0.1f);
		Assert.Contains(GUI.Drawn, i => i.text.StartsWith("ctrl to accellerate, shift to deccellerate"));
	}
}
