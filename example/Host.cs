// The host example: does the engine's part for the game's scripts. It registers a builder for each
// scene, loads the first scene, runs the frame loop and reads the player's input from standard input,
// one command a line; what the game draws, plays and saves is printed.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public class Host
{
	public static void Main()
	{
		Host host = new Host();
		for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
			host.Run(line);
	}

	public Host()
	{
		Scenes.Register();
		Engine.Load("startUpScene");
		Frames(2);
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++)
			Engine.Frame();
	}

	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	public void Run(string line)
	{
		string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (a.Length == 0 ? "" : a[0])
			{
			case "":
				break;
			case "frames":
				Frames(int.Parse(a[1]));
				break;
			case "wait":
				Frames((int)Math.Round(Number(a[1]) / Engine.step));
				break;
			case "click":
				Engine.click = new Vector2(Number(a[1]), Number(a[2]));
				Engine.Frame();
				break;
			case "touch":
				Vector2 delta = a.Length > 5 ? new Vector2(Number(a[4]), Number(a[5])) : Vector2.zero;
				Engine.touches = new[] { new Touch { phase = Enum.Parse<TouchPhase>(a[1], true), position = new Vector2(Number(a[2]), Number(a[3])), deltaPosition = delta, deltaTime = Engine.step } };
				Engine.Frame();
				break;
			case "key":
				Engine.keys.Add(Enum.Parse<KeyCode>(a[1], true));
				Engine.Frame();
				break;
			case "load":
				Engine.Load(a[1]);
				Engine.Frame();
				break;
			case "pickup":
				// The engine tells the player's colliders that they touched the kit.
				Collider kit = GameObject.Find(a[1]).GetComponent<Collider>();
				((Component)UnityEngine.Object.FindObjectOfType(typeof(PlayerController_Script))).SendMessage("OnTriggerEnter", kit);
				((Component)UnityEngine.Object.FindObjectOfType(typeof(ResetPlayerStates_Script))).SendMessage("OnTriggerEnter", kit);
				Engine.Frame();
				break;
			case "show":
				foreach (Drawn d in Engine.drawn)
					Engine.output.WriteLine(d);
				break;
			case "prefs":
				if (File.Exists(Engine.prefsFile))
					Engine.output.Write(File.ReadAllText(Engine.prefsFile));
				break;
			case "quit":
				Engine.quit = true;
				break;
			default:
				throw new FormatException();
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is NullReferenceException)
		{
			Engine.output.WriteLine("can't do '" + line + "': commands are frames N, wait SECONDS, click X Y, touch PHASE X Y [DX DY], key Escape, load SCENE, pickup healthKit|bulletsKit, show, prefs, quit");
		}
	}
}
