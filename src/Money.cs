using UnityEngine;

public class Money : MonoBehaviour {

	// Use this for initialization
	void Start () {
	// Shows the saved money once, when the scene starts.
	gameObject.GetComponent<TextMesh>().text = "$"+PersistanceControl.control.money.ToString();
	}
	

}
