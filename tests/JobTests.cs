/*
 * Drives each screen as a player would, through the example host's text commands: frames advance
 * time by 1/60 s each, click and touch press named buttons, axis and tilt steer, and hit and send
 * act on named objects. Assertions read what was drawn, the host's printed output, the loaded
 * level, the game's statics and saved preferences. Each test starts with Game.Begin because the
 * scripts share static state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job, started as the example host starts it.</summary>
public class JobTests
{
	[Fact]
	public void MainMenuPlayShowsLoadingThenTheCarBrowser()
	{
		Game.Begin(0);
		Game.Do("frames 2");
		Assert.True(Game.Drawn("logoTitle") && Game.Drawn("btnExit"));
		// Application.LoadLevel takes effect at the end of the frame, so after one frame the level
		// is already 1 while only the loading text is expected; the browser's buttons are expected
		// a frame later.
		Game.Do("click btnPlay", "frames 1");
		Assert.True(Game.Drawn("Loading..."));
		Assert.Equal(1, Host.Level);
		Game.Do("frames 1");
		Assert.True(Game.Drawn("NextOff"));
	}

	[Fact]
	public void SoundOffFlipsTheArtAndStartsTheRaceWithAudioPaused()
	{
		Game.Begin(0);
		Game.Do("frames 1", "click btnSound", "frames 2");
		Assert.True(Game.Drawn("btnSoundPressed"));
		Assert.False(GameControl.GetInstance().VolumeOn);
		// Loading the race straight from the host, with no frame in between, shows that the race
		// reads the sound setting as it loads.
		Host.Load(2);
		Assert.True(AudioListener.pause);
	}

	[Fact]
	public void MoreAppsShareAndExitReachTheirStandIns()
	{
		Game.Begin(0);
		Game.Do("frames 1", "click btnMoreApps", "click btnShare", "click btnExit", "frames 1");
		Assert.Contains("Log AdsManager.ShowAdmobInterstitial: no ad shown", Host.Output);
		Assert.Contains(Host.Output, l => l.StartsWith("OpenURL https://play.google.com/store/search"));
		Assert.Contains(Host.Output, l => l.StartsWith("Log SocialNetworks.ShareURL: ") && l.Contains(" https://"));
		Assert.Contains("Quit", Host.Output);
	}

	[Fact]
	public void CarBrowserCyclesTheCarsWithCoinLocks()
	{
		Game.Begin(1);
		Game.Do("frames 1", "click NextOff", "frames 2");
		// One click from the default FerrariEnzo selects Murcilago, priced at 2500 while no coins
		// are saved, so it shows locked with no play button.
		Assert.Equal("Murcilago", GameControl.PlayerCar);
		Assert.True(Game.Drawn("Get 2500 Coins to unlock this Car") && Game.Drawn("Locked") && Game.Drawn("0"));
		Assert.False(Game.Drawn("PlayOff"));
		// Two more clicks reach the 10000 car and one more returns to FerrariEnzo, so the cycle is
		// expected to hold four cars.
		Game.Do("click NextOff", "frames 1", "click NextOff", "frames 2");
		Assert.True(Game.Drawn("Get 10000 Coins to unlock this Car"));
		Game.Do("click NextOff", "frames 2");
		Assert.True(Game.Drawn("FerrariEnzo") && Game.Drawn("PlayOff"));
		Assert.False(GameObject.Find("RoadRunner") != null || Game.Drawn("Locked"));
		Assert.NotEqual(Quaternion.identity, Game.Car.transform.rotation);
		// A stored car that the scene holds inactive is shown and turns from the first frame.
		Game.Begin(1, "RoadStream");
		GameObject.Find("RoadStream").SetActive(false);
		Game.Do("frames 2");
		Assert.NotEqual(Quaternion.identity, Game.Car.transform.rotation);
	}

	[Fact]
	public void StartOpensTheModesAndAModeLoadsTheRace()
	{
		Game.Begin(1);
		Game.Do("frames 1", "click PlayOff", "frames 2", "click twoway", "frames 1");
		Assert.Equal("TwoWay", GameControl.RaceType);
		Assert.Equal(2, Host.Level);
	}

	[Fact]
	public void BackButtonsLoadTheCarBrowserAndTheMenu()
	{
		Game.Begin(1);
		// BackOff leads up one screen at a time: from the mode choice to the car browser (level
		// 1), then from the browser to the menu (level 0).
		Game.Do("frames 1", "click PlayOff", "frames 2", "click BackOff", "frames 1");
		Assert.Equal(1, Host.Level);
		Game.Do("frames 1", "click BackOff", "frames 1");
		Assert.Equal(0, Host.Level);
	}

	[Fact]
	public void DrivingKeepsTheSelectedCarWithinItsLimitsSteersBrakesAndScores()
	{
		Game.Begin(2, "Murcilago");
		// 400 frames is about 6.7 s, enough to reach normal speed; of all the cars only the chosen
		// one is expected to remain in the scene.
		Game.Do("frames 400");
		Assert.Equal(new[] { "Murcilago" }, Levels.Cars.Where(name => GameObject.Find(name) != null));
		Assert.InRange(Game.Car.rigidbody.velocity.z, 145, 151);
		Assert.True(Game.Field<int>(Game.Car.GetComponent<PlayerCar_Script>(), "CurrentGear") > 0);
		int score = GameControl.score;
		// Holding the axis for 10 frames adds exactly 10, one point a frame.
		Game.Do("axis 1", "frames 10");
		Assert.Equal(score + 10, GameControl.score);
		WheelCollider wheel = Game.Car.GetComponent<PlayerCar_Script>().FrontLeftWheel;
		Assert.InRange(wheel.steerAngle, 9, 10);
		Assert.True(Game.Car.transform.position.x > -72.7f);
		Game.Do("tilt -5", "frames 1");
		Assert.Equal(-10, wheel.steerAngle);
		Game.Do("tilt 0", "axis 0", "touch brakeson", "frames 2");
		// With steering released the brake touch sets a brake torque of 150; 300 more frames (5 s)
		// of it should leave the car moving backwards along z.
		Assert.Equal(150, wheel.brakeTorque);
		Game.Do("frames 300");
		Assert.InRange(Game.Car.rigidbody.velocity.z, -1000, -1);
	}

	[Fact]
	public void BoostGivesTopSpeedElevenPointsAFrameAndTheFlame()
	{
		Game.Begin(2);
		Game.Do("frames 200", "touch Boost", "frames 1");
		// After 200 frames the car is at normal speed, and one frame of boost raises it to 180.
		Assert.Equal(180, GameControl.GetInstance().Speed);
		int score = GameControl.score;
		Game.Do("frames 2");
		// Two boosted frames add 22, 11 points a frame.
		Assert.Equal(score + 22, GameControl.score);
		Assert.True(Game.Drawn("BoostSelected") && GameObject.Find("NosBoost") != null);
		Game.Do("release", "frames 2");
		Assert.False(GameControl.isBoosted);
		Assert.True(Game.Drawn("Boost"));
	}

	[Fact]
	public void TrafficIsPlacedAheadAndTheTracksLeapfrog()
	{
		Game.Begin(2);
		// Set before the frames run so that trucks placed during them use this height, checked at
		// the end.
		GameControl.TruckPosY = 2;
		Game.Do("frames 400");
		float carZ = Game.Car.transform.position.z;
		Assert.Contains(Host.Objects(), o => o.name.EndsWith("(Clone)") && o.activeInHierarchy && o.transform.position.z > carZ);
		Assert.Equal(2556, GameObject.Find("TrackGrass").transform.position.z);
		// Trucks ride at the truck height, and the opposite centre lane lies between its left (-37) and right (-29).
		Game.Do("frames 300");
		GameObject[] placed = Host.Objects().Where(o => o.name.EndsWith("(Clone)") && o.activeInHierarchy).ToArray();
		Assert.Contains(placed, o => o.name.StartsWith("Truck") && o.transform.position.y == 2);
		Assert.Contains(placed, o => o.name.Contains("opp") && o.transform.position.x == -33);
	}

	[Fact]
	public void DrivingThroughTheCoinsAddsTen()
	{
		Game.Begin(2);
		Game.Do("frames 240");
		// 240 frames (4 s) of driving passes through the coins; the HUD shows the new count a
		// frame later.
		Assert.Equal(10, GameControl.coins);
		Game.Do("frames 1");
		Assert.True(Game.Drawn("10"));
	}

	[Fact]
	public void NitroRaisesTheShieldForFiveSeconds()
	{
		Game.Begin(2);
		Game.Do("frames 1");
		Game.Car.transform.position = GameObject.Find("Nitro").transform.position;
		Game.Do("frames 2");
		Assert.True(PlayerCar_Script.Guard && GameObject.Find("LifeGuard") != null && Game.Drawn("Health-bar"));
		Game.Do("frames 60");
		Assert.True(GameObject.Find("LifeGuard").GetComponent<Renderer>().material.GetFloat("_AllPower") < 0);
		// The full bar spans 40% of the screen width; about 62 frames (1.03 s) into a five-second
		// shield, 3.97 / 5 ≈ 0.79 should remain.
		Assert.InRange(Host.Draws.First(d => d.Name == "Health-bar").Rect.width / (Screen.width * 0.4f), 0.78, 0.8);
		Game.Do("frames 300");
		Assert.False(PlayerCar_Script.Guard || GameObject.Find("LifeGuard") != null);
	}

	[Fact]
	public void AHitAtNoLivesCrashesAndRestartKeepsTheBestScoreAndCoins()
	{
		Game.Begin(2);
		for (int life = 2; life >= 0; life--)
		{
			// 181 frames is just over three seconds, so each hit lands outside the previous grace
			// and costs a life: 3, 2, 1, then 0.
			Game.Do("frames 181", "hit Collider1");
			Assert.Equal(life, GameControl.life);
		}
		// The nitro placed ahead may have raised the shield meanwhile.
		Game.Do("frames 181");
		PlayerCar_Script.Guard = GameControl.NosCollected = false;
		Game.Do("hit SideCollider2", "frames 2");
		Assert.Contains("PlayOneShot crash", Host.Output);
		int score = GameControl.score, coins = GameControl.coins;
		Assert.True(Game.Drawn("GameOverBg") && Game.Drawn(score.ToString()) && Game.Drawn(coins.ToString()));
		// The best score is saved once the game-over screen shows, while the coins are saved only
		// when Restart is clicked.
		Assert.Equal(score, PlayerPrefs.GetInt(GameControl.BEST_SCORE_KEY));
		Game.Do("click GORestartOff", "frames 1");
		Assert.Equal(coins, PlayerPrefs.GetInt(GameControl.COINS_KEY));
		Assert.Equal(2, Host.Level);
	}

	[Fact]
	public void TimeTrialEndsTheRaceAtZero()
	{
		Game.Begin(2, "FerrariEnzo", "TimeTrial");
		Game.Do("frames 60");
		Assert.True(Game.Drawn("time left") && Game.Drawn(PlayerCar_Script.time.ToString()));
		// One second into a time trial the clock reads about 99, so it counts down from about 100.
		Assert.InRange(PlayerCar_Script.time, 98.9f, 99.1f);
		PlayerCar_Script.time = 0.05f;
		// From 0.05 s, four frames (about 0.067 s) carry the clock past zero and end the race.
		Game.Do("frames 4");
		Assert.Equal(GameStates.OVER, GameGUI.GameState);
	}

	[Fact]
	public void PauseStopsTimeAndAudioUntilResumeAndRestartReloads()
	{
		Game.Begin(2);
		Game.Do("frames 10", "click Pause", "frames 1");
		Assert.True(Time.timeScale == 0 && AudioListener.pause);
		Game.Do("frames 1", "click ResumeOff", "frames 1");
		Assert.True(Time.timeScale == 1 && !AudioListener.pause && GameGUI.GameState == GameStates.RUNNING);
		Game.Do("frames 1", "click Pause", "frames 2", "click RestartOff", "frames 1");
		// Restart from the pause menu clears the score and passes through LOADING for one frame
		// before RUNNING.
		Assert.Equal(0, GameControl.score);
		Assert.Equal(GameStates.LOADING, GameGUI.GameState);
		Game.Do("frames 1");
		Assert.Equal(GameStates.RUNNING, GameGUI.GameState);
	}

	[Fact]
	public void TheCameraButtonTogglesNearAndFarAndTheCameraFollows()
	{
		Game.Begin(2);
		Game.Do("frames 30", "click Camera", "frames 2");
		CameraSmoothFollow follow = GameObject.Find("Camera").GetComponent<CameraSmoothFollow>();
		Assert.Equal(new[] { 18f, 30f }, new[] { follow.height, follow.distance });
		// The far view holds the camera exactly 18 up and 30 behind the car; a second click
		// returns to 8 and 20.
		Assert.Equal(Game.Car.transform.position + new Vector3(0, 18, -30), follow.transform.position);
		Game.Do("click Camera", "frames 2");
		Assert.Equal(new[] { 8f, 20f }, new[] { follow.height, follow.distance });
	}

	[Fact]
	public void PublicCallsWithNoCallerDoWhatTheirBodiesSay()
	{
		Game.Begin(2);
		Game.Do("frames 1", "send GameGUI OnAnimEnd PAUSED");
		Assert.Equal(0, Time.timeScale);
		// The state is set to PAUSED by hand before RUNNING is asked for.
		GameGUI.GameState = GameStates.PAUSED;
		Game.Do("send GameGUI OnAnimEnd RUNNING", "send Nitro DestroyObject");
		Assert.Equal(GameStates.RUNNING, GameGUI.GameState);
		Time.timeScale = 1;
		Game.Do("frames 20");
		// DestroyObject removes the nitro only after a delay: still there after 20 frames, gone
		// after 35.
		Assert.NotNull(GameObject.Find("Nitro"));
		Game.Do("frames 15");
		Assert.Null(GameObject.Find("Nitro"));
		PlayerCar_Script car = Game.Car.GetComponent<PlayerCar_Script>();
		// With false the filter moves 0.8 of the way from the second vector to the first, 0 + (1,
		// 2, 3) × 0.8 = (0.8, 1.6, 2.4); with true it returns the first unchanged.
		Assert.Equal(new Vector3(0.8f, 1.6f, 2.4f), car.lowPassFilter(new Vector3(1, 2, 3), Vector3.zero, 0.8f, false));
		Assert.Equal(new Vector3(1, 2, 3), car.lowPassFilter(new Vector3(1, 2, 3), Vector3.zero, 0.8f, true));
		Game.Do("tilt 3");
		Assert.Equal(0.01f, car.LowPassFilterAccelerometer().x, 5);
	}
}
