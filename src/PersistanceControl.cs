/*
 * Holds the game's saved progress and the fixed per-stage and per-bike tables, which other scripts
 * reach through the static control field. Each scene's builder adds one of these, so Awake keeps
 * only the first instance, marks it to survive scene loads and fills its progress from the save
 * file, while each later instance destroys its own object. SaveData writes progress as five text
 * lines, and LoadData reads them back by the same line positions, so the two must change together.
 */
using UnityEngine;
using System;
using System.IO;

/// <summary>
/// Keeps the game's progress across scenes and starts, and holds the stage and bike data. The
/// first instance is kept across scene loads; one in a later scene destroys itself.
/// </summary>
public class PersistanceControl : MonoBehaviour {

	/// <summary>
	/// Set once by the first Awake; while it is non-null, each later instance's Awake destroys that
	/// instance's object.
	/// </summary>
	public static PersistanceControl control;

	// Progress, saved by SaveData. 0 in levelsLocked and bikesSelectable means unlocked or owned.
	public int money;
	/// <summary>
	/// One entry per stage, index 0 for stage 1, and only stage 1 starts open; its 42 entries match
	/// levelLengths and the other stage tables.
	/// </summary>
	public int[] levelsLocked = new int[] {0,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1};
	/// <summary>
	/// One entry per bike, five in all, matching the five bike buttons in the menu; the first bike
	/// starts owned.
	/// </summary>
	public int[] bikesSelectable = new int[] {0,1,1,1,1};
	public int selectedCharacter = 1;
	public int gameComplete;

	// Race state: the 1-based stage, the slope height (3 is flat) and the chosen stage's length.
	public int currentLevel = 1;
	public int currentHeight = 3;
	public int levelLength;

	// Stage data: picture numbers, each of the 20 phases' height and length, and the total length.
	public int[][] levelHeightsJag = new int[][] {
		new int[] {2,3,2,2,2,2,2,2,3,3,2,2,2,2,2,2,3,2,3,3},
		new int[] {2,2,2,2,2,3,4,4,4,4,3,4,3,4,4,3,3,4,4,4},
		new int[] {2,3,4,3,3,4,4,4,4,3,4,3,3,3,4,3,2,3,3,4},
		new int[] {2,2,2,3,3,3,2,2,2,2,2,3,3,2,2,3,4,4,4,3},
		new int[] {4,4,4,4,4,4,4,4,3,3,2,3,2,2,2,2,2,2,2,3},
		new int[] {4,3,3,3,2,2,2,3,4,4,4,4,4,3,3,3,2,3,3,4},
		new int[] {3,2,2,3,2,2,3,2,2,3,2,3,2,2,2,2,2,2,2,2},
		new int[] {2,2,2,2,2,3,2,2,2,2,3,2,2,3,2,2,2,2,2,2},
		new int[] {3,4,4,4,3,2,3,2,2,3,3,4,3,3,4,4,4,3,4,4},
		new int[] {4,3,3,3,4,3,2,2,2,2,3,2,2,3,3,3,2,2,3,3},
		new int[] {3,4,4,4,4,4,3,2,3,3,4,4,3,2,2,2,2,2,3,4},
		new int[] {3,3,4,4,4,4,3,3,2,2,2,2,3,3,4,4,3,4,3,4},
		new int[] {3,3,4,4,3,4,3,4,3,2,3,4,3,2,2,3,2,3,3,2},
		new int[] {2,3,4,4,4,3,3,4,4,4,4,3,4,4,4,4,4,4,4,3},
		new int[] {2,2,3,4,3,2,2,2,2,3,2,3,3,2,2,2,2,3,3,3},
		new int[] {3,3,3,3,3,2,2,2,2,3,4,4,3,4,3,2,2,2,2,3},
		new int[] {4,4,4,4,4,3,4,4,4,4,4,3,2,2,2,3,3,3,4,4},
		new int[] {2,2,3,3,3,2,2,2,3,3,2,2,2,2,2,2,2,3,2,2},
		new int[] {4,3,4,3,4,3,3,3,4,4,4,3,4,4,3,3,3,3,3,2},
		new int[] {4,4,3,3,4,4,3,3,4,3,2,2,2,2,2,2,2,2,3,3},
		new int[] {2,4,4,4,4,4,3,3,2,2,3,3,4,2,4,4,4,3,4,3},
		new int[] {2,1,1,3,2,2,2,4,5,5,5,5,4,3,5,5,5,5,5,5},
		new int[] {3,1,1,3,2,2,1,3,2,1,1,3,3,2,4,5,5,5,5,5},
		new int[] {5,5,4,3,4,5,5,5,5,5,4,4,5,5,5,5,5,5,5,5},
		new int[] {3,1,3,1,1,3,2,3,5,3,5,5,5,5,5,4,5,4,4,5},
		new int[] {4,5,5,3,2,4,2,3,4,5,4,2,2,1,1,2,3,4,4,4},
		new int[] {5,5,5,4,4,4,4,3,3,4,5,5,5,5,5,5,5,5,5,3},
		new int[] {2,3,2,4,4,3,3,2,1,1,1,1,2,1,2,4,3,1,3,1},
		new int[] {4,4,2,2,1,1,2,2,2,4,5,5,3,3,5,5,5,5,5,5},
		new int[] {5,5,5,5,5,5,3,2,1,1,3,4,4,2,2,4,5,5,5,5},
		new int[] {1,1,1,1,2,3,2,3,2,4,5,4,3,3,2,2,2,1,1,1},
		new int[] {2,1,2,2,3,1,3,1,1,2,3,3,3,3,3,2,3,3,3,1},
		new int[] {4,5,5,5,5,5,5,5,5,5,3,3,4,3,3,2,4,2,1,1},
		new int[] {5,5,4,4,2,2,1,1,1,1,1,1,1,3,3,3,1,2,3,5},
		new int[] {5,3,1,1,2,4,5,5,5,5,3,3,3,2,1,1,1,2,2,1},
		new int[] {3,1,1,2,1,3,3,4,5,5,5,3,2,4,5,5,3,5,5,3},
		new int[] {4,5,5,5,5,5,5,5,4,4,5,5,5,5,5,5,4,2,1,1},
		new int[] {5,5,3,5,5,5,5,5,5,5,5,4,5,3,4,2,2,1,1,1},
		new int[] {1,1,1,1,3,5,5,3,4,4,2,2,1,3,3,3,3,4,5,5},
		new int[] {3,1,2,1,1,1,1,3,2,4,2,2,3,3,3,2,2,4,5,5},
		new int[] {3,2,2,4,4,3,3,1,1,2,1,1,2,1,3,2,1,1,1,1},
		new int[] {4,2,1,0,1,3,2,1,0,1,3,1,3,2,4,4,3,3,1,0}
	};
	/// <summary>
	/// Row i holds the length of each of stage i+1's twenty phases, and each row sums to
	/// levelLengths[i]: row 0 is twenty 1s, giving 20, and row 22 is nineteen 2s and a 3, giving
	/// 41.
	/// </summary>
	public int[][] levelLenghtsJag = new int[][] {
		new int[] {1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1},
		new int[] {1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,2},
		new int[] {1,1,1,1,1,1,1,1,1,2,1,1,1,1,1,1,1,1,1,2},
		new int[] {1,1,1,1,1,1,2,1,1,1,1,1,1,2,1,1,1,1,1,2},
		new int[] {1,1,1,1,2,1,1,1,1,2,1,1,1,1,2,1,1,1,1,2},
		new int[] {1,1,1,2,1,1,1,2,1,1,1,2,1,1,1,2,1,1,1,2},
		new int[] {1,1,1,2,1,1,2,1,1,2,1,1,1,2,1,1,2,1,1,2},
		new int[] {1,1,2,1,1,2,1,1,2,1,1,2,1,1,2,1,1,2,1,2},
		new int[] {1,1,2,1,2,1,1,2,1,2,1,1,2,1,2,1,1,2,1,2},
		new int[] {1,1,2,1,2,1,2,1,2,1,1,2,1,2,1,2,1,2,1,2},
		new int[] {1,2,1,2,1,2,1,2,1,2,1,2,1,2,1,2,1,2,1,2},
		new int[] {1,2,1,2,1,2,1,2,1,2,2,1,2,1,2,1,2,1,2,2},
		new int[] {1,2,1,2,2,1,2,1,2,2,1,2,1,2,2,1,2,1,2,2},
		new int[] {1,2,1,2,2,1,2,2,1,2,2,1,2,2,1,2,2,1,2,2},
		new int[] {1,2,2,1,2,2,1,2,2,2,1,2,2,1,2,2,1,2,2,2},
		new int[] {1,2,2,2,1,2,2,2,1,2,2,2,1,2,2,2,1,2,2,2},
		new int[] {1,2,2,2,2,1,2,2,2,2,1,2,2,2,2,1,2,2,2,2},
		new int[] {1,2,2,2,2,2,1,2,2,2,2,2,2,1,2,2,2,2,2,2},
		new int[] {1,2,2,2,2,2,2,2,2,2,1,2,2,2,2,2,2,2,2,2},
		new int[] {1,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2},
		new int[] {2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2},
		new int[] {2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2},
		new int[] {2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,3},
		new int[] {2,2,2,2,2,2,2,2,2,3,2,2,2,2,2,2,2,2,2,3},
		new int[] {2,2,2,2,2,2,3,2,2,2,2,2,2,3,2,2,2,2,2,3},
		new int[] {2,2,2,2,3,2,2,2,2,3,2,2,2,2,3,2,2,2,2,3},
		new int[] {2,2,2,3,2,2,2,3,2,2,2,3,2,2,2,3,2,2,2,3},
		new int[] {2,2,2,3,2,2,3,2,2,3,2,2,2,3,2,2,3,2,2,3},
		new int[] {2,2,3,2,2,3,2,2,3,2,2,3,2,2,3,2,2,3,2,3},
		new int[] {2,2,3,2,3,2,2,3,2,3,2,2,3,2,3,2,2,3,2,3},
		new int[] {2,2,3,2,3,2,3,2,3,2,2,3,2,3,2,3,2,3,2,3},
		new int[] {2,3,2,3,2,3,2,3,2,3,2,3,2,3,2,3,2,3,2,3},
		new int[] {2,3,2,3,2,3,2,3,2,3,3,2,3,2,3,2,3,2,3,3},
		new int[] {2,3,2,3,3,2,3,2,3,3,2,3,2,3,3,2,3,2,3,3},
		new int[] {2,3,2,3,3,2,3,3,2,3,3,2,3,3,2,3,3,2,3,3},
		new int[] {2,3,3,2,3,3,2,3,3,3,2,3,3,2,3,3,2,3,3,3},
		new int[] {2,3,3,3,2,3,3,3,2,3,3,3,2,3,3,3,2,3,3,3},
		new int[] {2,3,3,3,3,2,3,3,3,3,2,3,3,3,3,2,3,3,3,3},
		new int[] {2,3,3,3,3,3,2,3,3,3,3,3,3,2,3,3,3,3,3,3},
		new int[] {2,3,3,3,3,3,3,3,3,3,2,3,3,3,3,3,3,3,3,3},
		new int[] {2,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3},
		new int[] {3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3}
	};
	/// <summary>
	/// Indexed by stage minus one; the menu builds one stage button per entry, so this array's
	/// length sets how many stages exist. Entries 20 and 21 are both 40 because rows 20 and 21
	/// above are both all 2s.
	/// </summary>
	public int[] levelLengths = new int[] {20,21,22,23,24,25,26,27,28,29,30,31,32,33,34,35,36,37,38,39,40,40,41,42,43,44,45,46,47,48,49,50,51,52,53,54,55,56,57,58,59,60};
	/// <summary>
	/// Fourteen stages each use ground 1, 2 and 3, in that order.
	/// </summary>
	public int[] levelGrounds = new int[] {1,1,1,1,1,1,1,1,1,1,1,1,1,1,2,2,2,2,2,2,2,2,2,2,2,2,2,2,3,3,3,3,3,3,3,3,3,3,3,3,3,3};
	/// <summary>
	/// Stages 1 to 21 use sky 1 and stages 22 to 42 use sky 2.
	/// </summary>
	public int[] levelSkys = new int[] {1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2};

	// Bike skills, divided by 500 when ridden.
	public int[] bikesUp = new int[] {10,14,18,23,30};
	/// <summary>
	/// Indexed like bikesSelectable; in every entry a bike's sprint and downhill skills equal its
	/// climbing skill.
	/// </summary>
	public int[] bikesSprint = new int[] {10,14,18,23,30};
	public int[] bikesDown = new int[] {10,14,18,23,30};

	void Awake () {
		// The first instance to wake finds control empty and wins; an instance created later sees
		// it already set.
		if(control == null)
		{
			DontDestroyOnLoad(gameObject);
			// control is set before LoadData runs, so the saved progress lands on the instance
			// that other scripts read.
			control = this;
			LoadData();
		}
		else if(control != this)
		{
			// Removes the duplicate's whole object, not just this component.
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Saves only progress; currentLevel, currentHeight and levelLength are not written, so each
	/// new run starts them at their initial values.
	/// </summary>
	public void SaveData () {
		// Lines go money, levelsLocked, bikesSelectable, selectedCharacter, gameComplete, with
		// arrays space-separated, so a new game saves 0, then 0 and forty-one 1s, then 0 1 1 1 1,
		// then 1 and 0. WriteAllLines replaces the whole file.
		File.WriteAllLines(SavePath(), new string[] {
			money.ToString(), string.Join(" ", levelsLocked), string.Join(" ", bikesSelectable),
			selectedCharacter.ToString(), gameComplete.ToString() });
	}

	// A new game when no progress has been saved yet.
	void LoadData () {
		// Without a save file the field initializers stand, which gives a new game.
		if(File.Exists(SavePath()))
		{
			string[] lines = File.ReadAllLines(SavePath());
			// A missing line or a non-number throws here, and any fields assigned before that
			// point keep their loaded values.
			money = int.Parse(lines[0]);
			// The saved array replaces the initializer outright, so its length is whatever was
			// saved.
			levelsLocked = Array.ConvertAll(lines[1].Split(' '), int.Parse);
			bikesSelectable = Array.ConvertAll(lines[2].Split(' '), int.Parse);
			selectedCharacter = int.Parse(lines[3]);
			gameComplete = int.Parse(lines[4]);
		}
	}

	string SavePath () {
		// Recomputed on each call, so the file always sits in the platform's persistent data
		// folder.
		return Path.Combine(Application.persistentDataPath, "progress.txt");
	}
}
