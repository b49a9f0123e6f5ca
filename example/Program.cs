/*
 * Builds the scene registry and loads the scene named by the first argument, or splash if there is
 * none. It then reads standard input line by line and turns each line into one simulated input,
 * until input ends or quit sets Engine.QuitRequested. Command runs one frame after each input.
 * wait runs its own frames, and look and quit run none.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: loads the first scene (or the one named) and runs the player's commands from standard
/// input, one a line; each input command then runs one frame.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Engine.LoadScene(args.Length > 0 ? args[0] : "splash");
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			Command(line);
		}
	}

	public static void Command(string line)
	{
		// Splits into at most four pieces, so the TEXT of send keeps its spaces. rest holds
		// everything after the first word, so click and key accept names that contain spaces.
		string[] words = line.Trim().Split(' ', 4);
		string rest = line.Trim().Substring(words[0].Length).Trim();
		try
		{
			switch (words[0])
			{
				case "wait":
					Engine.Run(Number(words[1]));
					return;
				case "click":
					Engine.Click(rest);
					break;
				case "key":
					KeyCode key = Enum.Parse<KeyCode>(rest, true);
					// Enum.Parse also accepts a number such as 9999 and returns it unchecked, so
					// IsDefined sends an undefined value to the usage message.
					Input.Key(Enum.IsDefined(key) ? key : throw new ArgumentException(rest));
					break;
				case "press":
					Input.Press(Number(words[1]), Number(words[2]));
					break;
				case "move":
					Input.Move(Number(words[1]), Number(words[2]));
					break;
				case "release":
					Input.Release();
					break;
				case "tilt":
					Input.acceleration = new Vector3(Number(words[1]), 0, 0);
					break;
				case "background":
					Engine.Background();
					break;
				case "send":
					GameObject.Find(words[1])?.SendMessage(words[2], words.Length > 3 ? words[3] : "");
					break;
				case "look":
					Look();
					return;
				case "quit":
					Engine.QuitRequested = true;
					return;
				default:
					Console.WriteLine(Usage);
					return;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			// A missing word, a bad number or an unknown key lands here: usage is printed and no
			// frame runs.
			Console.WriteLine(Usage);
			return;
		}
		Engine.Frame();
	}

	const string Usage = "commands: wait S, click NAME, key NAME, press X Y, move X Y, release, tilt X, background, send OBJECT METHOD [TEXT], look, quit";

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static void Look()
	{
		Console.WriteLine("scene " + Engine.SceneName);
		Transform[] shown = UnityEngine.Object.FindObjectsOfType<Transform>();
		foreach (Transform t in shown)
		{
			if (t.parent == null)
			{
				Console.WriteLine(("  " + t.name + " " + t.position + " " + string.Join(" ", shown.Where(c => c.parent == t).Select(c => c.name))).TrimEnd());
			}
		}
		foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
		{
			Console.WriteLine("  text: " + text.text);
		}
		foreach (TextMesh text in UnityEngine.Object.FindObjectsOfType<TextMesh>())
		{
			Console.WriteLine("  text: " + text.text);
		}
	}
}
