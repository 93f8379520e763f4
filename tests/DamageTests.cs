/*
 * Each test starts stage scene 3 through Game.Start and runs it 0.1 s so the player's
 * CharacterDamage exists. It then feeds hit events to Host.Run and checks hit points, effects and
 * the meter. Damage looks the component up again on every use, so it reads the player of the scene
 * the current test started.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Collision damage on the controlled character and the hit-point read-out.</summary>
public class DamageTests
{
	static CharacterDamage Damage
	{
		get { return (CharacterDamage)Game.Player.GetComponent(typeof(CharacterDamage)); }
	}

	static Host Stage()
	{
		Host host = Game.Start(3);
		host.Run(0.1f);
		return host;
	}

	[Fact]
	public void BulletHitCostsHitPointsFlashesAndShowsOnTheMeter()
	{
		Host host = Stage();
		Assert.False(Damage.mahoulight.enabled);
		// One EnemyBullet hit from the left is expected to take 10 points in the same 0.1 s run,
		// log the side, count in MixingCrossfade.hitL and draw the meter as 0490.
		host.Run(0.1f, "hit@0:EnemyBullet:left");
		Assert.Equal(490, Damage.hitPoints);
		Assert.True(Game.Shown(host, "log Hit from Left"));
		Assert.Equal(1, MixingCrossfade.hitL);
		Assert.True(GameObject.Find("effectCube_ripple").renderer.enabled);
		Assert.True(Game.Drawn("0490"));
		host.Run(0.2f);
		Assert.False(GameObject.Find("effectCube_ripple").renderer.enabled);
		Assert.True(Damage.mahoulight.enabled);
		Assert.True(Damage.shield.active);
		Assert.True(Game.Shown(host, "sound explosion"));
	}

	[Fact]
	public void DamageDependsOnTheTagAndSide()
	{
		Host host = Stage();
		host.Run(0.1f, "hit@0:EnemyBulletL:right");
		// EnemyBulletL from the right costs 30 (470), against 10 for a plain EnemyBullet in the
		// test above.
		Assert.Equal(470, Damage.hitPoints);
		Assert.True(Game.Shown(host, "log Hit from right"));
		Assert.Equal(1, MixingCrossfade.hitR);
		// The 1.4 s pause lets the earlier hit lapse; Rock, Enemy and PlayerWeapon then leave the
		// points at 470 and log nothing, which the count of two log lines checks.
		host.Run(1.4f);
		host.Run(1.5f, "hit@0:Rock:left");
		Assert.Equal(470, Damage.hitPoints);
		host.Run(1.5f, "hit@0:Enemy:left", "hit@0.5:PlayerWeapon:left");
		Assert.Equal(470, Damage.hitPoints);
		Assert.Equal(2, host.Lines.Count(l => l.Contains("log Hit from")));
	}

	[Fact]
	public void AHitIsLatchedForOverASecond()
	{
		Host host = Stage();
		host.Run(1.3f, "hit@0:EnemyBullet:left", "hit@0.6:EnemyBullet:left");
		// Both hits fall inside one 1.3 s run yet only 10 points go, so the hit at 0.6 is ignored;
		// a hit 1.3 s after the first counts again.
		Assert.Equal(490, Damage.hitPoints);
		host.Run(0.2f, "hit@0:EnemyBullet:left");
		Assert.Equal(480, Damage.hitPoints);
	}

	[Fact]
	public void TheShieldBurstIsASpawnedCopyAndAMissingBurstLocksNoHit()
	{
		Host host = Stage();
		var burst = new GameObject("burst");
		EngineHost.MakePrefab(burst);
		Damage.deademit2 = burst;
		host.Run(0.4f, "hit@0:EnemyBullet:left");
		Assert.True(GameObject.Find("burst(Clone)"));
		host.Run(0.5f);
		Assert.False(GameObject.Find("burst(Clone)"));
		Assert.True(Damage.deademit2);
		host.Run(2);
		Damage.deademit2 = null;
		Damage.explosionemit = burst;
		// With deademit2 null, two hits 3 s apart still cost 10 each (490 to 470), so a missing
		// burst must not leave the hit locked.
		host.Run(3, "hit@0:EnemyBullet:left");
		host.Run(0.5f, "hit@0:EnemyBullet:left");
		Assert.Equal(470, Damage.hitPoints);
	}

	[Fact]
	public void LowHitPointsStartSmokeThenBloodThenDetonateAndGameOver()
	{
		Host host = Stage();
		// Points are set just above each stage: 310 to 300 gives no smoke, 160 to 150 starts
		// smoke, 110 to 100 turns on the blood filter, and 10 to 0 sets DamageFull.
		Damage.hitPoints = 310;
		host.Run(0.5f, "hit@0:EnemyBullet:left");
		Assert.False(Damage.mahoulight.enabled);
		Assert.False(Damage.SmokeEmit.enabled);
		host.Run(2);
		Damage.hitPoints = 160;
		host.Run(1.5f, "hit@0:EnemyBullet:left");
		Assert.True(Damage.SmokeEmit.enabled);
		Assert.False(Damage.hitFilter_A.renderer.enabled);
		Damage.hitPoints = 110;
		host.Run(1.5f, "hit@0:EnemyBullet:left");
		Assert.True(Damage.hitFilter_A.renderer.enabled);
		Assert.True(Damage.hitFilter_A.animation["Camblood Animation"].enabled);
		Assert.Equal(0, moveairplane.DamageFull);
		Damage.hitPoints = 10;
		host.Run(1.5f, "hit@0:EnemyBullet:left");
		Assert.Equal(1, moveairplane.DamageFull);
		Assert.True(Game.Shown(host, "sound die"));
		Assert.True(GameObject.Find("wreck(Clone)"));
		host.Run(5);
		Assert.True(Continue.ContinueFlg);
	}

	[Fact]
	public void MeterPadsToFourDigitsAndTurnsRedBelowOneHundred()
	{
		Host host = Stage();
		foreach (int hp in new[] { 7, 42, 99, 100, 1000 })
		{
			// Format 0000 turns 7 into 0007 and leaves 1000 as 1000; Single also fails if the text
			// is drawn twice, and 99 against 100 pins the red edge.
			Damage.hitPoints = hp;
			host.Run(EngineHost.FrameStep);
			GUIItem label = GUI.Drawn.Single(i => i.text == hp.ToString("0000"));
			Assert.Equal(hp < 100 ? Color.red : Color.white, label.color);
		}
	}
}
