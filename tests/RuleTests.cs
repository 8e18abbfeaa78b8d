/*
 * Checks the branches behind the jobs through the same Play helpers: the other title buttons, the
 * F1 prefs reset and Quit, and tutorial input. It also covers the camera limit, the handgun's
 * reload, lock-on with no enemies, the generator's caps, enemy attacks and stand-off distances,
 * bosses and the hiscore at time up. Each test sets the shared static or generator fields it
 * depends on, then counts frames at 1/60 s.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests {
	[Theory]
	[InlineData("ハンドガンでプレイ", 1, "Stage")]
	[InlineData("チュートリアル", 0, "tutorial")]
	public void TitleButtonsChooseTheWeaponAndTheScene(string button, int type, string scene) {
		// The type starts at the opposite value, so the assertion proves that the button set it.
		Play.Start("Title", 1 - type);
		Play.Click(button);
		Assert.Equal(type, Char_select._type);
		Engine.Frames(60);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void TitleF1EmptiesThePrefsAndQuitEnds() {
		Play.Start("Title");
		PlayerPrefs.SetInt("score", 1);
		// F1 logs DELETE and empties PlayerPrefs; the 終了 button sets Engine.quit through
		// Application.Quit.
		Engine.Key("f1");
		Engine.Frame();
		Assert.Equal(1, Play.Logged("DELETE"));
		Assert.False(PlayerPrefs.HasKey("score"));
		Play.Click("終了");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TutorialIgnoresFire1AndItsTitleButtonLeavesAtOnce() {
		Play.Start("tutorial");
		Engine.Frames(20);
		// Fire1 does not advance the tutorial text, and the Title button loads the Title on the
		// click's own frame.
		Play.Press("Fire1");
		Engine.Frames(5);
		Assert.Equal("このゲームはシューティングです", Play.Label("tutorial"));
		Play.Click("Title");
		Assert.Equal("Title", Application.loadedLevelName);
	}

	[Fact]
	public void CameraStopsFollowingAtItsLimit() {
		Play.Stage();
		// With Kakitubata past the limit, the camera stops at x = 120 and logs "Camera".
		Play.Tagged("Kakitubata")[0].transform.position = new Vector3(125, 0, 0);
		Engine.Frames(2);
		Assert.Equal(120f, Play.Position("MainCamera").x);
		Assert.Contains("Camera", Engine.log);
	}

	[Fact]
	public void HandgunReloadsInTenFrames() {
		Play.Stage(1);
		// The handgun shoots on the first held frame and again on the 11th, ten frames apart.
		Engine.Hold("Fire1");
		Engine.Frames(10);
		Assert.Equal(1, Play.Logged("sound shot"));
		Engine.Frame();
		Assert.Equal(2, Play.Logged("sound shot"));
	}

	[Fact]
	public void LockOnWithoutEnemiesDoesNothing() {
		Play.Stage();
		// Two frames let the destroyed enemies and generator go before Fire2 looks for a target.
		foreach (GameObject e in Play.Tagged("Enemy")) Object.Destroy(e);
		Object.Destroy(Play.Generator.gameObject);
		Engine.Frames(2);
		Play.Press("Fire2");
		Assert.False(Play.Tagged("Player")[0].GetComponent<Player>()._lockon);
		Assert.Equal(0, Play.Count("LockMark(Clone)"));
	}

	[Fact]
	public void GeneratorKeepsToItsLiveCapAndEndsAfterItsLastPop() {
		Play.Start("Stage");
		EnemyGenerator generator = Play.Generator;
		// A zero interval pops an enemy every frame, and the live cap holds the list at 5. After
		// one is removed, its refill is the sixth pop, and then the generator itself is gone.
		generator.pop_Interval = 0;
		generator.max_Pop_Count = 5;
		generator.max_break_Count = 6;
		Engine.Frames(20);
		Assert.Equal(5, generator.MyList.Count);
		Assert.True(generator != null);
		GameObject first = generator.MyList[0];
		generator.MyList.Remove(first);
		Object.Destroy(first);
		Engine.Frames(5);
		Assert.Equal(5, generator.MyList.Count);
		Assert.True(generator == null);
	}

	[Fact]
	public void ChargerDashesWithItsAttackUntilAttackEnd() {
		Play.Stage();
		Enemy enemy = Play.Enemy(g => g.pop_enemy1, new Vector3(0, 0, 30));
		var anim = enemy.GetComponent<Animator>();
		// The charger reaches Attack_ID 0 within 1200 frames with an Attack child, and 60 frames
		// later it is back at 255.
		Play.Until(() => anim.GetInteger("Attack_ID") == 0, 1200);
		Assert.NotNull(enemy.transform.FindChild("Attack(Clone)"));
		Engine.Frames(60);
		Assert.Equal(255, anim.GetInteger("Attack_ID"));
	}

	[Fact]
	public void BossAttacksWithinTwoUnitsAndItsClipFiresABullet() {
		Play.Stage();
		// The boss prefab comes from TimeCount. It starts attacking within 2 units of the player,
		// and its bullet appears 30 frames in. Attack_ID returns to 255 after 30 more frames.
		Enemy boss = Play.Enemy(g => Play.Find("TimeCount").GetComponent<TimeCount>()._boss, new Vector3(0, 0, 5));
		var anim = boss.GetComponent<Animator>();
		Play.Until(() => anim.GetInteger("Attack_ID") != 255, 3000);
		Assert.InRange(Vector3.Distance(boss.transform.position, Play.Position("Player")), 0f, 2f);
		Assert.Equal(0, Play.Count("Enemy_Bullet(Clone)"));
		Engine.Frames(30);
		Assert.Equal(1, Play.Count("Enemy_Bullet(Clone)"));
		Engine.Frames(30);
		Assert.Equal(255, anim.GetInteger("Attack_ID"));
	}

	[Fact]
	public void ShooterFiresAndStandsOffAtFourUnits() {
		Play.Stage();
		Enemy enemy = Play.Enemy(g => g.pop_enemy3, new Vector3(0, 0, 10));
		// Once it has fired, 600 frames bring the shooter to rest 3.9 to 4 units from the player.
		Play.Until(() => Play.Count("Enemy_Bullet(Clone)") > 0, 3000);
		Engine.Frames(600);
		Assert.InRange(Vector3.Distance(enemy.transform.position, Play.Position("Player")), 3.9f, 4f);
	}

	[Fact]
	public void EnemyFarFromThePlayerLeavesTheList() {
		Play.Stage();
		// Placed 150 units away, the enemy leaves the shared list and is destroyed within the
		// frame that Play.Enemy runs.
		Enemy enemy = Play.Enemy(g => g.pop_enemy0, new Vector3(0, 0, 150));
		Assert.Empty(enemy.My_List);
		Assert.True(enemy == null);
	}

	[Fact]
	public void EachBossComesOnceAtItsTime() {
		Play.Stage();
		TimeCount._time_Count = 90.01f;
		// Thirty frames past each threshold, the count is still one boss per threshold crossed.
		Engine.Frames(30);
		Assert.Equal(1, Play.Count("Boss(Clone)"));
		TimeCount._time_Count = 30.01f;
		Engine.Frames(30);
		Assert.Equal(2, Play.Count("Boss(Clone)"));
	}

	[Fact]
	public void TimeUpWithTheHandgunKeepsAHigherHiscore() {
		Play.Stage(1);
		// A lower score leaves the hiscore at 5000, and the handgun's type 1 leads to
		// Goal_Hinokure.
		Player._score = 300;
		Hiscore._hiscore = 5000;
		TimeCount._time_Count = 0.01f;
		Engine.Frame();
		Assert.Equal(300, Hiscore._score);
		Assert.Equal(5000, Hiscore._hiscore);
		Assert.Equal("Goal_Hinokure", Application.loadedLevelName);
	}
}
