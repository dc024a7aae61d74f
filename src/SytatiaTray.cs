/*
 * Drags the tray vertically between ButtonClicked and ButtonLetGo. ButtonClicked stores the
 * tray-to-pointer offset and, for any sender except trayCollider, leaves a clone in the tray and
 * lifts the original out on top. Update moves the tray only while its new y stays strictly between
 * 0 and 33.
 */
using UnityEngine;

public class SytatiaTray :  MonoBehaviour {
	
	private float startY;
		
	private Vector3 offset ;
	private Vector3 screenPoint;
	private bool selected = false;
	public GameObject trayCollider;
	
	private void ButtonClicked(GameObject sender)
	{
		selected = true;
		screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(0, Input.mousePosition.y, screenPoint.z));

		GameObject spawnedGameObject;
		
		if(sender != trayCollider)
		{
			spawnedGameObject = (GameObject)Instantiate(sender, sender.transform.position, Quaternion.identity);
			
			sender.transform.parent = null;
			spawnedGameObject.transform.parent = transform;
			
			sender.GetComponent<SpriteRenderer>().sortingOrder = 1000;
		}
		
	}
	
	private void ButtonLetGo()
	{
		selected = false;
	}

	void Start () 
	{
	
	}
	

	void Update()
	{
        if(selected)
        {
	        // Screen x is pinned to 0 here and in ButtonClicked, so the offset keeps the tray's x
	        // fixed and only vertical pointer motion counts.
	        Vector3 mousePosition = new Vector3(0, Input.mousePosition.y, screenPoint.z);
	        Vector3 pos = Camera.main.ScreenToWorldPoint(mousePosition) + offset;
	       	
	        if(pos.y > 0 && pos.y < 33)
	        {
	        	transform.position = pos;
	    	}
    	}
    	
	    
	}
	
	
}
