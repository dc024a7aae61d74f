/*
 * Checks the Title scene and what outlives it. The cover fades out and back in before the menu
 * loads, and the music survives and changes track across scene loads. Progress saved from the menu
 * is read back on a fresh boot, with a single persistent PersistanceControl.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
	[Fact]
	public void CoverFadesOutAndBackInThenTheMenuLoads()
	{
		Host.Boot("Title");
		SpriteRenderer cover = Find("Cover").GetComponent<SpriteRenderer>();
		float lowest = 1, highestAfter = 0;
		for(int frame = 0; frame < 200 && Host.SceneName == "Title"; frame++)
		{
			Play("wait 1");
			lowest = Math.Min(lowest, cover.color.a);
			// highestAfter counts alpha only once the cover has reached 0, so it measures the fade
			// back in.
			highestAfter = lowest == 0 ? Math.Max(highestAfter, cover.color.a) : 0;
		}
		Assert.Equal(0, lowest);
		Assert.Equal(1, highestAfter);
		Assert.Equal("Menu", Host.SceneName);
	}

	[Fact]
	public void MusicPlaysTrackTwoThenOneThenTwoAcrossSceneLoads()
	{
		Host.Boot("Title");
		AudioSource music = Find("Music").GetComponent<AudioSource>();
		var tracks = new List<string>();
		for(int frame = 0; frame < 7 * 60; frame++)
		{
			Play("wait 1");
			// Records a clip name only when it differs from the last, giving the order of tracks
			// over 420 frames.
			if(tracks.Count == 0 || tracks[tracks.Count - 1] != music.clip.name)
			{
				tracks.Add(music.clip.name);
			}
		}
		Assert.Equal(new[] { "2", "1", "2" }, tracks);
		Assert.Equal("Menu", Host.SceneName);
		Assert.Contains(music.gameObject, Host.Objects);
	}

	[Fact]
	public void ProgressSavedIsReadBackAtTheNextStartAndKeptAcrossScenes()
	{
		Host.Boot("Menu");
		PersistanceControl saved = PersistanceControl.control;
		saved.money = 123;
		saved.levelsLocked[4] = 0;
		saved.bikesSelectable[2] = 0;
		saved.selectedCharacter = 3;
		saved.gameComplete = 1;
		saved.SaveData();
		// Changed after saving, so reading 123 back proves it came from the file.
		saved.money = 5;

		Host.Boot("Title");
		PersistanceControl read = PersistanceControl.control;
		Assert.NotSame(saved, read);
		Assert.Equal(123, read.money);
		Assert.Equal(0, read.levelsLocked[4]);
		// An entry left alone reads back as locked, 1.
		Assert.Equal(1, read.levelsLocked[5]);
		Assert.Equal(0, read.bikesSelectable[2]);
		Assert.Equal(3, read.selectedCharacter);
		Assert.Equal(1, read.gameComplete);

		Play("wait 130");
		Assert.Equal("Menu", Host.SceneName);
		Assert.Same(read, PersistanceControl.control);
		// After the menu loads there is still only one PersistanceControl object.
		Assert.Single(Host.Objects, o => o.GetComponent<PersistanceControl>() != null);
	}
}
