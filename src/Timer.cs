using UnityEngine;
using System;


public class Timer : MonoBehaviour {

	private float time;
	private TextMesh text;

	// Use this for initialization
	void Start () {
		text = GetComponent<TextMesh>();		
		time = 0;
	
	}
	
	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;
		
		// Only the shown value is rounded, e.g. "Time: 12.35"; the clock keeps every frame's time.
		text.text = ("Time: " + (float)Math.Round(time,2));
	}
}
