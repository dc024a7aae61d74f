/*
 * Scrolls the icon tray with the pointer after a click and removes icons released over it.
 * ButtonClicked clones a clicked icon into the tray, lifts the original out and records the
 * pointer's starting y. Update and ButtonDroppedInArea use startY, with -1000 meaning no drag.
 */
using UnityEngine;

public class TrayBehavior : MonoBehaviour 
{
	public static Plane VerticalIconPlane;
	
	public GameObject trayCollider;
	private float startY;
	private Vector3 iconTrayStartPos;
	
	// Use this for initialization
	void Start () 
	{
		iconTrayStartPos = transform.position;
		VerticalIconPlane = new Plane(Vector3.back, transform.position);
		startY = -1000;
	}
	
	private void ButtonClicked(GameObject sender)
	{
		Debug.Log("IconTray: "+ sender + " was clicked");
		
		if(sender != trayCollider)
		{
			GameObject spawnedGameObject = (GameObject)Instantiate(sender, sender.transform.position, Quaternion.identity);
			
			sender.transform.parent = null;
			spawnedGameObject.transform.parent = transform;
			
			sender.GetComponent<SpriteRenderer>().sortingOrder = 1000;
		}
		
		Ray userMouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		startY = userMouseRay.origin.y;
	}
	
	
	void Update()
	{
		if(startY > -1000) 
		{
			Ray userMouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if(userMouseRay.origin.y < -1)
			{
				Vector3 iconTrayNextPos = iconTrayStartPos;
				// The offset is measured from the tray's start position. Example: press at y -3
				// and move to -5, and the tray sits 2 units below its start. Once the pointer
				// reaches y -1 or above, the drag ends.
				iconTrayNextPos.y += (userMouseRay.origin.y - startY);
				transform.position = iconTrayNextPos;
			}
			else
			{
				startY = -1000;
			}
		}
	}
	
	private void ButtonDroppedInArea(GameObject sender)
	{
		if(sender != trayCollider)
		{
			Debug.Log("An icon " + sender + " was released" );
			Destroy(sender);
		}
		
		startY = -1000;
	}
	
}
