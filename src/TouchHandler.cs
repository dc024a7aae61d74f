/*
 * Turns touches and left mouse clicks on this object's GUITexture into TouchBegan, TouchMoved,
 * TouchEnded, TouchCancelled and TouchStationary messages via SendMessage. Touches are hit-tested
 * in every phase. A mouse release sends TouchEnded after any press that began on the texture,
 * wherever the release happens.
 */
using UnityEngine;

public class TouchHandler : MonoBehaviour 
{
	private bool didMouseDown = false;
	
	// Use this for initialization
	public virtual void Start () 
	{
	
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		foreach(Touch touch in Input.touches)
		{
			if(GetComponent<GUITexture>().HitTest(touch.position))
			{
				switch(touch.phase)
				{
				case TouchPhase.Began:
					SendMessage("TouchBegan");
					break;
				case TouchPhase.Moved:
					SendMessage("TouchMoved");
					break;
				case TouchPhase.Ended:
					SendMessage("TouchEnded");
					break;
				case TouchPhase.Canceled:
					SendMessage("TouchCancelled");
					break;
				case TouchPhase.Stationary:
					SendMessage("TouchStationary");
					break;
				}
			}
		}
		
		
		if(Input.GetMouseButtonDown(0))
		{
			if(GetComponent<GUITexture>().HitTest(Input.mousePosition))
			{
				didMouseDown = true;
				SendMessage("TouchBegan");
			}
		}
		else if(didMouseDown && Input.GetMouseButtonUp(0))
		{
			didMouseDown = false;
			SendMessage("TouchEnded");
		}
	}
}
