/*
 * Drives the Menu scene with clicks and drags, after editing PersistanceControl.control before the
 * first frame where needed. It covers reaching the menu from the title, stage selection that
 * ignores locked stages and releases away from the pressed icon, and trays that follow a vertical
 * drag within limits. It also covers a bike shop that charges money and switches the selected
 * bike.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void FromTitleTheMenuComesUpAndStageOneStartsItsRace()
	{
		Host.Boot("Title");
		Play("wait 130");
		Assert.Equal("Menu", Host.SceneName);
		// With the camera at the world origin, pixel (160, 440) is world point (-6, 5), which must
		// hit the first stage.
		Play("click 160 440");
		Assert.Equal("RaceScene", Host.SceneName);
		Assert.Equal(1, PersistanceControl.control.currentLevel);
	}

	[Fact]
	public void LockedStagesAndReleasesOneUnitAwaySelectNothing()
	{
		// Each anew: a tap on locked stage 3, then a press on stage 2 released one unit to its right.
		foreach(string[] tap in new[] { new[] { "click 160 376" }, new[] { "press 160 408", "release 200 408" } })
		{
			Host.Boot("Menu");
			// Unlocking stage 2 before the first frame decides its look. The second SpriteRenderer
			// must be off for unlocked stage 2 and on for still-locked stage 3.
			PersistanceControl.control.levelsLocked[1] = 0;
			Play("wait 1");
			Assert.False(Find("Stage2").GetComponentsInChildren<SpriteRenderer>()[1].enabled);
			Assert.True(Find("Stage3").GetComponentsInChildren<SpriteRenderer>()[1].enabled);
			Play(tap);
			Assert.Equal("Menu", Host.SceneName);
		}
		Play("click 160 408");
		Assert.Equal("RaceScene", Host.SceneName);
		Assert.Equal(2, PersistanceControl.control.currentLevel);
	}

	[Fact]
	public void TraysFollowThePointerAndAPressedIconIsDetached()
	{
		Host.Boot("Menu");
		Play("wait 1");
		Transform stageTray = Find("StageTray").transform;
		// Starting at 240, a drag of 40 pixels up (one world unit) leaves the stage tray at y 1.5.
		// A drag far past that keeps it there. After release, pointer moves no longer drag it.
		Play("press 80 240", "move 80 280");
		Assert.Equal(1.5f, stageTray.position.y);
		Play("move 80 2000");
		Assert.Equal(1.5f, stageTray.position.y);
		Play("release 80 280", "move 80 400");
		Assert.Equal(1.5f, stageTray.position.y);

		Transform bikeTray = Find("BikeTray").transform;
		// The bike tray ends at y -3 after a one-unit drag up, and again after dragging further up
		// and then back below the start.
		Play("press 700 80", "move 700 120");
		Assert.Equal(-3, bikeTray.position.y);
		Play("move 700 220", "move 700 100");
		Assert.Equal(-3, bikeTray.position.y);

		GameObject pressed = Find("Stage5");
		// Pressing a stage icon detaches it from the tray and draws it on top at sorting order
		// 1000. A new icon for the same level appears in the tray in its place.
		Play("press 160 352");
		Assert.Null(pressed.transform.parent);
		Assert.Equal(1000, pressed.GetComponent<SpriteRenderer>().sortingOrder);
		Assert.Contains(stageTray.GetComponentsInChildren<SelectLessonForTray>(), s => s.level == 5 && s.gameObject != pressed);
	}

	[Fact]
	public void BikeShopSellsWithEnoughMoneyAndSelectsOwnedBikes()
	{
		Host.Boot("Menu");
		// Starting from 350, buying bike 2 costs 100 and selects it. The money text then shows no
		// dollar sign.
		PersistanceControl.control.money = 350;
		Play("wait 1");
		Assert.Equal("$350", Text("MoneyText"));
		Assert.Equal("Selected", Picture("Bike1"));

		Play("click 456 80");
		Assert.Equal(250, PersistanceControl.control.money);
		Assert.Equal("250", Text("MoneyText"));
		Assert.Equal(0, PersistanceControl.control.bikesSelectable[1]);
		Assert.Equal(2, PersistanceControl.control.selectedCharacter);
		Assert.Equal("Selected", Picture("Bike2"));
		Assert.Equal("Available", Picture("Bike1"));

		// With 250 left, clicking bike 3 changes nothing. Money stays the same, bike 3 stays at 1
		// in bikesSelectable, and bike 2 stays selected.
		Play("click 520 80");
		Assert.Equal(250, PersistanceControl.control.money);
		Assert.Equal(1, PersistanceControl.control.bikesSelectable[2]);
		Assert.Equal(2, PersistanceControl.control.selectedCharacter);

		Play("click 392 80");
		Assert.Equal(1, PersistanceControl.control.selectedCharacter);
		Assert.Equal("Selected", Picture("Bike1"));
	}
}
