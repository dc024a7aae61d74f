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
		// The rounded value is what accumulates next frame, and it shows as e.g. "Time: 12.35".
		time = (float)Math.Round(time,2);
		
		text.text = ("Time: " + time);
	}
}
