/*
 * Pins down the rules the job tests rest on: coin prices, the first-start reset, when best score
 * and coins are saved, the three-second grace after a lost life, and the traffic pool size.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests
{
	static void SavedCoins(int coins, bool firstStart)
	{
		// The prefs are changed after Begin so that the level loaded next reads them.
		Game.Begin(0);
		if (!firstStart)
			PlayerPrefs.SetString(GameControl.FIRST_START_KEY, "false");
		PlayerPrefs.SetInt(GameControl.COINS_KEY, coins);
	}

	[Fact]
	public void ACarUnlocksAtExactlyItsCoinValue()
	{
		SavedCoins(2500, false);
		Host.Load(1);
		Game.Do("frames 1", "click NextOff", "frames 2");
		Assert.True(Game.Drawn("Top Speed 280 km/h") && Game.Drawn("PlayOff") && Game.Drawn("2500"));
		Assert.False(Game.Drawn("Locked"));
		Game.Do("click NextOff", "frames 2");
		Assert.True(Game.Drawn("Get 5000 Coins to unlock this Car") && Game.Drawn("Locked"));
		Assert.False(Game.Drawn("PlayOff"));
	}

	[Fact]
	public void TheFirstStartResetsTheSavedCoinsAndSavesThatForTheNextRun()
	{
		SavedCoins(5000, true);
		Host.Load(1);
		Game.Do("frames 1");
		Assert.True(Game.Drawn("0"));
		// Reopening the same file shows the reset was saved, not only held in memory.
		Host.Reset(Game.PrefsFile, 1);
		Assert.Equal(0, PlayerPrefs.GetInt(GameControl.COINS_KEY, -1));
		Assert.Equal("false", PlayerPrefs.GetString(GameControl.FIRST_START_KEY));
	}

	[Fact]
	public void TheBestScoreIsWrittenOnlyWhenBeaten()
	{
		Game.Begin(2);
		PlayerPrefs.SetInt(GameControl.BEST_SCORE_KEY, 100000);
		Game.Do("frames 1");
		GameGUI.GameState = GameStates.OVER;
		Game.Do("frames 1");
		// A lower score at game over leaves 100000 stored and shown; a higher one replaces it on
		// the next frame.
		Assert.Equal(100000, PlayerPrefs.GetInt(GameControl.BEST_SCORE_KEY));
		Assert.True(Game.Drawn("100000"));
		GameControl.score = 200000;
		Game.Do("frames 1");
		Assert.Equal(200000, PlayerPrefs.GetInt(GameControl.BEST_SCORE_KEY));
	}

	[Fact]
	public void RestartAddsTheRunsCoinsToTheSavedTotalAndThePauseMenuDoesNot()
	{
		Game.Begin(2);
		PlayerPrefs.SetInt(GameControl.COINS_KEY, 100);
		GameControl.coins = 30;
		Game.Do("frames 1");
		GameGUI.GameState = GameStates.OVER;
		Game.Do("frames 1", "click GORestartOff", "frames 1");
		// Restart adds the run's 30 coins to the saved 100, giving 130; the pause menu adds
		// nothing, clears the run's coins and returns to the car browser.
		Assert.Equal(130, PlayerPrefs.GetInt(GameControl.COINS_KEY));
		GameControl.coins = 30;
		Game.Do("frames 1", "click Pause", "frames 2", "click MenuOff", "frames 1");
		Assert.Equal(130, PlayerPrefs.GetInt(GameControl.COINS_KEY));
		Assert.Equal(0, GameControl.coins);
		Assert.Equal(1, Host.Level);
	}

	[Fact]
	public void OneLifeIsLostInThreeSecondsAndNoneUnderTheShield()
	{
		Game.Begin(2);
		// 170 frames is inside the first three seconds (180 frames), so that hit is free; 11
		// frames more passes it, and a hit one frame later is ignored.
		Game.Do("frames 170", "hit Collider1");
		Assert.Equal(3, GameControl.life);
		Game.Do("frames 11", "hit Collider1", "frames 1", "hit Collider2");
		Assert.Equal(2, GameControl.life);
		Game.Do("frames 181");
		PlayerCar_Script.Guard = true;
		Game.Do("hit SideCollider1");
		Assert.Equal(2, GameControl.life);
	}

	[Fact]
	public void TheTrafficPoolsWrapAfterTen()
	{
		Game.Begin(2);
		Game.Do("frames 1");
		for (int i = 0; i < 80; i++)
			Game.Do("send FerrariEnzo placeVehicles", "frames 1");
		Assert.DoesNotContain(Host.Output, line => line.StartsWith("Exception"));
		PlayerCar_Script car = Game.Car.GetComponent<PlayerCar_Script>();
		// 80 placements would overrun pools of ten, so each counter is expected to wrap and stay
		// from 1 to 10.
		Assert.All(new[] { "car1Count", "car2Count", "truckCount" }, count => Assert.InRange(Game.Field<int>(car, count), 1, 10));
	}
}
