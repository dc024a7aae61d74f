/*
 * Plain holder for one finisher's place, name and time string. It is filled by the constructor or
 * the setters and read back by GenerateScoreTexts to build result lines.
 */
using UnityEngine;

public class BikerFinishTime : MonoBehaviour
{

	private int position;
	private string name;
	private string time;
	
	public BikerFinishTime() {
		
	}
	
	public BikerFinishTime(int pos, string bikerName, string bikerTime) {
		position = pos;
		name = bikerName;
		time = bikerTime;	
	}
	
	public void SetPos(int pos){
		position = pos;
	}
	
	public int GetPos(){
		return position;
	}
	
	public void SetName(string bikerName){
		name = bikerName;
	}
	
	public string GetName(){
		return name;
	}
	
	
	public void SetTime(string bikerTime){
		time = bikerTime;
	}
	
	public string GetTime(){
		return time;
	}

}
