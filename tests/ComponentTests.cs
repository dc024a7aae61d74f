/*
 * Boots the Title scene and checks two game scripts on objects built by hand. One is a score list
 * that adds one finish entry a frame to its TextMesh. The other is a touch handler that turns
 * touches and presses inside a GUITexture's pixel inset into touch messages.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ComponentTests : GameTest
{
	/// <summary>
	/// Logs each touch message it receives, in arrival order.
	/// </summary>
	public class Receiver : MonoBehaviour
	{
		public List<string> messages = new List<string>();

		void TouchBegan() { messages.Add("TouchBegan"); }
		void TouchMoved() { messages.Add("TouchMoved"); }
		void TouchStationary() { messages.Add("TouchStationary"); }
		void TouchEnded() { messages.Add("TouchEnded"); }
		void TouchCancelled() { messages.Add("TouchCancelled"); }
	}

	[Fact]
	public void ScoreTextsShowOneFinishEntryAFrame()
	{
		Host.Boot("Title");
		GameObject scores = new GameObject("Scores");
		TextMesh text = scores.AddComponent<TextMesh>();
		GenerateScoreTexts generate = scores.AddComponent<GenerateScoreTexts>();
		generate.addFinishTime(new BikerFinishTime(1, "Anna", "20.5"));
		generate.addFinishTime(new BikerFinishTime(2, "Bert", "21.02"));
		Play("wait 1");
		Assert.Equal("1. Anna\t20.5\n", text.text);
		Play("wait 1");
		Assert.Equal("1. Anna\t20.5\n2. Bert\t21.02\n", text.text);
	}

	[Fact]
	public void TouchesAndPressesOnTheButtonBecomeTouchMessages()
	{
		Host.Boot("Title");
		GameObject button = new GameObject("Button");
		button.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 50);
		button.AddComponent<TouchHandler>();
		Receiver receiver = button.AddComponent<Receiver>();
		// The first touch, at x 200, falls outside the 100 by 50 inset. Only the five at (10, 10)
		// should give messages, and the Canceled phase arrives as TouchCancelled.
		var touches = new List<Touch> { new Touch { position = new Vector2(200, 10), phase = TouchPhase.Began } };
		foreach(TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Stationary, TouchPhase.Ended, TouchPhase.Canceled })
		{
			touches.Add(new Touch { position = new Vector2(10, 10), phase = phase });
		}
		Input.touches = touches.ToArray();
		Play("wait 1");
		Assert.Equal(new[] { "TouchBegan", "TouchMoved", "TouchStationary", "TouchEnded", "TouchCancelled" }, receiver.messages);

		receiver.messages.Clear();
		// The press at (200, 10) misses the inset. The one at (20, 20) gives TouchBegan, and only
		// its release adds TouchEnded.
		Play("press 200 10", "press 20 20", "wait 1");
		Assert.Equal(new[] { "TouchBegan" }, receiver.messages);
		Play("release 20 20");
		Assert.Equal(new[] { "TouchBegan", "TouchEnded" }, receiver.messages);
	}
}
