/*
 * Drives one computer-controlled rider whose x is kept relative to the player, who stays in place
 * while the world scrolls past. Start raises the rider's climbing, sprinting and downhill speeds
 * with the current level. Each frame, Update picks a target hillSpeed from the shared
 * currentHeight set by BoundaryScript and nudges speed toward it in small steps. It then shifts
 * the rider by its own speed minus the player's speed, read from BikePlayer.
 */
using UnityEngine;
using System.Security;

public class BikeController : MonoBehaviour
{


    /// <summary>
    /// Must carry a BikePlayer component, because Update reads its speed every frame.
    /// </summary>
    public GameObject player;
    private int energy;
    public float distanceFromPlayer = 1.5f;

    private bool pedaling;
    private bool ahead;
    private float nextPedal;
    private float pedalRate = 0.1f;

    public float hillSpeed;
    public float climbingSpeed;
    public float sprintingSpeed;
    public float downhillSpeed;
    public float resistance;
    private float speed;
    private float playerSpeed;
    private string raceTime;

    public string GetFinalTime()
    {
        return raceTime;
    }

    public void SetFinalTime(string time)
    {
        raceTime = time;
    }

    // Use this for initialization
    void Start()
    {
        int level = PersistanceControl.control.currentLevel;

        // Harder levels give faster rivals: at level 5, climbing and sprinting rise by 30/830
        // (about 0.036) and downhill by 30/860 (about 0.035).
        climbingSpeed = climbingSpeed + (((float)level + 25) / (830));
        sprintingSpeed = sprintingSpeed + (((float)level + 25) / (830));
        downhillSpeed = downhillSpeed + (((float)level + 25) / (860));


    }

    // Update is called once per frame
    void Update()
    {
        //Is it ahead of player
        if (transform.position.x > distanceFromPlayer)
        {
            // Positions are relative to the player, so ahead means more than distanceFromPlayer
            // units in front of the player.
            ahead = true;
        }
        else
        {
            ahead = false;
        }

        playerSpeed = player.GetComponent<BikePlayer>().GetSpeed();

        if (!pedaling)
        {
            if (Time.time > nextPedal)
            {
                // Before pedaling starts, a one-in-two roll happens every pedalRate seconds, since
                // Random.Range(1, 3) on ints returns 1 or 2. Nothing here sets pedaling back to
                // false, so this only delays the rider's start by a random number of 0.1 s steps.
                nextPedal = Time.time + pedalRate;

                int randomNumber = Random.Range(1, 3);
                if (randomNumber == 1)
                {
                    pedaling = true;
                }
            }
        }

        if (pedaling)
        {
            // Heights 6 to 4 use climbingSpeed, 3 uses sprintingSpeed, and 2, 1 and anything else
            // use downhillSpeed. The base rises by 0.1 per step down, so height 6 with
            // climbingSpeed 0.03 targets 0.13.
            int height = PersistanceControl.control.currentHeight;

            if (height == 6)
            {
                hillSpeed = 0.1f + climbingSpeed;
            }

            else if (height == 5)
            {
                hillSpeed = 0.2f + climbingSpeed;
            }

            else if (height == 4)
            {
                hillSpeed = 0.3f + climbingSpeed;
            }

            else if (height == 3)
            {
                hillSpeed = 0.4f + sprintingSpeed;
            }
            else if (height == 2)
            {
                hillSpeed = 0.5f + downhillSpeed;
            }

            else if (height == 1)
            {
                hillSpeed = 0.6f + downhillSpeed;
            }

            else
            {
                hillSpeed = 0.7f + downhillSpeed;
            }

            // The branches are tested in order and only one applies per frame: a launch boost
            // below 0.08, a slower gain when already well ahead, a faster gain when not ahead,
            // then a surge zone, and otherwise drag.
            if (speed < 0.08f) //Accelarate faster on launch
            {
                speed = speed + 0.0007f;
            }
            else if (speed < hillSpeed && transform.position.x > distanceFromPlayer + 1.0f)
            {
                speed = speed + 0.0003f;
            }
            else if (speed < hillSpeed && !ahead)
            {
                speed = speed + 0.0005f;
            }
            else if (transform.position.x < -30f + 100 * sprintingSpeed)
            {
                if (speed < hillSpeed + 0.04f)
                {
                    speed = speed + 0.00023f;
                }
            }
            else //Resistance applies to going fast and losing energy
            {
                // The inspector resistance is taken off every frame here. Above the target,
                // descent heights (2, 1 and others) lose a further 0.0003 and climbs lose 0.0002.
                speed = speed - resistance;

                if (speed > hillSpeed) //Add some dynamic resistance when speedng up
                {
                    if (height == 6)
                    {
                        speed = speed - 0.0002f;
                    }

                    else if (height == 5)
                    {
                        speed = speed - 0.0002f;
                    }

                    else if (height == 4)
                    {
                        speed = speed - 0.0002f;
                    }

                    else if (height == 3)
                    {
                        speed = speed - 0.0002f;
                    }
                    else if (height == 2)
                    {
                        speed = speed - 0.0003f;
                    }

                    else if (height == 1)
                    {
                        speed = speed - 0.0003f;
                    }

                    else
                    {
                        speed = speed - 0.0003f;
                    }
                }
            }
        }

        // The rider moves by the speed difference: at 0.30 against a player at 0.25, it gains 0.05
        // units per frame, and a slower rider drifts back.
        transform.position = new Vector3(transform.position.x + speed - playerSpeed, transform.position.y, transform.position.z);

    }
}
