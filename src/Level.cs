/*
 * Scenery tilt per phase height: index 0 gives 0.16, index 3 is level, and index 6 gives -0.16.
 */
using UnityEngine;

public class Level : MonoBehaviour{

	//Heigh modifier
	public float[] height = new float[] {0.16f,0.12f,0.07f,0,-0.07f,-0.12f,-0.16f};




}
