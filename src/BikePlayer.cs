/*
 * Handles the player's rider. Each mouse release is a pedal stroke that adds speed up to a target
 * set by the current hill height and drains an energy bar, while drag lowers speed every frame.
 * GameManager reads this speed to scroll the scenery and BikeController reads it to move rivals,
 * so the player object does not move along x. Energy refills once strokes stop, and at intervals
 * all riders are ranked by x to switch their place badges.
 */
using UnityEngine;
using System.Collections.Generic;

public class BikePlayer : MonoBehaviour
{


    /// <summary>
    /// Its x scale shows the energy as energyBarEnergy / 20, so a full bar of 200 gives 10.
    /// </summary>
    public GameObject energy;
    /// <summary>
    /// Rival riders; their x positions decide drafting and ranking.
    /// </summary>
    public GameObject[] bikers;
    public float hillSpeed;
    public float speed;
    public float resistance = -0.0002f;
    public float energyBarEnergy = 200;
    private int position;
    List<GameObject> bikersToSort;
    private Animator anim;
    private bool first;
    private bool pedaling;
    /// <summary>
    /// Time after which energy may refill; each stroke pushes it restRate into the future.
    /// </summary>
    public float restTime;
    public float restRate;
    public float positionTime;
    public float positionRestRate;
    float bikeSkillUp;
    float bikeSkillSprint;
    float bikeSkillDown;

    // Use this for initialization
    void Start()
    {
        //Get player bike skill by dividing by 500
        bikeSkillUp = PersistanceControl.control.bikesUp[PersistanceControl.control.selectedCharacter-1];
        // The skill tables are zero-based while selectedCharacter starts at 1, hence the -1 index.
        bikeSkillSprint = PersistanceControl.control.bikesSprint[PersistanceControl.control.selectedCharacter-1];
        bikeSkillDown = PersistanceControl.control.bikesDown[PersistanceControl.control.selectedCharacter-1];

        // A stored skill of 50 becomes 0.1, which is added to the hillSpeed target.
        bikeSkillUp = bikeSkillUp / 500;
        bikeSkillSprint = bikeSkillSprint / 500;
        bikeSkillDown = bikeSkillDown / 500;

        speed = 0f;

        // The player is included so that ranking counts every rider; list order does not matter,
        // since rank comes from counting.
        bikersToSort = new List<GameObject>();
        bikersToSort.Add(gameObject);
        foreach (GameObject biker in bikers)
        {
            bikersToSort.Add(biker);
        }

        Component[] renderers = gameObject.GetComponentsInChildren<SpriteRenderer>();
        // The second SpriteRenderer among this object and its children takes the bike sprite named
        // after the selected character, such as Bikes/Bike3.
        renderers[1].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Bikes/Bike" + PersistanceControl.control.selectedCharacter);

    }

    public float GetSpeed()
    {
        return speed;
    }

    // Update is called once per frame
    void Update()
    {



        // Steeper climbs (6) give a lower target and stronger drag, and descents give a higher
        // target and less drag. Heights matching no case fall through to the 0.759 target with no
        // drag.
        int height = PersistanceControl.control.currentHeight;

        if(height==6)
        {
           
            hillSpeed = 0.159f + bikeSkillUp;
            resistance = 0.0005f;
        }
        else if (height == 5)
        {
            
            hillSpeed = 0.259f + bikeSkillUp;
            resistance = 0.0004f;
        }
        else if (height == 4)
        {
            hillSpeed = 0.359f + bikeSkillUp;
            resistance = 0.0003f;
        }
        else if (height == 3)
        {
            hillSpeed = 0.459f + bikeSkillSprint;
            resistance = 0.0002f;
        }
        else if (height == 2)
        {
            hillSpeed = 0.559f + bikeSkillDown;
            resistance = 0.00015f;
        }
        else if (height == 1)
        {
            hillSpeed = 0.659f + bikeSkillDown;
            resistance = 0.0001f;
        }
        else
        {
            hillSpeed = 0.759f + bikeSkillDown;
            resistance = 0f;
        }




        // Drag applies only while moving, so a stopped rider stays at zero. One frame of drag can
        // take a small speed just below zero.
        if (speed > 0)
        {
            
            speed = speed- resistance;
        }


        // A stroke counts on button release and is refused when energy is 3 or less.
        if (Input.GetMouseButtonUp(0) && energyBarEnergy > 3)
        {
            pedaling = true;

            restTime = Time.time + restRate;


            // Drafting check: first becomes false if any rival sits between 0 and 2 units ahead,
            // otherwise true. With no rivals, the previous value stays.
            foreach (GameObject biker in bikers)
            {
                if (biker.transform.position.x > 0 && biker.transform.position.x < 2)
                {


                    first = false;

                    break;

                }
                first = true;
            }

            // There is no boost at or above the target. The gain per height runs from 0.02 on the
            // steepest climb down to 0.007 at height 2, then back up to 0.013 at height 0; other
            // heights get none.
            if (speed < hillSpeed)
            {

                if (height == 6)
                {
                    speed = speed + 0.02f;
                }

                else if (height == 5)
                {
                    speed = speed + 0.017f;
                }

                else if (height == 4)
                {
                    speed = speed + 0.013f;
                }

                else if (height == 3)
                {
                    speed = speed + 0.010f;
                }
                else if (height == 2)
                {
                    speed = speed + 0.007f;
                }

                else if (height == 1)
                {
                    speed = speed + 0.010f;
                }

                else if (height == 0)
                {
                    speed = speed + 0.013f;
                }

                // Leading costs 3 energy per stroke and following in a draft costs 0.5, so a full
                // 200 bar allows 66 lead strokes before the more-than-3 check refuses the next.
                if (first)
                {
                    if (energyBarEnergy - 3 >= 0)
                    {
                        energyBarEnergy = energyBarEnergy - 3;
                    }


                    energy.transform.localScale = new Vector3(energyBarEnergy / 20, 2, 2);
                }
                else
                {
                    if (energyBarEnergy - 1 >= 0)
                    {
                        energyBarEnergy = energyBarEnergy - 0.5f;
                    }

                    energy.transform.localScale = new Vector3(energyBarEnergy / 20, 2, 2);
                }
            }


        }

        // Refill: while no stroke is active, one point is added every restRate seconds up to 200.
        if (!pedaling)
        {
            if (Time.time > restTime)
            {
                restTime = Time.time + restRate;

                if (energyBarEnergy < 200)
                {
                    energyBarEnergy++;
                    energy.transform.localScale = new Vector3(energyBarEnergy / 20, 2, 2);
                }

            }


        }

        // A stroke stays active until 2 * restRate after the last release, because restTime
        // already lies restRate ahead. With restRate 0.5, refilling resumes 1 s after the last
        // stroke.
        if (pedaling)
        {
            if (Time.time > restTime + restRate)
            {
                pedaling = false;
            }


        }

        //Rider positions on screen depending on distance

        if (Time.time > positionTime + positionRestRate)
        {

            // Since positionTime is set positionRestRate ahead and the check adds it again,
            // rankings refresh every 2 * positionRestRate seconds.
            positionTime = Time.time + positionRestRate;
            foreach (GameObject biker in bikersToSort)
            {
                // Rank is one plus the number of riders with a larger x, so riders at equal x
                // share a rank and the next rank is skipped.
                int ranking = 1;

                foreach (GameObject biker2 in bikersToSort)
                {
                    if (biker.transform.position.x < biker2.transform.position.x)
                    {
                        ranking++;
                    }
                }
                // Child SpriteRenderers 4 to 8 are the badges for ranks 1 to 5, and only the
                // matching one is enabled. Rank 6 and beyond hides all five.
                if (ranking == 1)
                {
                    Component[] renderers = biker.GetComponentsInChildren<SpriteRenderer>();
                    renderers[4].GetComponent<SpriteRenderer>().enabled = true;


                    renderers[5].GetComponent<SpriteRenderer>().enabled = false;
                    renderers[6].GetComponent<SpriteRenderer>().enabled = false;
                    renderers[7].GetComponent<SpriteRenderer>().enabled = false;
                    renderers[8].GetComponent<SpriteRenderer>().enabled = false;
                }
                else if (ranking == 2)
                {
                    Component[] renderers = biker.GetComponentsInChildren<SpriteRenderer>();
                    renderers[4].GetComponent<SpriteRenderer>().enabled = false;

                    renderers[5].GetComponent<SpriteRenderer>().enabled = true;

                    renderers[6].GetComponent<SpriteRenderer>().enabled = false;
                    renderers[7].GetComponent<SpriteRenderer>().enabled = false;
                    renderers[8].GetComponent<SpriteRenderer>().enabled = false;
                }
                else if (ranking == 3)
                {
                    Component[] renderers = biker.GetComponentsInChildren<SpriteRenderer>();
                    renderers[4].GetComponent<SpriteRenderer>().enabled = false;

                    renderers[5].GetComponent<SpriteRenderer>().enabled = false;

                    renderers[6].GetComponent<SpriteRenderer>().enabled = true;
                    renderers[7].GetComponent<SpriteRenderer>().enabled = false;
                    renderers[8].GetComponent<SpriteRenderer>().enabled = false;
                }
                else if (ranking == 4)
                {
                    Component[] renderers = biker.GetComponentsInChildren<SpriteRenderer>();
                    renderers[4].GetComponent<SpriteRenderer>().enabled = false;

                    renderers[5].GetComponent<SpriteRenderer>().enabled = false;

                    renderers[6].GetComponent<SpriteRenderer>().enabled = false;
                    renderers[7].GetComponent<SpriteRenderer>().enabled = true;
                    renderers[8].GetComponent<SpriteRenderer>().enabled = false;

                }
                else if (ranking == 5)
                {
                    Component[] renderers = biker.GetComponentsInChildren<SpriteRenderer>();
                    renderers[4].GetComponent<SpriteRenderer>().enabled = false;

                    renderers[5].GetComponent<SpriteRenderer>().enabled = false;

                    renderers[6].GetComponent<SpriteRenderer>().enabled = false;
                    renderers[7].GetComponent<SpriteRenderer>().enabled = false;
                    renderers[8].GetComponent<SpriteRenderer>().enabled = true;
                }
                else if (ranking >= 6)
                {
                    Component[] renderers = biker.GetComponentsInChildren<SpriteRenderer>();
                    renderers[4].GetComponent<SpriteRenderer>().enabled = false;
                    renderers[5].GetComponent<SpriteRenderer>().enabled = false;
                    renderers[6].GetComponent<SpriteRenderer>().enabled = false;
                    renderers[7].GetComponent<SpriteRenderer>().enabled = false;
                    renderers[8].GetComponent<SpriteRenderer>().enabled = false;
                }


            }
        }
    }

}
