using System;
using UnityEngine;

/// <summary>
/// The start: does the host's part. It loads Title, then reads one input command a line and runs
/// its frames; "show" prints the screen as text.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Host.Boot("Title");
		string line;
		while((line = Console.ReadLine()) != null)
		{
			if(!Run(line))
			{
				Console.Error.WriteLine("Skipped, not a command: " + line);
			}
		}
	}

	/// <summary>press X Y, move X Y, release X Y, click X Y, wait N or show; false for anything else.</summary>
	public static bool Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 1 && words[0] == "show")
		{
			Show();
			return true;
		}
		if(words.Length == 2 && words[0] == "wait" && int.TryParse(words[1], out int frames))
		{
			for(int i = 0; i < frames; i++)
			{
				Host.Frame();
			}
			return true;
		}
		if(words.Length != 3 || !float.TryParse(words[1], out float x) || !float.TryParse(words[2], out float y))
		{
			return false;
		}
		Vector3 point = new Vector3(x, y, 0);
		switch(words[0])
		{
			case "press": Input.Press(point); break;
			case "move": Input.Move(point); break;
			case "release": Input.Release(point); break;
			case "click": Input.Press(point); Host.Frame(); Input.Release(point); break;
			default: return false;
		}
		Host.Frame();
		return true;
	}

	// The scene's name, then each object on screen with a visible sprite or a text.
	static void Show()
	{
		Console.WriteLine("== " + Host.SceneName);
		foreach(GameObject gameObject in Host.Objects)
		{
			SpriteRenderer spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
			TextMesh textMesh = gameObject.GetComponent<TextMesh>();
			bool drawn = spriteRenderer != null && spriteRenderer.enabled && spriteRenderer.sprite != null;
			bool written = textMesh != null && !string.IsNullOrEmpty(textMesh.text);
			Vector3 screen = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			if((drawn || written) && screen.x >= 0 && screen.x <= Camera.Width && screen.y >= 0 && screen.y <= Camera.Height)
			{
				Console.WriteLine(gameObject.name + " (" + Math.Round(screen.x) + ", " + Math.Round(screen.y) + ")"
					+ (drawn ? " " + spriteRenderer.sprite.name : "") + (written ? " \"" + textMesh.text.TrimEnd('\n').Replace("\n", " | ") + "\"" : ""));
			}
		}
	}
}
