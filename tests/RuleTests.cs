/*
 * Drives the game through text commands such as wait, press, move, click, key and tilt, then
 * checks saved preferences, scene objects and the returned output log against the expected rules.
 * Each test begins with Start, Fly or TakeOff from Game, and later steps read the state those
 * calls set up, so the order of calls within a test matters.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>The rules, branches and error paths that play rests on.</summary>
public class RuleTests
{
	[Fact]
	public void CarouselRoundsToTheNearestJetWrapsAt360AndSnapsPastTheRightEdge()
	{
		Start();
		// Dragging from x 600 to 710 and releasing should settle the carousel on the nearest jet,
		// jet 2.
		Run("wait 7", "press 600 300", "move 710 300", "release", "wait 1");
		Assert.Equal(2, Pref("CurrentJetNo"));
		// A longer drag to 810 passes the last jet and wraps round to jet 0.
		Run("press 600 300", "move 810 300", "release", "wait 1");
		Assert.Equal(0, Pref("CurrentJetNo"));
		// There is no release here: dragging out to x 1300, past the right edge, must snap the
		// selection by itself.
		Run("press 600 300", "move 690 300", "move 1300 300", "wait 1");
		Assert.Equal(1, Pref("CurrentJetNo"));
	}

	[Fact]
	public void FirstCarouselJetFliesAsTheLastIntroJet()
	{
		Fly();
		Assert.True(Find("IntroJet5") != null && Find("IntroJet1") == null);
	}

	[Fact]
	public void RemoveAdsDropsEveryAdButNotTheOtherRequests()
	{
		// The output of one more second is appended, so ads requested just after take-off are
		// checked too.
		string output = Fly("RemoveAds=1") + Run("wait 1");
		Assert.DoesNotContain(Ad(0), output);
		Assert.DoesNotContain(Ad(1), output);
		Assert.DoesNotContain(Ad(3), output);
		Assert.Contains(Ad(4, "5", "MainMenu"), output);
	}

	[Fact]
	public void RatePopupComesOnEveryEighthMenuVisit()
	{
		// With RateCount at 6, the splash-to-menu visit makes 7 with no popup. Returning from Help
		// is the eighth visit, which shows it and resets the count to 0.
		Start("splash", "FirstTime=1", "Sound=1", "RateCount=6");
		Assert.DoesNotContain(Ad(7), Run("wait 7"));
		Assert.Contains(Ad(7), Run("click Help", "click CloseButton", "wait 0.01"));
		Assert.Equal(0, Pref("RateCount"));
	}

	[Fact]
	public void FuelIsClampedWarnsEachSecondBelowAThirdAndEndsTheGameWhenEmpty()
	{
		Fly();
		ProgressBar fuel = Get<ProgressBar>("HealthBar");
		fuel.SetProgressVal(50);
		Assert.Equal(1, fuel.miProgVal);
		fuel.SetProgressVal(-80000);
		// Splitting on the sound tag counts the warnings: 2.1 seconds below a third should give
		// two, one per second.
		Assert.Equal(2, Run("wait 2.1").Split("[sound] _audWarning").Length - 1);
		fuel.SetProgressVal(20000);
		// Fuel back above a third stops the warnings.
		Assert.DoesNotContain("_audWarning", Run("wait 1.1"));
		fuel.SetProgressVal(-100000);
		Assert.Equal(0, fuel.miProgVal);
		Assert.True(score.exit);
		Assert.NotNull(Find("JetExplosion(Clone)"));
	}

	[Fact]
	public void GameOverSavesATiedHighscoreReplaysOnEscapeAndGoesHome()
	{
		Fly();
		// The score equals the old highscore, so a tie must still be saved.
		score.highscore = score.score1 = 500;
		Get<ProgressBar>("HealthBar").SetProgressVal(-100000);
		Run("wait 3.1");
		Assert.Equal(500, Pref("highscore"));
		Assert.Contains("[scene] testing", Run("key Escape"));
		Run("wait 0.01");
		Get<ProgressBar>("HealthBar").SetProgressVal(-100000);
		Run("wait 3.1");
		Assert.Contains("[scene] menuscreen", Run("click Homebutton"));
	}

	[Fact]
	public void SunBelowTheHorizonMarksTheLastHitThenEndsTheGame()
	{
		Enemy obstacle = TakeOff();
		Find("Sun").transform.position = new Vector3(0, -0.9f, 300);
		// With the sun at y -0.9, a hit only marks the last hit and does not end the game.
		Hit(obstacle, false);
		Assert.True(Get<testing>("player")._bLastHit);
		Assert.Contains("[sound] _audJetCrash", Hit(Object.FindObjectsOfType<Enemy>().First(e => e.player != null), false));
		Assert.NotNull(Find("JetExplosion(Clone)"));
		Assert.False(score.exit);
		// At y -1.05 the next hit ends the game.
		Find("Sun").transform.position = new Vector3(0, -1.05f, 300);
		Hit(Object.FindObjectsOfType<Enemy>().First(e => e.player != null), false);
		Assert.True(score.exit);
	}

	[Fact]
	public void CountdownShowsThreeTwoOneGoWithThePauseButtonHiddenUntilItEnds()
	{
		string output = Fly() + Run("wait 0.5");
		List<string> shown = new List<string>();
		for (int i = 0; i < 4; i++)
		{
			shown.Add(Get<TextMesh>("CountDown").text);
			Assert.Null(Find("PauseButton"));
			output += Run("wait 1");
		}
		Assert.Equal(new[] { "3", "2", "1", "Go!" }, shown);
		Assert.Null(Find("CountDown"));
		Assert.NotNull(Find("PauseButton"));
		// The first index is at least 0 and the list is ascending, so all four count sounds are
		// found, in order.
		int[] sounds = Enumerable.Range(0, 4).Select(i => output.IndexOf("[sound] _audCount" + i)).ToArray();
		Assert.True(sounds[0] >= 0 && sounds.SequenceEqual(sounds.OrderBy(i => i)));
	}

	[Fact]
	public void TiltSteersTripledAndClampedToOne()
	{
		TakeOff("FirstTime=1", "Sound=1", "Accmtr=1");
		Clear();
		Transform player = Find("player").transform;
		Run("tilt 0.1", "wait 4");
		// A tilt of 0.1, tripled to 0.3, should leave the yaw near 6 degrees after 4 seconds. A
		// tilt of 5 clamps to 1, which gives about 20.
		Assert.InRange(player.eulerAngles.y, 5.5f, 6.5f);
		Run("tilt 5", "wait 4");
		Assert.InRange(player.eulerAngles.y, 19.5f, 20.5f);
	}

	[Fact]
	public void ObstaclesMoveAsTheirStageSays()
	{
		Enemy obstacle = TakeOff();
		Clear();
		Vector3 at = obstacle.transform.position;
		spawnenimies.iNextStage = 4;
		Run("wait 0.01");
		// Stage 4 moves the obstacle 0.2 forward in z per step, and stage 2 moves it 0.2 left in
		// x. Both are compared to three decimals.
		Assert.Equal(at.z + 0.2f, obstacle.transform.position.z, 3);
		spawnenimies.iNextStage = 2;
		Run("wait 0.01");
		Assert.Equal(at.x - 0.2f, obstacle.transform.position.x, 3);
	}

	[Fact]
	public void PauseScreenRestartsTheFlightOrGoesHome()
	{
		TakeOff();
		Clear();
		Run("click PauseButton");
		Assert.Contains("[scene] testing", Run("click RestartButton"));
		Assert.Equal(0, score.score1);
		// The 5-second wait lets the restarted countdown end, because the pause button stays
		// hidden until then.
		Run("wait 5", "click PauseButton");
		Assert.Contains("[scene] menuscreen", Run("key Escape"));
	}

	[Fact]
	public void UnknownScreenNameClearsTheScreenAndShowsNothing()
	{
		Start("uitest");
		Run("wait 0.1");
		// An unknown name still clears the current screen.
		UIHandler.ShowScreen("Nothing");
		Run("wait 0.01");
		Assert.Null(Find("MainMenu(Clone)"));
		Assert.Null(Find("SecondScreen(Clone)"));
	}
}
