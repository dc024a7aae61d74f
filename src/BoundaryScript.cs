/*
 * Splits the race into height phases and fires the race end. Start reads this level's phase height
 * and length tables and publishes the first height through PersistanceControl.currentHeight, which
 * the riders read each frame. Each time a scrolling boundary piece leaves this trigger, it is
 * moved ahead for reuse and counted. Enough pieces end the phase, change the shared height and
 * start tilting the scenery toward the new slope.
 */
using UnityEngine;

public class BoundaryScript : MonoBehaviour {

	public int phase=0;
	public int height;
	public int length;
	public int counter = 0;
	public bool changingPhase;
	public GameObject level;
	GameObject boundary;
	GameObject advertizing;
	GameObject boundary2;
	GameObject advertizing2;
	public GameObject rotatingObjects;
	public GameObject levelController;
    bool raceEnd;



    int[] phaseHeights;
    int[] phaseLengths;


	// Use this for initialization
	void Start () {

        // Level numbers are one-based. Each table needs at least 20 entries, since phase runs from
        // 0 to 19.
        phaseHeights = PersistanceControl.control.levelHeightsJag[PersistanceControl.control.currentLevel - 1];
        phaseLengths = PersistanceControl.control.levelLenghtsJag[PersistanceControl.control.currentLevel - 1];

        height = phaseHeights[phase];
        PersistanceControl.control.currentHeight = height;
        length = phaseLengths[phase];
		
		    
	  
  
	}




	// Update is called once per frame
	void Update () {
		if(changingPhase){
		// Eases the z component by 2% of the remaining gap per frame toward Level.height for the
		// new phase; height 0 targets 0.16.
		rotatingObjects.transform.rotation = Quaternion.Lerp(rotatingObjects.transform.rotation, new Quaternion(rotatingObjects.transform.rotation.x,rotatingObjects.transform.rotation.y,level.GetComponent<Level>().height[phaseHeights[phase]],rotatingObjects.transform.rotation.w), 0.02f);
			if(rotatingObjects.transform.rotation.z == phaseHeights[phase]){
				changingPhase = false;
			}		
		}	

	}

	void OnTriggerExit(Collider other) {
		if (other.name.Equals("Boundary")) {
			// Moving a piece 39 units ahead lets a few pieces tile the road endlessly; ads use
			// 36.7 instead.
			other.transform.position = new Vector3(other.transform.position.x + 39,other.transform.position.y,other.transform.position.z);	
			// Counter trace with length 3: the first phase ends on the 4th exit, because counting
			// starts at 0. After a change, counter is reset and then raised to 1 at once, so later
			// phases end on every 3rd exit.
			if(counter == length){
                // Phase 19 is the last. Counter then passes length, so SetRaceEnd runs once.
                if (phase != 19)
            {

                    phase++;
                    height = phaseHeights[phase];
                    PersistanceControl.control.currentHeight = height;
                    length = phaseLengths[phase];
                    counter = 0;

                    if (!changingPhase)
                    {
                        changingPhase = true;
                    }
                }
                else//Race end
                {
                    levelController.GetComponent<LevelController>().SetRaceEnd(true);
                }
			}
			counter++;
		}
		else if(other.name.Equals("Advertizing")){
			other.transform.position = new Vector3(other.transform.position.x + 36.7f,other.transform.position.y,other.transform.position.z);					
		}
		else if(other.name.Equals("Boundary2")){
			// Same handling as Boundary, sharing one counter so both pieces advance the phase.
			other.transform.position = new Vector3(other.transform.position.x + 39,other.transform.position.y,other.transform.position.z);	
			if(counter == length){
                if (phase != 19)
                {
                    phase++;
                    height = phaseHeights[phase];
                    PersistanceControl.control.currentHeight = height;
                    length = phaseLengths[phase];
                    counter = 0;

                    if (!changingPhase)
                    {
                        changingPhase = true;
                    }
                }
                else//Race end
                {
                    levelController.GetComponent<LevelController>().SetRaceEnd(true);
                }
			}
			counter++;
		}
		else if(other.name.Equals("Advertizing2")){
			other.transform.position = new Vector3(other.transform.position.x + 36.7f,other.transform.position.y,other.transform.position.z);					
		}		
	}
}
