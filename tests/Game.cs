using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a level of the example host with the game's statics as a fresh start leaves them.</summary>
static class Game
{
	static Game()
	{
		Levels.Register();
	}

	/// <summary>The PlayerPrefs file of the level that Begin started.</summary>
	public static string PrefsFile { get; private set; }

	public static void Begin(int level, string car = "FerrariEnzo", string raceType = "OneWay")
	{
		typeof(GameControl).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		GameControl.PlayerCar = car;
		GameControl.RaceType = raceType;
		GameControl.life = 3;
		GameControl.coins = 0;
		GameControl.isBoosted = GameControl.NosCollected = false;
		GameControl.TruckPosY = 0;
		PlayerCar_Script.Guard = PlayerCar_Script.BrakeReverse = false;
		Time.timeScale = 1;
		AudioListener.pause = false;
		PrefsFile = Path.GetTempFileName();
		Host.Reset(PrefsFile, 1);
		Host.Load(level);
	}

	/// <summary>Runs the example's commands, one a line, and returns what they printed.</summary>
	public static string Do(params string[] commands)
	{
		StringWriter output = new StringWriter();
		foreach (var command in commands)
			Program.Run(command, output);
		return output.ToString();
	}

	public static bool Drawn(string name)
	{
		return Host.Draws.Any(d => d.Name == name);
	}

	public static GameObject Car
	{
		get { return GameObject.Find(GameControl.PlayerCar); }
	}

	public static T Field<T>(object owner, string name)
	{
		return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
	}
}
