using UnityEngine;

/// <summary>
/// Builds each scene in code, as the engine would load it from its scene file: the objects, their
/// components and the inspector values that the scripts read.
/// </summary>
public static class Scenes
{
	static readonly string[] riderNames = { "Anna", "Bert", "Carla", "Dario", "Eva", "Finn", "Greta", "Hugo", "Ida", "Jonas", "Karin", "Lars", "Mona", "Nils" };
	static readonly int[] bikePrices = { 0, 100, 300, 600, 1000 };

	public static void Register()
	{
		Host.Scenes["Title"] = Title;
		Host.Scenes["Menu"] = Menu;
		Host.Scenes["RaceScene"] = RaceScene;
	}

	// Every scene has the camera and may hold the progress object; only the first one is kept.
	static void Common()
	{
		Make("Main Camera", 0, 0, -10).AddComponent<Camera>();
		Make("PersistanceControl", 0, 0).AddComponent<PersistanceControl>();
	}

	static void Title()
	{
		Common();
		GameObject music = Make("Music", 0, 0);
		music.AddComponent<AudioSource>();
		music.AddComponent<DontDestroyScript>();
		GameObject cover = Picture("Cover", 0, 0);
		cover.AddComponent<TweenAlpha>().targetAlpha = 0;
		cover.AddComponent<TitleScreenChoreographer>().nextScene = "Menu";
	}

	static void Menu()
	{
		Common();
		GameObject money = Text("MoneyText", 7, 5.5f, "");
		money.tag = "MoneyText";
		money.AddComponent<Money>();

		// The stage list: one column dragged up and down, each stage 0.8 units below the last.
		SytatiaTray stageTray = Make("StageTray", -6, 0.5f).AddComponent<SytatiaTray>();
		stageTray.trayCollider = Box(Make("StageTrayCollider", -6, 0.5f, 1, stageTray.gameObject), 5, 80);
		stageTray.trayCollider.AddComponent<LayeredButtonHandler>();
		for(int n = 1; n <= PersistanceControl.control.levelLengths.Length; n++)
		{
			GameObject button = Box(Picture("Stage" + n, -6, 5 - 0.8f * (n - 1), stageTray.gameObject), 3, 0.7f);
			SelectLessonForTray lesson = button.AddComponent<SelectLessonForTray>();
			lesson.level = n;
			lesson.locked = true;
			lesson.transitionToScene = "RaceScene";
			lesson.levelLength = PersistanceControl.control.levelLengths[n - 1];
			button.AddComponent<LayeredButtonHandler>();
			Picture("Lock", -4.8f, button.transform.position.y, button).AddComponent<LockStuff>().lvl = n;
		}

		// The bike shop: a tray below y -1, one button a bike, each better bike dearer.
		TrayBehavior bikeTray = Make("BikeTray", 3, -4).AddComponent<TrayBehavior>();
		bikeTray.trayCollider = Box(Make("BikeTrayCollider", 3, -4, 1, bikeTray.gameObject), 10, 2.4f);
		bikeTray.trayCollider.AddComponent<LayeredButtonHandler>();
		for(int n = 1; n <= bikePrices.Length; n++)
		{
			GameObject button = Box(Picture("Bike" + n, -1.8f + 1.6f * n, -4, bikeTray.gameObject), 1.4f, 1.4f);
			button.tag = "PurchaseableBike";
			SelectLessonForTray bike = button.AddComponent<SelectLessonForTray>();
			bike.bike = true;
			bike.level = n;
			bike.locked = true;
			bike.price = bikePrices[n - 1];
			Text("Price", button.transform.position.x, -5, "$" + bikePrices[n - 1], button);
		}
	}

	static void RaceScene()
	{
		Common();
		GameObject level = Make("Level", 0, 0);
		level.AddComponent<Level>();

		// The scenery that tilts with the slope.
		GameObject scenery = Make("Scenery", 0, 0);
		LevelController levelController = scenery.AddComponent<LevelController>();
		levelController.skyObject = Picture("Sky", 0, 3, scenery);
		levelController.mountainBack = Picture("MountainBack", 0, 0, scenery);
		levelController.mountainBottom = Picture("MountainBottom", 0, -4, scenery);

		// Fifteen lanes half a unit apart; the player rides the middle one.
		GameObject player = Rider("Player", -1.5f);
		player.tag = "Player";
		BikePlayer bikePlayer = player.AddComponent<BikePlayer>();
		bikePlayer.energy = Picture("EnergyBar", -5, 5.5f);
		bikePlayer.energy.transform.localScale = new Vector3(10, 2, 2);
		bikePlayer.restRate = 0.1f;
		bikePlayer.positionRestRate = 0.5f;
		bikePlayer.bikers = new GameObject[riderNames.Length];
		for(int i = 0; i < riderNames.Length; i++)
		{
			GameObject rider = Rider(riderNames[i], -5 + 0.5f * (i < 7 ? i : i + 1));
			rider.tag = "Bike";
			BikeController controller = rider.AddComponent<BikeController>();
			controller.player = player;
			controller.climbingSpeed = 0.001f * i;
			controller.sprintingSpeed = 0.001f * (13 - i);
			controller.downhillSpeed = 0.001f * i;
			controller.resistance = 0.0002f;
			bikePlayer.bikers[i] = rider;
		}

		// The pieces scroll left and jump ahead each time they leave the trigger behind the player.
		GameObject boundary = Box(Picture("Boundary", 0, -5.5f), 1, 1);
		GameObject boundary2 = Box(Picture("Boundary2", 19.5f, -5.5f), 1, 1);
		GameObject advertizing = Box(Picture("Advertizing", 9, 4.5f), 1, 1);
		GameObject advertizing2 = Box(Picture("Advertizing2", 27.35f, 4.5f), 1, 1);
		GameObject trigger = Box(Make("BoundaryTrigger", -14, 0), 2, 20);
		trigger.GetComponent<BoxCollider>().isTrigger = true;
		BoundaryScript boundaryScript = trigger.AddComponent<BoundaryScript>();
		boundaryScript.level = level;
		boundaryScript.rotatingObjects = scenery;
		boundaryScript.levelController = scenery;
		boundaryScript.changingPhase = true;

		GameObject finishLine = Box(Picture("FinishLine", 0, -1.5f), 1, 20);
		finishLine.GetComponent<BoxCollider>().isTrigger = true;
		FinishRace finishRace = finishLine.AddComponent<FinishRace>();
		finishRace.scoresText = Text("ScoresText", -8, 3, "");
		finishRace.scoresText2 = Text("ScoresText2", 1, 3, "");
		finishRace.finishTimes = Picture("ResultsBoard", 0, 0);
		finishRace.finishTimes.GetComponent<SpriteRenderer>().enabled = false;
		finishRace.continueBtn = Box(Picture("Continue", 3, -3), 3, 1);
		finishRace.continueBtn.GetComponent<SpriteRenderer>().enabled = false;
		SelectLessonForTray goBack = finishRace.continueBtn.AddComponent<SelectLessonForTray>();
		goBack.level = 0;
		goBack.transitionToScene = "Menu";
		finishRace.music = Make("WinMusic", 0, 0);
		finishRace.music.AddComponent<AudioSource>().clip = new AudioClip { name = "Win", length = 3 };

		GameManager gameManager = Make("GameManager", 0, 0).AddComponent<GameManager>();
		gameManager.player = player;
		gameManager.boundary = boundary;
		gameManager.boundary2 = boundary2;
		gameManager.advertizing = advertizing;
		gameManager.advertizing2 = advertizing2;
		gameManager.finishLine = finishLine;

		Text("Timer", -8, 5.5f, "").AddComponent<Timer>();
		Text("MetersLeft", 6, 5.5f, "").AddComponent<MetersLeft>().finish = finishLine;
	}

	// A rider's nine renderers in the order BikePlayer counts on: itself, [1] the bike, two wheels,
	// then [4] to [8] the place badges 1 to 5, hidden.
	static GameObject Rider(string name, float y)
	{
		GameObject rider = Box(Picture(name, 0, y), 1.5f, 0.4f);
		Picture("Bike", 0, y, rider);
		Picture("FrontWheel", 0.5f, y, rider);
		Picture("BackWheel", -0.5f, y, rider);
		for(int place = 1; place <= 5; place++)
		{
			Picture("Badge" + place, -1, y, rider).GetComponent<SpriteRenderer>().enabled = false;
		}
		return rider;
	}

	static GameObject Make(string name, float x, float y, float z = 0, GameObject parent = null)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.position = new Vector3(x, y, z);
		if(parent != null)
		{
			gameObject.transform.parent = parent.transform;
		}
		return gameObject;
	}

	// Scene art that no script loads by name: a blank sprite named after its object.
	static GameObject Picture(string name, float x, float y, GameObject parent = null)
	{
		GameObject gameObject = Make(name, x, y, 0, parent);
		gameObject.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
		return gameObject;
	}

	static GameObject Text(string name, float x, float y, string text, GameObject parent = null)
	{
		GameObject gameObject = Make(name, x, y, 0, parent);
		gameObject.AddComponent<TextMesh>().text = text;
		return gameObject;
	}

	static GameObject Box(GameObject gameObject, float width, float height)
	{
		gameObject.AddComponent<BoxCollider>().size = new Vector3(width, height, 0.2f);
		return gameObject;
	}
}
