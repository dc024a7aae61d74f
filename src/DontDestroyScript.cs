/*
 * Keeps this object across scene loads and plays Music/2 and Music/1 from Resources in turn,
 * loading the next clip whenever the AudioSource stops.
 */
using UnityEngine;

public class DontDestroyScript : MonoBehaviour {
    int track = 2;

	// Use this for initialization
	void Start () {
        DontDestroyOnLoad(this);
	}
	
	// Update is called once per frame
	void Update () {


        if(!GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Music/"+track);
            GetComponent<AudioSource>().Play();
            if (track == 2)
            {
                track = 1;
            }
            else
            {
                track = 2;
            }
        }



	
	}
}
