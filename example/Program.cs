// The start: a console host that builds the game's levels on the stand-in engine, reads commands
// one a line (see README.md) until end of input or quit, and prints what the GUI drew.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		// Makes float.Parse for tilt and axis and all printed numbers use '.' whatever the
		// machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Levels.Register();
		// Builds level 0 and wakes it; Start first runs on the first frame.
		Host.Load(0);
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			Run(line, Console.Out);
	}

	public static void Run(string line, TextWriter output)
	{
		// Empty entries drop, so "  frames   5" gives two words; a blank line gives none and hits
		// case null.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string name = words.Length > 1 ? words[1] : "";
		switch (words.FirstOrDefault())
		{
			case null:
				break;
			case "frames":
				Host.Frames(int.Parse(name));
				break;
			case "screen":
				output.WriteLine("level {0} frame {1} time {2:0.##} timeScale {3} audio paused {4}", Host.Level, Time.frameCount, Time.time, Time.timeScale, AudioListener.pause);
				foreach (var drawn in Host.Draws)
					output.WriteLine("  {0} {1} {2}", drawn.Kind, drawn.Kind == "label" ? "\"" + drawn.Name + "\"" : drawn.Name, drawn.Rect);
				break;
			case "click":
			case "touch":
				// Only the last frame's draws count: touch matches textures, click buttons or
				// toggles, whose name is the style's background. No match gives a default Drawn
				// with null Name.
				Host.Drawn target = Host.Draws.FirstOrDefault(d => d.Name == name && (words[0] == "touch" ? d.Kind == "texture" : d.Kind == "button" || d.Kind == "toggle"));
				// Centre of the rect: x 10, y 20, width 100, height 40 gives (60, 40).
				Vector2 centre = new Vector2(target.Rect.x + target.Rect.width / 2, target.Rect.y + target.Rect.height / 2);
				if (target.Name == null)
					output.WriteLine("not drawn in the last frame: " + name);
				else if (words[0] == "click")
					Host.Click(centre);
				else
					Host.Touch(centre);
				break;
			case "release":
				Host.Release();
				break;
			case "tilt":
				Host.Tilt(float.Parse(name));
				break;
			case "axis":
				Host.Axis(float.Parse(name));
				break;
			case "hit":
				GameObject car = GameObject.Find(GameControl.PlayerCar);
				if (car == null)
					output.WriteLine("no active player car " + GameControl.PlayerCar);
				else
					Host.Hit(car, name, words.Length > 2 ? words[2] : "Collider1");
				break;
			case "send":
				Send(words, output);
				break;
			case "show":
				Show(name, output);
				break;
			default:
				output.WriteLine("unknown command: " + line);
				break;
		}
	}

	/// <summary>GameObject.Find(OBJECT).SendMessage(METHOD, ARG), ARG converted to the type that METHOD takes.</summary>
	static void Send(string[] words, TextWriter output)
	{
		GameObject target = words.Length > 2 ? GameObject.Find(words[1]) : null;
		if (target == null)
		{
			output.WriteLine("no active object to send to: " + string.Join(" ", words));
			return;
		}
		object value = null;
		if (words.Length > 3)
		{
			string argument = string.Join(" ", words.Skip(3));
			// Type comes from the first parameter of the first public method so named on the
			// target's components; string if none.
			var parameter = Host.Components(target).Select(c => c.GetType().GetMethod(words[2])).Where(m => m != null)
				.SelectMany(m => m.GetParameters()).FirstOrDefault();
			Type type = parameter == null ? typeof(string) : parameter.ParameterType;
			// E.g. "Left" becomes CarDirection.Left for an enum parameter, "3" becomes 3 for an
			// int; with no argument the value stays null.
			value = type.IsEnum ? Enum.Parse(type, argument) : Convert.ChangeType(argument, type);
		}
		target.SendMessage(words[2], value);
	}

	static void Show(string prefix, TextWriter output)
	{
		// Inactive objects are listed too; an empty prefix lists all.
		foreach (GameObject shown in Host.Objects().Where(o => o.name.StartsWith(prefix)))
		{
			// Heading as atan2(x, z) in degrees: forward (1, 0, 0) prints 90, (0, 0, 1) prints 0.
			Vector3 forward = shown.transform.rotation * new Vector3(0, 0, 1);
			output.Write("{0} {1} position {2} rotation {3:0.#}", shown.name, shown.activeInHierarchy ? "active" : "inactive", shown.transform.position, Math.Atan2(forward.x, forward.z) * 180 / Math.PI);
			if (shown.rigidbody != null)
				output.Write(" velocity {0}", shown.rigidbody.velocity);
			WheelCollider wheel = shown.transform.GetComponent<WheelCollider>();
			if (wheel != null)
				output.Write(" steerAngle {0:0.##} motorTorque {1:0.##} brakeTorque {2:0.##} rpm {3:0}", wheel.steerAngle, wheel.motorTorque, wheel.brakeTorque, wheel.rpm);
			if (shown.audio != null)
				output.Write(" pitch {0:0.##}", shown.audio.pitch);
			output.WriteLine();
		}
	}
}
