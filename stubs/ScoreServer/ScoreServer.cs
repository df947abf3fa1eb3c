// Stand-in for the online leaderboard server that GameGUI posts to (not that service itself): it
// listens on 127.0.0.1 (port: the first argument or SCORE_SERVER_PORT, default 5080), keeps players
// and scores in memory, and answers the form posts in the XML shape that GameGUI reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml.Linq;

public static class ScoreServer
{
	public static void Main(string[] args)
	{
		int port = int.Parse(args.FirstOrDefault() ?? Environment.GetEnvironmentVariable("SCORE_SERVER_PORT") ?? "5080");
		Start(port);
		Console.WriteLine("Score server listening on http://127.0.0.1:" + port + "/");
		Thread.Sleep(Timeout.Infinite);
	}

	/// <summary>Serves in the background until the returned listener is closed.</summary>
	public static HttpListener Start(int port)
	{
		HashSet<string> players = new HashSet<string>();
		List<KeyValuePair<string, int>> scores = new List<KeyValuePair<string, int>>();
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		new Thread(() =>
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (HttpListenerException)
				{
					return;
				}
				XElement answer = Answer(context.Request, players, scores);
				context.Response.StatusCode = answer == null ? 404 : 200;
				byte[] body = Encoding.UTF8.GetBytes(answer == null ? "" : answer.ToString());
				context.Response.ContentType = "text/xml";
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		}) { IsBackground = true }.Start();
		return listener;
	}

	static XElement Answer(HttpListenerRequest request, HashSet<string> players, List<KeyValuePair<string, int>> scores)
	{
		var form = HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd());
		string username = form["username"];
		int number;
		switch (request.Url.AbsolutePath)
		{
			case "/v1/createPlayer":
				return players.Add(username) ? Player(username) : Error("A player with that username already exists");
			case "/v1/getPlayer":
				return players.Contains(username) ? Player(username) : Error("Player not found");
			case "/v1/createScore":
				if (!int.TryParse(form["score"], out number))
					return Error("A score is needed");
				scores.Add(new KeyValuePair<string, int>(username, number));
				return new XElement("scores", ScoreOf(scores.Last()));
			case "/v1/getBestScores":
				var best = form["order_by"] == "score" ? scores.OrderByDescending(s => s.Value) : scores.AsEnumerable();
				return new XElement("scores", best.Take(int.TryParse(form["limit"], out number) ? number : scores.Count).Select(ScoreOf));
			default:
				return null;
		}
	}

	static XElement Player(string username)
	{
		return new XElement("player", new XAttribute("username", username ?? ""));
	}

	static XElement ScoreOf(KeyValuePair<string, int> score)
	{
		XElement player = Player(score.Key);
		player.Add(new XElement("score", new XAttribute("score", score.Value)));
		return player;
	}

	static XElement Error(string text)
	{
		return new XElement("error", text);
	}
}
