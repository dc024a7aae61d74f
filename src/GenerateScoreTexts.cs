/*
 * Shows queued finish times one line per frame. addFinishTime appends to the list, and Update adds
 * the next unshown entry to the TextMesh as position, name, tab and time.
 */
using UnityEngine;
using System.Collections.Generic;

public class GenerateScoreTexts : MonoBehaviour {

	private TextMesh text;
	private string teamsText;
	private int counter =0;
	public List<BikerFinishTime> finishTimes = new List<BikerFinishTime>();

	// Use this for initialization
	void Start () {
	text = gameObject.GetComponent<TextMesh>();
	teamsText = string.Empty;
	}
	
	// Update is called once per frame
	void Update () {
		if(finishTimes.Count>counter){
					teamsText = teamsText+finishTimes[counter].GetPos()+". "+finishTimes[counter].GetName()+"\t"+finishTimes[counter].GetTime()+ "\n";
					text.text = teamsText;
					counter++;
		}	
	}
	
	public void addFinishTime(BikerFinishTime bikerFinishTime){
		finishTimes.Add(bikerFinishTime);
	}
}
