using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the part of Unity's player: loads LevelSelect, then reads touch commands from standard
/// input, one a line, runs the frames each asks for and prints what the screen shows.
/// </summary>
public static class Host
{
	public static void Main()
	{
		Scenes.Register();
		Engine.LoadScene("LevelSelect");
		Console.WriteLine(Status());
		string line;
		while ((line = Console.ReadLine()) != null)
			if (line.Trim().Length > 0 && Run(line))
				Console.WriteLine(Status());
	}

	static Vector2 Centre { get { return new Vector2(Screen.width / 2, Screen.height / 2); } }

	/// <summary>Runs one command: tap X Y, doubletap, swipe DX DY, hold, wait N.</summary>
	public static bool Run(string command)
	{
		string[] words = command.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float[] numbers = new float[words.Length - 1];
		for (int i = 1; numbers != null && i < words.Length; i++)
			if (!float.TryParse(words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i - 1]))
				numbers = null;
		Engine.soundsPlayed.Clear();
		switch (numbers == null ? "" : words[0] + "/" + numbers.Length)
		{
		case "tap/2":
			Engine.Frame(new Touch { position = new Vector2(numbers[0], numbers[1]), tapCount = 1, phase = TouchPhase.Began });
			return true;
		case "doubletap/0":
			Engine.Frame(new Touch { position = Centre, tapCount = 2, phase = TouchPhase.Began });
			return true;
		case "swipe/2":
			Engine.Frame(new Touch { position = Centre, deltaPosition = new Vector2(numbers[0], numbers[1]), phase = TouchPhase.Moved });
			return true;
		case "hold/0":
			for (float held = 0; held < 0.55f; held += Engine.FrameLength)
				Engine.Frame(new Touch { position = Centre, phase = TouchPhase.Stationary });
			return true;
		case "wait/1":
			for (int i = 0; i < numbers[0]; i++)
				Engine.Frame();
			return true;
		default:
			Console.WriteLine("unknown command, skipped: " + command.Trim());
			return false;
		}
	}

	/// <summary>One line of what the screen shows, and the sounds played during the last command.</summary>
	public static string Status()
	{
		string scene = Application.loadedLevelName;
		string shown;
		if (scene == "LevelSelect")
		{
			string state = Scenes.background.currentState;
			shown = string.Format("stage {0}, loading {1}", state == null ? "1" : state.Substring(state.Length - 1), YesNo(Scenes.loading.activeSelf));
		}
		else
		{
			shown = string.Format("tutorial {0} | player {1} | enemy {2}", YesNo(Scenes.tutorial), Wrestler(Scenes.player), Wrestler(Scenes.enemy));
			Round banner = Scenes.rounds.FirstOrDefault(r => r.roundText.GetComponent<SpriteRenderer>().enabled);
			if (Scenes.youWin.activeSelf || Scenes.youLose.activeSelf)
				shown += Scenes.youWin.activeSelf ? " | you win" : " | you lose";
			else if (banner != null)
				shown += " | round " + (Array.IndexOf(Scenes.rounds, banner) + 1);
			Round timed = Scenes.rounds.LastOrDefault(r => r.roundTime.activeSelf);
			if (timed != null)
			{
				string[] digits = timed.roundTime.GetComponentsInChildren<SpriteRenderer>().Select(d => d.sprite.name).ToArray();
				shown += string.Format(" | time {0}{1}:{2}{3}", digits);
			}
			shown += " | results " + YesNo(Scenes.results.activeSelf);
		}
		if (Engine.soundsPlayed.Count > 0)
			shown += " | sounds " + string.Join(", ", Engine.soundsPlayed.Distinct());
		return scene + ": " + shown;
	}

	static string YesNo(bool value) { return value ? "yes" : "no"; }

	static string Wrestler(SumoWrestler w)
	{
		return string.Format(CultureInfo.InvariantCulture, "{0} {1} stamina {2:0.00}{3}", w.transform.position, w.currentActionState,
			w.staminaBarFill.fillAmount, w.isHidden ? " hidden" : "");
	}
}
