/*
 * Runs the finish line. Start places it by level length and hides the results. OnTriggerEnter
 * writes one line per rider that crosses, in crossing order, with the time since Start. When the
 * player crosses first, the next level unlocks (or the game is marked complete on level 42), prize
 * money is added and the data is saved.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class FinishRace : MonoBehaviour {

public GameObject scoresText,scoresText2,finishTimes,continueBtn, music;
float time;
int positionCounter = 1;
public List<BikerFinishTime> listOfTimes;
 TextMesh text,text2;
string teamsText;
string teamsText2;

	// Use this for initialization
	void Start () {
        Debug.Log(PersistanceControl.control.levelLengths.Length +" Length of levelsArray"+ PersistanceControl.control.levelLenghtsJag.Length);
      // Each unit of level length is 20 world units along x.
      transform.position = new Vector3(20*PersistanceControl.control.levelLengths[PersistanceControl.control.currentLevel-1],transform.position.y,transform.position.z);
      continueBtn.transform.position = new Vector3(-30, continueBtn.transform.position.y, continueBtn.transform.position.z);
	listOfTimes = new List<BikerFinishTime>();
	text = scoresText.GetComponent<TextMesh>();
	text2 = scoresText2.GetComponent<TextMesh> ();
	teamsText = string.Empty;
	teamsText2 = string.Empty;
	}


public void OnTriggerEnter(Collider other){
		if(other.tag == "Bike"||other.tag == "Player"){
			if(other.tag == "Player"&& positionCounter==1){
				int record = PersistanceControl.control.currentLevel;
                if(PersistanceControl.control.currentLevel==42)
                {
                    PersistanceControl.control.gameComplete = 1;
                }
                else
                {
                    PersistanceControl.control.gameComplete = 0;
                    record = record + 1;
                    // levelsLocked is zero-based, so index currentLevel is the next level.
                    PersistanceControl.control.levelsLocked[PersistanceControl.control.currentLevel] = 0;
                }
               
                music.GetComponent<AudioSource>().Play();
				record = record-1;
				// record ends as the level number, or 41 on level 42. The prize is 20r + 5r², so
				// level 3 pays 60 + 45 = 105, and the total is capped at 9,999,999.
				int money = record*20 + record*5*record;
				money+=PersistanceControl.control.money;
				if(money>9999999){
					money = 9999999;
				}
				PersistanceControl.control.money = money;
				PersistanceControl.control.SaveData();
			}
			float finishTime = (float)Math.Round(time,2);
			// The first 14 finishers fill the first column and later ones the second.
			if(positionCounter<15){
				teamsText = teamsText+positionCounter+". "+other.name+"     "+finishTime+ "\n";
				text.text = teamsText;
			}else{
				teamsText2 = teamsText2+positionCounter+". "+other.name+"     "+finishTime+ "\n";
				text2.text = teamsText2;
			}
			positionCounter++;	
			finishTimes.GetComponent<SpriteRenderer>().enabled = true;	
			continueBtn.GetComponent<SpriteRenderer>().enabled = true;
			continueBtn.transform.position = new Vector3(3, -3, continueBtn.transform.position.z);

		}
	}	
	

	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;
	
	}
	

}
