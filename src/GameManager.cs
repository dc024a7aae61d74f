/*
 * Scrolls the road pieces, ads and finish line left each frame by the player's speed from
 * BikePlayer, so the player stays put while the world moves past. The starting 0.01 is replaced on
 * the first Update, and GetSpeed returns the last value read.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	
	public GameObject player;
	public GameObject boundary,advertizing,boundary2,advertizing2,finishLine;
	private float speed;
	private int position;

	
	// Use this for initialization
	void Start () {
		speed = 0.01f;
		
	}
	
	public float GetSpeed(){
		return speed;
	} 
	
	// Update is called once per frame
	void Update () {
		speed = player.GetComponent<BikePlayer>().GetSpeed();
		boundary.transform.position = new Vector3(boundary.transform.position.x - speed,boundary.transform.position.y,boundary.transform.position.z);
		advertizing.transform.position = new Vector3(advertizing.transform.position.x - speed,advertizing.transform.position.y,advertizing.transform.position.z);
		boundary2.transform.position = new Vector3(boundary2.transform.position.x - speed,boundary2.transform.position.y,boundary2.transform.position.z);
		advertizing2.transform.position = new Vector3(advertizing2.transform.position.x - speed,advertizing2.transform.position.y,advertizing2.transform.position.z);
		finishLine.transform.position = new Vector3(finishLine.transform.position.x - speed,finishLine.transform.position.y,finishLine.transform.position.z);
	}
}
