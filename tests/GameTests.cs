/*
 * Drives the whole game through its text command interface and checks the results from three
 * sources: the captured console log, the scene objects found by name, and the saved values. The
 * constructor clears every static a previous test could have changed, points saved values at a
 * fresh file, and only then starts the game, so each test begins on the main menu. Helpers read
 * positions, label text and the "made" lines, and the tests use them to check timing windows,
 * bounds, counters and sounds.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as play/ does and acts through its commands. The scripts and the engine's clock share
// statics that only a new run of the program would reset, so each test resets them and starts on its own saved-values
// file.
public class GameTests : IDisposable
{
	/// <summary>
	/// Collects everything the game prints for the whole test. Log always returns the full text so
	/// far, so tests that want only later output first record Log.Length and read on from that
	/// mark.
	/// </summary>
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	/// <summary>
	/// The resets must come before Play.Start, or the new run would begin from the last test's
	/// flags and frame count. File.Delete does not throw when the file is absent, so the first test
	/// in a run is fine too.
	/// </summary>
	public GameTests()
	{
		string saved = Path.Combine(AppContext.BaseDirectory, "TestPlayerPrefs.txt");
		File.Delete(saved);
		PlayerPrefs.path = saved;
		Engine.frames = 0;
		PlayerController.playerState = true;
		PlayerController.distance = 0;
		CreateEnemy.enemyState = true;
		CreateEnemyPatch.canCreatePatch = false;
		CreateRocketBlast.canBombStatus = false;
		CreateEnemyFireBall.fireBallStatus = false;
		CreateMagnet.magnetRingCount = 0;
		DestoryMainEnemy.winningScreen = false;
		MainMenuButtonsScript.soundStatus = true;
		AudioListener.pause = false;
		// A 640 by 1136 screen puts its centre at (320, 568), which is the point the touch test
		// taps.
		Screen.width = 640;
		Screen.height = 1136;
		// The output is redirected before Start, so the menu music line printed on the first
		// frames is captured.
		Console.SetOut(output);
		Play.Start();
	}

	/// <summary>
	/// Puts the real console back, so the next test's constructor saves the real writer and not
	/// this test's StringWriter.
	/// </summary>
	public void Dispose()
	{
		Console.SetOut(console);
	}

	/// <summary>
	/// Commands run one after another, each to completion, so a wait in one command counts from
	/// where the previous command left the clock.
	/// </summary>
	static void Run(params string[] commands)
	{
		foreach (string command in commands)
		{
			Play.Run(command);
		}
	}

	string Log { get { return output.ToString(); } }

	/// <summary>
	/// Tests take a null result to mean the object is gone or was never made.
	/// </summary>
	static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	static Vector3 Position(string name)
	{
		return Find(name).transform.position;
	}

	static string Text(string name)
	{
		// This throws if the object is missing, so only call it on labels the scene is known to
		// have.
		return Find(name).GetComponent<GUIText>().text;
	}

	// The game time and name of each object made, from the lines the stand-in prints.
	(float time, string name)[] Made(int from = 0)
	{
		// Each match gives the time in the brackets and the object's name, for example "[ 12.34]
		// made fireBall at" yields (12.34, "fireBall"). from skips output before a mark.
		return Regex.Matches(Log.Substring(from), @"\[\s*([\d.]+)\] made (\S+) at").Select(m => (float.Parse(m.Groups[1].Value), m.Groups[2].Value)).ToArray();
	}

	[Fact]
	public void MenuPlaysMusicTurnsSoundOverAndStartsTheGame()
	{
		Run("wait 0.1");
		Assert.Contains("plays backGroundAudioClip (looping)", Log);
		Run("click sound");
		Assert.False(MainMenuButtonsScript.soundStatus);
		Assert.Contains("plays mouseDownAudioClip1", Log);
		Assert.Contains("plays mouseUpAudioClip1", Log);
		Run("click sound");
		Assert.True(MainMenuButtonsScript.soundStatus);
		Run("click play");
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Find("EnginePlayer"));
	}

	[Fact]
	public void QuitPopupClosesOnNoAndQuitsOnYes()
	{
		Run("click quit");
		Assert.NotNull(Find("popupQuit"));
		Assert.Null(Find("play"));
		Run("click no");
		Assert.Null(Find("popupQuit"));
		Assert.NotNull(Find("play"));
		Run("click quit", "click yes");
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void ScoreBoardShowsTheSavedValues()
	{
		PlayerPrefs.SetInt("maxdistance", 90);
		PlayerPrefs.SetInt("highscore", 7);
		PlayerPrefs.SetInt("totalCoins", 472);
		// Reloading the menu makes the scoreboard read the values saved just above rather than the
		// empty ones it saw at start.
		Run("load 0", "wait 0.1");
		Assert.Equal("METER 90", Text("totalDistance"));
		Assert.Equal("HIGH SCORE 7", Text("totalHighScore"));
		Assert.Equal("472", Text("totalCoins"));
		Assert.Equal("thousand0 hundred4 ten7 unit2", ShownDigits());
		// No reload happens here, so the digits change within 0.1 s only if the menu reads the
		// total again while it runs.
		PlayerPrefs.SetInt("totalCoins", 7);
		Run("wait 0.1");
		Assert.Equal("thousand0 hundred0 ten0 unit7", ShownDigits());
	}

	static string ShownDigits()
	{
		// This builds all forty place and digit names in thousand, hundred, ten, unit order and
		// keeps those present, so a correct board gives exactly one name per place. For 472 that
		// is 0, 4, 7 and 2.
		return string.Join(" ", new[] { "thousand", "hundred", "ten", "unit" }.SelectMany(place => Enumerable.Range(0, 10).Select(digit => place + digit)).Where(name => Find(name) != null));
	}

	[Theory]
	[InlineData(7, "thousand0 hundred0 ten0 unit7")]
	[InlineData(47, "thousand0 hundred0 ten4 unit7")]
	[InlineData(4721, "thousand4 hundred7 ten2 unit1")]
	public void TotalCoinDigitsShowEachPlace(int total, string shown)
	{
		// The menu from the constructor is already showing, so waiting one frame is enough for the
		// new total to show.
		PlayerPrefs.SetInt("totalCoins", total);
		Run("wait 0.1");
		Assert.Equal(shown, ShownDigits());
	}

	[Fact]
	public void ArrowKeysAndATouchMoveThePlane()
	{
		Run("load 1", "hold RightArrow 0.1");
		Assert.Equal(1f, Position("EnginePlayer").x, 3);
		// A tap at the screen centre must move the plane to x 0, y 5.
		Run("touch 320 568");
		Assert.Equal(0f, Position("EnginePlayer").x, 3);
		Assert.Equal(5f, Position("EnginePlayer").y, 3);
	}

	[Fact]
	public void ThePlaneStopsAtItsBounds()
	{
		// Five seconds of holding is long enough to reach each limit. Each range allows 0.1 either
		// side of -2.6, -0.64, 2.68 and 8.64.
		Run("load 1", "hold LeftArrow 5", "hold DownArrow 5");
		Assert.InRange(Position("EnginePlayer").x, -2.7f, -2.5f);
		Assert.InRange(Position("EnginePlayer").y, -0.74f, -0.54f);
		Run("hold RightArrow 10", "hold UpArrow 10");
		Assert.InRange(Position("EnginePlayer").x, 2.58f, 2.78f);
		Assert.InRange(Position("EnginePlayer").y, 8.54f, 8.74f);
	}

	[Fact]
	public void DistanceCountsAndTheBestIsSaved()
	{
		Run("load 1", "wait 10");
		// Ten seconds of play gives between 80 and 101 metres, and a new best is saved at once.
		Assert.InRange(PlayerController.distance, 80, 101);
		Assert.Equal(PlayerController.distance, PlayerPrefs.GetInt("maxdistance"));
		Assert.Equal("Meter: " + PlayerController.distance, Text("distanceGUIText"));
	}

	[Fact]
	public void ABestDistanceIsNotLowered()
	{
		PlayerPrefs.SetInt("maxdistance", 1000);
		Run("load 1", "wait 1");
		Assert.Equal(1000, PlayerPrefs.GetInt("maxdistance"));
		// With the saved best not beaten, the label reads "N M" instead of the "Meter: N" shown in
		// the test above.
		Assert.Equal(PlayerController.distance + " M", Text("distanceGUIText"));
	}

	[Fact]
	public void ScoreHudShowsCoinsAndScoreAndKeepsTheHighScore()
	{
		Run("load 1", "wait 0.1");
		// The score statics are set directly, and the labels show them after the next frame.
		PlayerController.Score = 12;
		PlayerController.coinCount = 3;
		Run("wait 0.1");
		Assert.Equal("3\nSCORE:12", Text("scoreText"));
		Assert.Equal(12, PlayerPrefs.GetInt("highscore"));
		PlayerController.Score = 5;
		Run("wait 0.1");
		Assert.Equal(12, PlayerPrefs.GetInt("highscore"));
		Assert.Equal("HIGHR SCORE: 12", Text("highScoreText"));
	}

	[Fact]
	public void EnemiesComeEveryTwoSecondsFromThree()
	{
		// By 9.9 s four small enemies have come, at about 3, 5, 7 and 9 s.
		Run("load 1", "wait 2.9");
		Assert.Empty(Made());
		Run("wait 7");
		Assert.Equal(4, Made().Count(m => m.name.StartsWith("smallEnemy")));
	}

	[Fact]
	public void EnemyPoolsFollowTheirWindowsThenRandomEnemiesFrom120Seconds()
	{
		// Time.time is read before the load, so ages count from the level's start.
		float start = Time.time;
		Run("load 1", "wait 140");
		string[] pools = { "smallEnemy", "biggerEnemy", "twoBiggerEnemy", "threeBiggerEnemy", "fourBiggerEnemy", "bigEnemy1_", "bigEnemy1_", "bigEnemy1_" };
		// These are the allowed number ranges after the name for windows 5, 6 and 7, from 75 s to
		// 120 s.
		int[][] indices = { new[] { 0, 4 }, new[] { 6, 11 }, new[] { 13, 16 } };
		var waves = Made().Where(m => !m.name.StartsWith("fireBall") && !m.name.StartsWith("randomEnemy")).Select(m => (age: m.time - start, m.name)).ToArray();
		Assert.Equal(59, waves.Length);
		// Waves within 0.01 s of a multiple of 15 are skipped, since rounding could put them in
		// either window.
		foreach (var wave in waves.Where(w => Math.Abs(w.age / 15f - Math.Round(w.age / 15f)) > 0.01f))
		{
			// The window is the age divided by 15, so a wave at 80 s is in window 5 and must be a
			// bigEnemy1_ numbered 0 to 4.
			int window = (int)(wave.age / 15f);
			Assert.StartsWith(pools[window], wave.name);
			if (window >= 5)
			{
				Assert.InRange(int.Parse(wave.name.Substring(pools[window].Length)), indices[window - 5][0], indices[window - 5][1]);
			}
		}
		var random = Made().Where(m => m.name.StartsWith("randomEnemy")).ToArray();
		// Random enemies only begin once 120 s have passed.
		Assert.All(random, m => Assert.True(m.time - start >= 119.99f));
		// One a call, from the whole pool: the pool follows the time since the level began, not the time it began at.
		Assert.Equal(41, random.Length);
		Assert.Contains(random, m => int.Parse(m.name.Substring("randomEnemy".Length)) >= 12);
	}

	[Fact]
	public void NoEnemiesComeOnceThePlaneIsGone()
	{
		// GameOver is called straight after the load, before the first enemy at 3 s.
		Run("load 1", "call PlayerController.GameOver");
		int mark = Log.Length;
		Run("wait 10");
		Assert.DoesNotContain(Made(mark), m => m.name.Contains("Enemy") || m.name.StartsWith("fireBall"));
	}

	[Fact]
	public void AnAlertComesBeforeEachFireballAtItsX()
	{
		// At 10.1 s the alert is up. Two seconds later the fireball has replaced it at the same x.
		Run("load 1", "wait 10.1");
		Assert.Contains("plays fireBallAlertAudioClip", Log);
		Vector3 alert = Position("fireBallAlert");
		Assert.InRange(alert.x, -2.5f, 2.58f);
		Run("wait 2");
		Assert.Null(Find("fireBallAlert"));
		Assert.Equal(alert.x, Position("fireBall").x);
		Assert.Contains("plays fireBallFiredAudioClip", Log);
	}

	[Fact]
	public void TheBossComesAtTwoHundredSecondsFiresAndFallsPastAThousandPoints()
	{
		// The boss alert sounds between 197.9 s and 198.1 s. The boss is still absent at 199.9 s
		// and has been made by 200.2 s.
		Run("load 1", "wait 197.9");
		Assert.DoesNotContain("mainEnemyAlert", Log);
		Run("wait 0.2");
		Assert.Contains("plays mainEnemyAlertAudioClip", Log);
		Run("wait 1.8");
		Assert.Null(Find("mainEnemy"));
		Run("wait 0.3");
		Assert.Contains("made mainEnemy at (0.10, 11.00, -0.02)", Log);
		Run("wait 5");
		Assert.True(Position("mainEnemy").y <= 7.2f);
		Assert.Equal(2, Made().Count(m => m.name == "mainEnemyFire"));
		Assert.Contains("plays mainEnemyFiredAudioClip", Log);
		// Each hit makes one small explosion. After 204 hits the boss is still alive, and the next
		// hit destroys it with four big explosions.
		Run("hit mainEnemy rocket 199", "hit mainEnemy fire1 5");
		Assert.NotNull(Find("mainEnemy"));
		Assert.Equal(204, Made().Count(m => m.name == "smallExplosionMainEnemy"));
		Run("hit mainEnemy fire1");
		Assert.Null(Find("mainEnemy"));
		Assert.Equal(4, Made().Count(m => m.name == "bigExplosionMainEnemy"));
		Assert.True(DestoryMainEnemy.winningScreen);
		Assert.False(PlayerController.playerState);
	}

	[Fact]
	public void TheWinningScreenShowsTheFinalFigures()
	{
		Run("load 1", "wait 200.1");
		// The winning screen waits at x -22 until the boss falls, then moves to 0.08.
		Assert.Equal(-22f, Position("WinningScreen").x);
		Run("hit mainEnemy fire1 1001", "wait 0.1");
		Assert.Equal(0.08f, Position("WinningScreen").x);
		Assert.Equal("" + PlayerController.distance, Text("finalDistance_GUIText"));
		Assert.Equal("0", Text("finalScore_GUIText"));
		Assert.Equal("0", Text("finalCoin_GUIText"));
	}

	[Fact]
	public void ThePatchButtonSpendsACountAndStopsTheEnemies()
	{
		PlayerPrefs.SetInt("patchcount", 2);
		PlayerPrefs.SetInt("fireblastcount", 1);
		// Counts of 2 and 1 are saved before the load, so the button labels read them when the
		// level begins.
		Run("load 1", "wait 0.1", "click patchButton");
		Assert.NotNull(Find("enemyPatch"));
		Assert.Equal("1", Text("EnemyPatchCountGUIText"));
		Assert.Equal(1, PlayerPrefs.GetInt("patchcount"));
		// While the patch is out the rocket button does nothing and keeps its count.
		Run("click rocketButton");
		Assert.Null(Find("rocket"));
		Assert.Equal(1, PlayerPrefs.GetInt("fireblastcount"));
		Run("wait 15");
		Assert.DoesNotContain(Made(), m => m.name.Contains("Enemy") || m.name.StartsWith("fireBall"));
	}

	[Fact]
	public void ButtonsDoNothingWithoutASavedCountAndThePatchWaitsForARocket()
	{
		// With no saved counts, neither button makes anything.
		Run("load 1", "wait 0.1", "click patchButton", "click rocketButton");
		Assert.Null(Find("enemyPatch"));
		Assert.Null(Find("rocket"));
		Assert.Equal("0", Text("EnemyPatchCountGUIText"));
		PlayerPrefs.SetInt("patchcount", 1);
		PlayerPrefs.SetInt("fireblastcount", 1);
		// Here the rocket is used first, and the patch then stays away and keeps its count while
		// the rocket flies.
		Run("click rocketButton", "click patchButton");
		Assert.Null(Find("enemyPatch"));
		Assert.Equal(1, PlayerPrefs.GetInt("patchcount"));
	}

	[Fact]
	public void TheRocketDestroysEnemiesWithAScaledExplosionAndExpires()
	{
		PlayerPrefs.SetInt("fireblastcount", 1);
		Run("load 1", "wait 0.1", "click rocketButton");
		Assert.Contains("made rocket at (0.00, -1.50, -0.02)", Log);
		Assert.Equal("0", Text("EnemyBombCountGUIText"));
		// Each enemy kind gives its own explosion scale. The steps are spaced 0.3 s apart.
		foreach (var (enemy, scale) in new[] { ("smallEnemy0", 1f), ("biggerEnemy0", 1.5f), ("twoBiggerEnemy0", 1.5f), ("threeBiggerEnemy0", 2f) })
		{
			Run("hit rocket " + enemy);
			Assert.Null(Find(enemy));
			Assert.Equal(scale, Find("rocketBlastExplosion").transform.localScale.x);
			Run("wait 0.3");
		}
		Assert.Equal(4, Regex.Matches(Log, "plays explosionClip").Count);
		// A fireball survives a rocket hit.
		Run("spawn fireBall 0 3", "hit rocket fireBall");
		Assert.NotNull(Find("fireBall"));
		Run("wait 2");
		// The flight runs from the rocket's made line to its removed line and lasts 1.55 to 1.62
		// s.
		float flight = float.Parse(Regex.Match(Log, @"\[\s*([\d.]+)\] removed rocket\n").Groups[1].Value) - Made().Single(m => m.name == "rocket").time;
		Assert.InRange(flight, 1.55f, 1.62f);
		Assert.False(CreateRocketBlast.canBombStatus);
	}

	[Theory]
	[InlineData("BulletPowerUp")]
	[InlineData("EnemyPatchPowerUp")]
	[InlineData("EnemyPatchCountPowerUp")]
	[InlineData("FirePowerUp")]
	[InlineData("magnetPowerUp")]
	public void PowerUpsWorkForThePlaneOnly(string powerUp)
	{
		PlayerPrefs.SetInt("patchcount", 1);
		PlayerPrefs.SetInt("fireblastcount", 1);
		// A hit from an enemy must leave the power-up in place. Both counts start at 1, so a
		// pickup shows as 2.
		Run("load 1", "wait 0.1", "spawn " + powerUp + " 0 3", "hit " + powerUp + " smallEnemy0");
		Assert.NotNull(Find(powerUp));
		Run("hit " + powerUp + " EnginePlayer", "wait 0.1");
		Assert.Null(Find(powerUp));
		Assert.Equal(powerUp == "BulletPowerUp", PowerUp.bulletPowerUpStatus);
		Assert.Equal(powerUp == "EnemyPatchPowerUp", Find("enemyPatch") != null);
		Assert.Equal(powerUp == "EnemyPatchCountPowerUp" ? "2" : "1", Text("EnemyPatchCountGUIText"));
		Assert.Equal(powerUp == "FirePowerUp" ? 2 : 1, PlayerPrefs.GetInt("fireblastcount"));
		Assert.Equal(powerUp == "magnetPowerUp", Find("megnetRing") != null);
	}

	[Fact]
	public void MissedPowerUpsAreRemovedBelowTheScreen()
	{
		// A power-up made at y 1 is still there at 0.5 s and removed by 0.7 s.
		Run("load 1", "spawn FirePowerUp 1 1", "wait 0.5");
		Assert.NotNull(Find("FirePowerUp"));
		Run("wait 0.2");
		Assert.Null(Find("FirePowerUp"));
	}

	[Fact]
	public void TheMagnetRingFollowsThePlaneForTenSeconds()
	{
		// After 0.1 s of right arrow, the ring's x matches the plane's.
		Run("load 1", "spawn magnetPowerUp 0 3", "hit magnetPowerUp EnginePlayer", "hold RightArrow 0.1", "wait 0.1");
		Assert.Equal(Position("EnginePlayer").x, Position("megnetRing").x);
		// The ring is still there at 9.7 s and gone at 10.2 s, and its counter is back to zero.
		Run("wait 9.5");
		Assert.NotNull(Find("megnetRing"));
		Run("wait 0.5");
		Assert.Null(Find("megnetRing"));
		Assert.Equal(0f, CreateMagnet.magnetRingCount);
	}

	[Fact]
	public void TheMagnetRingGoesWithThePlane()
	{
		Run("load 1", "spawn magnetPowerUp 0 3", "hit magnetPowerUp EnginePlayer", "wait 1", "call PlayerController.GameOver", "wait 0.1");
		Assert.Null(Find("megnetRing"));
	}

	[Fact]
	public void GameOverExplodesThePlaneAndRestartBeginsAgain()
	{
		// By 3.5 s a small enemy is out. RestGame must clear it and reset the state, distance,
		// score and coins.
		Run("load 1", "wait 3.5");
		PlayerController.Score = 4;
		Run("call PlayerController.GameOver");
		Assert.Null(Find("EnginePlayer"));
		Assert.NotNull(Find("planDestory"));
		Assert.NotNull(GameObject.FindGameObjectWithTag("GameOverPopUp"));
		Assert.Contains("plays planCrashClip", Log);
		Run("wait 1.1");
		Assert.Null(Find("planDestory"));
		Run("call PlayerController.RestGame", "wait 0.1");
		Assert.NotNull(Find("EnginePlayer"));
		Assert.Null(GameObject.FindGameObjectWithTag("GameOverPopUp"));
		Assert.Null(Find("smallEnemy0") ?? Find("smallEnemy1"));
		Assert.True(PlayerController.playerState);
		Assert.InRange(PlayerController.distance, 0, 1);
		Assert.Equal(0, PlayerController.Score);
		Assert.Equal(0, PlayerController.coinCount);
	}

	[Fact]
	public void EachGameSoundPlaysOnItsOwnSource()
	{
		PlayerPrefs.SetInt("fireblastcount", 1);
		// At 12.1 s both fireball sounds have played. The rocket blast and the crash add two more,
		// each on its own source in that order.
		Run("load 1", "wait 12.1", "click rocketButton", "hit rocket smallEnemy0", "call PlayerController.GameOver");
		Assert.Equal(new[] { "explosionClip", "fireBallAlertAudioClip", "fireBallFiredAudioClip", "planCrashClip" },
			Find("SoundManager").GetComponent<SoundManager>().GetComponents<AudioSource>().Where(s => s.clip != null).Select(s => s.clip.name));
	}

	[Fact]
	public void NoGameSoundPlaysOnceSoundIsOff()
	{
		// Sound is turned off on the menu before play, and the mark skips the menu clicks.
		Run("click sound", "click play");
		int mark = Log.Length;
		Run("wait 12.1", "call PlayerController.GameOver");
		Assert.Contains("made fireBall ", Log.Substring(mark));
		Assert.DoesNotContain("plays", Log.Substring(mark));
	}

	[Fact]
	public void TextSizesFollowTheScreenWidth()
	{
		// Font size follows width divided by 16: 1280 gives 80 and 320 gives 20.
		Run("screen 1280 2272", "load 1", "wait 0.1");
		Assert.All(new[] { "distanceGUIText", "scoreText", "highScoreText", "EnemyPatchCountGUIText", "EnemyBombCountGUIText" },
			name => Assert.Equal(80, Find(name).GetComponent<GUIText>().fontSize));
		Run("screen 320 568", "load 0", "wait 0.1");
		Assert.All(new[] { "totalCoins", "totalDistance", "totalHighScore" }, name => Assert.Equal(20, Find(name).GetComponent<GUIText>().fontSize));
	}
}
