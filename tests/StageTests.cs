/*
 * Drives a running stage through the Game and Host harness and checks the shared static state of
 * its scripts after scripted input. Each test starts the game with Game.Start, then advances
 * simulated time with host.Run. Input strings pair an action (key, hold, enter, exit, hit, set)
 * with a time or time span and a key or target. The tests then assert on static fields such as
 * moveairplane.speed, Lockon_script.targetEnemy and Gameobject_on.currentBoss, or on scene objects
 * found by name. Start(3) opens stage one with a default three-member team, and the stage theory
 * passes stage + 2. State carries across consecutive Run calls within a test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>A stage's team, flight, wingmen, animation, shield, lock-on, name tags, radar and layout.</summary>
public class StageTests
{
	/// <summary>
	/// Finds an instantiated character by its number through the "(Clone)" name suffix that copies
	/// of a prefab receive.
	/// </summary>
	static GameObject Character(int number)
	{
		return GameObject.Find("player" + number + "(Clone)");
	}

	[Fact]
	public void TeamSpawnsAtItsSlotsAndChangerCyclesTheControlledCharacter()
	{
		Host host = Game.Start(3);
		host.Run(0.1f);
		SelectCharacter team = Game.Get<SelectCharacter>("GameObjectGUI");
		// The default team is characters 13, 2 and 4, and 13 starts under control. Character 2
		// sits near x = -12, and the static name-tag targets point at each member's mover child.
		Assert.Equal("player13(Clone)", Game.Player.name);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Player").Length);
		Assert.Equal(-12f, Character(2).transform.position.x, 1);
		Assert.Same(Character(13).transform.Find("mover/Nametag_pos12"), Name_tag_script.target12);
		Assert.Same(Character(2).transform.Find("mover/Nametag_pos1"), Name_tag_script.target1);
		// One tab passes control to character 2. The finish camera and each remaining wingman's
		// Npc_pos are then rebound to slots of the team, so character 4 follows slot 1 and
		// character 13 follows slot 2.
		host.Run(0.2f, "key@0.1:tab");
		Assert.Equal("player2(Clone)", Game.Player.name);
		Assert.Same(team.playersPos[1], Game.Get<SmoothFollow_FinishCam>("FinishCam_root").currentTarget);
		Assert.Same(team.playersPos[1], ((moveairplane_NpcControlA)Character(4).GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos);
		Assert.Same(team.playersPos[2], ((moveairplane_NpcControlA)Character(13).GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos);
		// Two further tabs wrap through the three members back to character 13.
		host.Run(0.4f, "key@0.1:tab", "key@0.3:tab");
		Assert.Equal("player13(Clone)", Game.Player.name);
	}

	[Fact]
	public void FlightKeysSteerAccelerateToggleAttackAndReset()
	{
		Host host = Game.Start(3);
		// After a second of holding left ctrl, the speed is near its 1000 ceiling and the player
		// has moved forward along z.
		host.Run(1, "hold@0-1:left ctrl");
		Assert.InRange(moveairplane.speed, 900f, 1010f);
		Assert.True(Game.Player.transform.position.z > 30);
		// A left turn shows up as a yaw in the 180 to 359 range, because eulerAngles reports
		// negative yaw wrapped around 360.
		host.Run(1, "hold@0-1:left");
		Assert.InRange(Game.Player.transform.eulerAngles.y, 180f, 359f);
		host.Run(0.5f, "key@0.1:space", "key@0.3:1");
		Assert.Equal(1, moveairplane.attackMode);
		Assert.Equal(200f, Game.Player.transform.position.y, 0);
		// F2 resets the speed to 500 whatever it was before.
		host.Run(0.5f, "key@0.1:f2");
		Assert.Equal(500f, moveairplane.speed, 0);
		host.Run(0.5f, "key@0.1:escape");
		Assert.True(EngineHost.QuitRequested);
	}

	[Fact]
	public void SpeedStaysWithinItsLimitsAndReturnsToCruise()
	{
		Host host = Game.Start(3);
		// The speed is clamped to the 600 to 1000 band, and with no throttle key held it settles
		// back to 700 within a second.
		host.Run(3, "hold@0-4:left ctrl");
		Assert.InRange(moveairplane.speed, 995f, 1005f);
		host.Run(3, "hold@0-4:left shift");
		Assert.InRange(moveairplane.speed, 595f, 600.1f);
		host.Run(1);
		Assert.Equal(700f, moveairplane.speed, 0);
		// While the ground trigger is entered, triggered is 1 and holding shift can slow the
		// player almost to a stop, below the 600 floor. Leaving the trigger clears the flag.
		host.Run(3, "enter@0:groundtrigger", "hold@0-4:left shift");
		Assert.Equal(1, groundtrigger.triggered);
		Assert.InRange(moveairplane.speed, 0f, 10f);
		host.Run(0.1f, "exit@0:groundtrigger");
		Assert.Equal(0, groundtrigger.triggered);
	}

	[Fact]
	public void FieldAndAltitudeBoundariesHold()
	{
		Host host = Game.Start(3);
		host.Run(0.1f);
		// Each out-of-bounds position is pulled back within one frame step: x and z are clamped to
		// ±2000 and altitude to 2000, for example 2500 becomes 2000.
		Game.Player.transform.position = new Vector3(2500, 700, 0);
		host.Run(EngineHost.FrameStep);
		Assert.Equal(2000f, Game.Player.transform.position.x, 0);
		Game.Player.transform.position = new Vector3(0, 700, -2500);
		host.Run(EngineHost.FrameStep);
		Assert.Equal(-2000f, Game.Player.transform.position.z, 0);
		Game.Player.transform.position = new Vector3(0, 2600, 0);
		host.Run(EngineHost.FrameStep);
		Assert.Equal(2000f, Game.Player.transform.position.y, 0);
	}

	[Theory]
	[InlineData("f3", "strike_w_start")]
	[InlineData("f4", "strike_w_Map")]
	public void FunctionKeysLoadTheMenus(string key, string scene)
	{
		Host host = Game.Start(3);
		host.Run(0.5f, "key@0.2:" + key);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void WingmenHoldTheirSlotsThroughTurnsThenFlyToTheAttackRoute()
	{
		Host host = Game.Start(3);
		host.Run(0.5f);
		Transform wingman = Character(2).transform;
		Transform slot = ((moveairplane_NpcControlA)wingman.GetComponent(typeof(moveairplane_NpcControlA))).Npc_pos;
		// For 120 single frames, 60 turning left and then 60 pitching up, the wingman must stay
		// within 1.8 units of its slot on every frame.
		for (int frame = 0; frame < 120; frame++)
		{
			host.Run(EngineHost.FrameStep, frame < 60 ? "hold@0-1:left" : "hold@0-1:up");
			Assert.True(Vector3.Distance(wingman.position, slot.position) < 1.8f);
		}
		// The wingman's attack target is the attack_route position shifted by its own flight-path
		// offset, and far is its starting distance from that target.
		Vector3 route = GameObject.Find("attack_route").transform.position + ((NPC_FlightPath)wingman.GetComponent(typeof(NPC_FlightPath))).offset;
		Transform escort = GameObject.Find("Escort").transform;
		Vector3 escortStart = escort.position;
		float far = Vector3.Distance(wingman.position, route);
		((npc_player_flight1)Character(4).GetComponent(typeof(npc_player_flight1))).Love_mode = 1;
		host.Run(3, "key@0.1:space");
		Assert.True(Vector3.Distance(wingman.position, route) < far - 50);
		Assert.True(Vector3.Distance(escort.position, escortStart) > 1);
		Assert.DoesNotContain(host.Lines, l => l.Contains("exception"));
		// A second space press turns the wingman back toward its slot. NPCdirection is a unit
		// vector that points within 5 degrees of the slot.
		host.Run(EngineHost.FrameStep * 2, "key@0:space");
		Vector3 direction = ((MixingCrossfade)wingman.GetComponent(typeof(MixingCrossfade))).NPCdirection;
		Assert.True(Vector3.Angle(direction, slot.position - wingman.position) < 5);
		Assert.Equal(1f, direction.magnitude, 3);
	}

	[Fact]
	public void CharacterAnimatesTurnsDiveShotsHitsDeathAndMagic()
	{
		Host host = Game.Start(3);
		host.Run(0.2f);
		Animation anim = Game.Player.animation;
		// Each step below checks the clip that the previous input enabled. A hit from the right
		// sets hitR, which clears within 1.2 seconds. gameover 1 plays dead. After recovering and
		// cycling control round the team, m plays magic with attack mode 1.
		Assert.True(anim["idle"].enabled && anim["tr_ntl"].enabled);
		host.Run(0.1f, "hold@0-0.1:down");
		Assert.True(anim["tr_up"].enabled);
		host.Run(0.04f, "key@0:f");
		Assert.True(anim["shoot"].enabled);
		host.Run(0.04f, "hit@0:EnemyBullet:right");
		Assert.True(anim["R_hit"].enabled);
		host.Run(1.2f);
		Assert.Equal(0, MixingCrossfade.hitR);
		host.Run(0.1f, "set@0:moveairplane.gameover=1");
		Assert.True(anim["dead"].enabled);
		host.Run(0.5f, "set@0:moveairplane.gameover=0", "key@0.1:tab", "key@0.3:tab");
		host.Run(0.1f, "key@0:m");
		Assert.True(Game.Player.animation["magic"].enabled);
		Assert.Equal(1, moveairplane.attackMode);
	}

	[Fact]
	public void ShieldLightsAndFadesInAndOutOnceWhenShieldOnIsOne()
	{
		Host host = Game.Start(3);
		// Raising shield_on lights the shield and starts its fade. Three seconds later the light
		// and shield are off, shield_on is back to 0 and the fade stops near 0.45, so the effect
		// runs once per raise.
		host.Run(0.2f, "set@0.1:shield_script.shield_on=1");
		shield_script shield = Game.Get<shield_script>("ShieldEffect");
		Assert.True(shield.mahoulight.enabled);
		Assert.True(shield.shield.active);
		Assert.InRange(shield.fade, 0.05f, 0.15f);
		host.Run(3);
		Assert.False(shield.mahoulight.enabled);
		Assert.False(shield.shield.active);
		Assert.Equal(0, shield_script.shield_on);
		Assert.InRange(shield.fade, 0.4f, 0.5f);
	}

	[Fact]
	public void LockOnPutsTheCrosshairOnTheNearestEnemyInConeRangeAndView()
	{
		Host host = Game.Start(3);
		host.Run(0.1f);
		// With auto-aim on, the boss core is the initial target. Right ctrl turns auto-aim off
		// before the decoy checks.
		GameObject core = GameObject.Find("Neuroi");
		Assert.Same(core, Lockon_script.targetEnemy);
		host.Run(0.1f, "key@0:right ctrl");
		Assert.False(Lockon_script.AutoAimFlg);
		GameObject decoy = GameObject.Find("enemy0");
		Transform player = Game.Player.transform;
		// A decoy 100 units ahead becomes the target, and the crosshair's x equals the decoy's
		// viewport x.
		decoy.transform.position = player.position + player.forward * 100;
		host.Run(EngineHost.FrameStep);
		Assert.Same(decoy, Lockon_script.targetEnemy);
		Assert.Equal(Camera.main.WorldToViewportPoint(decoy.transform.position).x, Game.Get<GUITexture>("crosshair").transform.position.x, 3);
		// Behind the player, or 120 units to the side at 100 ahead, the decoy falls outside the
		// cone and the target returns to the core.
		decoy.transform.position = player.position - player.forward * 100;
		host.Run(EngineHost.FrameStep);
		Assert.Same(core, Lockon_script.targetEnemy);
		decoy.transform.position = player.position + player.forward * 100 + player.right * 120;
		host.Run(EngineHost.FrameStep);
		Assert.Same(core, Lockon_script.targetEnemy);
		// Even with the core inactive, a decoy 600 units ahead is out of range, and targetEnemy
		// keeps the core.
		core.active = false;
		decoy.transform.position = player.position + player.forward * 600;
		host.Run(EngineHost.FrameStep);
		Assert.Same(core, Lockon_script.targetEnemy);
		host.Run(0.1f, "key@0:right ctrl");
		Assert.True(Lockon_script.AutoAimFlg);
	}

	[Fact]
	public void NameTagsStartDisabledFollowTheTeamAndOToggles()
	{
		Host host = Game.Start(3);
		Name_tag_script tags = Game.Get<Name_tag_script>("NameTags");
		Assert.False(tags.Nametag9.enabled);
		host.Run(0.5f);
		// Nametag12 follows its team member on screen, while Nametag9 stays disabled in a
		// three-member team.
		Assert.True(tags.Nametag12.OnScreen());
		Assert.False(tags.Nametag9.enabled);
		// Each o press toggles the visible tags.
		host.Run(0.2f, "key@0.1:o");
		Assert.False(tags.Nametag12.OnScreen());
		host.Run(0.2f, "key@0.1:o");
		Assert.True(tags.Nametag12.OnScreen());
	}

	[Fact]
	public void RadarRollsAsThePlayerTurns()
	{
		Host host = Game.Start(3);
		host.Run(0.5f);
		Quaternion before = GameObject.Find("raderBoss").transform.rotation;
		host.Run(2, "hold@0-2:left");
		// The radar must roll more than 5 degrees during a 2-second left turn without logging an
		// exception.
		Assert.True(Quaternion.Angle(before, GameObject.Find("raderBoss").transform.rotation) > 5);
		Assert.DoesNotContain(host.Lines, l => l.Contains("exception"));
	}

	[Theory]
	[InlineData(1, 0, 0, new[] { 3, 4 })]
	[InlineData(2, 1, 1, new[] { 1 })]
	[InlineData(3, 2, 2, new[] { 2 })]
	public void StageNumberPicksLevelBossAndSubEnemies(int stage, int level, int boss, int[] subs)
	{
		// Stage n enables only StageLevel[n - 1] and names EnemyBoss[n - 1] as currentBoss, while
		// every boss object stays inactive. The sub-enemies follow the table, for example stage 1
		// enables indexes 3 and 4. Clouds are off only on stage 3.
		Game.Start(stage + 2);
		Gameobject_on layout = Game.Get<Gameobject_on>("StageObjects");
		Assert.Equal(new[] { level }, Enumerable.Range(0, 3).Where(i => layout.StageLevel[i].active));
		Assert.Equal(subs, Enumerable.Range(0, 5).Where(i => layout.EnemySub[i].active));
		Assert.All(layout.EnemyBoss, b => Assert.False(b.active));
		Assert.Same(layout.EnemyBoss[boss], Gameobject_on.currentBoss);
		Assert.Equal(stage != 3, layout.clowds.active);
	}

	[Fact]
	public void DebugButtonsCycleSubEnemiesLevelsBossesAndClouds()
	{
		Host host = Game.Start(3);
		Gameobject_on layout = Game.Get<Gameobject_on>("StageObjects");
		// Taken together, the four debug keys advance the sub enemy, level and boss by one index
		// each and swap the clouds for the seagull.
		host.Run(0.5f, "key@0.1:f12", "key@0.2:f11", "key@0.3:f10", "key@0.4:f9");
		Assert.True(layout.EnemySub[1].active);
		Assert.False(layout.EnemySub[0].active);
		Assert.True(layout.StageLevel[1].active);
		Assert.False(layout.StageLevel[0].active);
		Assert.True(layout.EnemyBoss[1].active);
		Assert.False(layout.EnemyBoss[0].active);
		Assert.False(layout.clowds.active);
		Assert.True(layout.seagull.active);
	}
}
