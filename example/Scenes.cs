// The scenes in build order, built in code: the objects, names, paths, tags and inspector values
// the game scripts look up. Art and sound are blank placeholders with names.
using System;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Indices into this array are the scene numbers Build receives; indices 3 to 5 are the three
	/// stage scenes.
	/// </summary>
	public static readonly string[] BuildOrder =
	{
		"boot", "strike_w_start", "strike_w_Map",
		"strike_w_STAGEADV01", "strike_w_STAGEADV02", "strike_w_STAGEADV03",
		"strike_w_gameover", "strike_w_NameEntry", "strike_w_Ranking",
	};

	/// <summary>Every animation state the character scripts name.</summary>
	static readonly string[] CharacterStates =
	{
		"tr_ntl", "tr_up", "tr_down", "tr_left", "tr_right", "tr_trnade", "tr_trnade1", "tr_dnA", "jump",
		"shoot", "R_hit", "L_hit", "dead", "wait", "idle", "run", "furinuki", "magic", "magic_rev",
		"attack1", "attack2", "attack3", "furimuki", "tr_left2", "tr_left3", "tr_right2", "tr_right3",
		"action1", "action2", "action3",
	};

	public static void Build(int index)
	{
		switch (index)
		{
			case 0: Boot(); break;
			case 1: Title(); break;
			case 2: TeamSelect(); break;
			case 6: GameOver(); break;
			case 7: NameEntryScene(); break;
			case 8: RankingScene(); break;
			// Indices 3, 4 and 5 become stages 1, 2 and 3; any other index not listed above, even
			// one outside 0 to 8, also lands here as index minus 2.
			default: Stage(index - 2); break;
		}
	}

	/// <summary>
	/// Parents the new object before setting localPosition, so local is relative to the parent, or
	/// world space when parent is null.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, Vector3 local = default(Vector3))
	{
		var go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = local;
		return go;
	}

	static T Add<T>(GameObject go) where T : Component
	{
		return go.AddComponent<T>();
	}

	static Texture2D Tex(string name)
	{
		return new Texture2D(name);
	}

	/// <summary>
	/// Each call makes a separate skin instance, all named MainSkin.
	/// </summary>
	static GUISkin Skin()
	{
		return new GUISkin { name = "MainSkin" };
	}

	/// <summary>A GUITexture at the screen's middle (viewport units) with the given pixel inset.</summary>
	static GUITexture GuiTex(string name, Transform parent, float x, float y, float w, float h)
	{
		// Placed at viewport (0.5, 0.5), so the inset is an offset from screen centre: by
		// GUITexture.OnScreen, inset x 3000 puts the left edge at half the width plus 3000, off
		// screen for any width below 6000 pixels.
		GUITexture t = Add<GUITexture>(Obj(name, parent, new Vector3(0.5f, 0.5f, 0)));
		t.texture = Tex(name);
		t.pixelInset = new Rect(x, y, w, h);
		return t;
	}

	/// <summary>
	/// Makes count textures named prefix0 to prefix(count-1), all with the same inset.
	/// </summary>
	static GUITexture[] GuiTexs(string prefix, Transform parent, int count, float x, float y, float w, float h)
	{
		var all = new GUITexture[count];
		for (int i = 0; i < count; i++)
			all[i] = GuiTex(prefix + i, parent, x, y, w, h);
		return all;
	}

	/// <summary>
	/// Each state gets a clip of its own name, and AddClip gives it the Animation's wrapMode at
	/// that moment.
	/// </summary>
	static Animation Anim(GameObject go, params string[] states)
	{
		Animation a = Add<Animation>(go);
		foreach (string s in states)
			a.AddClip(new AnimationClip(s), s);
		return a;
	}

	/// <summary>
	/// The tag is set before the camera is added; Camera.main only considers MainCamera-tagged
	/// objects, so the default Untagged keeps a camera out of it.
	/// </summary>
	static Camera Cam(GameObject go, string tag = "Untagged")
	{
		go.tag = tag;
		return Add<Camera>(go);
	}

	static void Boot()
	{
		preStartGUI start = Add<preStartGUI>(Obj("StartMenu"));
		start.gSkin = Skin();
		start.backdrop = Tex("backdrop_boot");
		start.backdrop_LOAD = Tex("backdrop_LOAD");
		Add<startRankingSetup>(Obj("RankingSetup"));
		Add<CopyValue>(Obj("CopyValue"));
	}

	static void Title()
	{
		KeyconfigGUI title = Add<KeyconfigGUI>(Obj("StartMenu"));
		title.gSkin = Skin();
		title.backdrop = Tex("backdrop_title");
		title.backdrop_LOAD = Tex("backdrop_LOAD");
	}

	/// <summary>The team-select scene: 13 characters in a row, the camera, the icons and the loading frames.</summary>
	static void TeamSelect()
	{
		var characters = new Transform[13];
		for (int n = 1; n <= 13; n++)
		{
			// Characters stand 6 units apart along x: (n - 7) * 6 puts chara1 at -36, chara7 at 0
			// and chara13 at 36.
			GameObject c = Obj("chara" + n, null, new Vector3((n - 7) * 6f, 0, 0));
			moveairplane body = Add<moveairplane>(c);
			body.PlayerNumber = n;
			// The flight script carries the character number and stays disabled in this scene.
			body.enabled = false;
			Anim(c, CharacterStates);
			Add<MixingCrossfade_charselect>(c);
			// Inner calls run first: mover under the character, roothandle under mover, spine1
			// under roothandle.
			Obj("spine1", Obj("roothandle", Obj("mover", c.transform).transform).transform);
			GameObject face = Obj("face", c.transform);
			Anim(face, "idle", "idle_Hi");
			Add<MixingCrossfade_facial>(face);
			// Slot n - 1 matches CharSelectSmoothFollow, whose 0-based CurrentSelect indexes
			// targets and whose CurrentPlayer is CurrentSelect + 1, the same n.
			characters[n - 1] = c.transform;
		}
		GameObject camera = Obj("SelectCamera", null, new Vector3(0, 2, 10));
		Cam(camera, "MainCamera");
		Add<CharSelectSmoothFollow>(camera).targets = characters;

		GameObject gui = Obj("GUI");
		SelectCaracter_mode mode = Add<SelectCaracter_mode>(gui);
		mode.gSkin = Skin();
		mode.backdrop = Tex("backdrop_select");
		mode.backdrop_LOAD = Tex("backdrop_LOAD");
		mode.unitKeyconfig = Tex("unitKeyconfig");
		mode.SelectTargetName = new string[13];
		mode.SelectTargetIcon = new GUITexture[13];
		// Names Pilot1 to Pilot13 and icons icon1 to icon13 share index i with the character
		// slots.
		for (int i = 0; i < 13; i++)
		{
			mode.SelectTargetName[i] = "Pilot" + (i + 1);
			mode.SelectTargetIcon[i] = GuiTex("icon" + (i + 1), gui.transform, 3000, -300, 96, 96);
		}
		mode.unitNumbers = new Texture2D[6];
		for (int i = 0; i < 6; i++)
			mode.unitNumbers[i] = Tex("unitNumber" + i);

		LoadingAnimatior loading = Add<LoadingAnimatior>(GuiTex("Loading", null, 560, -340, 64, 64).gameObject);
		// Thirty loading frames; the "00" format names them loading00 to loading29.
		loading.LoadingAnim = new Texture2D[30];
		for (int i = 0; i < 30; i++)
			loading.LoadingAnim[i] = Tex("loading" + i.ToString("00"));
	}

	/// <summary>One character prefab: every script that runs on a character and the parts they find.</summary>
	static GameObject PlayerPrefab(int n, GameObject wreck)
	{
		GameObject p = Obj("player" + n);
		p.tag = "Player";
		Add<Rigidbody>(p);
		Add<AudioSource>(p);
		Anim(p, CharacterStates);
		// The same number n is set on every script here that takes one, including CharacterDamage
		// below.
		Add<moveairplane>(p).PlayerNumber = n;
		Add<moveairplane_NpcControlA>(p).PlayerNumber = n;
		Add<MixingCrossfade>(p);
		Add<npc_player_flight1>(p).PlayerNumber = n;
		// n % 3 - 1 gives -1, 0 or 1 and n % 2 gives 0 or 1: n = 1 gets (0, 0, 20), n = 2 gets
		// (20, 0, 0), n = 3 gets (-20, 0, 20).
		Add<NPC_FlightPath>(p).offset = new Vector3((n % 3 - 1) * 20f, 0, (n % 2) * 20f);

		GameObject mover = Obj("mover", p.transform);
		Obj("spine1", Obj("roothandle", mover.transform).transform);
		// Character 1 gets Nametag_pos and character n gets Nametag_pos(n - 1), so 13 gets
		// Nametag_pos12, the numbering of the Nametag fields set in Stage.
		Obj(n == 1 ? "Nametag_pos" : "Nametag_pos" + (n - 1), mover.transform, new Vector3(0, 3, 0));
		// Sensors sit 2 units ahead (low and high) and 2 behind, and the ground trigger 2 units
		// below, all in the character's local space.
		Add<sensorfront>(Obj("sensorfront", p.transform, new Vector3(0, -1, 2)));
		Add<sensorfrontup>(Obj("sensorfrontup", p.transform, new Vector3(0, 1, 2)));
		Add<sensorrear>(Obj("sensorrear", p.transform, new Vector3(0, -1, -2)));
		Add<groundtrigger>(Obj("groundtrigger", p.transform, new Vector3(0, -2, 0)));

		CharacterDamage damage = Add<CharacterDamage>(p);
		damage.PlayerNumber = n;
		damage.explosionSound = new AudioClip("explosion");
		damage.dieSound = new AudioClip("die");
		damage.lifebar = new Texture2D[] { Tex("life0"), Tex("life1"), Tex("life2"), Tex("life3"), Tex("life4") };
		damage.SmokeEmit = Add<ParticleEmitter>(Obj("smoke", p.transform));
		damage.mahoulight = Add<Light>(Obj("mahoulight", p.transform));
		damage.mahoulight.enabled = false;
		damage.shield = Obj("shield", p.transform);
		damage.shield.active = false;
		Add<Renderer>(damage.shield);
		// All 13 prefabs share the one wreck built at the start of Stage.
		damage.deadReplacement = wreck.transform;
		EngineHost.MakePrefab(p);
		return p;
	}

	/// <summary>Stage 1 to 3: one builder, the stage number picks the set-up.</summary>
	static void Stage(int stage)
	{
		GameObject wreck = Obj("wreck");
		Obj("mover", wreck.transform);
		EngineHost.MakePrefab(wreck);

		// The formation root follows the controlled character; its slots and the main camera ride on it.
		// It stands where the team flies, HeightBias below the height moveairplane gives the characters.
		GameObject npcRoot = Obj("NpcRoot", null, new Vector3(0, 695, 0));
		Add<moveairplane_NpcRootControl>(npcRoot);
		var slots = new Transform[13];
		for (int i = 0; i < 13; i++)
			slots[i] = Obj("slot" + (i + 1), npcRoot.transform, new Vector3(i == 0 ? 0 : (i % 2 == 1 ? -12f : 12f) * ((i + 1) / 2), 5, -10f * ((i + 1) / 2))).transform;
		GameObject camObject = Obj("CamObject", npcRoot.transform, new Vector3(0, 5, 0));
		// World height is 695 + 5 + 4 = 704, 25 units behind the formation root.
		GameObject mainCamera = Obj("mainCamera", camObject.transform, new Vector3(0, 4, -25));
		Cam(mainCamera, "MainCamera");
		Anim(mainCamera, "Cam_jiggle Animation");
		Add<Renderer>(Obj("effectCube_ripple", mainCamera.transform, new Vector3(0, 0, 1)));
		GameObject blood = Obj("effectCube_blood", mainCamera.transform, new Vector3(0, 0, 1));
		Add<Renderer>(blood);
		Anim(blood, "Camblood Animation");
		GameObject finishRoot = Obj("FinishCam_root", camObject.transform, new Vector3(0, 10, 30));
		Add<SmoothFollow_FinishCam>(finishRoot);
		GameObject finishCamera = Obj("FinishCamera", finishRoot.transform);
		// The finish camera is also tagged MainCamera but disabled, so Camera.main, which skips
		// disabled cameras, returns mainCamera while it stays disabled.
		Cam(finishCamera, "MainCamera").enabled = false;
		MoveCamera moveCamera = Add<MoveCamera>(finishCamera);
		moveCamera.waypoints = new Transform[3];
		for (int i = 0; i < 3; i++)
			moveCamera.waypoints[i] = Obj("waypoint" + i, null, new Vector3(40f - 40f * i, 720, 60f - 30f * i)).transform;
		moveCamera.waypointsTime = new float[] { 0, 3, 3 };

		// Enemies: the sub-enemy groups, the bosses and the enemy core with its weapons.
		GameObject neuroiRoot = Obj("NeuroiRoot");
		Add<moveairplane_NeuroiRootControl>(neuroiRoot);
		GameObject core = Obj("Neuroi", neuroiRoot.transform, new Vector3(0, 20, 300));
		core.tag = "Enemy";
		var weapons = new Transform[6];
		for (int i = 0; i < 6; i++)
			weapons[i] = Obj("weapon" + i, core.transform, new Vector3(i * 10 - 25, 0, 0)).transform;
		var sub = new GameObject[5];
		// Five groups of three enemies each: x -60, 0 and 60, z 400 plus 50 per group; only the
		// enemies are tagged, not the group roots.
		for (int g = 0; g < 5; g++)
		{
			sub[g] = Obj("EnemySub" + g);
			for (int e = 0; e < 3; e++)
				Obj("enemy" + e, sub[g].transform, new Vector3(e * 60 - 60, 700, 400 + g * 50)).tag = "Enemy";
		}
		var bosses = new GameObject[9];
		for (int b = 0; b < 9; b++)
		{
			bosses[b] = Obj("EnemyBoss" + b, null, new Vector3(0, 720, 500));
			bosses[b].tag = "Enemy";
		}
		Obj("attack_route", null, new Vector3(0, 700, 300));
		Obj("attack_route1", null, new Vector3(200, 700, 300));
		ec escort = Add<ec>(Obj("Escort", null, new Vector3(-50, 700, 0)));
		// GameObject.Find has to run after attack_route1 above exists.
		escort.Npc_pos = GameObject.Find("attack_route1").transform;

		GameObject levelRoot = Obj("StageObjects");
		Gameobject_on layout = Add<Gameobject_on>(levelRoot);
		layout.stage = stage;
		layout.StageLevel = new GameObject[3];
		for (int i = 0; i < 3; i++)
			layout.StageLevel[i] = Obj("StageLevel" + (i + 1), levelRoot.transform);
		layout.EnemyBoss = bosses;
		layout.EnemySub = sub;
		layout.clowds = Obj("clowds", levelRoot.transform);
		layout.seagull = Obj("seagull", levelRoot.transform);
		Add<Seagull>(layout.seagull);
		layout.BossRoot = neuroiRoot.transform;
		layout.Bosses = new GameObject[5];

		// The team: 13 prefabs and their formation slots.
		GameObject gui = Obj("GameObjectGUI");
		SelectCharacter team = Add<SelectCharacter>(gui);
		team.players_prefab = new GameObject[13];
		for (int n = 1; n <= 13; n++)
			team.players_prefab[n - 1] = PlayerPrefab(n, wreck);
		team.players = new GameObject[13];
		// playersPos gets the 13 formation slots, index for index with players_prefab.
		team.playersPos = slots;

		// The stage flow, its timer and its music.
		GameObject flow = Obj("GameFlow");
		Add<AudioSource>(flow);
		Add<TimeLeft>(flow);
		GameFlowController game = Add<GameFlowController>(flow);
		game.currentStage = stage;
		game.StageName = new string[] { "strike_w_STAGEADV01", "strike_w_STAGEADV02", "strike_w_STAGEADV03", "strike_w_gameover" };
		// Indices into the music clip list built below: 0, 3 and 4 are stage1_bgm, stage2_bgm and
		// stage3_bgm, one per stage.
		game.stageBGM = new int[] { 0, 3, 4 };
		game.ErrorClip = new AudioClip("alert");
		game.Skybox_stage1Mat = new Material("Skybox_stage1");
		game.Maincamera = mainCamera;
		game.FinishCamera = finishCamera;
		game.MainCamera = mainCamera.camera;
		game.hitFilter_A = blood;
		game.EnemyBoss = bosses;
		// Stage 1 gets groups 3 and 4, stage 2 group 1, stage 3 group 2.
		game.EnemySub = stage == 1 ? new GameObject[] { sub[3], sub[4] } : new GameObject[] { sub[stage - 1] };
		// Inset x -2000 and width 800 put the right edge at half the screen width minus 1200, off
		// screen for widths below 2400 pixels.
		game.msgtext = GuiTexs("msgtext", null, 21, -2000, -240, 800, 480);
		game.msgarert = GuiTexs("msgarert", null, 4, -2000, 100, 400, 100);
		game.msgresult = new GUITexture[0];
		// Height 0 keeps both movie textures off screen, since OnScreen needs a positive height.
		game.msgMovie = GuiTexs("msgMovie", null, 2, -620, 100, 320, 0);
		// Inset x -3000 with width 1600 leaves the right edge at half the width minus 1400.
		game.blackTexture = GuiTex("blackTexture", null, -3000, -400, 1600, 800);
		game.whiteTexture = GuiTex("whiteTexture", null, -3000, -400, 1600, 800);
		// Untagged, so this camera and the radar camera never become Camera.main.
		game.msgCam = Cam(Obj("msgCamera"));
		GameObject rader = Obj("raderCamera");
		Cam(rader);
		game.raderCamera = rader;
		Add<raderBoss>(Obj("raderBoss", rader.transform));
		Add<en>(Obj("en", rader.transform));

		// Clip order matters: Changeaudio plays audioClips[PlayAudioNum], and stageBGM above
		// indexes this array.
		var bgm = new AudioClip[6];
		string[] bgmNames = { "stage1_bgm", "clear_bgm", "boss_bgm", "stage2_bgm", "stage3_bgm", "boss_warning" };
		for (int i = 0; i < 6; i++)
			bgm[i] = new AudioClip(bgmNames[i]);
		GameObject music = Obj("BGM");
		Add<AudioSource>(music);
		Add<Changeaudio>(music).audioClips = bgm;
		GameObject effects = Obj("SE");
		Add<AudioSource>(effects);
		// A single clip at index 0; ChangeaudioEffect stays silent at -1 until a script sets its
		// number to 0.
		Add<ChangeaudioEffect>(effects).audioClips = new AudioClip[] { new AudioClip("boss_rumble") };

		// HUD: lock-on, name tags, hit points, results, continue, help text, shield effect.
		GameObject hud = Obj("HUD");
		Lockon_script lockon = Add<Lockon_script>(Obj("Lockon", hud.transform));
		// Inset (-32, -32, 64, 64) centres each 64-pixel crosshair on the screen middle.
		lockon.crosshair = GuiTex("crosshair", hud.transform, -32, -32, 64, 64);
		lockon.crosshair2 = GuiTex("crosshair2", hud.transform, -32, -32, 64, 64);
		lockon.crosshair_s = GuiTexs("crosshair_s", hud.transform, 6, -16, -16, 32, 32);
		lockon.targetWeapon = weapons;
		lockon.mainCamera = mainCamera.camera;
		lockon.AimTarget = core;
		Name_tag_script tags = Add<Name_tag_script>(Obj("NameTags", hud.transform));
		GUITexture[] t = GuiTexs("Nametag", hud.transform, 13, -50, 0, 100, 20);
		// t[k] goes to Nametag k, with t[0] going to the unnumbered Nametag.
		tags.Nametag = t[0]; tags.Nametag1 = t[1]; tags.Nametag2 = t[2]; tags.Nametag3 = t[3];
		tags.Nametag4 = t[4]; tags.Nametag5 = t[5]; tags.Nametag6 = t[6]; tags.Nametag7 = t[7];
		tags.Nametag8 = t[8]; tags.Nametag9 = t[9]; tags.Nametag10 = t[10]; tags.Nametag11 = t[11];
		tags.Nametag12 = t[12];
		tags.mainCamera = mainCamera.camera;
		Add<Damagemeter>(Obj("Damagemeter", hud.transform)).mainskin = Skin();
		Result_score result = Add<Result_score>(Obj("Result", hud.transform));
		result.mainskin = Skin();
		result.resultTex = Tex("result");
		result.TextColor = Color.white;
		Add<Continue>(Obj("Continue", hud.transform)).mainskin = Skin();
		Add<text>(Obj("HelpText", hud.transform));
		GameObject shieldEffect = Obj("ShieldEffect", hud.transform);
		Add<Renderer>(shieldEffect);
		shield_script shield = Add<shield_script>(shieldEffect);
		shield.mahoulight = Add<Light>(Obj("shieldLight", shieldEffect.transform));
		shield.shield = Obj("shieldBubble", shieldEffect.transform);
	}

	static void GameOver()
	{
		GameOverScript over = Add<GameOverScript>(Obj("GameOver"));
		over.gSkin = Skin();
		over.backdrop = Tex("backdrop_gameover");
		over.backdrop_LOAD = Tex("backdrop_LOAD");
	}

	static void NameEntryScene()
	{
		Add<NameEntry>(Obj("NameEntry")).gSkin = Skin();
	}

	static void RankingScene()
	{
		Ranking ranking = Add<Ranking>(Obj("Ranking"));
		ranking.gSkin = Skin();
		ranking.backdrop = Tex("backdrop_ranking");
		ranking.rankingTex = Tex("ranking");
		ranking.whiteTexture = GuiTex("whiteTexture", null, -3000, -400, 1600, 800);
		// Seven ranking lines, y from 10 down to -2 in steps of 2, each with a TextMesh whose text
		// starts empty.
		ranking.TextMeshs = new GameObject[7];
		for (int i = 0; i < 7; i++)
		{
			ranking.TextMeshs[i] = Obj("RankLine" + (i + 1), null, new Vector3(0, 10 - i * 2, 20));
			Add<TextMesh>(ranking.TextMeshs[i]);
		}
	}
}
