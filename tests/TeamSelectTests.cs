/*
 * Drives the team select scene, reached with Start(2), through timed key presses and checks its
 * static selection state. SelectCaracter_mode.Num counts picks, and SelectCharacter.PlayerNumber
 * holds the picked character numbers in order. selectPlayerNum holds the team size, which starts
 * at 3 and wraps within 3 to 11. Picked icons move to x = -600 and freed icons to 3000. Later
 * assertions in a test depend on earlier presses in the same test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Team select: browsing, team size, picks, undo, the random fill and the scene's animation.</summary>
public class TeamSelectTests
{
	/// <summary>
	/// Icons are stored zero-based, so character n's icon is at index n - 1.
	/// </summary>
	static GUITexture Icon(int number)
	{
		return Game.Get<SelectCaracter_mode>("GUI").SelectTargetIcon[number - 1];
	}

	[Fact]
	public void ThreePicksThenZFillsTheTeamAndLoadsStageOne()
	{
		Host host = Game.Start(2);
		// Right then z, three times, picks characters 2, 3 and 4, and the third icon lands at
		// (-600, 100).
		host.Run(4, "key@0.2:right", "key@0.5:z", "key@0.8:right", "key@1.1:z", "key@1.4:right", "key@1.7:z");
		Assert.Equal(3, SelectCaracter_mode.Num);
		Assert.Equal(-600f, Icon(3).pixelInset.x);
		Assert.Equal(100f, Icon(3).pixelInset.y);
		// One more z completes the three-member team and loads stage one, with the first pick,
		// character 2, under control.
		host.Run(0.5f, "key@0.2:z");
		Assert.Equal("strike_w_STAGEADV01", Application.loadedLevelName);
		Assert.Equal(new[] { 2, 3, 4 }, SelectCharacter.PlayerNumber.Take(3));
		Assert.Equal("player2(Clone)", Game.Player.name);
	}

	[Fact]
	public void UndoFreesTheLastPickWhateverTheCount()
	{
		Host host = Game.Start(2);
		// x undoes only the most recent pick: its icon returns to 3000 and the count drops, from 1
		// to 0 here and from 2 to 1 below.
		host.Run(1, "key@0.2:z", "key@0.5:x");
		Assert.Equal(0, SelectCaracter_mode.Num);
		Assert.Equal(3000f, Icon(1).pixelInset.x);
		host.Run(1, "key@0.2:z", "key@0.4:right", "key@0.6:z", "key@0.8:x");
		Assert.Equal(1, SelectCaracter_mode.Num);
		Assert.Equal(3000f, Icon(2).pixelInset.x);
		Assert.Equal(-600f, Icon(1).pixelInset.x);
		host.Run(0.5f, "key@0.2:z");
		Assert.Equal(2, SelectCaracter_mode.Num);
		Assert.Equal(2, SelectCharacter.PlayerNumber[1]);
		Assert.Equal(-600f, Icon(2).pixelInset.x);
	}

	[Fact]
	public void PickingATakenCharacterDoesNothing()
	{
		Host host = Game.Start(2);
		// A second z on the already-picked character is ignored, so the count stays 1 and slot 1
		// keeps 10.
		host.Run(1, "key@0.2:z", "key@0.5:z");
		Assert.Equal(1, SelectCaracter_mode.Num);
		Assert.Equal(1, SelectCharacter.PlayerNumber[0]);
		Assert.Equal(10, SelectCharacter.PlayerNumber[1]);
	}

	[Fact]
	public void ATeamOfElevenFillsEverySlotFromAllThirteenAndStarts()
	{
		Host host = Game.Start(2);
		// Down from 3 wraps the size to 11. After three picks, z fills the remaining eight slots
		// with distinct numbers from 1 to 13 and spawns all eleven members.
		host.Run(3, "key@0.2:down", "key@0.5:z", "key@0.8:right", "key@1.1:z", "key@1.4:right", "key@1.7:z", "key@2:z");
		int[] team = SelectCharacter.PlayerNumber.Take(11).ToArray();
		Assert.Equal(11, team.Distinct().Count());
		Assert.All(team, n => Assert.InRange(n, 1, 13));
		Assert.Equal(11, GameObject.FindGameObjectsWithTag("Player").Length);
		Assert.Equal("player1(Clone)", Game.Player.name);
		Assert.False(Game.Shown(host, "exception"));
	}

	[Fact]
	public void UpAndDownSetTheTeamSizeAndWrap()
	{
		Host host = Game.Start(2);
		// Up and down step the size by one and wrap, so 3 goes to 11 going down and 11 goes to 3
		// going up.
		host.Run(1, "key@0.2:up", "key@0.5:up");
		Assert.Equal(5, SelectCharacter.selectPlayerNum);
		host.Run(1, "key@0.2:down", "key@0.4:down", "key@0.6:down");
		Assert.Equal(11, SelectCharacter.selectPlayerNum);
		host.Run(0.5f, "key@0.2:up");
		Assert.Equal(3, SelectCharacter.selectPlayerNum);
	}

	[Fact]
	public void BrowsingWrapsAndTheCameraTurnsToTheHighlightedCharacter()
	{
		Host host = Game.Start(2);
		// Left from the first character wraps to index 12, which is character 13. The label is
		// drawn and the camera turns to within 1 degree of that character.
		host.Run(2, "key@0.2:left");
		Assert.Equal(12, CharSelectSmoothFollow.CurrentSelect);
		Assert.True(Game.Drawn(" 13 Pilot13"));
		Transform camera = GameObject.Find("SelectCamera").transform;
		Vector3 toTarget = (GameObject.Find("chara13").transform.position - camera.position).normalized;
		Assert.True(Vector3.Angle(camera.forward, toTarget) < 1f);
		host.Run(0.5f, "key@0.2:right");
		// CurrentSelect is zero-based while CurrentPlayer is one-based, so right from index 12
		// gives 0 and 1.
		Assert.Equal(0, CharSelectSmoothFollow.CurrentSelect);
		Assert.Equal(1, CharSelectSmoothFollow.CurrentPlayer);
	}

	[Fact]
	public void CharactersAnimateAndTheLoadingFramesCycle()
	{
		Host host = Game.Start(2);
		host.Run(0.5f);
		Assert.True(GameObject.Find("chara5").animation["wait"].enabled);
		Assert.True(GameObject.Find("face").animation["idle_Hi"].enabled);
		string frame = Game.Get<GUITexture>("Loading").texture.name;
		// Holding right plays the highlighted character's turn clip and advances the loading
		// texture to another frame.
		host.Run(0.5f, "hold@0-0.5:right");
		Assert.True(GameObject.Find("chara5").animation["tr_left"].enabled);
		Assert.NotEqual(frame, Game.Get<GUITexture>("Loading").texture.name);
	}
}
