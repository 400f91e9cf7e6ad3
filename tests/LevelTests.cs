/*
 * Plays map 1 through the host's commands and checks the HUD countdown, the pause and game-over
 * menus, wave switching by score, shots at soldiers and the civilian, camera turning and a few
 * props. The constructor starts the map for every test, and a test that needs another start calls
 * Restart and then walks the menu again. Results are read from the recorded GUI draws,
 * PlayerPrefs, the static GameGUI fields and the components of named objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 6-19: a map played from the menu.</summary>
public class LevelTests : GameTest
{
	public LevelTests()
	{
		StartMap();
	}

	/// <summary>
	/// Reads the first label in the last GUI pass whose text holds a colon.
	/// </summary>
	static string Clock => GUI.lastPass.First(d => d.kind == "Label" && d.name.Contains(":")).name;

	[Fact]
	public void HudShowsScoreCountdownAndDamageBar()
	{
		Assert.NotNull(Drawn("$ 0"));
		Assert.Equal("00:50", Clock);
		Assert.NotNull(Drawn("progressBarEmpty"));
		Run("wait 10.2");
		Assert.Equal("00:40", Clock);
	}

	[Fact]
	public void CountdownRoundsUpAndShowsMinutes()
	{
		Run("wait 0.2");
		// After 0.2 s, 49.8 seconds remain and still show as 00:50, so the display rounds up. A
		// score of 100 on wave 5 then shows 160 seconds as 02:40.
		Assert.Equal("00:50", Clock);
		Run("prefs CurrentScore 100", "prefs WavePoints 5", "wait 0.1");
		Assert.Equal("02:40", Clock);
	}

	[Fact]
	public void FireStrikesTheColliderAheadWithTheGunChosenInTheMenu()
	{
		Restart();
		// Restart discards the map the constructor started, so the menu is walked again with the
		// other gun picked.
		Run("click texPlay", "click invisible", "click rightStyle", "click startStyle");
		Assert.False(Find("M24").activeSelf);
		Assert.True(Find("M24 Semi").activeSelf);
		AudioSource.clipsAtPoint.Clear();
		Fire();
		Assert.Equal(0, Get<Status>("Marine_Troop_rifle").HP);
		Assert.Single(AudioSource.clipsAtPoint);
	}

	[Fact]
	public void ZoomButtonsSwitchTheFieldOfView()
	{
		Run("call Player GameGUI Zoom");
		// A second Zoom keeps the narrow view, and only ZoomOut brings back 60.
		Assert.True(Camera.main.fieldOfView < 31);
		Assert.False(Find("zIN").activeSelf);
		Assert.True(Find("zOUT").activeSelf);
		Run("call Player GameGUI Zoom");
		Assert.True(Camera.main.fieldOfView < 31);
		Run("call Player GameGUI ZoomOut");
		Assert.Equal(60f, Camera.main.fieldOfView);
		Assert.True(Find("zIN").activeSelf);
		Assert.False(Find("zOUT").activeSelf);
	}

	[Fact]
	public void PauseFreezesTimeAndResumeGoesOn()
	{
		Run("wait 1", "key Escape", "wait 3");
		Assert.NotNull(Drawn("labelPause"));
		Assert.Equal(0f, Time.timeScale);
		// One second ran before the pause, so 49 remain, and three paused seconds leave that
		// unchanged. Each running second after resuming takes one more.
		Assert.Equal("00:49", Clock);
		Run("key Escape", "wait 1");
		Assert.Equal("00:48", Clock);
		Assert.True(Find("ActionCam").activeSelf);
		Assert.Contains("showInterstitial", Run("call Player GameGUI Pause"));
		Run("wait 2", "click resumeB", "wait 1");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("00:47", Clock);
	}

	[Fact]
	public void PauseRestartReloadsAndMainMenuBanksTheScore()
	{
		Run("prefs CurrentScore 15", "prefs WavePoints 2", "key Escape", "click restartB");
		Assert.Equal(1, Application.loadedLevel);
		// Restart clears the score without adding it to TotalCash, while the main menu adds the
		// 15.
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentScore"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCash"));
		Assert.Equal(1f, Time.timeScale);
		Run("prefs CurrentScore 15", "key Escape", "click mainMenuB");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(15, PlayerPrefs.GetInt("TotalCash"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TimeUpEndsTheGameAndRestartBanksTheScore()
	{
		// 51 s outlasts the 50 s countdown, yet the game-over label shows only within the next
		// three seconds, with showInterstitial printed on exactly one line.
		Run("prefs CurrentScore 3", "wait 51");
		Assert.Null(Drawn("labelGameOver"));
		string shown = Run("wait 2", "wait 1");
		Assert.NotNull(Drawn("labelGameOver"));
		Assert.Single(shown.Split('\n'), l => l.Contains("showInterstitial"));
		Run("click restartB");
		Assert.Equal(3, PlayerPrefs.GetInt("TotalCash"));
		Assert.False(GameGUI.isGameOver);
		Assert.Equal("00:50", Clock);
	}

	[Fact]
	public void GameOverMainMenuBanksTheScore()
	{
		Run("prefs CurrentScore 4", "wait 53.5", "click mainMenuB");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(4, PlayerPrefs.GetInt("TotalCash"));
	}

	[Fact]
	public void ScoreThresholdsSwitchWavesOnceEachAndResetTheCountdown()
	{
		// Each tuple holds the score set, the clock expected half a second later, and whether
		// wavePoint1 to wavePoint3 are active. At 45, for example, the first two are on and the
		// third is off.
		var stages = new[] { (10, "01:00", "010"), (25, "01:10", "001"), (45, "01:10", "110"), (70, "01:20", "101"), (100, "02:40", "111") };
		int wave = 1;
		foreach (var (score, clock, points) in stages)
		{
			Run("prefs CurrentScore " + score, "wait 0.5");
			Assert.Equal(++wave, PlayerPrefs.GetInt("WavePoints"));
			Assert.Equal(clock, Clock);
			Assert.Equal(points, string.Concat(new[] { "wavePoint1", "wavePoint2", "wavePoint3" }.Select(p => Find(p).activeSelf ? '1' : '0')));
		}
		// Another second at a score of 100 leaves the wave at 6, so no threshold is taken twice.
		Run("wait 1");
		Assert.Equal(6, PlayerPrefs.GetInt("WavePoints"));
	}

	[Fact]
	public void WaveTwoCountdownRunsBelowAScoreOfTen()
	{
		Run("prefs CurrentScore 6", "wait 1.5");
		// A 50 s countdown would read 00:49 here, so 00:59 shows a one-minute countdown running.
		Assert.Equal("00:59", Clock);
	}

	[Fact]
	public void LaterWavesReviveTheirEnemies()
	{
		GameObject first = Find("Marine_Troop_rifle");
		Fire(0, 0.9f);
		Run("wait 4.1");
		Assert.False(first.activeSelf);
		// The collider is disabled by hand so the test can show that the revive turns it back on.
		first.GetComponent<Collider>().enabled = false;
		Run("prefs CurrentScore 25", "prefs WavePoints 3", "prefs CurrentScore 45", "wait 0.1");
		Assert.True(first.activeInHierarchy);
		Assert.True(first.GetComponent<Collider>().enabled);
		Assert.True(first.GetComponent<iMove>().isMoving);
	}

	[Fact]
	public void HeadShotKillsAfterTheBannerAndScores()
	{
		GameObject enemy = Find("Marine_Troop_rifle");
		Fire(0, 0.9f);
		// The shot 0.9 degrees up is a head shot: the soldier stops and plays its dying animation
		// at once.
		Assert.False(enemy.GetComponent<iMove>().isMoving);
		Assert.Contains("Daying_on_belt", enemy.GetComponent<Animation>().played);
		Assert.NotNull(Drawn("headshot"));
		Run("wait 1");
		Fire(0, -0.9f);
		Run("wait 2.8");
		// The bar is still empty, so the dying soldier did no damage. It goes inactive between 2.8
		// s and 3 s after the second shot, and the kill gave 5 points.
		Assert.Equal(0f, GameGUI.progress);
		Assert.True(enemy.activeSelf);
		Run("wait 0.2");
		Assert.False(enemy.activeSelf);
		Assert.Equal(5, PlayerPrefs.GetInt("CurrentScore"));
	}

	[Fact]
	public void KillBannersFollowScoreAndWave()
	{
		// The banner depends on score and wave: 5 gives texNextWavePoint, 95 on wave 5 gives
		// texFinalWavePoint, and 140 on wave 6 gives texGameOver with the score label. Each case
		// needs a new start.
		Run("prefs CurrentScore 5");
		Fire(0, 0.9f);
		Assert.NotNull(Drawn("texNextWavePoint"));
		Restart();
		StartMap();
		Run("prefs CurrentScore 95", "prefs WavePoints 5");
		Fire(0, 0.9f);
		Assert.NotNull(Drawn("texFinalWavePoint"));
		Restart();
		StartMap();
		Run("prefs CurrentScore 140", "prefs WavePoints 6");
		Fire(0, 0.9f);
		Assert.NotNull(Drawn("texGameOver"));
		Assert.NotNull(Drawn("Your Score: 140"));
	}

	[Fact]
	public void BodyShotMakesTheEnemyAttackAndASecondKills()
	{
		GameObject enemy = Find("Marine_Troop_rifle");
		Fire();
		// The first body shot only stops the soldier. A second shot 0.04 s later still plays no
		// animation, and only the shot after a one-second wait kills.
		Assert.False(enemy.GetComponent<iMove>().isMoving);
		Fire();
		Run("wait 1");
		// Meanwhile the stopped soldier hurts the player, shown by the blood overlay and a bar
		// above zero.
		Assert.NotNull(Drawn("LightBlood"));
		Assert.True(GameGUI.progress > 0);
		Assert.Empty(enemy.GetComponent<Animation>().played);
		Fire();
		Assert.Contains("Daying_on_belt", enemy.GetComponent<Animation>().played);
	}

	[Fact]
	public void BodyShotsCountForEachSoldierAlone()
	{
		GameObject second = Get<GameGUI>("Player").enemyArrayWave4[1];
		Fire();
		Run("wait 1");
		// The second wave-4 soldier, 9.5 degrees to the right, only stops, because the shot at the
		// first one does not count toward it.
		Fire(9.5f);
		Assert.False(second.GetComponent<iMove>().isMoving);
		Assert.Empty(second.GetComponent<Animation>().played);
	}

	[Fact]
	public void LegShotsAloneNeverKill()
	{
		GameObject enemy = Find("Marine_Troop_rifle");
		// Neither the shot turned three degrees down nor the unturned one after it kills, while
		// the shot after turning three degrees up does.
		Fire(0, -3);
		Run("wait 1");
		Fire();
		Assert.Empty(enemy.GetComponent<Animation>().played);
		Run("wait 1");
		Fire(0, 3);
		Assert.Contains("Daying_on_belt", enemy.GetComponent<Animation>().played);
	}

	[Fact]
	public void AttackingEnemyEndsTheGameWhenTheBarIsFull()
	{
		Fire();
		// Thirty seconds of attacks by one soldier leave the bar short of full, and 35 seconds
		// fill it.
		Run("wait 30");
		Assert.False(GameGUI.isGameOver);
		Run("wait 5");
		Assert.True(GameGUI.isGameOver);
		Assert.NotNull(Drawn("labelGameOver"));
	}

	[Fact]
	public void ShotAtAWavePartnerAlertsTheOther()
	{
		Run("prefs CurrentScore 10", "wait 0.1");
		GameObject partner = GameObject.FindWithTag("Enemy22");
		Assert.True(partner.GetComponent<iMove>().isMoving);
		Fire(0, -3);
		Assert.False(partner.GetComponent<iMove>().isMoving);
		Vector3 toPlayer = Find("Player").transform.position - partner.transform.position;
		// A dot product above 0.999 means the partner faces the player within about 2.6 degrees.
		Assert.True(Vector3.Dot(partner.transform.forward, toPlayer.normalized) > 0.999f);
	}

	[Fact]
	public void ShotAfterTheWavePartnerDiedStopsTheSoldier()
	{
		Run("prefs CurrentScore 10", "wait 0.1");
		Fire(9.5f, 0.7f);
		Run("wait 4.2");
		// 4.2 s after the kill the partner is inactive, and FindWithTag skips inactive objects.
		Assert.Null(GameObject.FindWithTag("Enemy22"));
		Fire(-9.5f, -3.7f);
		Assert.False(GameObject.FindWithTag("Enemy21").GetComponent<iMove>().isMoving);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void CivilianHeadTakesTenThousandAndGroundOnlySounds()
	{
		GameObject civilian = Find("Civilian");
		// Speed 0 and a spot ten units ahead hold the civilian still in the line of fire.
		civilian.GetComponent<Enemy>().Speed = 0;
		civilian.transform.position = new Vector3(0, 0, 10);
		Find("wavePoint1").SetActive(false);
		AudioSource.clipsAtPoint.Clear();
		Fire(0, 1);
		Assert.Equal(0, civilian.GetComponent<Status>().HP);
		Assert.Single(AudioSource.clipsAtPoint);
		Run("wait 1");
		// The shot turned 31 degrees down hits only the ground: it adds one sound and leaves the
		// soldier at full HP.
		Fire(0, -31);
		Assert.Equal(2, AudioSource.clipsAtPoint.Count);
		Assert.Equal(100, Get<Status>("Marine_Troop_rifle").HP);
	}

	[Fact]
	public void CivilianWandersLevelAndSoldiersWalkStopAndIdle()
	{
		Transform civilian = Find("Civilian").transform;
		Vector3 start = civilian.position;
		Run("wait 1");
		// Precision 2 makes xUnit compare both values rounded to two decimals. The civilian covers
		// one unit in a second and the soldier 0.3 along -z.
		Assert.Equal(1f, Vector3.Distance(start, civilian.position), 2);
		Assert.Equal(0f, civilian.position.y);
		Transform soldier = Find("Marine_Troop_rifle").transform;
		float z = soldier.position.z;
		Run("wait 1");
		Assert.Equal(z - 0.3f, soldier.position.z, 2);
		Run("call Marine_Troop_rifle iMove Stop", "wait 1");
		// After Stop only one decimal is compared, so the soldier may drift by less than about
		// 0.05.
		Assert.Equal(z - 0.3f, soldier.position.z, 1);
		Run("call Marine_Troop_rifle iMove PlayIdle");
		Assert.Contains("Idle", soldier.GetComponent<Animation>().played);
	}

	[Fact]
	public void MouseTurnsTheCameraWithPitchHeldWithinSixty()
	{
		Run("mouse 2 0");
		Assert.Equal(30f, Camera.main.transform.eulerAngles.y, 2);
		Run("mouse 0 5");
		// Each mouse unit is 15 degrees, so 2 units give 30 of yaw. 5 units up is 75, which is
		// held to 60 and read as 300 because looking up is a negative x angle. 10 units down then
		// ends held at 60.
		Assert.Equal(300f, Camera.main.transform.eulerAngles.x, 2);
		Run("mouse 0 -10");
		Assert.Equal(60f, Camera.main.transform.eulerAngles.x, 2);
	}

	[Fact]
	public void CrosshairIsDrawnCentred()
	{
		Rect r = Drawn("CrosshairImg").rect;
		Assert.Equal((640f, 360f), (r.x + r.width / 2, r.y + r.height / 2));
	}

	[Fact]
	public void ShellDropPlaysASoundAndAParticleThatGoes()
	{
		Run("call Shell ShellDrop OnCollisionEnter");
		AudioSource source = Get<AudioSource>("Shell");
		// Either of the two clips is accepted, and the spawned hit particle must be gone within
		// 3.1 s.
		Assert.Contains(source.played.Single().name, new[] { "shell1", "shell2" });
		Assert.NotNull(GameObject.Find("ParticleHit(Clone)"));
		Run("wait 3.1");
		Assert.Null(GameObject.Find("ParticleHit(Clone)"));
		Assert.Equal(1f, source.pitch);
	}

	[Fact]
	public void ShellPitchFollowsTimeScaleDownToHalf()
	{
		Time.timeScale = 0.7f;
		Run("wait 0.04");
		Assert.Equal(0.7f, Get<AudioSource>("Shell").pitch);
		Run("key Escape", "wait 0.04");
		// Pausing sets the time scale to 0, yet the shell's pitch stays at 0.5.
		Assert.Equal(0.5f, Get<AudioSource>("Shell").pitch);
	}

	[Fact]
	public void RotorTurnsAtItsSpeedAndGunModelStaysPinned()
	{
		float start = Find("Rotor").transform.eulerAngles.y;
		Run("wait 0.5");
		// 180 degrees in half a second is 360 per second, and the modulo keeps the expected angle
		// in the 0 to 360 range that eulerAngles gives.
		Assert.Equal((start + 180) % 360, Find("Rotor").transform.eulerAngles.y, 1);
		Transform gun = Find("M24").transform;
		Vector3 pinned = gun.localPosition;
		gun.localPosition = new Vector3(5, 5, 5);
		Run("wait 0.04");
		// The moved gun is put back within one frame.
		Assert.Equal(pinned, gun.localPosition);
	}
}
