using UnityEngine;

public class soundCont : MonoBehaviour {
   
	// Use this for initialization
	void Start () {
        // Plays only when Sound is exactly "enabled". A missing key gives "", so music stays off.
        if (PlayerPrefs.GetString("Sound", "") == "enabled")
        {
            gameObject.GetComponent<AudioSource>().Play();
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
