/*
 * Start dresses the scene for the current level by loading Ground, BottomGround and Sky sprites
 * from Resources using the level's ground and sky ids; ground id 2, for example, loads Ground2.
 * The class also holds the raceEnd flag that BoundaryScript sets after the last phase.
 */
using UnityEngine;

public class LevelController : MonoBehaviour {

    bool raceEnd;

    public GameObject mountainBack, mountainBottom, skyObject;

	// Use this for initialization
	void Start ()
    {

        SpriteRenderer change = mountainBack.GetComponent<SpriteRenderer>();
        Debug.Log("Ground: " + PersistanceControl.control.levelGrounds[PersistanceControl.control.currentLevel - 1]);
        Debug.Log("size : " + PersistanceControl.control.levelGrounds.Length);
        Sprite groundSprite = Resources.Load<Sprite>("Ground" + PersistanceControl.control.levelGrounds[PersistanceControl.control.currentLevel - 1]);
        change.sprite = groundSprite;
        change = mountainBottom.GetComponent<SpriteRenderer>();
        Sprite bottomGroundSprite = Resources.Load<Sprite>("BottomGround" + PersistanceControl.control.levelGrounds[PersistanceControl.control.currentLevel - 1]);
        change.sprite = bottomGroundSprite;
        change = skyObject.GetComponent<SpriteRenderer>();
        Sprite skySprite = Resources.Load<Sprite>("Sky" + PersistanceControl.control.levelSkys[PersistanceControl.control.currentLevel - 1]);
        change.sprite = skySprite;


  }
	
    /// <summary>
    /// Starts false and changes only through SetRaceEnd.
    /// </summary>
    public bool GetRaceEnd()
    {
        return raceEnd;
    }

    public void SetRaceEnd(bool end)
    {
        raceEnd = end;
    }

}
