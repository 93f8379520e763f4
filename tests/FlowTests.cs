/*
 * Each test starts a stage scene (3, or 5 for the last stage) and drives the stage flow with
 * Host.Run, using set events to change script statics and key events for input. It then checks
 * messages, flags, the loaded scene and drawn text. Run lengths add up, so each check stands at a
 * fixed time into the stage.
 */
using UnityEngine;
using Xunit;

/// <summary>The stage timeline and timer, game over with continue, and stage clear with results.</summary>
public class FlowTests
{
	static GameFlowController Flow
	{
		get { return Game.Get<GameFlowController>("GameFlow"); }
	}

	[Fact]
	public void TimelineRunsAlertsMessagesSubEnemiesSkyBossAndMusic()
	{
		Host host = Game.Start(3);
		GameFlowController flow = Flow;
		host.Run(30.1f);
		Assert.True(Game.Shown(host, "on screen msgarert3"));
		// At 69.9 s message 2 is not yet up and sub-enemy 0 is still active; 0.2 s later both have
		// switched, which pins that step near 70 s.
		host.Run(39.8f);
		Assert.False(flow.msgtext[2].OnScreen());
		Assert.True(flow.EnemySub[0].active);
		host.Run(0.2f);
		Assert.True(flow.msgtext[2].OnScreen());
		Assert.False(flow.EnemySub[0].active);
		Assert.True(flow.EnemySub[1].active);
		host.Run(24);
		Assert.True(flow.msgtext[1].OnScreen());
		host.Run(44);
		Assert.True(flow.msgtext[4].OnScreen());
		Assert.Equal(0f, flow.Skybox_stage1Mat.GetFloat("_Blend"));
		host.Run(23.5f);
		// At 161.6 s the timer has reached 0 while enemy0 remains; by 165.1 s the sky blend is
		// full, enemy0 is gone and bossAwake is set, and the boss comes on 4 s later.
		Assert.Equal(0, TimeLeft.timeLeft);
		Assert.True(GameObject.Find("enemy0"));
		host.Run(3.5f);
		Assert.True(flow.Skybox_stage1Mat.GetFloat("_Blend") >= 1f);
		Assert.False(GameObject.Find("enemy0"));
		Assert.Equal(1, TimeLeft.bossAwake);
		Assert.False(Gameobject_on.currentBoss.active);
		host.Run(4);
		Assert.True(Gameobject_on.currentBoss.active);
		Assert.True(Game.Shown(host, "sound boss_warning"));
		Assert.True(Game.Shown(host, "sound boss_bgm"));
		Assert.True(Game.Shown(host, "sound boss_rumble"));
		host.Run(1);
		float boss = TimeLeft.bossTimer;
		host.Run(5);
		// Over 5 s the boss timer should fall by 5, within 0.1 either way.
		Assert.InRange(TimeLeft.bossTimer, boss - 5.1f, boss - 4.9f);
		Assert.DoesNotContain(host.Lines, l => l.Contains("exception"));
	}

	[Fact]
	public void TimerGivesEachSecondForOneFramePausesAndResumes()
	{
		Host host = Game.Start(3);
		int frames = 0;
		for (int i = 0; i < 90; i++)
		{
			host.Run(EngineHost.FrameStep);
			// Across 90 frame steps the shown value 149 must appear in exactly one frame.
			if (TimeLeft.timeLeft_mes == 149)
				frames++;
		}
		Assert.Equal(1, frames);
		host.Run(0.1f, "set@0:TimeLeft.timerStop=1");
		int stopped = TimeLeft.timeLeft;
		host.Run(3);
		Assert.Equal(stopped, TimeLeft.timeLeft);
		// Of the 2.05 s after the restart only two whole seconds come off the timer, both flags
		// are cleared, and the boss timer is still 60.
		host.Run(2.05f, "set@0:TimeLeft.timerRestart=1");
		Assert.Equal(stopped - 2, TimeLeft.timeLeft);
		Assert.Equal(0, TimeLeft.timerStop);
		Assert.Equal(0, TimeLeft.timerRestart);
		Assert.Equal(60f, TimeLeft.bossTimer);
	}

	[Fact]
	public void CrashLeadsToContinueAndYRetriesTheStageWithSavedScores()
	{
		// Setup sets the score before the scene loads; the 9000 set mid-run must not survive the
		// retry, which brings back 3000.
		Host host = Game.Start(3, () => moveairplane.Total_Score = 3000);
		host.Run(0.1f);
		Game.Player.transform.position = new Vector3(300, 700, 0);
		host.Run(4, "key@0.5:c", "set@1:moveairplane.Total_Score=9000");
		Assert.Equal(1f, Time.timeScale);
		Assert.InRange(Flow.blackTexture.color.a, 0.2f, 0.3f);
		Assert.Equal(1, moveairplane.gameover);
		// Precision 0 compares x rounded to whole units, so the player is held at 300 after the
		// crash.
		Assert.Equal(300f, Game.Player.transform.position.x, 0);
		host.Run(2);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Game.Drawn("Continue Y or N"));
		host.Run(0.5f, "key@0.2:y");
		Assert.Equal("strike_w_STAGEADV01", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(3000, moveairplane.Total_Score);
		Assert.Equal(150, TimeLeft.timeLeft);
		Assert.Equal(0, moveairplane.DamageFull);
	}

	[Fact]
	public void NAtTheContinuePromptLoadsGameOver()
	{
		Host host = Game.Start(3);
		host.Run(6, "key@0.5:c");
		host.Run(0.5f, "key@0.2:n");
		Assert.Equal("strike_w_gameover", Application.loadedLevelName);
		Assert.False(Continue.ContinueFlg);
	}

	[Fact]
	public void BossTimeOutAlertsAndLeadsToContinue()
	{
		Host host = Game.Start(3);
		host.Run(0.2f, "set@0.1:TimeLeft.bossTimer=0");
		Assert.True(Flow.msgarert[2].OnScreen());
		host.Run(5.5f);
		Assert.False(Flow.msgarert[2].OnScreen());
		Assert.True(Continue.ContinueFlg);
		Assert.True(Game.Drawn("Continue Y or N"));
	}

	[Fact]
	public void StageClearShowsMessageFinishCameraResultsAndLoadsNextStage()
	{
		Host host = Game.Start(3);
		GameFlowController flow = Flow;
		host.Run(2.5f, "set@0.5:moveairplane.Total_Score=5000", "set@1:moveairplane.stageclear=1");
		Assert.True(Game.Shown(host, "sound clear_bgm"));
		Assert.True(flow.FinishCamera.camera.enabled);
		Assert.False(flow.Maincamera.camera.enabled);
		Assert.Equal(1, MoveCamera.MoveCamera_flg);
		Transform camera = flow.FinishCamera.transform;
		Vector3 a = GameObject.Find("waypoint0").transform.position, b = GameObject.Find("waypoint1").transform.position;
		// The two distances to the waypoints minus the waypoints' own distance is 0 only on the
		// segment between them, so the camera must lie on it, at least 1 unit from each end, and
		// aim within 1 degree of the player.
		Assert.InRange(Vector3.Distance(camera.position, a) + Vector3.Distance(camera.position, b) - Vector3.Distance(a, b), 0f, 0.1f);
		Assert.InRange(Vector3.Distance(camera.position, a), 1f, Vector3.Distance(a, b) - 1f);
		Assert.True(Vector3.Angle(camera.forward, Game.Player.transform.position - camera.position) < 1f);
		host.Run(2);
		Assert.True(flow.msgtext[20].OnScreen());
		Assert.True(flow.msgMovie[0].OnScreen());
		host.Run(4);
		Assert.False(flow.msgMovie[0].OnScreen());
		Assert.True(Game.Drawn("005000"));
		Assert.True(Game.Drawn("   Captain"));
		Assert.True(Game.Drawn("006000"));
		Assert.True(Game.Drawn("017000"));
		host.Run(5);
		// After the results the total is 17000, the last figure drawn, and the class reads
		// Colonel.
		Assert.Equal(17000, moveairplane.Total_Score);
		Assert.True(Game.Drawn("   Colonel"));
		host.Run(10);
		Assert.True(flow.whiteTexture.OnScreen());
		host.Run(5);
		Assert.Equal("strike_w_STAGEADV02", Application.loadedLevelName);
		Assert.Equal(2, GameFlowController.CurrentStage);
	}

	[Fact]
	public void ClearingTheLastStageLeadsToGameOver()
	{
		// A clear on scene 5 goes to the game-over scene rather than to a next stage.
		Host host = Game.Start(5);
		host.Run(30, "set@0.5:moveairplane.stageclear=1");
		Assert.Equal("strike_w_gameover", Application.loadedLevelName);
	}
}
