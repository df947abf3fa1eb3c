using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

/// <summary>GameGUI's leaderboard calls against the stand-in score server on a free loopback port.</summary>
public class LeaderboardTests : IDisposable
{
	readonly HttpListener server;

	public LeaderboardTests()
	{
		// Port 0 lets the system choose a free port; the probe is stopped so the server can bind
		// it.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		server = ScoreServer.Start(port);
		Environment.SetEnvironmentVariable("WWW_BASE_URL", "http://127.0.0.1:" + port);
		Game.Begin(2);
		Game.Do("frames 1");
	}

	public void Dispose()
	{
		server.Close();
		// Clearing the setting sends later posts back to their own addresses.
		Environment.SetEnvironmentVariable("WWW_BASE_URL", null);
	}

	static void Send(string call)
	{
		Game.Do("send GameGUI " + call, "frames 60");
	}

	[Fact]
	public void CreatePlayerStoresTheNameAndATakenNameStoresNothing()
	{
		Send("CreatePlayer alice");
		Assert.Equal("alice", PlayerPrefs.GetString(GameControl.PLAYER_NAME_KEY));
		Assert.Equal(1, PlayerPrefs.GetInt(GameControl.PLAYER_EXISTS_KEY));
		// A fresh preferences file forgets the player locally while the same server still holds
		// alice, so the name is refused.
		Host.Reset(System.IO.Path.GetTempFileName(), 1);
		Send("CreatePlayer alice");
		Assert.False(PlayerPrefs.HasKey(GameControl.PLAYER_NAME_KEY) || PlayerPrefs.HasKey(GameControl.PLAYER_EXISTS_KEY));
		Assert.Equal("alice already exists enter another name.", Game.Field<string>(GameObject.Find("GameGUI").GetComponent<GameGUI>(), "lblString"));
	}

	[Fact]
	public void GetBestScoreStoresTheBetterPlayerAndScore()
	{
		GameControl.score = 80;
		Send("SendScore bob");
		GameControl.score = 50;
		Send("SendScore alice");
		Send("GetBestScore");
		Assert.Equal("bob", PlayerPrefs.GetString(GameControl.GAME_BESTSCORED_PLAYER_KEY));
		Assert.Equal(80, PlayerPrefs.GetInt(GameControl.GAME_BESTSCORE_KEY));
		Send("GetPlayer");
		// The server's not-found reply is logged as received.
		Assert.Contains("Log request completed!: <error>Player not found</error>", Host.Output);
	}

	[Fact]
	public void WithTheServerDownTheCallLogsTheErrorAndStoresNothing()
	{
		// With the server closed the post fails, so WWW reports an error and nothing is stored.
		server.Close();
		Send("CreatePlayer carol");
		Assert.Contains(Host.Output, line => line.StartsWith("Log WWW Error: "));
		Assert.False(PlayerPrefs.HasKey(GameControl.PLAYER_NAME_KEY));
	}

	[Fact]
	public void CheckInternetTellsWhetherThisMachineHasAnAddressBeyondLoopback()
	{
		bool expected = NetworkInterface.GetAllNetworkInterfaces()
			.Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
			.SelectMany(n => n.GetIPProperties().UnicastAddresses)
			.Any(a => a.Address.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a.Address));
		Assert.Equal(expected, GameObject.Find("GameGUI").GetComponent<GameGUI>().CheckInternet());
	}
}
