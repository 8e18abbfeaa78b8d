/*
 * Walks the game's scenes through the Play helpers and the host Engine. Each test builds a scene,
 * advances whole 1/60 s frames, and drives input with clicks, presses, held buttons, axes and
 * mouse positions. It then checks labels, log lines, object counts, positions and the static
 * fields that the scripts share. Those statics (Char_select._type, Player._score,
 * TimeCount._time_Count, Hiscore) outlive a scene, so tests set the ones they depend on. A level
 * change lands only at the end of a frame, so checks on loadedLevelName count frames exactly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test for each job of shared/JOBS.md, in its order.</summary>
public class JobTests {
	[Fact]
	public void TitleMenuPlaysWithTheRifleAfterAOneSecondFade() {
		// Play.Start runs one frame and the click runs a second, so later checks count from there.
		Play.Start("Title", 1);
		Play.Click("ライフルでプレイ");
		Assert.Equal(0, Char_select._type);
		// At 1/60 s per frame, 30 frames is half of the one-second black fade, hence alpha 0.5 to
		// two decimals.
		Engine.Frames(30);
		Assert.Equal("black", CameraFade.current.color.ToString());
		Assert.Equal(0.5f, CameraFade.current.alpha, 2);
		// After 29 more frames the Title is still loaded, and the Stage comes on the very next
		// frame, because LoadLevel only takes effect when a frame ends.
		Engine.Frames(29);
		Assert.Equal("Title", Application.loadedLevelName);
		Engine.Frame();
		Assert.Equal("Stage", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("Novel_fiona", 0)]
	[InlineData("Novel_Hinokure", 1)]
	public void DialogueTypesWaitsCuesTheAnimatorsAndLoadsTheStage(string scene, int type) {
		// The type starts at the other value, so the last assertion shows that the dialogue scene
		// itself sets Char_select._type.
		Play.Start(scene, 1 - type);
		Engine.Frames(11);
		Assert.Equal("【ヒノクレ】\nフィオ！", Play.Label(scene));
		// Thirty more frames leave the line unchanged: the text waits for Fire1 instead of moving
		// on.
		Engine.Frames(30);
		Assert.Equal("【ヒノクレ】\nフィオ！", Play.Label(scene));
		Play.Press("Fire1");
		Engine.Frame();
		Assert.Equal("", Play.Label(scene));
		Engine.Frames(30);
		Play.Press("Fire1");
		// The second Fire1 cues both animators, whose Event becomes 1 within ten frames.
		Play.Until(() => Play.Find("Fiona").GetComponent<Animator>().GetInteger("Event") == 1, 10);
		Assert.Equal(1, Play.Find("Hinokure").GetComponent<Animator>().GetInteger("Event"));
		Play.Read(scene);
		Assert.Equal("Stage", Application.loadedLevelName);
		Assert.Equal(type, Char_select._type);
	}

	[Fact]
	public void EpilogueFadesInTypesAndLoadsTheEnding() {
		Play.Start("Goal_Fiona");
		// The epilogue opens on a white fade whose alpha is still 1 after 60 frames and half after
		// 90.
		Assert.Equal("white", CameraFade.current.color.ToString());
		Engine.Frames(60);
		Assert.Equal(1f, CameraFade.current.alpha);
		Engine.Frames(30);
		Assert.Equal(0.5f, CameraFade.current.alpha, 2);
		Assert.Equal("epilogue", Play.Find("Event_e").GetComponent<Animator>().state);
		Assert.StartsWith("【ヒノクレ】\n・・・", Play.Label("epilogue"));
		// Play.Read presses Fire1 every 60 frames until the scene changes, capped at 200 presses.
		Play.Read("Goal_Fiona");
		Assert.Equal("Endhing", Application.loadedLevelName);
	}

	[Fact]
	public void EndingTextTypesAndLoadsTheStaffScreen() {
		Play.Start("Endhing");
		Engine.Frames(5);
		Assert.Equal("・・・", Play.Label("Endhing"));
		Play.Read("Endhing");
		Assert.Equal("Staff", Application.loadedLevelName);
	}

	[Fact]
	public void StaffScreenFadesBackToTheTitle() {
		Play.Start("Staff");
		Play.Click("タイトルに戻る");
		// The button starts a black fade, and after 60 frames (one second) the Title is loaded.
		Assert.Equal("black", CameraFade.current.color.ToString());
		Engine.Frames(60);
		Assert.Equal("Title", Application.loadedLevelName);
	}

	[Fact]
	public void TutorialTypesItsTextAndStartsTheStageAtItsEnd() {
		Play.Start("tutorial");
		// Twenty frames type the first sentence; clicking つぎへ then starts a new line, seen as the
		// trailing newline.
		Engine.Frames(20);
		Assert.Equal("このゲームはシューティングです", Play.Label("tutorial"));
		Play.Click("つぎへ");
		Engine.Frame();
		Assert.Equal("このゲームはシューティングです\n", Play.Label("tutorial"));
		// Clicks つぎへ whenever it is shown, for at most 2000 frames, until the tutorial's end sets
		// Player._sinkou to 1.
		for (int i = 0; i < 2000 && Player._sinkou == 0; i++) {
			if (Engine.buttons.Contains("つぎへ")) Engine.Click("つぎへ");
			Engine.Frame();
		}
		Assert.Equal(1, Player._sinkou);
		// Once the stage is running, 60 frames take one second off the 180-second timer.
		Engine.Frames(60);
		Assert.DoesNotContain("つぎへ", Engine.buttons);
		Assert.Equal(179f, TimeCount._time_Count, 1);
	}

	[Theory]
	[InlineData(0, "player_1(Clone)")]
	[InlineData(1, "player_2(Clone)")]
	public void StageSpawnsTheChosenPlayerAndWaitsForStart(int type, string player) {
		// The type picks the player prefab: 0 gives player_1 and 1 gives player_2.
		Play.Start("Stage", type);
		Assert.Equal(player, Play.Tagged("Player").Single().name);
		Assert.Equal(new Vector3(0, 1, 0).ToString(), Play.Position("Player").ToString());
		Vector3 enemy = Play.Position("Enemy");
		// Until Start is clicked nothing advances: after 60 frames the timer is still 180 and the
		// enemy has not moved.
		Engine.Frames(60);
		Assert.Equal(180f, TimeCount._time_Count);
		Assert.Equal(enemy.ToString(), Play.Position("Enemy").ToString());
		// The click sets Player._sinkou at once; the next frame removes the Start button and
		// Start_Pop.
		Play.Click("Start");
		Assert.Equal(1, Player._sinkou);
		Engine.Frame();
		Assert.DoesNotContain("Start", Engine.buttons);
		Assert.Equal(0, Play.Count("Start_Pop"));
	}

	[Fact]
	public void KakitubataMovesWithTheCameraAndThePlayerFollows() {
		Play.Stage();
		// A full Horizontal axis for 60 frames moves Kakitubata about 6 units along x, and the
		// player's position matches it exactly.
		Engine.Axis("Horizontal", 1);
		Engine.Frames(60);
		Vector3 k = Play.Position("Kakitubata");
		Assert.Equal(6f, k.x, 1);
		Assert.Equal(new Vector3(1, 0, 0).ToString(), Play.Tagged("Kakitubata")[0].transform.TransformDirection(Vector3.forward).ToString());
		Assert.Equal(k.ToString(), Play.Position("Player").ToString());
		// With the axis released, two frames let the camera settle 10 up and 10 back from the
		// player's Head.
		Engine.Axis("Horizontal", 0);
		Engine.Frames(2);
		Vector3 head = Play.Tagged("Player")[0].transform.FindChild("Head").position;
		Assert.Equal((head + new Vector3(0, 10, -10)).ToString(), Play.Position("MainCamera").ToString());
	}

	[Fact]
	public void TargetFollowsTheMouseTenUnitsInFrontOfTheCamera() {
		Play.Start("Stage");
		Transform camera = Camera.main.transform;
		Assert.Equal(10f, Vector3.Distance(camera.position, Play.Find("Target").transform.position), 3);
		Assert.Equal((camera.position + camera.TransformDirection(Vector3.forward) * 10).ToString(), Play.Find("Target").transform.position.ToString());
		// The mouse is clamped, so points beyond (16, 32) and beyond (1008, 736) give the same
		// Target as those corners. Both corners lie 16 and 32 pixels inside the 1024×768 screen.
		Engine.Mouse(16, 32);
		Engine.Frame();
		Vector3 corner = Play.Find("Target").transform.position;
		Engine.Mouse(-50, -50);
		Engine.Frame();
		Assert.Equal(corner.ToString(), Play.Find("Target").transform.position.ToString());
		Engine.Mouse(1008, 736);
		Engine.Frame();
		corner = Play.Find("Target").transform.position;
		Engine.Mouse(2000, 2000);
		Engine.Frame();
		Assert.Equal(corner.ToString(), Play.Find("Target").transform.position.ToString());
	}

	[Fact]
	public void RifleShootsFromTheSpawnEveryThirtyFrames() {
		Play.Stage();
		Engine.Frame();
		// Holding Fire1 shoots on the first held frame from BulletSpawn; the next 29 frames stay
		// silent and the 30th shoots again.
		Engine.Hold("Fire1");
		Engine.Frame();
		Assert.Equal(1, Play.Logged("sound shot"));
		Assert.Equal(Play.Find("BulletSpawn").transform.position.ToString(), Play.Find("Player_Bullet(Clone)").transform.position.ToString());
		Engine.Frames(29);
		Assert.Equal(1, Play.Logged("sound shot"));
		Engine.Frame();
		Assert.Equal(2, Play.Logged("sound shot"));
	}

	[Fact]
	public void LockOnMarksTheNearestEnemyUntilItIsDestroyed() {
		Play.Stage();
		var player = Play.Tagged("Player")[0].GetComponent<Player>();
		// The nearest enemy is found before locking on, by straight-line distance from the player.
		GameObject nearest = Play.Tagged("Enemy").OrderBy(e => Vector3.Distance(e.transform.position, player.transform.position)).First();
		Play.Press("Fire2");
		Engine.Frames(30);
		Assert.True(player._lockon);
		Assert.Same(nearest, player._target);
		Assert.InRange(Vector3.Distance(nearest.transform.position, Play.Find("LockMark(Clone)").transform.position), 0f, 0.1f);
		// Height is zeroed so that only the horizontal facing is compared, within 0.2.
		Vector3 way = nearest.transform.position - player.transform.position;
		way.y = 0;
		Assert.InRange(Vector3.Distance(way.normalized, player.transform.TransformDirection(Vector3.forward)), 0f, 0.2f);
		Play.Press("Fire2");
		Assert.False(player._lockon);
		Play.Press("Fire2");
		Assert.True(player._lockon);
		// Destroying the target ends the lock within two frames and removes the mark.
		Object.Destroy(player._target);
		Engine.Frames(2);
		Assert.False(player._lockon);
		Assert.Equal(0, Play.Count("LockMark(Clone)"));
	}

	[Fact]
	public void GeneratorPopsEnemiesInsideItsScale() {
		Play.Start("Stage");
		EnemyGenerator generator = Play.Generator;
		// The generator starts with three enemies inside its scale: x from -10 to 10 and z from 15
		// to 25.
		Assert.Equal(3, generator.MyList.Count);
		foreach (GameObject e in generator.MyList) {
			Assert.InRange(e.transform.position.x, -10f, 10f);
			Assert.InRange(e.transform.position.z, 15f, 25f);
		}
		// The count stays at three for 180 frames, and the fourth enemy appears on the 181st.
		Engine.Frames(180);
		Assert.Equal(3, generator.MyList.Count);
		Engine.Frame();
		Assert.Equal(4, generator.MyList.Count);
	}

	[Fact]
	public void WalkerStopsWithinOneUnitOfThePlayer() {
		Play.Stage();
		// Play.Enemy clears the generator, leaving this walker as the only enemy; after 600 frames
		// it rests 0.9 to 1 unit from the player.
		Enemy enemy = Play.Enemy(g => g.pop_enemy0, new Vector3(0, 0, 10));
		Engine.Frames(600);
		float distance = Vector3.Distance(enemy.transform.position, Play.Position("Player"));
		Assert.InRange(distance, 0.9f, 1f);
	}

	[Fact]
	public void BulletsTakeHitPointsAndAKillScores() {
		Play.Stage();
		Enemy enemy = Play.Enemy(g => g.pop_enemy0, new Vector3(0, 0, 10));
		GameObject bullet = Play.Tagged("Player").Single().GetComponent<Player>()._bullet;
		// A bullet placed on the enemy hits in the next frame: 70 hit points remain, a hit sound
		// and a Hit effect appear, and the bullet is gone.
		Object.Instantiate(bullet, enemy.transform.position, Quaternion.identity);
		Engine.Frame();
		Assert.Equal(70, enemy._hp);
		Assert.Equal(1, Play.Logged("sound hit"));
		Assert.Equal(1, Play.Count("Hit(Clone)"));
		Assert.Equal(0, Play.Count("Player_Bullet(Clone)"));
		// Three more hits kill it, giving one explosion, a Point label of 100 and a score of 100.
		// The enemy also leaves the shared list and the scene.
		for (int i = 0; i < 3; i++) {
			Object.Instantiate(bullet, enemy.transform.position, Quaternion.identity);
			Engine.Frame();
		}
		Assert.Equal(1, Play.Logged("sound explosion"));
		Assert.Equal(1, Play.Count("Explosion(Clone)"));
		Assert.Equal("100", Play.Label("Point(Clone)"));
		Assert.Equal(100, Player._score);
		Assert.Empty(enemy.My_List);
		Assert.Empty(Play.Tagged("Enemy"));
	}

	[Fact]
	public void EnemyBulletCostsFiveSeconds() {
		Play.Stage();
		GameObject bullet = Play.Generator.pop_enemy3.GetComponent<Enemy>()._bullet;
		// An enemy bullet on Kakitubata costs 5 seconds, and the frame also ticks 1/60 s: 180 - 5
		// - 1/60 ≈ 174.983.
		Object.Instantiate(bullet, Play.Position("Kakitubata"), Quaternion.identity);
		Engine.Frame();
		Assert.Equal(180f - 5 - 1 / 60f, TimeCount._time_Count, 3);
		Assert.Equal(1, Play.Logged("sound damage"));
		Assert.Equal(1, Play.Count("Hit(Clone)"));
		Assert.Equal(0, Play.Count("Enemy_Bullet(Clone)"));
	}

	[Fact]
	public void TimerShowsItsDigitsSendsBossesAndEndsInTheEpilogue() {
		Play.Stage();
		// 125.52 seconds shows as Min "02", Sec0 "00" and Sec00 "05", that is 2 minutes 05.
		TimeCount._time_Count = 125.52f;
		Engine.Frame();
		Assert.Equal(new[] { "02", "00", "05" }, new[] { Play.Sprite("Min"), Play.Sprite("Sec0"), Play.Sprite("Sec00") });
		// Crossing 90 seconds sends one boss, and crossing 30 sends a second.
		TimeCount._time_Count = 90.01f;
		Engine.Frame();
		Assert.Equal(1, Play.Count("Boss(Clone)"));
		TimeCount._time_Count = 30.01f;
		Engine.Frame();
		Assert.Equal(2, Play.Count("Boss(Clone)"));
		// At time up a score of 700 beats a hiscore of 500, so both Hiscore fields become 700 and
		// type 0 goes to Goal_Fiona.
		Player._score = 700;
		Hiscore._hiscore = 500;
		TimeCount._time_Count = 0.01f;
		Engine.Frame();
		Assert.Equal(700, Hiscore._score);
		Assert.Equal(700, Hiscore._hiscore);
		Assert.Equal("Goal_Fiona", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(0, "Goal_Fiona")]
	[InlineData(1, "Goal_Hinokure")]
	public void GoalFadesToTheEpilogueOfTheChosenCharacter(int type, string scene) {
		Play.Stage(type);
		// Kakitubata at x = 129 reaches the goal: a white fade starts within two frames, and 60
		// frames later the chosen character's epilogue loads.
		Play.Tagged("Kakitubata")[0].transform.position = new Vector3(129, 0, 0);
		Engine.Frames(2);
		Assert.Equal("white", CameraFade.current.color.ToString());
		Engine.Frames(60);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void KillZoneDestroysWhatEntersIt() {
		Play.Start("Stage");
		GameObject enemy = Play.Tagged("Enemy")[0];
		// At z = -38 the enemy is inside the kill zone, so one frame later it is destroyed and
		// compares equal to null.
		enemy.transform.position = new Vector3(0, 0, -38);
		Engine.Frame();
		Assert.True(enemy == null);
	}

	[Fact]
	public void TitleShowsTheHiscore() {
		Hiscore._hiscore = 1234;
		Play.Start("Title");
		Assert.Equal("HISCORE:1234", Play.Label("Hisc"));
	}
}
