/*
 * Checks three GameControl rules directly, without running frames: coins and score reset while
 * lives survive, new speed limits restart at the normal speed, and font size follows the shorter
 * screen side.
 */
using System;
using UnityEngine;
using Xunit;

public class GameControlTests
{
	[Fact]
	public void AddCoinsAddsTenAndResetGameDataKeepsLives()
	{
		Game.Begin(0);
		GameControl.GetInstance().AddCoins();
		GameControl.GetInstance().AddScore(7);
		Assert.Equal(10, GameControl.coins);
		GameControl.life = 1;
		GameControl.ActiveTrack = "other";
		GameControl.GetInstance().ResetGameData();
		Assert.Equal(0, GameControl.coins);
		Assert.Equal(0, GameControl.GetInstance().GetScore());
		Assert.Equal("Track2_1", GameControl.ActiveTrack);
		Assert.Equal(1, GameControl.life);
	}

	[Fact]
	public void SetSpeedLimitsRestartsAtNormalSpeed()
	{
		Game.Begin(0);
		GameControl control = GameControl.GetInstance();
		control.Speed = 300;
		control.SetSpeedLimits(150, 200);
		Assert.Equal(new[] { 150, 150, 200 }, new[] { control.Speed, control.NormalSpeed, control.TopSpeed });
	}

	[Fact]
	public void GetFontSizeTruncatesTheShorterSideAndRejectsZero()
	{
		Screen.width = 1920;
		Screen.height = 1080;
		try
		{
			// The shorter side is 1080, and 1080 / 39 is about 27.7, so the expected 27 shows
			// truncation; a zero divisor is expected to throw as integer division does.
			Assert.Equal(27, GameControl.GetFontSize(39));
			Assert.Throws<DivideByZeroException>(() => GameControl.GetFontSize(0));
		}
		finally
		{
			Screen.width = 1280;
			Screen.height = 720;
		}
	}
}
