/*
 * Plays the example's game end to end through the Game helpers. Each fact starts a fresh run with
 * its own prefs file, moves simulated time forward with "wait", and drives the game with clicks,
 * keys, press/move/release, "background" and "send" commands. It then checks the printed lines,
 * the PlayerPrefs values and the state of objects. Android calls show up as "[android]" lines
 * built by Ad, sound and music as "[sound]" and "[music]" lines, and scene loads as "[scene]"
 * lines. Engine, Input and the redirected Console are static and shared, which is why the assembly
 * runs its tests one at a time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>What a player or the Android side does with the game, started as the example starts it.</summary>
public class PlayTests
{
	[Fact]
	public void SplashFadesInAndOutThenLoadsTheMenuKeepingItsHandlers()
	{
		Start();
		// Alpha is sampled 0.4 s, 2.2 s and 4.2 s after start; the check below needs only the
		// middle sample to be the highest, so the fade curve's exact shape may change.
		string early = Run("wait 0.4");
		float rising = Get<SpriteRenderer>("Splash").color.a;
		string output = Run("wait 1.8");
		float top = Get<SpriteRenderer>("Splash").color.a;
		output += Run("wait 2");
		float falling = Get<SpriteRenderer>("Splash").color.a;
		output += Run("wait 3");
		Assert.True(rising < top && falling < top);
		// No Android call may be made during the first 0.4 s, yet the Ad(3) line (type 3, null id
		// and value) must appear by the end of the 7.2 s run.
		Assert.DoesNotContain("[android]", early);
		Assert.Contains(Ad(3), output);
		Assert.Contains("[scene] menuscreen", output);
		// Both handler objects are still found after menuscreen has loaded, so they must outlive
		// the scene change.
		Assert.NotNull(Find("SoundHandler(Clone)"));
		Assert.NotNull(Find("ExternalHandler"));
	}

	[Fact]
	public void FirstMenuSeedsThePrefsShowsThemAndSendsBannerAndAnalytics()
	{
		Start();
		string output = Run("wait 7");
		// Start wrote an empty prefs file, so these four values are written by the menu's first
		// run: sound on, tilt control (Accmtr) off.
		Assert.Equal(new[] { 1, 1, 0, 1 }, new[] { "FirstTime", "Sound", "Accmtr", "RateCount" }.Select(Pref));
		Assert.Equal(40, Application.targetFrameRate);
		// The button that exists reflects the stored state: Sound 1 shows SoundOnBtn and Accmtr 0
		// shows AccOffBtn.
		Assert.True(Find("SoundOnBtn") != null && Find("SoundOffBtn") == null);
		Assert.True(Find("AccOffBtn") != null && Find("AccOnBtn") == null);
		Assert.Contains("[music] play", output);
		Assert.Contains(Ad(0), output);
		Assert.Contains(Ad(4, "5", "MainMenu"), output);
	}

	[Fact]
	public void SoundButtonsToggleTheMusic()
	{
		Start();
		Run("wait 7");
		// Clicking the shown button flips the pref and swaps which of the two buttons exists, so
		// each click must also pause or play the music.
		Assert.Contains("[music] pause", Run("click SoundOnBtn"));
		Assert.True(Pref("Sound") == 0 && Find("SoundOffBtn") != null && Find("SoundOnBtn") == null);
		Assert.Contains("[music] play", Run("click SoundOffBtn"));
		Assert.True(Pref("Sound") == 1 && Find("SoundOnBtn") != null);
	}

	[Fact]
	public void TiltButtonsToggleTheControl()
	{
		Start();
		// Same pattern as the sound buttons: AccOffBtn writes Accmtr 1 and is replaced by
		// AccOnBtn.
		Run("wait 7", "click AccOffBtn");
		Assert.True(Pref("Accmtr") == 1 && Find("AccOnBtn") != null && Find("AccOffBtn") == null);
		Run("click AccOnBtn");
		Assert.True(Pref("Accmtr") == 0 && Find("AccOffBtn") != null);
	}

	[Fact]
	public void HardStoresItsValuesAndGoesThroughLoadingToTheFlight()
	{
		string output = Fly();
		Assert.Equal(100, Pref("Speed"));
		Assert.Equal(3, Pref("GenerationTime"));
		// The three lines must be adjacent and in this order, so any print between the
		// LoadingScene load, the music start and the testing load breaks this check.
		Assert.Contains("[scene] LoadingScene\n[music] play\n[scene] testing", output);
	}

	[Fact]
	public void HelpHidesTheBannerAndCloseOrEscapeReturnsToTheMenu()
	{
		Start();
		Run("wait 7");
		// Help opens its Instruction screen without passing through LoadingScene and sends Ad(2);
		// both CloseButton and Escape then reload menuscreen.
		string help = Run("click Help");
		Assert.NotNull(Find("Instruction(Clone)"));
		Assert.Contains(Ad(2), help);
		Assert.DoesNotContain("LoadingScene", help);
		Assert.Contains("[scene] menuscreen", Run("click CloseButton"));
		Run("click Help");
		Assert.Contains("[scene] menuscreen", Run("key Escape"));
	}

	[Fact]
	public void LeaderboardButtonAsksForTheScores()
	{
		Start();
		Run("wait 7");
		Assert.Contains(Ad(6), Run("click GameCenterBtn"));
	}

	[Fact]
	public void EscapeOnTheMenuQuits()
	{
		Start();
		Run("wait 7");
		// The analytics line must be printed immediately before the quit line; Application.Quit in
		// the stub prints "[quit]" and sets Engine.QuitRequested.
		Assert.Contains(Ad(4, "5", "Quit Application") + "\n[quit]", Run("key Escape"));
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void DraggedCarouselSnapsSavesAndCarriesTheJetIntoTheFlight()
	{
		Start();
		// A 100 px drag to the right (600 to 700) followed by a 1 s settle must select jet 1 and
		// leave the carousel at 72 degrees, checked to two decimals.
		Run("wait 7", "press 600 300", "move 700 300", "release", "wait 1");
		Assert.Equal(1, Pref("CurrentJetNo"));
		Assert.Equal(72, Find("JetSelection(Clone)").transform.eulerAngles.y, 2);
		// The menu is reloaded through Help and Close, and the carousel comes back at the same
		// angle, so its rotation is rebuilt from the saved CurrentJetNo.
		Run("click Help", "click CloseButton", "wait 0.1");
		Assert.Equal(72, Find("JetSelection(Clone)").transform.eulerAngles.y, 2);
		// The chosen jet number carries into the flight: the intro shows IntroJet1, and 2 s later
		// the temporary jet has been replaced by Jet1.
		Run("click Hard", "wait 0.1");
		Assert.True(Find("IntroJet1") != null && Find("IntroJet2") == null);
		Run("wait 2");
		Assert.True(Find("TempJet") == null && Find("Jet1") != null);
	}

	[Fact]
	public void FlightStartsClimbsAndCountsTheDistance()
	{
		// Fly ends 0.05 s after Hard; half a second more is enough for the zone title and the
		// Ad(1) line.
		string output = Fly() + Run("wait 0.5");
		Assert.Equal("Zone 1", Get<TextMesh>("Stage").text);
		Assert.Contains(Ad(1), output);
		Run("wait 10.5");
		// About 11 s after Hard the player has climbed to exactly y 1.5 (to three decimals), and
		// the runway flag is set.
		Assert.Equal(1.5f, Find("player").transform.position.y, 3);
		Assert.True(testing.runway);
		int before = score.score1;
		Run("wait 0.01");
		// One 0.01 s wait must add exactly 10 to score1, and the label must read "Distance: " plus
		// the new value.
		Assert.Equal(before + 10, score.score1);
		Assert.Equal("Distance: " + score.score1, Get<Text>("ScoreLabel").text);
		// Euler angles run from 0 to 360, so a wheel tilted by -30 degrees reads 330 here; above
		// 300 means it is tilted backwards by less than 60 degrees.
		Assert.True(Find("Wheel1").transform.eulerAngles.x > 300);
		// With the obstacles removed so no hit can interfere, the wheels must be gone within 5 s.
		Clear();
		Run("wait 5");
		Assert.Null(Find("Wheel1"));
	}

	[Fact]
	public void IntroSpinsOnceThenTheSubCameraEasesBackAndGoes()
	{
		Fly();
		// 6.55 s after Hard the intro pivot still exists; 1 s later it has been removed and the
		// sub camera has been detached from it.
		Run("wait 6.5");
		Assert.NotNull(Find("IntroPivot"));
		Run("wait 1");
		GameObject sub = Find("SubCam"), main = Find("Main Camera");
		Assert.True(Find("IntroPivot") == null && sub.transform.parent == null);
		// -513 has every bit set except the one worth 512, so the main camera hides exactly one
		// layer after the intro.
		Assert.Equal(-513, main.GetComponent<Camera>().cullingMask);
		// The sub camera is at most 6 units behind the main camera in z, so it has eased back
		// toward it before it is removed 3 s later.
		Assert.True((sub.transform.position - main.transform.position).z > -6);
		Run("wait 3");
		Assert.Null(Find("SubCam"));
	}

	[Fact]
	public void HoldingARightOrLeftHalfTurnsTheJetAndReleasingLevelsIt()
	{
		TakeOff();
		Clear();
		Transform player = Find("player").transform;
		float x = player.position.x;
		// Screen.width is fixed at 1280, so x 1000 is in the right half and x 200 in the left;
		// holding the right half for 1 s must move the player more than 1 unit to +x.
		Run("press 1000 300", "wait 1");
		Assert.True(player.position.x > x + 1);
		Run("release", "wait 3");
		// Yaw wraps at 360, so a level heading can read just above 0 or just below 360; both are
		// accepted within 1 degree.
		Assert.True(player.eulerAngles.y < 1 || player.eulerAngles.y > 359);
		x = player.position.x;
		Run("press 200 300", "wait 1");
		Assert.True(player.position.x < x - 1);
	}

	[Fact]
	public void ObstaclesSpawnAheadNearThePlayerAndGoOncePassed()
	{
		Fly();
		Run("wait 11");
		Transform player = Find("player").transform;
		Enemy[] obstacles = Object.FindObjectsOfType<Enemy>();
		Assert.NotEmpty(obstacles);
		// Every obstacle lies between the player and 155 units ahead, the farthest at least 140
		// ahead, and within 80 units to either side.
		Assert.All(obstacles, o => Assert.InRange(o.transform.position.z, player.position.z, player.position.z + 155));
		Assert.InRange(obstacles.Max(o => o.transform.position.z) - player.position.z, 140, 155);
		Assert.All(obstacles, o => Assert.InRange(o.transform.position.x, player.position.x - 80, player.position.x + 80));
		Assert.InRange(spawnenimies.iNextStage, 1, 7);
		// Moving the player 1000 units aside keeps it clear of every obstacle while 1.45 s pass;
		// by then the first obstacle has been passed and removed, and none is left behind the
		// player.
		player.position += new Vector3(1000, 0, 0);
		Run("wait 1.45");
		Assert.True(obstacles[0] == null);
		Assert.All(Object.FindObjectsOfType<Enemy>(), o => Assert.True(o.transform.position.z >= player.position.z));
		spawnenimies.iNextStage = 0;
		score.score1 = 20005;
		// With the stage reset to 0, a score of 20005 leaves it at 0, while exactly 20000 makes
		// the spawner pick a stage from 1 to 7.
		Run("wait 0.01");
		Assert.Equal(0, spawnenimies.iNextStage);
		score.score1 = 20000;
		Run("wait 0.01");
		Assert.InRange(spawnenimies.iNextStage, 1, 7);
		// A flight before any difficulty was chosen (GenerationTime unset) still spawns obstacles.
		Start();
		Run("wait 7");
		// Loading testing straight from the menu skips the difficulty buttons, so the prefs file
		// never gets GenerationTime.
		Application.LoadLevel("testing");
		Run("wait 12");
		Assert.NotEmpty(Object.FindObjectsOfType<Enemy>());
	}

	[Fact]
	public void HitSoundsExplodesCostsFuelAndDimsTheDay()
	{
		Enemy obstacle = TakeOff();
		ProgressBar fuel = Get<ProgressBar>("HealthBar");
		float before = fuel.miProgVal;
		float sun = Find("Sun").transform.position.y;
		// Hit puts the kept obstacle 1.5 units ahead of the player and runs one 0.01 s step; a hit
		// without sudden death plays the crash sound and spawns an explosion.
		string output = Hit(obstacle, false);
		Assert.Contains("[sound] _audCrash", output);
		Assert.NotNull(Find("Explosion(Clone)"));
		// The fuel loses 0.05 in the hit and regains the 0.0005 of the same step's fill, as in
		// FuelFillsInFlight: for example 1.0 becomes 0.9505.
		Assert.Equal(before - 0.05f + 0.0005f, fuel.miProgVal, 4);
		Run("wait 0.6");
		// Within 0.6 s the sun sinks, the skybox tint's green falls below 0.5 and the light's red
		// falls below 1, but one hit from the starting sun height adds no Headlight.
		Assert.True(Find("Sun").transform.position.y < sun);
		Assert.True(Scenes.Skybox.GetColor("_Tint").g < 0.5f);
		Assert.True(Get<Light>("GameLight").color.r < 1);
		Assert.Null(Find("Headlight"));
		// With the sun set low at y 2.2, one more hit is enough to create the Headlight.
		Find("Sun").transform.position = new Vector3(0, 2.2f, 300);
		Hit(Object.FindObjectsOfType<Enemy>().First(e => e.player != null), false);
		Assert.NotNull(Find("Headlight"));
	}

	[Fact]
	public void FuelFillsInFlight()
	{
		TakeOff();
		Clear();
		ProgressBar fuel = Get<ProgressBar>("HealthBar");
		fuel.miProgVal = 0.5f;
		Run("wait 0.01");
		// A 0.01 s wait fills 0.0005, so 0.5 becomes 0.5005 (checked to four decimals).
		Assert.Equal(0.5005f, fuel.miProgVal, 4);
	}

	[Fact]
	public void FlyingThroughTheStarScoresAndBrightensThenItMovesAhead()
	{
		TakeOff();
		Clear();
		Transform player = Find("player").transform, star = Find("STAR(Clone)").transform;
		// The star starts so that its z plus 62 lies between 1500 and 1600, and its z rotation
		// changes each step, so it spins.
		Assert.InRange(star.position.z + 62, 1500, 1600);
		Quaternion spin = star.rotation;
		Run("wait 0.01");
		Assert.NotEqual(spin.z, star.rotation.z);
		float sun = Find("Sun").transform.position.y;
		// The star is placed 0.5 above and 1.5 ahead of the player, so the next step collects it:
		// at least 500 points, the powerup sound, the sun 0.05 higher, the light's red above 1 and
		// two effect objects.
		star.position = player.position + new Vector3(0, 0.5f, 1.5f);
		int before = score.score1;
		string output = Run("wait 0.01");
		Assert.True(score.score1 >= before + 500);
		Assert.Contains("[sound] _audPowerup", output);
		Assert.Equal(sun + 0.05f, Find("Sun").transform.position.y, 3);
		Assert.True(Get<Light>("GameLight").color.r > 1);
		Assert.NotNull(Find("Explosion(Clone)"));
		Assert.NotNull(Find("AddScore(Clone)"));
		Run("wait 6");
		// 6 s after the pickup the star has been moved on to 900–1600 units ahead of the player.
		Assert.InRange(star.position.z - player.position.z, 900, 1600);
		// Once the game is over the star stays where it is.
		star.position = player.position - new Vector3(0, 0, 10);
		// With score.exit set the star is left 10 units behind, and it stays there through 6 s.
		score.exit = true;
		Run("wait 6");
		Assert.True(star.position.z < player.position.z);
	}

	[Fact]
	public void ViewButtonAndVSwapTheCamera()
	{
		TakeOff();
		Clear();
		// ViewButton plays _audGameSound2 and puts the camera ahead of the player; the V key plays
		// _audGameSound1 and puts it back behind.
		Assert.Contains("[sound] _audGameSound2", Run("click ViewButton", "wait 0.01"));
		Assert.True(Find("Main Camera").transform.position.z > Find("player").transform.position.z);
		Assert.Contains("[sound] _audGameSound1", Run("key V", "wait 0.01"));
		Assert.True(Find("Main Camera").transform.position.z < Find("player").transform.position.z);
	}

	[Fact]
	public void PauseStopsTheJetAndPlayResumesAfterTheCountdown()
	{
		TakeOff();
		Clear();
		// The "background" command pauses the game: the Pause screen appears, the music pauses,
		// and the player's z stays exactly the same through 1 s.
		string pause = Run("background");
		Assert.NotNull(Find("Pause(Clone)"));
		Assert.Contains("[music] pause", pause);
		float z = Find("player").transform.position.z;
		Run("wait 1");
		Assert.Equal(z, Find("player").transform.position.z);
		Assert.Contains("[music] play", Run("click playbutton"));
		Assert.NotNull(Find("HUDUImanger(Clone)"));
		Assert.NotNull(Find("CountDown(Clone)"));
		// After play the countdown keeps the game paused at 3.8 s and releases it by 4.1 s; Escape
		// then pauses it again.
		Run("wait 3.8");
		Assert.True(testing._Pause);
		Run("wait 0.3");
		Assert.False(testing._Pause);
		Run("key Escape", "wait 0.01");
		Assert.NotNull(Find("Pause(Clone)"));
		Assert.True(testing._Pause);
	}

	[Fact]
	public void SuddenDeathEndsTheGameWithTheScoreScreen()
	{
		Enemy obstacle = TakeOff();
		string output = Hit(obstacle, true);
		// showScore is read right after the fatal hit; with a fresh prefs file it must become the
		// stored highscore.
		int final = Enemy.showScore;
		Assert.Contains("[sound] _audJetCrash", output);
		Assert.Contains("[music] pause", output);
		Assert.NotNull(Find("JetExplosion(Clone)"));
		Assert.Equal(final, Pref("highscore"));
		Vector3 camera = Find("Main Camera").transform.position;
		// Within 3.1 s the camera moves away from where it was at the crash, and the score screen
		// shows "Score : " plus the final score and sends Ad(5) with id 1.
		output = Run("wait 3.1");
		Assert.NotEqual(camera, Find("Main Camera").transform.position);
		Assert.Equal("Score : " + final, Get<Text>("ScoreText").text);
		Assert.Contains(Ad(5, "1", final.ToString()), output);
		Assert.Contains("[scene] testing", Run("click Restartbutton"));
		// Restart reloads testing with score1 back at 0.
		Assert.Equal(0, score.score1);
	}

	[Fact]
	public void AndroidSideCallsReachTheGameAndRepeatedFullScreenAdsWait()
	{
		Start();
		Run("wait 7");
		// "send" calls the named method on the named object; the menu's handler prints
		// "BtnClicked" followed by the argument it was given.
		Assert.Contains("BtnClickedhello", Run("send MainMenu1 OnBtnClicked hello"));
		string reply = null;
		// The reply callback given to Send is called with the text that later reaches
		// ExternalHandler's CallBackReceiver, here "42".
		UnityInteractor.Send(eInteractionType.eSHOW_SCORE, null, null, text => reply = text);
		Run("send ExternalHandler CallBackReceiver 42");
		Assert.Equal("42", reply);
		Run("click Hard", "wait 5");
		// The Ad(3) line sent during the splash is not repeated by a pause 5 s into the flight; a
		// pause after 20 s more does send it again.
		Assert.DoesNotContain(Ad(3), Run("click PauseButton"));
		Assert.NotNull(Find("Pause(Clone)"));
		Run("wait 20", "click playbutton");
		Assert.Contains(Ad(3), Run("background"));
	}

	[Fact]
	public void ScenePiecesBlinkTintScaleAndClearBehind()
	{
		Start();
		Run("wait 7.1");
		Assert.Equal(0.2f, Scenes.Skybox.GetColor("_Tint").r);
		Transform title = Find("Title").transform;
		// Screen is fixed at 1280 by 720, so the title's x scale is 1280/720/1.334, about 1.3327,
		// and its x position is three times that, about 3.998.
		Assert.Equal(1280f / 720 / 1.334f, title.localScale.x, 3);
		Assert.Equal(3 * 1280f / 720 / 1.334f, title.position.x, 3);
		Run("click Hard", "wait 0.6");
		Material radar = Get<Renderer>("Radar").material;
		// The radar is red 0.6 s after Hard and clear 0.5 s later, so it blinks; 8 s after that
		// _audGameSound1 has played and the hangar has been removed.
		Assert.Equal(Color.red, radar.color);
		Run("wait 0.5");
		Assert.Equal(Color.clear, radar.color);
		Assert.Contains("[sound] _audGameSound1", Run("wait 8"));
		Assert.Null(Find("Hangar"));
	}

	[Fact]
	public void UITestSwitchesScreensTurnsTheJetTracksTheFingerAndStartsTheGame()
	{
		// The uitest scene starts with the prefs that Hard would store, so that its start button
		// can open testing.
		Start("uitest", "Speed=100", "GenerationTime=3");
		Run("key Space");
		Assert.True(Find("SecondScreen(Clone)") != null && Find("MainMenu(Clone)") == null);
		Run("key Escape");
		Assert.NotNull(Find("MainMenu(Clone)"));
		Transform jet = Find("Jet").transform;
		Vector3 idle = jet.position;
		Run("wait 1");
		// Even with no input, the jet must be in a different place after 1 s.
		Assert.NotEqual(idle, jet.position);
		Run("press 600 600");
		Vector3 held = jet.position;
		float heading = jet.eulerAngles.y;
		// A 200 px drag to the right holds the jet in place and takes 20 degrees off its heading
		// (90 becomes 70); 20 is also 200 times the 0.1 that the Input stub applies to Mouse X.
		Assert.Contains("!!!!!!!! 0", Run("move 800 600"));
		Assert.Equal(held, jet.position);
		Assert.Equal((heading + 340) % 360, jet.eulerAngles.y, 2);
		// The printed marker shows 0 while the finger is down and -1 after release.
		Assert.Contains("!!!!!!!! -1", Run("release", "wait 0.01"));
		Assert.Contains("[scene] testing", Run("click startgame"));
	}
}
