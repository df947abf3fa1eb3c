// Stand-in for the Unity engine (not the engine itself): application, time, screen, input, logging,
// resources, saved preferences, web requests and the network address, as the game's scripts call them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>Takes effect at the end of the current frame.</summary>
		public static void LoadLevel(int index)
		{
			Host.pendingLevel = index;
		}

		public static void OpenURL(string url)
		{
			Host.Print("OpenURL " + url);
		}

		public static void Quit()
		{
			Host.Print("Quit");
		}
	}

	/// <summary>A fixed frame of 1/60 s; deltaTime and time scale with timeScale.</summary>
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Touches, tilt and axes are set by the host.</summary>
	public static class Input
	{
		internal static Touch? touch;
		internal static float horizontal;
		public static Vector3 acceleration { get; internal set; }
		public static Touch[] touches { get { return touch == null ? new Touch[0] : new[] { touch.Value }; } }

		public static float GetAxis(string axisName)
		{
			return axisName == "Horizontal" ? horizontal : 0;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Host.Print("Log " + message);
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>Loads the PNG files in Resources/ beside the program as named textures.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, Texture2D> loaded = new Dictionary<string, Texture2D>();

		public static Object Load(string path)
		{
			if (!loaded.ContainsKey(path))
				loaded[path] = File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture2D { name = path } : null;
			return loaded[path];
		}
	}

	/// <summary>Ints and strings, written by Save() to a plain text file (the setting PLAYERPREFS_FILE,
	/// default PlayerPrefs.txt in the working directory) that the next run reads back.</summary>
	public static class PlayerPrefs
	{
		internal static string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					if (File.Exists(file))
						foreach (var parts in File.ReadAllLines(file).Select(line => line.Split('\t')))
							values[parts[0]] = parts[1] == "int" ? (object)int.Parse(parts[2]) : Uri.UnescapeDataString(parts[2]);
				}
				return values;
			}
		}

		internal static void Use(string path)
		{
			file = path;
			values = null;
		}

		public static void Save()
		{
			File.WriteAllLines(file, Values.Select(v => v.Key + (v.Value is int ? "\tint\t" + v.Value : "\tstring\t" + Uri.EscapeDataString((string)v.Value))));
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static string GetString(string key)
		{
			object value;
			return Values.TryGetValue(key, out value) ? value as string ?? "" : "";
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}

		public void AddField(string fieldName, int value)
		{
			AddField(fieldName, value.ToString());
		}
	}

	/// <summary>Posts the form over HTTP without blocking the frame. The setting WWW_BASE_URL, where set,
	/// replaces the scheme, host and port of the address.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task sending;
		public string error { get; private set; }
		public string text { get; private set; }
		public bool isDone { get { return sending.IsCompleted; } }

		public WWW(string url, WWWForm form)
		{
			string baseUrl = Environment.GetEnvironmentVariable("WWW_BASE_URL");
			if (!string.IsNullOrEmpty(baseUrl))
				url = new Uri(new Uri(baseUrl), new Uri(url).PathAndQuery).ToString();
			text = "";
			sending = Send(url, form);
		}

		async Task Send(string url, WWWForm form)
		{
			try
			{
				HttpResponseMessage response = await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
				text = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}
	}

	public struct NetworkPlayer
	{
		/// <summary>This machine's first IPv4 address that is up and not loopback, else "0.0.0.0".</summary>
		public string ipAddress
		{
			get
			{
				IPAddress address = NetworkInterface.GetAllNetworkInterfaces()
					.Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
					.SelectMany(n => n.GetIPProperties().UnicastAddresses).Select(a => a.Address)
					.FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a));
				return address == null ? "0.0.0.0" : address.ToString();
			}
		}
	}

	public static class Network
	{
		public static NetworkPlayer player { get { return new NetworkPlayer(); } }
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt(float value)
		{
			return (int)value;
		}
	}
}
