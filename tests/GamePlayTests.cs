/*
 * Exercises the GamePlay scene by feeding text commands (click, touch, drag, release, frames,
 * pause, menu) through the base class's Run, then checks scene objects, PlayerPrefs, the Manager's
 * counters and the printed log. Sixty frames count as one second, so frame counts translate
 * directly into game time. Most run tests call Begin to get past the countdown, then set
 * Power.OnShield so the hero survives and clear Gc.RotateCube so the walls stay put and timings
 * repeat. Helpers such as Until and DieAgainstTheLeftWall bundle common steps, and PrintedAfter
 * isolates the output of a single command.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GamePlayTests : GameTest {
	/// <summary>
	/// Each accessor looks its object up again on every use, so after Host.LoadScene it returns the
	/// freshly loaded scene's object rather than a destroyed one.
	/// </summary>
	GameController Gc { get { return Get<GameController>("GameController"); } }
	PowerUpController Power { get { return Get<PowerUpController>("PowerUp"); } }
	/// <summary>
	/// Takes the first object tagged Player and throws if none exists.
	/// </summary>
	GameObject Hero { get { return GameObject.FindGameObjectsWithTag("Player")[0]; } }
	GameObject[] Enemies { get { return GameObject.FindGameObjectsWithTag("Enemy"); } }
	/// <summary>
	/// Adds the four power-up counters, so a test can see that exactly one power-up was granted
	/// without knowing which kind.
	/// </summary>
	static int Powers { get { return Manager.ShieldCounter + Manager.SlowCounter + Manager.SubEnemyCounter + Manager.SizeEnemyCounter; } }

	// The run starts once the 3-second countdown is over.
	void Begin () {
		StartAt("GamePlay");
		// The countdown takes 3 seconds, which is 180 frames at 60 per second; the extra 5 frames
		// give a margin before StartGame is checked.
		Run("click Jugar", "frames 185");
		Assert.True(Gc.StartGame);
	}

	// Runs a second at a time until the condition holds, at most the given seconds.
	static void Until (Func<bool> condition, int seconds) {
		// Checks the condition before each 60-frame step and stops at most after the given number
		// of seconds, for example 3 seconds is at most 180 frames; the assert afterwards fails the
		// test if time ran out.
		for (int i = 0; i < seconds && !condition(); i++) Run("frames 60");
		Assert.True(condition());
	}

	void DieAgainstTheLeftWall () {
		// 360,640 is the middle of the 720×1280 screen, and a drag of -20 on x pushes the hero
		// left into the wall within about 3 seconds.
		Run("touch 360 640", "drag -20 0");
		Until(() => Gc.GameOver, 3);
	}

	[Fact]
	public void CountdownShowsItsDotsThenTheRunStartsAndIsCounted () {
		StartAt("GamePlay");
		// Two frames after Jugar the label reads 3 with its dot shown; 66 more frames reach the 2;
		// 120 after that, 188 frames in total, the run has started, the black overlay is off and
		// the play is counted once.
		Run("click Jugar", "frames 2");
		Assert.Equal("3", Text("CountDown"));
		Assert.NotNull(GameObject.Find("Punto3"));
		Run("frames 66");
		Assert.Equal("2", Text("CountDown"));
		Assert.Null(GameObject.Find("Punto3"));
		Assert.NotNull(GameObject.Find("Punto2"));
		Assert.False(Gc.StartGame);
		Run("frames 120");
		Assert.True(Gc.StartGame);
		Assert.False(Get<UI2DSprite>("Negra").enabled);
		Assert.Null(GameObject.Find("Punto1"));
		Assert.Equal(1, PlayerPrefs.GetInt("timesplayed"));
		SA_Singleton<GooglePlayManager>.instance.ShowAchievementsUI();
		Assert.Contains("steps The_Constant 1", Printed);
	}

	[Fact]
	public void DraggingMovesTheHeroAtClampedSpeedAndHoldingOrReleasingStopsIt () {
		StartAt("GamePlay");
		// Before Jugar is clicked, dragging must not move the hero.
		Run("touch 360 640", "drag 10 0", "frames 30");
		Assert.Equal(0f, Hero.transform.position.x);
		// Enemies are switched off so the hero cannot die while its movement is measured.
		foreach (GameObject enemy in Enemies) enemy.SetActive(false);
		Run("click Jugar", "frames 185", "touch 360 640", "drag 100 0", "frames 1");
		// A 100-pixel drag asks for more than the speed limit, so the speed is clamped to 5.
		Assert.Equal(5f, Hero.rigidbody.velocity.magnitude, 3);
		Run("frames 20", "touch 360 640", "frames 2");
		float x = Hero.transform.position.x;
		// About 21 frames at 5 units per second (0.35 s) carries the hero about 1.75 to the right,
		// inside 1 to 2, before the second touch stops it.
		Assert.InRange(x, 1f, 2f);
		Run("frames 20");
		Assert.Equal(x, Hero.transform.position.x);
		// Releasing, like holding, stops the hero: y must have risen and then stay fixed for 20
		// frames.
		Run("drag 0 10", "frames 10", "release", "frames 2");
		float y = Hero.transform.position.y;
		Run("frames 20");
		Assert.True(y > 0.3f);
		Assert.Equal(y, Hero.transform.position.y);
	}

	[Fact]
	public void EnemiesMoveAndStayInsideTheWalls () {
		Begin();
		Vector3[] start = Enemies.Select(e => e.transform.position).ToArray();
		Power.OnShield = true;
		Gc.RotateCube = false;
		EnemyControls bouncing = Enemies[0].GetComponent<EnemyControls>();
		// One enemy is placed near the left wall and heading left; within 10 frames its direction
		// must have turned, which shows it bounced.
		bouncing.transform.position = new Vector3(-3.4f, 0f, 0f);
		bouncing.direction = new Vector3(-1f, 0f, 0f);
		Run("frames 10");
		Assert.NotEqual(-1f, bouncing.direction.x);
		// After 600 frames (10 s) every enemy must have moved more than 0.5 from its start and
		// still lie within ±4 on both axes.
		Run("frames 600");
		for (int i = 0; i < start.Length; i++) {
			Vector3 p = Enemies[i].transform.position;
			Assert.True((p - start[i]).magnitude > 0.5f);
			Assert.InRange(p.x, -4f, 4f);
			Assert.InRange(p.y, -4f, 4f);
		}
	}

	[Fact]
	public void ScoreAndBestScoreCountUpAndTheWallsShrink () {
		Begin();
		Power.OnShield = true;
		Gc.RotateCube = false;
		// 120 frames is 2 seconds of play, so the score is 2; prefs start empty, so the best score
		// follows it.
		Run("frames 120");
		Assert.Equal("Score: 2", Text("Score"));
		Assert.Equal("Best Score: 2", Get<UILabel>("BestScore").text);
		// 840 frames (14 s) in, the walls have shrunk to 0.9; 2100 frames (35 s) in, to 0.8.
		Run("frames 720");
		Assert.Equal(0.9f, Gc.WallsMaster.transform.localScale.x, 3);
		Run("frames 1260");
		Assert.Equal(0.8f, Gc.WallsMaster.transform.localScale.x, 3);
	}

	[Fact]
	public void TurningWallsShrinkThenComeBack () {
		Begin();
		Power.OnShield = true;
		Gc.RotateCube = true;
		// Tracks the smallest wall scale over 1800 frames (30 s) with rotation on; the walls must
		// dip to about 0.7 and be back at full size by the end.
		float least = 1f;
		for (int i = 0; i < 1800; i++) {
			Run("frames 1");
			least = Math.Min(least, Gc.WallsMaster.transform.localScale.x);
		}
		Assert.Equal(0.7f, least, 2);
		Transform walls = Gc.WallsMaster.transform;
		Assert.Equal(1f, walls.localScale.x, 3);
		// The walls' local x axis pointing straight up means they have turned 90 degrees.
		Vector3 right = walls.rotation * new Vector3(1f, 0f, 0f);
		Assert.Equal(1f, right.y, 3);
		Assert.Equal(-0.8f, walls.localPosition.x, 3);
	}

	[Fact]
	public void HittingAWallEndsTheRunWithScoreDotsAndTheGameOverPanel () {
		// A saved best of 60 and 10 dots let the test tell the saved best from this short run's
		// score, and check that the run's score is added to the dots.
		PlayerPrefs.SetFloat("bestscore", 60f);
		PlayerPrefs.SetInt("dots", 10);
		Begin();
		Run("frames 60");
		DieAgainstTheLeftWall();
		Run("frames 90");
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		Assert.Contains("[sound] explosion", Printed);
		// The final score is timeLeft rounded, and the dots grow by that amount, for example 10 +
		// 4 = 14 after a 4-second run.
		int score = Mathf.RoundToInt(Gc.timeLeft);
		Assert.Equal("Score: " + score, Text("FinalScore"));
		Assert.True(Get<UILabel>("FinalScore").enabled);
		Assert.Equal(10 + score, PlayerPrefs.GetInt("dots"));
		Assert.Equal((10 + score).ToString(), Text("Dots"));
		Assert.True(Get<UIPanel>("GameOverPanel").alpha > 0f);
		Assert.NotNull(GameObject.Find("Promo1"));
		// A best of 60 unlocks the king but not the boss.
		Assert.Equal(1, PlayerPrefs.GetInt("unlockking"));
		Assert.False(PlayerPrefs.HasKey("theboss"));
		SA_Singleton<GooglePlayManager>.instance.ShowAchievementsUI();
		SA_Singleton<GooglePlayManager>.instance.ShowLeaderBoardById("YOUR_LEADERBOARD_ID");
		Assert.Contains("unlocked The_King;", Printed);
		// The leaderboard receives 60, the saved best, not the shorter run's score.
		Assert.Contains("leaderboard YOUR_LEADERBOARD_ID: 60", Printed);
	}

	[Fact]
	public void TheBossComesAt120AndTheBestScoreOnlyRises () {
		// A saved best of 130 is at least 120, so the boss unlocks even though this run is short,
		// and the best is not lowered.
		PlayerPrefs.SetFloat("bestscore", 130f);
		Begin();
		DieAgainstTheLeftWall();
		Run("frames 2");
		Assert.Equal(130f, PlayerPrefs.GetFloat("bestscore"));
		Assert.Equal(1, PlayerPrefs.GetInt("theboss"));
	}

	[Fact]
	public void EnemiesAndLeavingTheViewEndTheRunToo () {
		Begin();
		// Touching an enemy ends the run within two frames; the scene is then reloaded to check
		// that leaving the view, 20 units up, ends it too.
		Hero.transform.position = Enemies[0].transform.position;
		Run("frames 2");
		Assert.True(Gc.GameOver);
		Host.LoadScene("GamePlay");
		Run("click Jugar", "frames 185");
		Hero.transform.position = new Vector3(0f, 20f, 0f);
		Run("frames 2");
		Assert.True(Gc.GameOver);
	}

	[Fact]
	public void TheShieldSavesTheHeroFromAWallForEightSeconds () {
		PlayerPrefs.SetInt("shieldpower", 1);
		Begin();
		// One shield is bought; with it active the hero survives pushing into the wall for 2
		// seconds, and dies only once the shield runs out.
		Run("click ActivateShield", "touch 360 640", "drag -20 0", "frames 120");
		Assert.False(Gc.GameOver);
		Until(() => Gc.GameOver, 8);
		// The shield lasts 8 seconds, so the run ends with timeLeft between 8 and 9.
		Assert.InRange(Gc.timeLeft, 8f, 9f);
	}

	[Fact]
	public void ADoorOpensAtAWaypointAndItsDotGivesFiveDots () {
		Begin();
		Power.OnShield = true;
		DoorController door = Get<DoorController>("Door");
		// The door opens within 12 seconds, at a spot whose x and y match one of the Waypoints
		// objects.
		Until(() => door.isOpen, 12);
		Assert.Contains(GameObject.FindGameObjectsWithTag("Waypoints"), w => w.transform.position.x == door.transform.position.x && w.transform.position.y == door.transform.position.y);
		Until(() => door.isPowerLive, 3);
		Vector3 dot = Power.transform.position;
		// The dot appears half a unit below the door and is fully opaque 70 frames later.
		Assert.Equal(door.transform.position.y - 0.5f, dot.y, 3);
		Run("frames 70");
		Assert.Equal(1f, Power.GetComponent<SpriteRenderer>().color.a, 3);
		// Moving the hero onto the dot collects it for 5 dots and ends its live state.
		Hero.transform.position = dot;
		Run("frames 2");
		Assert.Equal(5, PlayerPrefs.GetInt("dots"));
		Assert.Contains("[sound] dot", Printed);
		Assert.False(door.isPowerLive);
	}

	[Fact]
	public void AnUntakenDotFadesAfterEightSecondsAndTheDoorOpensAgain () {
		Begin();
		Power.OnShield = true;
		DoorController door = Get<DoorController>("Door");
		Until(() => door.isPowerLive, 15);
		// Five seconds after the dot appears the door is already shut while the dot stays; the dot
		// is gone within 6 more seconds, moved off to z 550, and then the door opens again.
		Run("frames 300");
		Assert.False(door.isOpen);
		Assert.True(door.isPowerLive);
		Until(() => !door.isPowerLive, 6);
		Assert.Equal(550f, Power.transform.position.z);
		Until(() => door.isOpen, 12);
	}

	[Fact]
	public void PowerUpsWorkForEightSecondsAndAreCountedAndSaved () {
		PlayerPrefs.SetInt("shieldpower", 2);
		PlayerPrefs.SetInt("slowpower", 1);
		PlayerPrefs.SetInt("sizepower", 1);
		PlayerPrefs.SetInt("subdpower", 1);
		Begin();
		// With all four powers active: the shield mesh shows, the enemies drop from 4 to 2, slow
		// them to 0.5 and shrink them to 0.3; each use takes one off its saved count (shield 2 to
		// 1, the others 1 to 0).
		Run("click ActivateShield", "click ActivateSlow", "click ActivateSizeEnemy", "click ActivateSubEnemy", "frames 70");
		Assert.True(GameObject.Find("ShieldMesh").GetComponent<MeshRenderer>().enabled);
		Assert.Equal(2, Enemies.Length);
		Assert.All(Enemies, e => Assert.Equal(0.5f, e.GetComponent<EnemyControls>().speed));
		Assert.All(Enemies, e => Assert.Equal(0.3f, e.transform.localScale.x, 3));
		Assert.Equal(1, PlayerPrefs.GetInt("shieldpower"));
		Assert.Equal("1", Text("CounterShield"));
		Assert.Equal(0, PlayerPrefs.GetInt("slowpower") + PlayerPrefs.GetInt("sizepower") + PlayerPrefs.GetInt("subdpower"));
		Assert.Equal(1, PlayerPrefs.GetInt("f_power"));
		// After 480 frames (8 s) every effect has worn off: the shield is hidden, 4 enemies return
		// with speed 2.73 and scale 0.7.
		Run("frames 480");
		Assert.False(GameObject.Find("ShieldMesh").GetComponent<MeshRenderer>().enabled);
		Assert.Equal(4, Enemies.Length);
		Assert.All(Enemies, e => Assert.Equal(2.73f, e.GetComponent<EnemyControls>().speed));
		Assert.All(Enemies, e => Assert.Equal(0.7f, e.transform.localScale.x, 3));
		SA_Singleton<GooglePlayManager>.instance.ShowAchievementsUI();
		Assert.Contains("unlocked The_Intelligent;", Printed);
	}

	[Fact]
	public void AButtonWhoseCounterReachesZeroIsDisabled () {
		PlayerPrefs.SetInt("shieldpower", 1);
		StartAt("GamePlay");
		// A power with a count of 0 starts with its button disabled and its counter label hidden.
		Assert.False(Get<UIButton>("ActivateSlow").isEnabled);
		Assert.False(Get<UILabel>("CounterSlow").enabled);
		// Clicking a power before the run starts does nothing: the button stays enabled and no
		// shield goes on.
		Run("click ActivateShield");
		Assert.True(Get<UIButton>("ActivateShield").isEnabled);
		Assert.False(Power.OnShield);
		// Using the last shield disables the button and hides its counter; a later click is
		// refused and the saved count stays at 0.
		Run("click Jugar", "frames 185", "click ActivateShield");
		Assert.False(Get<UIButton>("ActivateShield").isEnabled);
		Assert.False(Get<UILabel>("CounterShield").enabled);
		Run("frames 600", "click ActivateShield");
		Assert.Contains("ActivateShield is disabled", Printed);
		Assert.Equal(0, PlayerPrefs.GetInt("shieldpower"));
	}

	[Fact]
	public void SelectingAPowerMarksItChosenAndDisablesItsButton () {
		StartAt("GamePlay");
		// Picking powers sets the Manager's flags and disables their buttons; after a reload the
		// chosen SubEnemy button is still disabled, so the choice outlives the scene.
		Run("click ShieldPower", "click SubEnemy");
		Assert.True(Manager.shield && Manager.noenemy && !Manager.Slowmotion && !Manager.sizeneemy);
		Assert.False(Get<UIButton>("ShieldPower").isEnabled);
		Assert.True(Get<UIButton>("SlowMotion").isEnabled);
		Host.LoadScene("GamePlay");
		Run("frames 1");
		Assert.False(Get<UIButton>("SubEnemy").isEnabled);
	}

	[Fact]
	public void PauseFreezesTheRunUntilContinued () {
		StartAt("GamePlay");
		// Pausing before the run starts leaves time running.
		Run("click GoPause");
		Assert.Equal(1f, Time.timeScale);
		Run("click Jugar", "frames 185", "click GoPause");
		float paused = Gc.timeLeft;
		// While paused, time is frozen, so timeLeft does not move during 120 frames and the
		// continue button GoPause2 is shown.
		Run("frames 120");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(paused, Gc.timeLeft);
		Assert.NotNull(GameObject.Find("GoPause2"));
		// After continuing, 60 frames add one second; an application pause then sets isPaused and
		// stops the timer again.
		Run("click GoPause", "click GoPause2", "frames 60");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(paused + 1f, Gc.timeLeft, 2);
		Run("pause", "frames 60");
		Assert.True(Gc.isPaused);
		Assert.Equal(paused + 1f, Gc.timeLeft, 2);
	}

	[Fact]
	public void AfterGameOverReplayReloadsTheLevelAndHomeGoesHome () {
		StartAt("GamePlay");
		// Play does nothing before game over; after dying it reloads GamePlay with a fresh
		// countdown, and GoHome loads Home.
		Assert.Contains("Play is not shown", PrintedAfter("click Play"));
		Run("click Jugar", "frames 185");
		DieAgainstTheLeftWall();
		Run("click Play", "frames 1");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.False(Gc.GameOver);
		Assert.NotNull(GameObject.Find("Jugar"));
		Run("click Jugar", "frames 185");
		DieAgainstTheLeftWall();
		Run("click GoHome", "frames 1");
		Assert.Equal("Home", Application.loadedLevelName);
	}

	string PrintedAfter (string command) {
		// Returns only what this command printed, by cutting the log at its length before the
		// command ran; reading Printed also checks that no script threw.
		int from = Printed.Length;
		Run(command);
		return Printed.Substring(from);
	}

	[Fact]
	public void EveryplayRecordsSharesShowsAndTurnsTheFaceCamOn () {
		StartAt("GamePlay");
		// The share button starts hidden; the first StartRecord click switches the record button
		// to its stop sprite and the second switches it back.
		Assert.Null(GameObject.Find("Compartir"));
		Run("click StartRecord");
		Assert.Equal("button_stop", Gc.RecordButton.normalSprite);
		Run("click StartRecord", "click Compartir", "click ShowEveryPlay", "click FaceCamToggle", "frames 2");
		Assert.Equal("button_rec", Gc.RecordButton.normalSprite);
		Assert.Contains("[everyplay] share the last recording", Printed);
		Assert.Contains("[everyplay] showing", Printed);
		Assert.True(Everyplay.FaceCamIsSessionRunning());
		// Each FaceCamToggle click flips the face-cam session, and the button stays enabled
		// throughout.
		Run("click FaceCamToggle", "frames 1");
		Assert.False(Everyplay.FaceCamIsSessionRunning());
		Run("click FaceCamToggle", "frames 1");
		Assert.True(Everyplay.FaceCamIsSessionRunning());
		Assert.True(Gc.FaceCamButton.isEnabled);
	}

	[Fact]
	public void AGiftEveryFiveMinutesGivesAPowerUpAndSchedulesANotification () {
		StartAt("GamePlay");
		Promotions promotions = Get<Promotions>("Promotions");
		int before = Powers;
		// promo1 is switched on directly so its gift button can be clicked; one click grants one
		// power-up, hides the button, schedules a notification and sets gift to 1.
		Gc.promo1.SetActive(true);
		Run("click GetGift", "frames 1");
		Assert.Equal(before + 1, Powers);
		Assert.Equal("Next Gift in 5 minutes!", Text("TextosNiveles"));
		Assert.Null(GameObject.Find("GetGift"));
		Assert.Contains("[notification] scheduled #1", Printed);
		Assert.Equal(1, PlayerPrefs.GetInt("gift"));
	}

	[Fact]
	public void TheGiftCountdownRunsFromTheSavedTimeAndTheGiftComesBack () {
		PlayerPrefs.SetInt("gift", 1);
		// The saved time is stored as DateTime.ToBinary text; 3 minutes ago leaves 2 of the
		// 5-minute wait.
		PlayerPrefs.SetString("time", DateTime.Now.AddMinutes(-3).ToBinary().ToString());
		StartAt("GamePlay");
		Gc.promo1.SetActive(true);
		Run("frames 1");
		Assert.Equal("Next Gift in 2 minutes!", Text("TextosNiveles"));
		Assert.Null(GameObject.Find("GetGift"));
		// 6 minutes ago is past the wait, so after a reload the gift button returns, gift is reset
		// to 0 and the notification is cancelled.
		PlayerPrefs.SetString("time", DateTime.Now.AddMinutes(-6).ToBinary().ToString());
		Host.LoadScene("GamePlay");
		Gc.promo1.SetActive(true);
		Run("frames 1");
		Assert.NotNull(GameObject.Find("GetGift"));
		Assert.Equal(0, PlayerPrefs.GetInt("gift"));
		Assert.Contains("[notification] cancelled", Printed);
	}

	[Fact]
	public void ARewardedVideoGivesAPowerUpOrDots () {
		StartAt("GamePlay");
		int before = Powers;
		Gc.promo2.SetActive(true);
		Run("click PlayVideo");
		// Prefs start empty, so the sum is 1 in either case: one new power-up with fewer than 30
		// dots gives 1 + 0, and 30 dots with no power-up gives 0 + 1.
		Assert.Equal(1, Powers - before + Manager.Dots / 30);
		Assert.Null(GameObject.Find("PlayVideo"));
	}

	[Fact]
	public void TheShieldFollowsTheHeroAndTurns () {
		Begin();
		// After moving the hero up, the shield sits at the hero's height to one decimal place and
		// has turned away from its starting rotation (w is no longer 1).
		Run("touch 360 640", "drag 0 10", "frames 20");
		Transform shield = GameObject.Find("ShieldMesh").transform;
		Assert.Equal(Hero.transform.position.y, shield.position.y, 1);
		Assert.True(Hero.transform.position.y > 0.5f);
		Assert.NotEqual(1f, shield.rotation.w, 3);
	}

	[Fact]
	public void TheShapesShadowIsBuiltForTheRenderersBackend () {
		StartAt("GamePlay");
		GameObject shadow = GameObject.Find("Shadow");
		// The shadow is a child of Shape on layer 8, uses the cube shadow mesh and the two stencil
		// materials in this order, and the ShadowVolume component that built it is disabled.
		Assert.Equal("Shape", shadow.transform.parent.name);
		Assert.Equal(8, shadow.layer);
		Assert.Equal("Cube shadow", shadow.GetComponent<MeshFilter>().sharedMesh.name);
		Assert.Equal(new[] { "stencilBackFrontAlways", "stencilFrontBack" }, shadow.GetComponent<MeshRenderer>().sharedMaterials.Select(m => m.name));
		Assert.False(GameObject.Find("Shape").GetComponent<ShadowVolume>().enabled);
	}

	[Fact]
	public void TheViewportCameraFollowsTheScreenAreaBetweenItsMarkers () {
		StartAt("GamePlay");
		Camera viewport = Get<Camera>("ViewportCamera");
		// The expected viewport is given in screen pixels over 720×1280: x 40, y 1120, width 640,
		// height 160; comparing the ToString forms checks it at the precision Rect prints.
		Assert.Equal(new Rect(40f / 720f, 1120f / 1280f, 640f / 720f, 160f / 1280f).ToString(), viewport.rect.ToString());
		Assert.Equal(0.125f, viewport.orthographicSize, 3);
	}

	[Fact]
	public void DeletePlayerprefsClearsSavedProgress () {
		PlayerPrefs.SetInt("dots", 300);
		StartAt("GamePlay");
		// Each of the three delete commands, two in GamePlay and one in Select Level, must remove
		// the saved dots.
		Run("menu GameController Delete Playerprefs");
		Assert.False(PlayerPrefs.HasKey("dots"));
		PlayerPrefs.SetInt("dots", 300);
		Run("menu Singleton Delete Playerprefs");
		Assert.False(PlayerPrefs.HasKey("dots"));
		PlayerPrefs.SetInt("dots", 300);
		Host.LoadScene("Select Level");
		Run("menu SelectLevelControl Delete");
		Assert.False(PlayerPrefs.HasKey("dots"));
	}
}
