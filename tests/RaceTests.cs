/*
 * Boots the race scene, adjusts saved progress or rider positions before or between frames, and
 * rides with presses at pixel (300, 200). The tests cover pedalling against the slope's speed cap
 * and energy, drafting, computer rider speeds and place badges. They also check track scrolling
 * through every phase, a late stage's scenery, the HUD, and the finish with its pay, unlocks and
 * results boards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
	static BikePlayer Player()
	{
		return Find("Player").GetComponent<BikePlayer>();
	}

	// One frame of a keen player, who taps every fourth frame.
	static void RideFrame(int frame)
	{
		// A press and its release on successive frames make one tap every four frames; the other
		// two frames only advance time.
		Play(frame % 4 == 0 ? "press 300 200" : frame % 4 == 1 ? "release 300 200" : "wait 1");
	}

	// The place badge a rider shows, 0 for none.
	static int Badge(GameObject rider)
	{
		SpriteRenderer[] renderers = rider.GetComponentsInChildren<SpriteRenderer>();
		// Renderers 4 to 8 under a rider stand for places 1 to 5; the first enabled one gives the
		// place.
		return Enumerable.Range(1, 5).FirstOrDefault(place => renderers[3 + place].enabled);
	}

	[Fact]
	public void TapsPedalUpToTheSlopesCapWithTheSelectedBike()
	{
		Host.Boot("RaceScene");
		PersistanceControl.control.selectedCharacter = 2;
		Play("wait 1");
		BikePlayer player = Player();
		Assert.Equal("Bike2", Find("Player").GetComponentsInChildren<SpriteRenderer>()[1].sprite.name);
		// The cap expected with bike 2 is 0.559 + 14/500 = 0.587.
		// ARaceStartsOnItsFirstPhasesHeight expects 0.559 + 10/500 with the default bike.
		Assert.Equal(0.559f + 14 / 500f, player.hillSpeed);
		Assert.Equal(0.00015f, player.resistance);

		foreach(GameObject rider in player.bikers)
		{
			// With every computer rider moved to x -3, none gives a draft. Starting from 200, the
			// tap costs the full 3 energy and the bar's x scale becomes 197 / 20 = 9.85.
			rider.transform.position = new Vector3(-3, rider.transform.position.y, 0);
		}
		Play("click 300 200");
		Assert.Equal(0.007f, player.speed);
		Assert.Equal(197, player.energyBarEnergy);
		Assert.Equal(197 / 20f, player.energy.transform.localScale.x);
		Play("wait 30");
		Assert.True(player.energyBarEnergy > 197);
	}

	[Fact]
	public void DraftingCostsLessAndTapsAtTheCapOrWithoutEnergyDoNothing()
	{
		Host.Boot("RaceScene");
		Play("wait 1");
		BikePlayer player = Player();
		// Anna is placed at (1, -5), so the tap costs only 0.5, from 200 to 199.5.
		Find("Anna").transform.position = new Vector3(1, -5, 0);
		Play("click 300 200");
		Assert.Equal(199.5f, player.energyBarEnergy);

		float aboveCap = player.hillSpeed + 0.01f;
		player.speed = aboveCap;
		Play("click 300 200");
		// Above the cap, a tap adds no speed and costs no energy; speed only falls by two
		// resistance steps.
		Assert.Equal(aboveCap - 2 * player.resistance, player.speed, 5);
		Assert.Equal(199.5f, player.energyBarEnergy);

		player.speed = 0;
		player.energyBarEnergy = 3;
		player.restTime = 1000;
		// With 3 energy and restTime at 1000, the tap is refused, and neither speed nor energy
		// moves.
		Play("click 300 200");
		Assert.Equal(0, player.speed);
		Assert.Equal(3, player.energyBarEnergy);
	}

	[Fact]
	public void ARaceStartsOnItsFirstPhasesHeight()
	{
		Host.Boot("RaceScene");
		// The stored height 5 must be replaced on the first frame by the first phase's height, 2.
		// That gives a cap of 0.559 + 10/500 = 0.579.
		PersistanceControl.control.currentHeight = 5;
		Play("wait 1");
		Assert.Equal(2, PersistanceControl.control.levelHeightsJag[0][0]);
		Assert.Equal(2, PersistanceControl.control.currentHeight);
		Assert.Equal(0.559f + 10 / 500f, Player().hillSpeed);
	}

	[Fact]
	public void ComputerRidersPedalBySlopeStageAndSkillRelativeToThePlayer()
	{
		Host.Boot("RaceScene");
		Play("wait 120");
		// After 120 untouched frames, each rider's climb speed is 0.5 plus its downhill speed
		// (26/860 for Anna), and all are past x 0. At player speed 1, all drop below x 0 within 10
		// frames.
		Assert.Equal(26f / 860, Find("Anna").GetComponent<BikeController>().downhillSpeed);
		foreach(GameObject rider in Player().bikers)
		{
			BikeController controller = rider.GetComponent<BikeController>();
			Assert.Equal(0.5f + controller.downhillSpeed, controller.hillSpeed);
			Assert.True(rider.transform.position.x > 0);
		}
		Player().speed = 1;
		Play("wait 10");
		Assert.All(Player().bikers, rider => Assert.True(rider.transform.position.x < 0));
	}

	[Fact]
	public void PlacesOneToFiveShowTheirBadges()
	{
		Host.Boot("RaceScene");
		Play("wait 1");
		GameObject[] riders = Player().bikers;
		for(int i = 0; i < riders.Length; i++)
		{
			// Riders start at x -5, -10, -15 and onward in list order. After 40 frames the badges
			// must follow that order: 1 for the player, 2 to 5 for the first four riders, none for
			// the fifth.
			riders[i].transform.position = new Vector3(-5 - 5 * i, riders[i].transform.position.y, 0);
		}
		Play("wait 40");
		Assert.Equal(new[] { 1, 2, 3, 4, 5, 0 }, new[] { Find("Player") }.Concat(riders).Take(6).Select(Badge));
	}

	[Fact]
	public void TrackScrollsRecyclesAndStepsThroughEachPhaseToTheRaceEnd()
	{
		Host.Boot("RaceScene");
		int[] heights = PersistanceControl.control.levelHeightsJag[0];
		int[] lengths = PersistanceControl.control.levelLenghtsJag[0];
		BoundaryScript boundary = Find("BoundaryTrigger").GetComponent<BoundaryScript>();
		LevelController levelController = Find("Scenery").GetComponent<LevelController>();
		Transform scenery = Find("Scenery").transform;
		Transform[] pieces = { Find("Boundary").transform, Find("Boundary2").transform };
		var recycledInPhase = new List<int> { 0 };
		float tilt = 0;
		// Rides at most 3000 frames until the race ends. It counts, per phase, how often a
		// boundary piece jumps right, which marks a recycle.
		for(int frame = 0; frame < 3000 && !levelController.GetRaceEnd(); frame++)
		{
			float[] before = pieces.Select(piece => piece.position.x).ToArray();
			int phase = boundary.phase;
			RideFrame(frame);
			for(int i = 0; i < pieces.Length; i++)
			{
				if(pieces[i].position.x > before[i])
				{
					recycledInPhase[recycledInPhase.Count - 1]++;
				}
				else
				{
					// A piece that did not jump must have scrolled left by exactly the player's
					// speed after the frame.
					Assert.Equal(before[i] - Player().speed, pieces[i].position.x, 4);
				}
			}
			// A phase change opens a new counter, and the saved height must always match the
			// current phase's height.
			if(boundary.phase != phase)
			{
				recycledInPhase.Add(0);
			}
			Assert.Equal(heights[boundary.phase], PersistanceControl.control.currentHeight);
			tilt = Math.Max(tilt, scenery.rotation.z);
		}
		Assert.True(levelController.GetRaceEnd());
		Assert.Equal(19, boundary.phase);
		// Each phase recycles as many pieces as its length, and phase 0 recycles one extra.
		Assert.Equal(lengths.Select((length, phase) => phase == 0 ? length + 1 : length), recycledInPhase);
		Assert.True(tilt > 0.05f);
		Play("wait 300");
		// 300 frames after the end, the scenery's rotation.z settles to two places on Level.height
		// for the last phase's height.
		Assert.Equal(Find("Level").GetComponent<Level>().height[heights[19]], scenery.rotation.z, 2);
	}

	[Fact]
	public void StageThirtyShowsItsGroundAndSky()
	{
		Host.Boot("RaceScene");
		// Level 30 must pick ground set 3 and sky 2, checked by sprite name.
		PersistanceControl.control.currentLevel = 30;
		Play("wait 1");
		Assert.Equal("Ground3", Picture("MountainBack"));
		Assert.Equal("BottomGround3", Picture("MountainBottom"));
		Assert.Equal("Sky2", Picture("Sky"));
	}

	[Fact]
	public void HudShowsTheTimeAndTheMetersLeft()
	{
		Host.Boot("RaceScene");
		Play("wait 60");
		Assert.Equal("Time: 1", Text("Timer"));
		Assert.Equal("Meters left: 405", Text("MetersLeft"));
		Player().speed = 100;
		Play("wait 1");
		// One frame at speed 100 takes exactly 100 off the meters left, from 405 to 305.
		Assert.Equal("Meters left: 305", Text("MetersLeft"));
	}

	[Fact]
	public void TheWinnerIsListedPaidAndUnlocksTheNextStageThenContinueGoesToTheMenu()
	{
		// The continue button, which has no stage, starts without an error.
		TextWriter standardError = Console.Error;
		StringWriter log = new StringWriter();
		Console.SetError(log);
		Host.Boot("RaceScene");
		Play("wait 1");
		// Restored before the assert, so a failing assert does not leave error output captured for
		// later tests.
		Console.SetError(standardError);
		Assert.DoesNotContain("Exception", log.ToString());
		Assert.Equal(20 * 20, Find("FinishLine").transform.position.x);
		for(int frame = 0; frame < 3000 && string.IsNullOrEmpty(Text("ScoresText")); frame++)
		{
			RideFrame(frame);
		}
		// Time.time is read in the frame the entry first shows, so the listed time is that frame's
		// time rounded to two places.
		Assert.Equal("1. Player     " + (float)Math.Round(Time.time, 2) + "\n", Text("ScoresText"));
		// Winning pays 25 and unlocks stage 2, whose levelsLocked index 1 turns 0.
		Assert.Equal(25, PersistanceControl.control.money);
		Assert.Equal(0, PersistanceControl.control.levelsLocked[1]);
		Assert.True(Find("WinMusic").GetComponent<AudioSource>().isPlaying);
		Assert.True(Find("ResultsBoard").GetComponent<SpriteRenderer>().enabled);
		Assert.True(Find("Continue").GetComponent<SpriteRenderer>().enabled);

		Play("wait 900");
		// After 900 more frames the first board holds 14 lines, and the 15th entry starts the
		// second board.
		Assert.Equal(14, Text("ScoresText").Split('\n', StringSplitOptions.RemoveEmptyEntries).Length);
		Assert.StartsWith("15. ", Text("ScoresText2"));
		// With the camera at the origin, pixel (520, 120) is world point (3, -3), where Continue
		// must be.
		Play("click 520 120");
		Assert.Equal("Menu", Host.SceneName);

		Host.Boot("Menu");
		// A fresh boot still shows the pay and the unlock, so the race must have saved them.
		Assert.Equal(25, PersistanceControl.control.money);
		Assert.Equal(0, PersistanceControl.control.levelsLocked[1]);
	}

	[Fact]
	public void OnlyAPlayerFinishingFirstIsPaidAndTheLastStageCompletesTheGame()
	{
		Host.Boot("RaceScene");
		Play("wait 1");
		FinishRace finish = Find("FinishLine").GetComponent<FinishRace>();
		foreach(GameObject rider in Player().bikers)
		{
			finish.OnTriggerEnter(rider.GetComponent<Collider>());
		}
		// OnTriggerEnter is called directly, every computer rider first and the player last. The
		// player's entry therefore lands 15th on the second board.
		finish.OnTriggerEnter(Find("Player").GetComponent<Collider>());
		Assert.StartsWith("15. Player     ", Text("ScoresText2"));
		Assert.DoesNotContain("Player", Text("ScoresText"));
		// A finish that is not first gives no pay and leaves stage 2 locked.
		Assert.Equal(0, PersistanceControl.control.money);
		Assert.Equal(1, PersistanceControl.control.levelsLocked[1]);

		Host.Boot("RaceScene");
		PersistanceControl.control.currentLevel = 42;
		PersistanceControl.control.money = 9999990;
		Play("wait 1");
		Find("FinishLine").GetComponent<FinishRace>().OnTriggerEnter(Find("Player").GetComponent<Collider>());
		Assert.Equal(1, PersistanceControl.control.gameComplete);
		// Winning level 42 completes the game. 9999990 plus the 25 win pay would pass 9999999, yet
		// the expected total is 9999999.
		Assert.Equal(9999999, PersistanceControl.control.money);
	}
}
