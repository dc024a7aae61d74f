/*
 * Drives a tray button that either starts a lesson or, when bike is set, buys or selects a bike.
 * Start reads lock state from PersistanceControl.control and, for bikes, paints the
 * PurchaseableBike objects with Available or Selected backgrounds. Update follows one mouse press.
 * It remembers the press ray when the press lands on this object's collider, and on release calls
 * TouchEnded only if the pointer moved less than one unit on each axis, so drags are ignored.
 * TouchEnded then charges for and unlocks a locked bike, selects an unlocked bike, or loads the
 * target scene for an unlocked lesson.
 */
using UnityEngine;


public class SelectLessonForTray : TouchHandler {
	private Ray pressRay;
	private bool pressed = false;
	public string transitionToScene = "RaceScene";
	public int level;
	public bool locked;
	private bool buttonHit = false;
	private SpriteRenderer sprRenderer;
	public bool bike;
	GameObject[] purchaseableBikes;
	public int price; 
	public int levelLength;
	public Vector3 touchStartPosition;
	
	void Start()
	{
		// Gives pressRay a value before the first press, since Update draws it every frame.
		pressRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		sprRenderer = GetComponent<SpriteRenderer>();
		
		// level is 1-based here; level 0 (a button with no stage) has no entry. A zero entry unlocks
		// the lesson; any other value leaves the inspector's locked setting as it is.
		if(level != 0 && PersistanceControl.control.levelsLocked[level-1] == 0)
		{
			locked = false;
		}
		
		if(bike)
		{
			// For bikes, level doubles as the 1-based bike index. A zero entry marks the bike as
			// owned and any other value locks it, overriding the lesson check above.
			if(PersistanceControl.control.bikesSelectable[level-1] == 0)
			{
				locked = false;
			}
			else
			{
				locked = true;
			}
			
			// Every object tagged PurchaseableBike must carry a SelectLessonForTray component. Selected
			// is applied after Available, so the chosen bike wins.
			purchaseableBikes = GameObject.FindGameObjectsWithTag("PurchaseableBike");
			foreach(GameObject bike in purchaseableBikes)
			{
				if(bike.GetComponent<SelectLessonForTray>().locked == false)
				{
					bike.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("BikeBackGrounds/Available");
				}
				
				if(bike.GetComponent<SelectLessonForTray>().level == PersistanceControl.control.selectedCharacter)
				{
					bike.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("BikeBackGrounds/Selected");
				}
			}
		}
	}

	// Update is called once per frame
	void Update () 
	{
		Debug.DrawRay(pressRay.origin, pressRay.direction, Color.green);
		
		if(!pressed)
		{
			if (Input.GetMouseButtonDown(0))
			{
				pressRay = Camera.main.ScreenPointToRay(Input.mousePosition);
				Debug.Log("Pressed == false");
				pressed = true;
				RaycastHit hitPoint;
				// buttonHit is set only when the press ray meets this object's own collider within
				// 100 units, so each button reacts only to presses that begin on it.
				if(!buttonHit)
				{
					if(GetComponent<Collider>().Raycast(pressRay, out hitPoint, 100f))
					{
						SpriteRenderer spri = GetComponent<SpriteRenderer>();
						Debug.Log("You clicked a button named: "+spri.sprite.name);
						buttonHit = true;
						
						if(level != 0 && bike == false)
						{
							// The lesson length is stored at press time, before the release test,
							// so it is written even when the press later turns into a drag.
							PersistanceControl.control.levelLength = levelLength;
						}
					}
				}
	
			}
		}
		else
		{
			if (Input.GetMouseButtonUp(0))
			{
				pressed = false;
				
				if(buttonHit)
				{
					
					buttonHit = false;
					Ray releaseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
					Debug.Log("MouseUp");
					bool inBoundsX = false;
	        		bool inBoundsY = false;
	        		
	        		// Example: press at x 2.3 and release at x 1.6 gives 0.7, inside the one-unit
	        		// range; release at 3.5 gives 1.2 and the tap is dropped. The y test below
	        		// works the same way, and both must pass.
	        		if(pressRay.origin.x > releaseRay.origin.x)
	        		{
	        			if(pressRay.origin.x - releaseRay.origin.x < 1)
						{
							if(pressRay.origin.x - releaseRay.origin.x > -1)
							{
	        					Debug.Log("old x: " + pressRay.origin.x);
							Debug.Log("WTF x1");
							Debug.Log("new x: " + releaseRay.origin.x);
							Debug.Log(pressRay.origin.x - releaseRay.origin.x);
							inBoundsX = true;
							}
						}
	        		}
					else
					{
						Debug.Log("old x: " + pressRay.origin.x);
						Debug.Log("WTF x2");
						Debug.Log("new x: " + releaseRay.origin.x);
						if(releaseRay.origin.x - pressRay.origin.x < 1)
						{
							if(releaseRay.origin.x - pressRay.origin.x > -1)
							{
		        				Debug.Log(releaseRay.origin.x - pressRay.origin.x);
								inBoundsX = true;
							}
						}
					}
					
					if(pressRay.origin.y > releaseRay.origin.y)
						{
							if(pressRay.origin.y - releaseRay.origin.y < 1)
							{
								Debug.Log(pressRay.origin.y - releaseRay.origin.y);
								inBoundsY = true;
							}
						}
						else
						{
							if(releaseRay.origin.y - pressRay.origin.y < 1)
							{
								Debug.Log((pressRay.origin.y - releaseRay.origin.y));
								inBoundsY = true;
						
							}
						}
					
					if(inBoundsX == true)
					{
						if(inBoundsY == true)
						{
							TouchEnded();
							
						}
					}
				}
				
			}
		}
	}
	void TouchBegan()
	{
	}
	
	
	void TouchEnded()
	{
		if(bike)
		{
			if(locked)
			{
				// Money equal to the price is enough and leaves zero; with less, nothing happens.
				// On purchase the MoneyText display is refreshed and the bike's entry is set to 0
				// so it loads as owned next time.
				if(PersistanceControl.control.money >= price)
				{
					PersistanceControl.control.money -= price;
					GameObject.FindGameObjectWithTag("MoneyText").GetComponent<TextMesh>().text = PersistanceControl.control.money.ToString();
					PersistanceControl.control.bikesSelectable[level - 1] = 0;
					locked = false;
				
				
					// Reuses the list gathered in Start, which is filled only for bike buttons.
					foreach(GameObject bike in purchaseableBikes)
					{
						if(bike.GetComponent<SelectLessonForTray>().locked == false)
						{
							bike.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("BikeBackGrounds/Available");
						}
					}
				
					sprRenderer.sprite = Resources.Load<Sprite>("BikeBackGrounds/Selected");
					
					PersistanceControl.control.selectedCharacter = GetComponent<SelectLessonForTray>().level;
				}
			}
			else
			{
			
				// Every unlocked bike is reset to Available, then this one is painted Selected and
				// its level stored as selectedCharacter.
				foreach(GameObject bike in purchaseableBikes)
				{
					if(bike.GetComponent<SelectLessonForTray>().locked == false)
					{
						bike.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("BikeBackGrounds/Available");
					}
					
					sprRenderer.sprite = Resources.Load<Sprite>("BikeBackGrounds/Selected");
					PersistanceControl.control.selectedCharacter = GetComponent<SelectLessonForTray>().level;
				}	
			}
		}
		else
		{
			// Locked lessons ignore the tap. For RaceScene, currentLevel is stored first so the
			// race knows which level to run; any other scene name loads without touching it.
			if(!locked)
			{
				if(transitionToScene == "RaceScene")
				{
					if (transitionToScene != "Empty") 
					{
						PersistanceControl.control.currentLevel = level;
						Application.LoadLevel(transitionToScene);
					} 
					else 
					{
						Debug.LogError("TransitionButton: No Scene name specified for button", this);
					}
				}
				else
				{
					Application.LoadLevel(transitionToScene);
				}
			}
		}
	}
	
	void TouchCancelled()
	{
	}
	
	
}
