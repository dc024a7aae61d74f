/*
 * Hides the first SpriteRenderer on this object or its children when the levelsLocked entry for
 * the one-based level lvl is 0.
 */
using UnityEngine;

public class LockStuff : MonoBehaviour
{

    public int lvl;


    // Use this for initialization
    void Start () {
        if (PersistanceControl.control.levelsLocked[lvl - 1] == 0)
        {
            SpriteRenderer change = this.GetComponentInChildren<SpriteRenderer>();
            change.enabled = false;
            Debug.Log("OnLevelWasLoaded() ");

        }

    }
	
}
