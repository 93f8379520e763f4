using UnityEngine;
using Xunit;

public class BootTests
{
	[Fact]
	public void AnyKeyLoadsTitleSeedsRankingAndKeepsCopyValue()
	{
		Host host = Game.Start(0);
		host.Run(0.5f);
		Assert.True(Game.Drawn("Press Enter To Start Game"));
		Assert.Equal(60000, PlayerPrefs.GetInt("Score3"));
		Assert.Equal("GGG", PlayerPrefs.GetString("Name7"));
		host.Run(1, "key@0.2:return");
		Assert.Equal("strike_w_start", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("CopyValue"));
	}
}
