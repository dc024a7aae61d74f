using UnityEngine;

public class MetersLeft : MonoBehaviour {

	public GameObject finish;
	private TextMesh text;
	private int metersLeft;

	// Use this for initialization
	void Start () {
		text = GetComponent<TextMesh>();
		// Adds 5 so the count reaches zero just past the finish line.
		metersLeft = (int)finish.transform.position.x+5;
	}
	
	// Update is called once per frame
	void Update () {
		// Once zero it stays zero, though it may show one negative value first.
		if(metersLeft>0){
			metersLeft = (int)finish.transform.position.x+5;
		}else{
			metersLeft = 0;
		}
		text.text ="Meters left: "+ metersLeft;
	}
}
